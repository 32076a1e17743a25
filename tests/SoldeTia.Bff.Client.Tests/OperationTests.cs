/*
 * These tests run BffClient operations through Fake.Client. Its FakeExecutor builds the request
 * that each operation creates, records it, and answers with a JSON response the test supplies, so
 * assertions can check the URL, body, headers or outcome that was recorded. Some tests pass their
 * own respond delegate, which calls the operation's builder methods such as WithAuthToken or
 * WithRequestTimeout, the way a caller's pipeline would. Each test makes its own clients. The only
 * shared state is CultureInfo.CurrentCulture, which one test changes and then restores.
 */
using System;
using System.Globalization;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Xunit;

namespace SoldeTia.Bff.Client.Tests
{
    /// <summary>
    /// How an operation becomes a request: URL and query, body, headers and cancellation.
    /// </summary>
    public class OperationTests
    {
        [Fact]
        public async Task Host_and_path_are_joined_by_one_slash()
        {
            // Fake.Host ends with a slash and the second host does not, yet both clients must put
            // exactly one slash between host and path.
            var (withSlash, sentWithSlash) = Fake.Client("{}");
            var (withoutSlash, sentWithoutSlash) = Fake.Client("1", host: "http://127.0.0.1/bff");

            await withSlash.User.GetUserAsync();
            await withoutSlash.User.GetUserSegmentationProfileAsync();

            Assert.Equal("http://127.0.0.1/bff/user", sentWithSlash.Url);
            Assert.Equal("http://127.0.0.1/bff/user/segmentation/profile", sentWithoutSlash.Url);
        }

        [Fact]
        public async Task Query_escapes_values_leaves_out_empty_ones_and_sends_times_in_utc()
        {
            var (bff, sent) = Fake.Client("[]");
            // A Local time is used, so the expected query value depends on the machine's time zone
            // and has to be computed below rather than written out.
            var local = new DateTime(2026, 3, 1, 10, 30, 0, DateTimeKind.Local);

            await bff.Notifications.GetNotificationsHistoryAsync("a b&c", local, 0, 10);
            var history = sent.Url;
            // The empty string and the null arguments must be left out of the query entirely, so
            // only maxDuration and workoutTags remain.
            await bff.Workouts.SearchWorkoutsAsync("", null, 30, null, "z2", null, null);

            // This converts the time the same way the client is expected to: to UTC with a Z
            // suffix, with its colons percent-escaped as %3A.
            var utc = local.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ssZ").Replace(":", "%3A");
            Assert.Equal(Fake.Host + "notifications/history?sessionId=a%20b%26c&createdBefore=" + utc + "&offset=0&limit=10", history);
            Assert.Equal(Fake.Host + "workouts/search?maxDuration=30&workoutTags=z2", sent.Url);
        }

        [Fact]
        public async Task Virtual_partner_filters_are_sent_in_the_invariant_culture()
        {
            var (bff, sent) = Fake.Client("[]");
            var culture = CultureInfo.CurrentCulture;
            // cs-CZ uses a comma as its decimal separator, so 5000.5 would come out as 5000,5 if
            // the client formatted with the current culture; the finally block restores the
            // culture for later code on this thread.
            CultureInfo.CurrentCulture = new CultureInfo("cs-CZ");
            try
            {
                await bff.Routes.GetVirtualPartnersAsync(1, null, 5000.5, 3.5, null, null, 10, 0);
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
            }

            // The null filters must not appear in the query.
            Assert.Equal(Fake.Host + "routes/1/virtual-partners?duration=5000.5&avgWkg=3.5&limit=10&offset=0", sent.Url);
        }

