/*
 * Posts through the library's progress-reporting content wrapper to an HttpListener on a free
 * port. The test checks that every byte arrives and that progress reaches the full length. It
 * tries two inner contents: a byte array, whose length is known, and a stream that cannot seek,
 * for which StreamContent cannot compute a length, so the request is sent without one.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using App;
using Xunit;

namespace Library.Tests
{
    /// <summary>
    /// A16 network helpers, against a server on 127.0.0.1.
    /// </summary>
    public class NetworkTests
    {
        private class OneWayStream : MemoryStream
        {
            public OneWayStream(byte[] bytes) : base(bytes) { }
            /// <summary>
            /// Reporting CanSeek false keeps StreamContent from computing a length from the stream.
            /// </summary>
            public override bool CanSeek { get { return false; } }
        }

        // The upload wrapper sends the whole body with progress, whether its length is known or not.
        [Fact]
        public async Task UploadSendsTheWholeBody()
        {
            int port = WorkFolder.FreePort();
            var listener = new HttpListener();
            listener.Prefixes.Add($"http://127.0.0.1:{port}/");
            listener.Start();
            // The wrapper is looked up by name in the assembly holding Zip and built through
            // Activator with the inner content, 2 and the progress callback.
            Type wrapper = typeof(Zip).Assembly.GetType("App.HttpContentEx");
            try
            {
                foreach (HttpContent inner in new HttpContent[] { new ByteArrayContent(new byte[] { 1, 2, 3 }), new StreamContent(new OneWayStream(new byte[] { 1, 2, 3 })) })
                {
                    long sent = 0;
                    var content = (HttpContent)Activator.CreateInstance(wrapper, inner, 2, (Action<long, long>)((done, total) => sent = done));
                    Task<HttpListenerContext> received = listener.GetContextAsync();
                    using (var client = new HttpClient())
                    {
                        Task<HttpResponseMessage> posting = client.PostAsync($"http://127.0.0.1:{port}/upload", content);
                        HttpListenerContext context = await received;
                        var body = new MemoryStream();
                        context.Request.InputStream.CopyTo(body);
                        // Closing the response completes the request, so the posting task can
                        // finish.
                        context.Response.Close();
                        await posting;
                        Assert.Equal(new byte[] { 1, 2, 3 }, body.ToArray());
                        // The last progress report must equal the three bytes sent.
                        Assert.Equal(3, sent);
                    }
                }
            }
            finally { listener.Close(); }
        }
    }
}
