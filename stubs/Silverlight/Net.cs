// Stand-in for the Silverlight runtime (System.Net, System.Windows.Browser): WebClient resolves a
// relative address against Application.Host.Source, does the request with .NET's HttpClient and
// raises its Completed event on the dispatcher; HtmlPage.Window.Eval prints its script.
using System;
using System.ComponentModel;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;

namespace System.Net
{
    public class DownloadStringCompletedEventArgs : AsyncCompletedEventArgs
    {
        internal DownloadStringCompletedEventArgs(Exception error, bool cancelled, string result)
            : base(error, cancelled, null) { Result = result; }

        /// <summary>
        /// In this stub Result is a plain value that is null after an error or a cancellation,
        /// whereas the public class's getter throws in those cases, and the same holds for the
        /// upload arguments below.
        /// </summary>
        public string Result { get; }
    }

    public delegate void DownloadStringCompletedEventHandler(object sender, DownloadStringCompletedEventArgs e);

    public class UploadStringCompletedEventArgs : AsyncCompletedEventArgs
    {
        internal UploadStringCompletedEventArgs(Exception error, bool cancelled, string result)
            : base(error, cancelled, null) { Result = result; }

        public string Result { get; }
    }

    public delegate void UploadStringCompletedEventHandler(object sender, UploadStringCompletedEventArgs e);

    public class WebClient
    {
        private static readonly HttpClient http = new HttpClient();
        private CancellationTokenSource cancel;

        public event DownloadStringCompletedEventHandler DownloadStringCompleted;
        public event UploadStringCompletedEventHandler UploadStringCompleted;

        public void DownloadStringAsync(Uri address)
        {
            Send(address, HttpMethod.Get, null, (error, cancelled, result) =>
                DownloadStringCompleted?.Invoke(this, new DownloadStringCompletedEventArgs(error, cancelled, result)));
        }

        public void UploadStringAsync(Uri address, string method, string data)
        {
            Send(address, new HttpMethod(method), data, (error, cancelled, result) =>
                UploadStringCompleted?.Invoke(this, new UploadStringCompletedEventArgs(error, cancelled, result)));
        }

        public void CancelAsync()
        {
            cancel?.Cancel();
        }

        /// <summary>
        /// A second request while one is running just replaces cancel, so CancelAsync only reaches
        /// the newest request, whereas the public WebClient refuses concurrent operations with
        /// NotSupportedException.
        /// </summary>
        private void Send(Uri address, HttpMethod method, string data, Action<Exception, bool, string> completed)
        {
            CancellationTokenSource token = cancel = new CancellationTokenSource();
            Uri uri = address.IsAbsoluteUri ? address : new Uri(Application.Current.Host.Source, address);
            Task.Run(async () =>
            {
                Exception error = null;
                string result = null;
                try
                {
                    var request = new HttpRequestMessage(method, uri);
                    if (data != null)
                        request.Content = new StringContent(data, Encoding.UTF8, "application/x-www-form-urlencoded");
                    HttpResponseMessage response = await http.SendAsync(request, token.Token);
                    response.EnsureSuccessStatusCode();
                    result = await response.Content.ReadAsStringAsync(token.Token);
                }
                catch (Exception e)
                {
                    error = e;
                }
                bool cancelled = token.IsCancellationRequested;
                Deployment.Current.Dispatcher.BeginInvoke(() => completed(cancelled ? null : error, cancelled, cancelled ? null : result));
            });
        }
    }
}

namespace System.Windows.Browser
{
    public class HtmlWindow
    {
        public object Eval(string code)
        {
            Console.WriteLine("Eval: " + code);
            return null;
        }
    }

    public static class HtmlPage
    {
        public static HtmlWindow Window { get; } = new HtmlWindow();
    }
}