        [Fact]
        public async Task Workout_import_sends_the_file_as_multipart_and_leaves_the_stream_open()
        {
            var (bff, sent) = Fake.Client("{\"id\":9,\"name\":\"ride\"}");
            // The using disposes the stream only at the end of the test, so the CanRead check
            // shows the client did not close it, since a disposed MemoryStream reports CanRead as
            // false.
            using var file = new MemoryStream(Encoding.UTF8.GetBytes("<workout/>"));

            var workout = await bff.Workouts.ImportWorkoutAsync("ride.zwo", file, "application/xml");

            Assert.Equal(Fake.Host + "workout/import", sent.Url);
            Assert.Equal("multipart/form-data", sent.Request.Content.Headers.ContentType.MediaType);
            Assert.Contains("name=file; filename=ride.zwo", sent.Body);
            Assert.Contains("Content-Type: application/xml", sent.Body);
            Assert.Contains("<workout/>", sent.Body);
            Assert.True(file.CanRead);
            Assert.Equal(9, workout.Id);
        }

        [Fact]
        public async Task Body_is_json_and_each_request_is_new()
        {
            var (bff, sent) = Fake.Client("{}");

            await bff.Routes.RateRouteAsync("4", 5);

            Assert.Equal("application/json", sent.Request.Content.Headers.ContentType.MediaType);
            Assert.Equal("{\"rating\":5}", sent.Body);
            // Calling CreateRequest again must return a new HttpRequestMessage with the same JSON
            // body, because HttpClient will not send one message instance twice.
            var again = sent.Operation.CreateRequest();
            Assert.NotSame(sent.Request, again);
            Assert.Equal("{\"rating\":5}", await again.Content.ReadAsStringAsync());
        }

        [Fact]
        public async Task Headers_set_by_the_callers_pipeline_reach_the_request()
        {
            HttpRequestMessage request = null;
            var token = "user-1";
            // This delegate plays the caller's pipeline: it applies the header builders and keeps
            // the request they produce. The token variable is captured, so changing it later
            // changes the next request.
            var (bff, _) = Fake.Client(op =>
            {
                request = op.WithAuthToken(token).WithLangHeader("cs").WithFirebaseUidHeader("fb-1").CreateRequest();
                // The event response is given wrapped in a data object.
                return Task.FromResult(Fake.Json("{\"data\":{}}"));
            });

            await bff.Events.GetEventAsync("e1", force: true);

            Assert.Equal("Bearer user-1", request.Headers.Authorization.ToString());
            Assert.Equal("cs", request.Headers.AcceptLanguage.ToString());
            Assert.Equal("fb-1", string.Join(",", request.Headers.GetValues("Firebase-Uid")));
            // Passing force: true is expected to produce Cache-Control: no-cache.
            Assert.True(request.Headers.CacheControl.NoCache);

            // An empty token must leave Authorization unset, and calling without force must leave
            // Cache-Control unset.
            token = "";
            await bff.Events.GetEventAsync("e1");

            Assert.Null(request.Headers.Authorization);
            Assert.Null(request.Headers.CacheControl);
        }

        [Fact]
        public async Task Request_timeout_cancels_the_token_as_the_given_token_does()
        {
            var logger = new RecordingLogger();
            var (bff, _) = Fake.Client(async op =>
            {
                // An infinite delay can only end through the token, which the 50 ms request
                // timeout cancels here.
                await Task.Delay(Timeout.Infinite, op.WithRequestTimeout(TimeSpan.FromMilliseconds(50)).CancellationToken);
                return Fake.Json("[]");
            }, logger);
            var (cancelled, _) = Fake.Client(async op =>
            {
                // The one-hour timeout will not fire during the test, so only the already
                // cancelled token passed to the call can end this wait.
                await Task.Delay(Timeout.Infinite, op.WithRequestTimeout(TimeSpan.FromHours(1)).CancellationToken);
                return Fake.Json("[]");
            });

            await Assert.ThrowsAnyAsync<OperationCanceledException>(() => bff.Routes.GetCountriesHavingRoutesAsync());
            await Assert.ThrowsAnyAsync<OperationCanceledException>(() => cancelled.Routes.GetCountriesHavingRoutesAsync(new CancellationToken(true)));
            // Only the timeout client has the recording logger, so this entry comes from the
            // request that timed out.
            Assert.Contains(logger.Entries, e => e.Level == "Debug" && e.Message.StartsWith("Request was cancelled"));
        }
    }
}
