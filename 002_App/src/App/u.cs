namespace App
{
	/// <summary>
	/// A pair of values, written by the file logger as one line: the log type and the message.
	/// </summary>
	public class u<T1, T2>
	{
		public T1 type;
		public T2 message;

		public u( T1 type, T2 message )
		{
			this.type = type;
			this.message = message;
		}
	}
}
