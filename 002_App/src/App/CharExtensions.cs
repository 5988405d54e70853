/*
 * Adds an isNumber extension that defers to Char.IsNumber for one character.
 */
using System;

namespace App
{
	public static class CharExtensions
	{
		public static Boolean isNumber(this Char self) => Char.IsNumber(self);
	}
}
