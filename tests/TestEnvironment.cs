using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using Xunit;

// The tests share one loopback port and the settings singleton, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MagicScreenshotWPF.Tests
{
    /// <summary>
    /// Points the ApplicationData and Personal folders, where the program keeps its settings,
    /// history and captures, at a temporary folder (Mono reads them from these variables).
    /// </summary>
    internal static class TestEnvironment
    {
        public static readonly string Folder = Path.Combine(Path.GetTempPath(), "MagicScreenshotWPF.Tests");

        static TestEnvironment()
        {
            if (Directory.Exists(Folder)) Directory.Delete(Folder, true);
            Directory.CreateDirectory(Folder);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Folder);
            Environment.SetEnvironmentVariable("HOME", Folder);
        }

        public static void Init()
        {
        }
    }

    /// <summary>
    /// A loopback HTTP server, at the address the tests' App.config gives the web services, that
    /// records each request body and answers with what respond returns for the path (404 on null).
    /// </summary>
    internal sealed class LoopbackServer : IDisposable
    {
        public const string Prefix = "http://localhost:18431/";

        private readonly HttpListener listener = new HttpListener();
        private readonly Func<string, string> respond;

        public readonly List<string> Requests = new List<string>();

        public LoopbackServer(Func<string, string> respond)
        {
            this.respond = respond;
            listener.Prefixes.Add(Prefix);
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        private void Serve()
        {
            while (listener.IsListening)
            {
                try
                {
                    HttpListenerContext context = listener.GetContext();
                    using (var reader = new StreamReader(context.Request.InputStream))
                    {
                        lock (Requests) Requests.Add(reader.ReadToEnd());
                    }

                    string reply = respond(context.Request.Url.AbsolutePath);
                    if (reply == null)
                    {
                        context.Response.StatusCode = 404;
                    }
                    else
                    {
                        byte[] bytes = Encoding.UTF8.GetBytes(reply);
                        context.Response.ContentType = "text/xml; charset=utf-8";
                        context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    }
                    context.Response.Close();
                }
                catch (Exception)
                {
                }
            }
        }

        public static string SoapEnvelope(string body)
        {
            return "<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Body>" + body + "</s:Body></s:Envelope>";
        }

        public void Dispose()
        {
            listener.Close();
        }
    }
}
