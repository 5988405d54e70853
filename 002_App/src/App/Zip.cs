/*
 * Compresses bytes or UTF-8 text with GZip and reverses it, with Base64 variants that turn the
 * compressed bytes into text and back.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;

namespace App
{
	public static class Zip
	{
		#region Zip
		public static string CompressToBase64( string txt ) => Convert.ToBase64String( Compress( txt ) );
		public static byte[] Compress( string txt ) => Compress( Encoding.UTF8.GetBytes( txt ) );
		public static byte[] Compress( byte[] bytes )
		{
			using( var msi = new MemoryStream( bytes ) )
			using( var mso = new MemoryStream() )
			{
				// The GZipStream must be disposed before ToArray, because disposing writes the
				// last compressed block and the footer. Reading mso inside this block would give
				// cut-off output.
				using( var gs = new GZipStream( mso, CompressionMode.Compress ) )
				{
					msi.CopyTo( gs );
				}

				return mso.ToArray();
			}
		}
		#endregion
		#region Unzip
		public static string DecompressFromBase64( string compressedBase64 ) => DecompressToString( Convert.FromBase64String( compressedBase64 ) );
		public static string DecompressToString( byte[] compressedBytes ) => Encoding.UTF8.GetString( Decompress( compressedBytes ) );
		public static byte[] Decompress( byte[] compressedBytes )
		{
			using( var msi = new MemoryStream( compressedBytes ) )
			using( var mso = new MemoryStream() )
			{
				using( var gs = new GZipStream( msi, CompressionMode.Decompress ) )
				{
					gs.CopyTo( mso );
				}

				return mso.ToArray();
			}
		}
		#endregion
	}
}
