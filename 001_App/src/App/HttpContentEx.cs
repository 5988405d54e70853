/*
 * Wraps another HttpContent so that sending it reports progress. The constructor copies the inner
 * content's headers. SerializeToStreamAsync copies the inner stream to the request stream in
 * chunks, calling progress with the bytes so far and the total length after each read. Disposing
 * the wrapper also disposes the inner content.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;

namespace App
{
    // HttpContent 확장
    internal class HttpContentEx : HttpContent
    {
        #region

        #region 상수

        /// <summary>
        /// 1048576 bytes, which is 1 MiB per read.
        /// </summary>
        private const int defaultBufferSize = 1048576;

        #endregion

        #region 변수

        private readonly int bufferSize;
        private readonly HttpContent content;
        private readonly Action<long, long> progress;

        #endregion

        #endregion

        #region 생성자

        public HttpContentEx(HttpContent content, Action<long, long> progress) : this(content, defaultBufferSize, progress) { }
        public HttpContentEx(HttpContent content, int bufferSize, Action<long, long> progress)
        {
            if (bufferSize <= 0) { throw new ArgumentOutOfRangeException("bufferSize"); }

            this.content = content ?? throw new ArgumentNullException("content");
            this.bufferSize = bufferSize;
            this.progress = progress;

            // Copying the headers gives the wrapper the same content headers that the inner
            // content carries.
            foreach (var h in content.Headers) Headers.Add(h.Key, h.Value);
        }

        #endregion

        #region HttpContent 상속 메서드

        /// <summary>
        /// Progress is reported after each read but before that chunk is written, and size is 0
        /// when the length is unknown. Task.Run with an async lambda returns a task that completes
        /// only when the whole copy has finished.
        /// </summary>
        protected override Task SerializeToStreamAsync(Stream stream, TransportContext context)
        {
            return Task.Run(async () =>
            {
                var buffer = new byte[bufferSize];
                TryComputeLength(out var size);
                var uploaded = 0L;

                using (var sinput = await content.ReadAsStreamAsync())
                {
                    while (true)
                    {
                        var length = sinput.Read(buffer, 0, buffer.Length);
                        if (length <= 0) break;

                        uploaded += length;
                        progress?.Invoke(uploaded, size);
                        stream.Write(buffer, 0, length);
                        stream.Flush();
                    }
                }
                stream.Flush();
            });
        }

        protected override bool TryComputeLength(out long length)
        {
            // A missing length is reported as not known (and read as 0).
            length = content.Headers.ContentLength.GetValueOrDefault();
            return content.Headers.ContentLength.HasValue;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) content.Dispose();
            base.Dispose(disposing);
        }

        #endregion
    }
}
