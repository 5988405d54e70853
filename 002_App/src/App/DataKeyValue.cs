/*
 * A plain settable pair of a string name and a boolean value.
 */
namespace App
{
	public class DataKeyValue
	{
		public string name { get; set; }

		public bool value { get; set; }
	}
}
