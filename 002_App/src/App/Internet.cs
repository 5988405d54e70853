/*
 * Returns true once a favicon opens from either of two public sites. The second site is tried only
 * after the first throws, and the result is false if both fail.
 */
using System;

namespace App
{
	public class Internet
	{
		public static Boolean IsConnection()
		{
			// The random value makes each request URL differ.
			var random = new Random().Next();
			try
			{
				using (var client = new System.Net.WebClient())
				using (client.OpenRead($"https://www.google.com/favicon.ico?req={random}"))
				{ return true; }
			}
			catch
			{
				try
				{
					using (var client = new System.Net.WebClient())
					using (client.OpenRead($"https://www.naver.com/favicon.ico?req={random}"))
					{ return true; }
				}
				catch
				{}
			}

			return false;
		}
	}
}
