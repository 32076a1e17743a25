/*
 * FakeExecutor takes the place of the executor that BffClient hands each operation to. It counts
 * calls, records the latest operation, its built request and body text, then leaves the response
 * to a delegate the test supplies. Fake.Client wires one such executor into a new BffClient with
 * the given host and logger, and Fake.Json builds the JSON responses. RecordingLogger keeps the
 * level, exception and message template of each log call and drops the values.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace SoldeTia.Bff.Client.Tests
{
    /// <summary>
    /// The caller's side of the library in tests: keeps the request each operation creates and
    /// answers with what the test gives.
    /// </summary>
    internal sealed class FakeExecutor : IBffOperationExecutor
    {
        /// <summary>
        /// The delegate receives the operation itself, so it can build its own request or read the
        /// operation's cancellation token.
        /// </summary>
        private readonly Func<IBffOperation, Task<HttpResponseMessage>> respond;

        public FakeExecutor(Func<IBffOperation, Task<HttpResponseMessage>> respond)
        {
            this.respond = respond;
        }

        public IBffOperation Operation { get; private set; }

        public HttpRequestMessage Request { get; private set; }

        public string Body { get; private set; }

        public int Calls { get; private set; }

        /// <summary>
        /// Valid only after a call has run; before that Request is null.
        /// </summary>
        public string Url => Request.RequestUri.AbsoluteUri;

        public async Task<HttpResponseMessage> ExecuteBffOperationAsync(IBffOperation operation)
        {
            Calls++;
            Operation = operation;
            // The executor calls CreateRequest itself, so a delegate that calls it again gets a
            // separate request object.
            Request = operation.CreateRequest();
            // The body is read before the delegate runs, and stays null when the request has no
            // content.
            Body = Request.Content == null ? null : await Request.Content.ReadAsStringAsync();
            return await respond(operation);
        }
    }

    internal sealed class RecordingLogger : IBffClientLogger
    {
        /// <summary>
        /// The values arguments are not stored, so assertions can only match on the message
        /// template, for example by its prefix.
        /// </summary>
        public List<(string Level, Exception Exception, string Message)> Entries { get; } = new();

        public void LogDebug(string message, params object[] values) => Entries.Add(("Debug", null, message));

        public void LogInformation(string message, params object[] values) => Entries.Add(("Information", null, message));

        public void LogWarning(string message, params object[] values) => Entries.Add(("Warning", null, message));

        public void LogWarning(Exception ex, string message, params object[] values) => Entries.Add(("Warning", ex, message));

        public void LogError(string message, params object[] values) => Entries.Add(("Error", null, message));

        public void LogError(Exception ex, string message, params object[] values) => Entries.Add(("Error", ex, message));
    }

    internal static class Fake
    {
        public const string Host = "http://127.0.0.1/bff/";

        public static HttpResponseMessage Json(string json, HttpStatusCode status = HttpStatusCode.OK)
        {
            return new HttpResponseMessage(status) { Content = new StringContent(json, Encoding.UTF8, "application/json") };
        }

        public static (BffClient Client, FakeExecutor Executor) Client(string json, IBffClientLogger logger = null, string host = Host)
        {
            // This overload answers every call with status 200 and the same JSON.
            return Client(_ => Task.FromResult(Json(json)), logger, host);
        }

        public static (BffClient Client, FakeExecutor Executor) Client(Func<IBffOperation, Task<HttpResponseMessage>> respond, IBffClientLogger logger = null, string host = Host)
        {
            var executor = new FakeExecutor(respond);
            // The host is passed to BffUrlHost unchanged, so joining it with each path is left to
            // the client.
            return (new BffClient(executor, new BffClientOptions { BffUrlHost = host, Logger = logger }), executor);
        }
    }
}
