/*
 * Provides a switchable four-level logger whose output goes through replaceable delegates on a
 * lazily created single instance. The static Info, Warning and Error calls append a caller name
 * from DebugEx to the message and pass it to the matching delegate. By default every delegate
 * writes to the debug output, and the Console or File methods can be assigned instead. All writers
 * share one lock and check Enable inside it, so nothing is written while logging is disabled.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;

using static App.ObjectExtensions;

namespace App
{
	public class LoggerEx
	{
		public enum LogType
		{
			Info,
			Warning,
			Error,
			Trace,
		}

		public static bool Enable
		{
			get; set;
		} = true;

		public static LoggerEx Instance
		{
			get
			{
				if( _instance == null )
					_instance = new LoggerEx();

				return _instance;
			}
		}

		/// <summary>
		/// Any of these can be replaced; for example, assigning LoggerEx.InfoToFile to info sends
		/// Info calls to the log file. The context argument is passed on, but the built-in writers
		/// ignore it.
		/// </summary>
		public Action<object, object> info = new Action<object, object>( ( message, context ) => InfoToSystemEvent( message, context ) );
		public Action<object, object> warning = new Action<object, object>( ( message, context ) => WarningToSystemEvent( message, context ) );
		public Action<object, object> error = new Action<object, object>( ( message, context ) => ErrorToSystemEvent( message, context ) );
		public Action<object, object> trace = new Action<object, object>( ( message, context ) => TraceToSystemEvent( message, context ) );

		public static void Info( object message, object context = null, int depth = 3 ) => Instance.info( ToString( message, depth ), context );
		public static void Warning( object message, object context = null, int stackCount = 3 ) => Instance.warning( ToString( message, stackCount ), context );
		public static void Error( object message, object context = null, int depth = 3 ) => Instance.error( ToString( message, depth ), context );
		/// <summary>
		/// Trace takes one from depth because GetTrace is reached one frame sooner than in the Info,
		/// Warning and Error paths.
		/// </summary>
		public static void Trace( object message = null, object context = null, int depth = 3 ) => Instance.trace( DebugEx.GetTrace( depth - 1, message ), context );

		public static void InfoToSystemEvent( object message, object context = null ) => WriteToSystemEvent( LogType.Info, message );
		public static void WarningToSystemEvent( object message, object context = null ) => WriteToSystemEvent( LogType.Warning, message );
		public static void ErrorToSystemEvent( object message, object context = null ) => WriteToSystemEvent( LogType.Error, message );
		public static void TraceToSystemEvent( object message, object context = null ) => WriteToSystemEvent( LogType.Trace, message );

		public static void InfoToConsole( object message, object context = null ) => WriteToConsole( LogType.Info, message );
		public static void WarningToConsole( object message, object context = null ) => WriteToConsole( LogType.Warning, message );
		public static void ErrorToConsole( object message, object context = null ) => WriteToConsole( LogType.Error, message );
		public static void TraceToConsole( object message, object context = null ) => WriteToConsole( LogType.Trace, message );

		/// <summary>
		/// Replaceable source of the log path. A null or whitespace result makes WriteToFile skip
		/// the entry.
		/// </summary>
		public static Func<string> GetFilePathName = new Func<string>( GetDefaultFilePathName );

		/// <summary>
		/// The name follows the local date, so entries written after midnight go to a new file. The
		/// path is relative to the current directory.
		/// </summary>
		public static string GetDefaultFilePathName() => $"./logs/log-{DateTime.Now:yyyy-MM-dd}.log";
		public static void InfoToFile( object message, object context = null ) => WriteToFile( GetFilePathName(), LogType.Info, message );
		public static void WarningToFile( object message, object context = null ) => WriteToFile( GetFilePathName(), LogType.Warning, message );
		public static void ErrorToFile( object message, object context = null ) => WriteToFile( GetFilePathName(), LogType.Error, message );
		public static void TraceToFile( object message, object context = null ) => WriteToFile( GetFilePathName(), LogType.Trace, message );

		/// <summary>
		/// Number of two-space steps put before debug and console lines; file entries do not use
		/// it.
		/// </summary>
		internal static int Indent;
		internal static object Lock = new object();

		private static LoggerEx _instance;

		private static void WriteToSystemEvent( LogType logType, object message )
		{
			// One lock for every sink keeps lines written from concurrent threads from
			// interleaving.
			lock( Lock )
			{
				if( !Enable )
					return;

				Debug.WriteLine( $"{logType} > {IndentedMessage( message )}" );
			}
		}

		private static void WriteToConsole( LogType logType, object message )
		{
			lock( Lock )
			{
				if( !Enable )
					return;

				Console.WriteLine( $"{logType} > {IndentedMessage( message )}" );
			}
		}

		private static void WriteToFile( string pathName, LogType logType, object context )
		{
			lock( Lock )
			{
				if( !Enable )
					return;

				if( string.IsNullOrWhiteSpace( pathName ) )
					return;

				// The entry pairs the level with the message and is formatted from LogEntry's
				// public instance members by membersToString.
				var msg = new LogEntry<LogType, object>( logType, context ).membersToString( false, BindingFlags.IgnoreCase | BindingFlags.Instance | BindingFlags.Public );

				if( !File.Exists( pathName ) )
				{
					// The directory is created only when the file is missing; after that, appends
					// rely on it still existing. A bare file name lies in the current folder.
					Directory.CreateDirectory( Path.GetDirectoryName( Path.GetFullPath( pathName ) ) );
					File.WriteAllText( pathName, $"{msg}\r\n", Encoding.UTF8 );
					return;
				}

				File.AppendAllText( pathName, $"{msg}\r\n", Encoding.UTF8 );
			}
		}

		protected static string IndentedMessage( object message )
		{
			var it = new StringBuilder();
			for( int i = 0; i < Indent; i++ )
				it.Append( "  " );

			it.Append( message );
			return it.ToString();
		}

		/// <summary>
		/// When logging is disabled, the caller lookup is skipped and an empty string goes to the
		/// delegate, and the default writers then drop it anyway. Otherwise the message is followed
		/// by the bracketed result of DebugEx.GetClassMethodName for the given depth.
		/// </summary>
		protected static string ToString( object value, int depth = 2 ) => Enable ? $"{value} [{DebugEx.GetClassMethodName( depth )}]" : string.Empty;
	}
}
