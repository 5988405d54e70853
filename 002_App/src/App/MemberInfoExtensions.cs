/*
 * Gives the declared type of a field or property, or null for any other member.
 */
using System;
using System.Reflection;

namespace App
{
	public static class MemberInfoExtensions
	{
		public static Type toVariableType( this MemberInfo self ) => 
			self is FieldInfo field ? field.FieldType :
			self is PropertyInfo property ? property.PropertyType : null;
	}
}
