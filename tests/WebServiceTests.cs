/*
 * Sends requests through the generated SOAP clients to a LoopbackServer, then reads the recorded
 * request bodies to check which element each argument went into. The feedback and error-report
 * calls use the event-based pattern, so the tests turn each Completed event into a task and wait
 * for it for up to 60 seconds; the public switch uses the blocking call. Each server check expects
 * exactly one recorded request.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using MagicScreenshotWPF.LogService;
using MagicScreenshotWPF.MagicScreenshotWebService;
using Xunit;

namespace MagicScreenshotWPF.Tests
{
    /// <summary>
    /// The feedback window and the history's public switch, through the SOAP clients and the
    /// endpoints of the tests' App.config.
    /// </summary>
    public class WebServiceTests
    {
        /// <summary>
        /// The handler is attached before the call starts so the completion cannot be missed, and
        /// TrySetResult keeps a second raise from throwing.
        /// </summary>
        private static async Task<AsyncCompletedEventArgs> SendFeedback(LogServiceSoapClient client)
        {
            var completed = new TaskCompletionSource<AsyncCompletedEventArgs>();
            client.ToolFeedBackCompleted += (sender, e) => completed.TrySetResult(e);
            client.ToolFeedBackAsync("Ann", "ann@mail.example", "Question", "MAGICSCREENSHOT_NEW:  hello");

            // WhenAny returns whichever task finishes first; if the 60 second delay wins,
            // Assert.Same fails instead of the test hanging.
            Assert.Same(completed.Task, await Task.WhenAny(completed.Task, Task.Delay(TimeSpan.FromSeconds(60))));
            return completed.Task.Result;
        }

        [Fact]
        public async Task FeedbackReachesTheLogService()
        {
            // The reply is an empty ToolFeedBackResponse, which is enough for the call to complete
            // without an error.
            using (var server = new LoopbackServer(path => LoopbackServer.SoapEnvelope("<ToolFeedBackResponse xmlns=\"http://tempuri.org/\" />")))
            {
                AsyncCompletedEventArgs result = await SendFeedback(new LogServiceSoapClient());

                Assert.Null(result.Error);
                string body = server.Requests.Single();
                Assert.Contains("<name>Ann</name>", body);
                Assert.Contains("<email>ann@mail.example</email>", body);
                Assert.Contains("<type>Question</type>", body);
                Assert.Contains("<feedback>MAGICSCREENSHOT_NEW:  hello</feedback>", body);
            }
        }

        [Fact]
        public async Task FeedbackWithNothingListeningReportsAnError()
        {
            // Uses the named endpoint configuration but overrides its address with port 18432, one
            // above the loopback server's port, where nothing listens; the failure arrives in
            // Error instead of being thrown.
            AsyncCompletedEventArgs result = await SendFeedback(new LogServiceSoapClient("LogServiceSoap", "http://localhost:18432/LogService.asmx"));

            Assert.NotNull(result.Error);
        }

        [Fact]
        public async Task ErrorReportReachesTheLogService()
        {
            using (var server = new LoopbackServer(path => LoopbackServer.SoapEnvelope(
                "<ClickSimpleResponse xmlns=\"http://tempuri.org/\"><ClickSimpleResult>logged</ClickSimpleResult></ClickSimpleResponse>")))
            {
                // ServiceTools.WriteToWebService sends its reports this way through its shared client.
                var client = new LogServiceSoapClient();
                var completed = new TaskCompletionSource<ClickSimpleCompletedEventArgs>();
                client.ClickSimpleCompleted += (sender, e) => completed.TrySetResult(e);
                client.ClickSimpleAsync("Magic Screenshot WPF : FRIENDLY: test");

                Assert.Same(completed.Task, await Task.WhenAny(completed.Task, Task.Delay(TimeSpan.FromSeconds(60))));
                // Result on the event args holds the text parsed from ClickSimpleResult.
                Assert.Equal("logged", completed.Task.Result.Result);
                Assert.Contains("<txt>Magic Screenshot WPF : FRIENDLY: test</txt>", server.Requests.Single());
            }
        }

        [Fact]
        public void PublicSwitchReachesTheScreenshotService()
        {
            using (var server = new LoopbackServer(path => LoopbackServer.SoapEnvelope(
                "<SetScreenshotAsPublicResponse xmlns=\"http://tempuri.org/\"><SetScreenshotAsPublicResult>true</SetScreenshotAsPublicResult></SetScreenshotAsPublicResponse>")))
            {
                // The blocking call returns the boolean parsed from SetScreenshotAsPublicResult,
                // and the request carries the flag as "true".
                Assert.True(new MagicScreenshotNewSoapClient().SetScreenshotAsPublic("a.png", true));

                string body = server.Requests.Single();
                Assert.Contains("<filename>a.png</filename>", body);
                Assert.Contains("<isPublic>true</isPublic>", body);
            }
        }
    }
}
