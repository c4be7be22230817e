// Stand-in for Unity's UnityEngine.Networking (UnityWebRequest): a real GET with HttpClient on a
// background task; file:// links are read from disk, as Unity does. isDone turns true when the request
// finishes. An unreachable host, a timeout or a missing file sets isNetworkError; an HTTP status of 400
// or more sets isHttpError. A coroutine that yields the request's SendWebRequest() resumes only once the
// request has finished: the frame in which it would resume waits for it (up to its timeout), so what the
// game sees does not depend on how fast the frame loop runs. See README "Stand-ins".
using System;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine.Networking
{
    public class DownloadHandler : IDisposable
    {
        public byte[] data { get; internal set; }

        public string text
        {
            get { return data == null ? null : Encoding.UTF8.GetString(data); }
        }

        public void Dispose()
        {
        }
    }

    public sealed class DownloadHandlerBuffer : DownloadHandler
    {
    }

    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
        internal UnityWebRequest request;
        internal Task task;

        internal override void WaitForCompletion()
        {
            if (task != null)
            {
                task.Wait();
            }
        }
    }

    public class UnityWebRequest : IDisposable
    {
        public const string kHttpVerbGET = "GET";

        /// <summary>With no timeout of its own (0), a request still gives up after this long, as HttpClient does.</summary>
        private static readonly TimeSpan DefaultLimit = TimeSpan.FromSeconds(100);
        private static readonly HttpClient client = new HttpClient { Timeout = Timeout.InfiniteTimeSpan };

        private readonly CancellationTokenSource cancel = new CancellationTokenSource();
        private UnityWebRequestAsyncOperation operation;
        private volatile bool networkError;
        private volatile bool httpError;
        private volatile string errorText;

        public UnityWebRequest(string url, string method)
        {
            this.url = url;
            this.method = method;
        }

        public static UnityWebRequest Get(string uri)
        {
            return new UnityWebRequest(uri, kHttpVerbGET) { downloadHandler = new DownloadHandlerBuffer() };
        }

        public string url { get; set; }

        public string method { get; set; }

        /// <summary>Seconds before the request gives up; 0 means no timeout.</summary>
        public int timeout { get; set; }

        public DownloadHandler downloadHandler { get; set; }

        public bool isDone
        {
            get { return operation != null && operation.isDone; }
        }

        public bool isNetworkError
        {
            get { return networkError; }
        }

        public bool isHttpError
        {
            get { return httpError; }
        }

        public string error
        {
            get { return errorText; }
        }

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            if (operation != null)
            {
                throw new InvalidOperationException("UnityWebRequest has already been sent; its method cannot be called again");
            }
            operation = new UnityWebRequestAsyncOperation { request = this };
            operation.task = Task.Run(Perform);
            return operation;
        }

        public void Dispose()
        {
            cancel.Cancel();
            if (downloadHandler != null)
            {
                downloadHandler.Dispose();
            }
        }

        private async Task Perform()
        {
            try
            {
                Uri uri;
                if (!Uri.TryCreate(url, UriKind.Absolute, out uri))
                {
                    Fail("Cannot resolve destination host");
                }
                else if (uri.IsFile)
                {
                    ReadFile(uri.LocalPath);
                }
                else if (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps)
                {
                    await Download(uri);
                }
                else
                {
                    Fail("Unsupported Protocol");
                }
            }
            catch (Exception exception)
            {
                Fail(exception.Message);
            }
            finally
            {
                operation.isDone = true;
            }
        }

        private void ReadFile(string path)
        {
            if (!File.Exists(path))
            {
                Fail("Cannot connect to destination host");
                return;
            }
            Received(File.ReadAllBytes(path));
        }

        private async Task Download(Uri uri)
        {
            using (CancellationTokenSource limit = CancellationTokenSource.CreateLinkedTokenSource(cancel.Token))
            {
                limit.CancelAfter(timeout > 0 ? TimeSpan.FromSeconds(timeout) : DefaultLimit);
                try
                {
                    using (HttpRequestMessage message = new HttpRequestMessage(new HttpMethod(method), uri))
                    using (HttpResponseMessage response = await client.SendAsync(message, limit.Token))
                    {
                        byte[] body = await response.Content.ReadAsByteArrayAsync(limit.Token);
                        Received(body);
                        if ((int)response.StatusCode >= 400)
                        {
                            errorText = "HTTP/1.1 " + (int)response.StatusCode + " " + response.ReasonPhrase;
                            httpError = true;
                        }
                    }
                }
                catch (OperationCanceledException)
                {
                    Fail(cancel.IsCancellationRequested ? "Request aborted" : "Request timeout");
                }
                catch (HttpRequestException exception)
                {
                    Fail(exception.InnerException is System.Net.Sockets.SocketException ? "Cannot connect to destination host: " + exception.Message : exception.Message);
                }
            }
        }

        private void Received(byte[] body)
        {
            if (downloadHandler != null)
            {
                downloadHandler.data = body;
            }
        }

        private void Fail(string message)
        {
            errorText = message;
            networkError = true;
        }
    }
}
