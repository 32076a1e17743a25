/*
 * Drives the client into its failure paths with handlers that return chosen statuses or throw,
 * then checks the exception type and what RecordingLogger captured. A 422 or 500 becomes
 * BffApiErrorException with the error body parsed when it can be. A 404 becomes a plain
 * BffApiException. A send failure or an unreadable success reply becomes BffClientException.
 * Argument checks throw before any request is made.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using SoldeTia.Bff.Client.Model.Exceptions;
using SoldeTia.Bff.Model.Response;
using Xunit;

namespace SoldeTia.Bff.Client.Tests
{
    /// <summary>
    /// Failed statuses, failures while sending, and the argument checks made before sending.
    /// </summary>
    public class ErrorHandlingTests
    {
        [Fact]
        public async Task Error_trace_is_read_only_from_422_and_500()
        {
            var logger = new RecordingLogger();
            // All three clients share one logger, so the Contains assertions search the entries of
            // every call made here.
            var (readable, _) = Fake.Client(_ => Task.FromResult(Fake.Json("{\"message\":\"Rating must be 1-5\",\"traceId\":\"t1\"}", HttpStatusCode.UnprocessableEntity)), logger);
            var (unreadable, _) = Fake.Client(_ => Task.FromResult(Fake.Json("<html>", HttpStatusCode.InternalServerError)), logger);
            var (notFound, _) = Fake.Client(_ => Task.FromResult(Fake.Json("{\"message\":\"x\"}", HttpStatusCode.NotFound)), logger);

            // The handlers ignore the request, so the reply is the same whatever rating is passed.
            var withTrace = await Assert.ThrowsAsync<BffApiErrorException>(() => readable.Routes.RateRouteAsync("1", 9));
            var withoutTrace = await Assert.ThrowsAsync<BffApiErrorException>(() => unreadable.Routes.RateRouteAsync("1", 3));
            var plain = await Assert.ThrowsAsync<BffApiException>(() => notFound.Routes.GetRouteDetailAsync("404"));

            Assert.Equal("Rating must be 1-5", withTrace.Error.Message);
            Assert.Equal(HttpStatusCode.UnprocessableEntity, withTrace.StatusCode);
            // A body that is not JSON leaves Error null and adds a warning, and the exception is
            // still thrown.
            Assert.Null(withoutTrace.Error);
            Assert.Contains(logger.Entries, e => e.Level == "Warning" && e.Message.StartsWith("Deserialization error"));
            Assert.IsNotType<BffApiErrorException>(plain);
            Assert.Equal(HttpStatusCode.NotFound, plain.StatusCode);
            // The log message tells the two kinds apart: "not valid" for the 422/500 kind and
            // "failed" for other statuses.
            Assert.Contains(logger.Entries, e => e.Exception == withTrace && e.Message.StartsWith("HTTP response was not valid"));
            Assert.Contains(logger.Entries, e => e.Exception == plain && e.Message.StartsWith("HTTP response failed"));
        }

        [Fact]
        public async Task Transport_failure_is_wrapped_and_logged_with_its_inner_exceptions()
        {
            var logger = new RecordingLogger();
            var cause = new HttpRequestException("connection refused", new InvalidOperationException("socket"));
            // The handler throws while sending, and the wrapped exception carries the same
            // operation id the recorder saw.
            var (bff, sent) = Fake.Client(_ => throw cause, logger);

            var error = await Assert.ThrowsAsync<BffClientException>(() => bff.Friends.GetFriendsAsync(null, null));

            Assert.Same(cause, error.InnerException);
            Assert.Equal(sent.Operation.Id, error.OperationId);
            // Exactly two entries are expected: the cause itself, then one warning carrying the
            // inner exception's message template.
            Assert.Collection(
                logger.Entries,
                e => Assert.Same(cause, e.Exception),
                e => Assert.Equal("Inner exception [Message: {Message}]", e.Message));
            Assert.Equal("Warning", logger.Entries[1].Level);
        }

        [Fact]
        public async Task Unexpected_error_is_wrapped_and_logged_as_an_error()
        {
            var logger = new RecordingLogger();
            // A string where the id is expected as a number makes reading the reply fail with a
            // JsonException. That is reported as "Operation execution failed" and logged at Error
            // level, not Warning.
            var (bff, _) = Fake.Client(_ => Task.FromResult(Fake.Json("{\"id\":\"not a number\"}")), logger);

            var error = await Assert.ThrowsAsync<BffClientException>(() => bff.TrainingPlans.GetTrainingPlanDetailAsync(1));

            Assert.Equal("Operation execution failed", error.Message);
            Assert.IsAssignableFrom<System.Text.Json.JsonException>(error.InnerException);
            Assert.Equal("Error", logger.Entries[0].Level);
        }

        [Fact]
        public async Task Arguments_are_checked_before_anything_is_sent()
        {
            var (bff, sent) = Fake.Client("{}");

            // Both lists are empty here, which is rejected. The empty-string id and the empty
            // arrays below throw ArgumentNullException even though none of them is null.
            await Assert.ThrowsAsync<ArgumentException>(() => bff.Workouts.UpdateWorkoutCollectionAsync("fav", null, new string[0]));
            await Assert.ThrowsAsync<ArgumentException>(() => bff.Workouts.ExternalSyncWorkoutsAsync(""));
            await Assert.ThrowsAsync<ArgumentNullException>(() => bff.Notifications.SetNotificationsAsSeenAsync(new string[0]));
            await Assert.ThrowsAsync<ArgumentNullException>(() => bff.Notifications.SetNotificationImpressionAsync("", NotificationImpressionContractData.Shown));

            // No call reached the handler, so every check ran before sending.
            Assert.Equal(0, sent.Calls);
        }

        [Fact]
        public async Task Health_is_false_when_the_bff_answers_a_failed_status()
        {
            var (bff, _) = Fake.Client(_ => Task.FromResult(Fake.Json("{}", HttpStatusCode.ServiceUnavailable)));

            // A 503 gives false instead of throwing.
            Assert.False(await bff.Health.GetBffHealthyAsync());
        }

        [Fact]
        public async Task Friend_request_reject_without_a_logger_does_not_throw()
        {
            // No logger is given here, so this reject call must complete without one.
            var (bff, sent) = Fake.Client("{}");

            await bff.Friends.RejectFriendRequestAsync("r1");

            Assert.Equal("DELETE", sent.Request.Method.Method);
            Assert.Equal(Fake.Host + "friend/request/r1/reject", sent.Url);
        }
    }
}
