/*
 * Wraps another HttpContent so that an upload reports progress. The constructor copies the inner
 * headers onto the wrapper. Serialization reads the inner stream in bufferSize chunks and calls
 * progress with the bytes sent so far and the total. Disposing the wrapper also disposes the inner
 * content.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;

namespace App
{
	internal class HttpContentEx : HttpContent
	{
		/// <summary>
		/// 1048576 bytes is 1 MiB per read.
		/// </summary>
		private const int defaultBufferSize = 1048576;
		private readonly int bufferSize;
		private readonly HttpContent content;
		private readonly Action<long, long> progress;

		public HttpContentEx(HttpContent content, Action<long, long> progress) : this(content, defaultBufferSize, progress)
		{}

		public HttpContentEx(HttpContent content, int bufferSize, Action<long, long> progress)
		{
			if (bufferSize <= 0)
			{
				throw new ArgumentOutOfRangeException("bufferSize");
			}

			this.content = content ?? throw new ArgumentNullException("content");
			this.bufferSize = bufferSize;
			this.progress = progress;

			foreach (var h in content.Headers)
			{
				Headers.Add(h.Key, h.Value);
			}
		}

		protected override Task SerializeToStreamAsync(Stream stream, TransportContext context) => Task.Run(async () =>
		{
			var buffer = new byte[bufferSize];
			long size;
			// The return value is ignored, so when no length is declared size stays 0 and progress
			// receives 0 as the total.
			TryComputeLength(out size);
			var uploaded = 0L;

			using (var sinput = await content.ReadAsStreamAsync())
			{
				while (true)
				{
					var length = sinput.Read(buffer, 0, buffer.Length);
					if (length <= 0)
					{
						break;
					}

					uploaded += length;
					// Counts bytes as they are read and reports them before they are written and
					// flushed.
					progress?.Invoke(uploaded, size);
					stream.Write(buffer, 0, length);
					stream.Flush();
				}
			}

			stream.Flush();
		});

		protected override bool TryComputeLength(out long length)
		{
			// A missing length is reported as not known.
			length = content.Headers.ContentLength.GetValueOrDefault();
			return content.Headers.ContentLength.HasValue;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				content.Dispose();
			}

			base.Dispose(disposing);
		}
	}
}
