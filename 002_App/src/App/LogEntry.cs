namespace App
{
	/// <summary>
	/// A pair of values, written by the file logger as one line: the log type and the message.
	/// </summary>
	public class LogEntry<T1, T2>
	{
		public T1 type;
		public T2 message;

		public LogEntry( T1 type, T2 message )
		{
			this.type = type;
			this.message = message;
		}
	}
}
