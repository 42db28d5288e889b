/*
 * ServiceTools.HttpResult takes a response task and a string and turns the request into true or
 * false. A 201 reply counts as success, while a 500 status, a faulted task and a cancelled task
 * all give false, with no exception escaping the call.
 */
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using MagicScreenshotWPF.Core;
using Xunit;

namespace MagicScreenshotWPF.Tests
{
    /// <summary>
    /// The rule every upload, description and delete request is judged by.
    /// </summary>
    public class HttpResultTests
    {
        [Fact]
        public void SuccessfulReplyIsTrue()
        {
            Assert.True(ServiceTools.HttpResult(Task.FromResult(new HttpResponseMessage(HttpStatusCode.Created)), "test"));
        }

        [Fact]
        public void ServerErrorFaultedAndCancelledRequestsAreFalse()
        {
            Assert.False(ServiceTools.HttpResult(Task.FromResult(new HttpResponseMessage(HttpStatusCode.InternalServerError)), "test"));
            Assert.False(ServiceTools.HttpResult(Task.FromException<HttpResponseMessage>(new HttpRequestException()), "test"));
            Assert.False(ServiceTools.HttpResult(Task.FromCanceled<HttpResponseMessage>(new CancellationToken(true)), "test"));
        }
    }
}
