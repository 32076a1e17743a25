/*
 * Checks one call from each area of the BFF client against a canned reply. Each test builds a
 * client and a recorder through Fake.Client from a JSON body, calls one method, and asserts what
 * the recorder captured: the HTTP method, the full URL under Fake.Host and, where one is sent, the
 * exact JSON body. It then checks one field read back from the reply. No state is kept between
 * tests because each builds its own client, so the tests can run in any order.
 */
using System.Threading.Tasks;
using SoldeTia.Bff.Model.Requests;
using SoldeTia.Bff.Model.Response;
using Xunit;

namespace SoldeTia.Bff.Client.Tests
{
    /// <summary>
    /// One job of each client area: what is sent, and what is read back.
    /// </summary>
    public class ClientAreaTests
    {
        [Fact]
        public async Task Routes_search_sends_the_set_filters()
        {
            var (bff, sent) = Fake.Client("[{\"id\":3,\"name\":\"Col\"}]");

            // The positional arguments map to searchQuery, minDistance, two unset filters,
            // maxAscended, countries, another unset filter, offset and limit. Only the values that
            // are set reach the query string, and they appear in argument order. The offset of 0
            // is still sent, so null, not zero, is what leaves a filter out. The space in "hill
            // climb" is escaped as %20.
            var routes = await bff.Routes.SearchRoutesAsync("hill climb", 10, null, null, 500, "FR", null, 0, 20);

            Assert.Equal("GET", sent.Request.Method.Method);
            Assert.Equal(Fake.Host + "routes/search?searchQuery=hill%20climb&minDistance=10&maxAscended=500&countries=FR&offset=0&limit=20", sent.Url);
            Assert.Equal("Col", Assert.Single(routes).Name);
        }

        [Fact]
        public async Task Workouts_collection_update_puts_both_lists()
        {
            var (bff, sent) = Fake.Client("{\"slug\":\"fav\",\"workouts\":[{\"id\":12}]}");

            // Passing null for the removals still sends an empty removeWorkoutIds array, as the
            // body assertion shows. ErrorHandlingTests shows that when both lists are empty the
            // call throws instead.
            var collection = await bff.Workouts.UpdateWorkoutCollectionAsync("fav", new[] { "12" }, null);

            Assert.Equal("PUT", sent.Request.Method.Method);
            Assert.Equal(Fake.Host + "workouts/collections/fav", sent.Url);
            Assert.Equal("{\"addWorkoutIds\":[\"12\"],\"removeWorkoutIds\":[]}", sent.Body);
            Assert.Equal(12, Assert.Single(collection.Workouts).Id);
        }

        [Fact]
        public async Task Events_register_posts_the_passphrase_and_unwraps_the_detail()
        {
            // The reply wraps the event detail in a data object, and RegisterToEventAsync returns
            // the inner detail, not the wrapper.
            var (bff, sent) = Fake.Client("{\"data\":{\"id\":\"e1\",\"isRegistered\":true}}");

            var detail = await bff.Events.RegisterToEventAsync("e1", "secret");

            Assert.Equal("POST", sent.Request.Method.Method);
            Assert.Equal(Fake.Host + "event/e1/register", sent.Url);
            Assert.Equal("{\"passphrase\":\"secret\"}", sent.Body);
            Assert.True(detail.IsRegistered);
        }

        [Fact]
        public async Task Events_list_sends_the_content_type_as_its_number()
        {
            var (bff, sent) = Fake.Client("[{\"id\":\"e1\"}]");

            // The Registered value is written into the query as the number 2, not its name, and
            // the null middle argument is left out, which gives content=2&limit=5.
            var events = await bff.Events.GetEventsAsync(GetEventsContentType.Registered, null, 5);

            Assert.Equal(Fake.Host + "events?content=2&limit=5", sent.Url);
            Assert.Equal("e1", Assert.Single(events).Id);
        }

        [Fact]
        public async Task Events_invitation_reject_deletes_the_invitation()
        {
            var (bff, sent) = Fake.Client("{}");

            // An empty object body is enough for a true result, so the result depends on the call
            // succeeding and not on the reply's content.
            Assert.True(await bff.Events.RejectEventInvitationAsync("i1"));
            Assert.Equal("DELETE", sent.Request.Method.Method);
            Assert.Equal(Fake.Host + "invitation/event/i1", sent.Url);
        }

        [Fact]
        public async Task Friends_request_posts_the_recipient()
        {
            var (bff, sent) = Fake.Client("{\"id\":\"r1\",\"toFirebaseUid\":\"u2\"}");

            var request = await bff.Friends.SendFriendRequestAsync("u2");

            Assert.Equal("POST", sent.Request.Method.Method);
            Assert.Equal(Fake.Host + "friend/request", sent.Url);
            Assert.Equal("{\"toFirebaseUid\":\"u2\"}", sent.Body);
            Assert.Equal("r1", request.Id);
        }

        [Fact]
        public async Task Content_new_routes_uses_the_item_type_in_the_path()
        {
            var (bff, sent) = Fake.Client("{\"itemType\":5,\"items\":[{\"id\":1}]}");

            // The argument 5 becomes the limit, while the path segment is the fixed word Route.
            // Separately, the reply's itemType of 5 is expected to read back as
            // NewContentItemType.Route.
            var content = await bff.Content.GetNewRoutesContentAsync(5);

            Assert.Equal(Fake.Host + "content/new/Route?limit=5", sent.Url);
            Assert.Equal(NewContentItemType.Route, content.ItemType);
            Assert.Equal(1, Assert.Single(content.Items).Id);
        }

        [Fact]
        public async Task Featured_home_swimlane_reads_the_tiles()
        {
            var (bff, sent) = Fake.Client("[{\"itemId\":\"7\",\"title\":\"Alps\"}]");

            // The reply is a bare array of tiles with no wrapping object, and the call takes no
            // arguments.
            var tiles = await bff.Featured.GetHomeFeaturedSwimlaneAsync();

            Assert.Equal(Fake.Host + "featured/home/swimlane", sent.Url);
            Assert.Equal("Alps", Assert.Single(tiles).Title);
        }

        [Fact]
        public async Task Global_challenge_leaderboard_always_sends_friends_only()
        {
            var (bff, sent) = Fake.Client("{\"entries\":[{\"name\":\"Ann\",\"progress\":0.5}]}");

            // GetLeaderboardAsync takes no arguments, and the query string is expected to carry
            // friends-only=false.
            var leaderboard = await bff.GlobalChallenge.GetLeaderboardAsync();

            Assert.Equal(Fake.Host + "global-challenge/leaderboard?friends-only=false", sent.Url);
            Assert.Equal("Ann", Assert.Single(leaderboard.Entries).Name);
        }

        [Fact]
        public async Task Health_is_true_when_the_bff_answers()
        {
            var (bff, sent) = Fake.Client("{}");

            // The {} body is not checked. What ErrorHandlingTests shows is that a failed status
            // gives false instead.
            Assert.True(await bff.Health.GetBffHealthyAsync());
            Assert.Equal(Fake.Host + "server-health", sent.Url);
        }

        [Fact]
        public async Task Live_segments_of_a_route()
        {
            var (bff, sent) = Fake.Client("{\"routeId\":7,\"segmentNames\":[\"Sprint\"]}");

            // The route id is passed as the string "7" and placed in the path as-is, while the
            // reply carries it as a number.
            var segments = await bff.LiveSegments.GetLiveSegmentsAsync("7");

            Assert.Equal(Fake.Host + "live-segments/7", sent.Url);
            Assert.Equal("Sprint", Assert.Single(segments.SegmentNames));
        }

        [Fact]
        public async Task Loading_screens_are_read()
        {
            var (bff, sent) = Fake.Client("{\"screens\":[\"a.png\"]}");

            var screens = await bff.LoadingScreens.GetAsync();

            Assert.Equal(Fake.Host + "loading-screens", sent.Url);
            Assert.Equal("a.png", Assert.Single(screens.Screens));
        }

        [Fact]
        public async Task Misc_classic_trainer_parameters_are_read_as_an_array()
        {
            var (bff, sent) = Fake.Client("[{\"id\":\"t1\",\"name\":\"Roller\"}]");

            // Unlike loading screens or avatar parts, this reply is a top-level array.
            var parameters = await bff.Misc.GetClassicTrainersParametersAsync();

            Assert.Equal(Fake.Host + "misc/classic-trainers-parameters", sent.Url);
            Assert.Equal("Roller", Assert.Single(parameters).Name);
        }

        [Fact]
        public async Task Multiplayer_route_endpoint()
        {
            var (bff, sent) = Fake.Client("{\"host\":\"mp.local\",\"port\":7000}");

            // The route id is an int here, placed straight into the path.
            var endpoint = await bff.MultiplayerData.GetMultiplayerRouteEndpoint(4);

            Assert.Equal(Fake.Host + "multiplayer/endpoint/route/4", sent.Url);
            Assert.Equal(7000, endpoint.Port);
        }

        [Fact]
        public async Task Notifications_impression_posts_the_lower_case_impression()
        {
            var (bff, sent) = Fake.Client("{}");

            // The impression value is written as the lower-case string "opened". Event content
            // types, by contrast, go out as numbers.
            await bff.Notifications.SetNotificationImpressionAsync("n1", NotificationImpressionContractData.Opened);

            Assert.Equal("POST", sent.Request.Method.Method);
            Assert.Equal(Fake.Host + "notifications/impression", sent.Url);
            Assert.Equal("{\"notificationId\":\"n1\",\"impression\":\"opened\"}", sent.Body);
        }

        [Fact]
        public async Task Recommendation_routes_to_item_sends_count_scenario_and_item()
        {
            var (bff, sent) = Fake.Client("[{\"id\":2}]");

            // The arguments go into the query in order as count, scenario and itemId.
            var routes = await bff.Recommendation.GetRoutesToItemAsync(3, "similar", "r9");

            Assert.Equal(Fake.Host + "recommendation/routes-to-item?count=3&scenario=similar&itemId=r9", sent.Url);
            Assert.Equal(2, Assert.Single(routes).Id);
        }

        [Fact]
        public async Task Recommendation_viewport_posts_the_tracking_body()
        {
            var (bff, sent) = Fake.Client("{}");

            // The portion and timestamp go out as JSON numbers, and the body fields follow the
            // argument order: itemId, portion, sessionId, recommendationId, unixTimestamp.
            await bff.Recommendation.SetViewPortAsync("r9", 0.5, "s1", "rec1", 1700000000);

            Assert.Equal("POST", sent.Request.Method.Method);
            Assert.Equal(Fake.Host + "recommendation/viewport", sent.Url);
            Assert.Equal("{\"itemId\":\"r9\",\"portion\":0.5,\"sessionId\":\"s1\",\"recommendationId\":\"rec1\",\"unixTimestamp\":1700000000}", sent.Body);
        }

        [Fact]
        public async Task Routes_collection_remove_deletes_the_route_and_reads_the_collection()
        {
            var (bff, sent) = Fake.Client("{\"slug\":\"fav\",\"routes\":[{\"id\":4}]}");

            // Removal is a DELETE that still carries a JSON body naming the route. The updated
            // collection is read from the reply.
            var collection = await bff.Routes.RemoveRouteFromCollectionAsync("fav", "3");

            Assert.Equal("DELETE", sent.Request.Method.Method);
            Assert.Equal(Fake.Host + "routes/collections/fav", sent.Url);
            Assert.Equal("{\"routeId\":\"3\"}", sent.Body);
            Assert.Equal(4, Assert.Single(collection.Routes).Id);
        }

        [Fact]
        public async Task Spotlight_data_reads_the_aggregate()
        {
            var (bff, sent) = Fake.Client("{\"routes\":[{\"id\":1}],\"rewards\":[{\"id\":\"w\"}]}");

            var spotlight = await bff.Spotlight.GetSpotlightDataAsync();

            Assert.Equal(Fake.Host + "spotlight", sent.Url);
            Assert.Single(spotlight.Routes);
            Assert.Equal("w", Assert.Single(spotlight.Rewards).Id);
        }

        [Fact]
        public async Task Training_plan_unregister_posts_to_the_plan()
        {
            var (bff, sent) = Fake.Client("{\"id\":3,\"isRegistered\":false}");

            // Unregistering from a training plan is a POST to the plan's path. Unregistering from
            // a challenge, tested below, uses DELETE.
            var plan = await bff.TrainingPlans.UnregisterFromTrainingPlanAsync(3);

            Assert.Equal("POST", sent.Request.Method.Method);
            Assert.Equal(Fake.Host + "training-plan/3/unregister", sent.Url);
            Assert.Equal(3, plan.Id);
        }

        [Fact]
        public async Task User_update_posts_the_wrapped_detail()
        {
            var (bff, sent) = Fake.Client("{\"firebaseUid\":\"u1\",\"name\":\"Ann\"}");

            // The update object is wrapped under userDetail, and properties left unset do not
            // appear in the body, so only name is written.
            var user = await bff.User.UpdateUserAsync(new UserDetailUpdateContractData { Name = "Ann" });

            Assert.Equal("POST", sent.Request.Method.Method);
            Assert.Equal(Fake.Host + "user", sent.Url);
            Assert.Equal("{\"userDetail\":{\"name\":\"Ann\"}}", sent.Body);
            Assert.Equal("Ann", user.Name);
        }

        [Fact]
        public async Task User_data_store_update_posts_the_string_as_json()
        {
            var (bff, sent) = Fake.Client("\"theme=dark\"");

            // The data store value goes out as a quoted JSON string literal, and the reply's JSON
            // string is read back without quotes.
            var stored = await bff.User.UpdateUserDataStoreAsync("theme=dark");

            Assert.Equal("POST", sent.Request.Method.Method);
            Assert.Equal(Fake.Host + "user/datastore/update", sent.Url);
            Assert.Equal("\"theme=dark\"", sent.Body);
            Assert.Equal("theme=dark", stored);
        }

        [Fact]
        public async Task Achievements_of_the_user()
        {
            var (bff, sent) = Fake.Client("[{\"id\":\"a1\",\"name\":\"First ride\"}]");

            var achievements = await bff.Achievements.GetUserAchievementsAsync();

            Assert.Equal(Fake.Host + "achievements", sent.Url);
            Assert.Equal("First ride", Assert.Single(achievements).Name);
        }

        [Fact]
        public async Task Activity_media_persist_posts_the_session_and_names()
        {
            var (bff, sent) = Fake.Client("{}");

            // The activity id goes in the path, while the session and the media names go in the
            // body.
            await bff.Activity.PersistActivityMediaAsync("act1", "s1", new[] { "a.jpg" });

            Assert.Equal("POST", sent.Request.Method.Method);
            Assert.Equal(Fake.Host + "activity/act1/media/persist", sent.Url);
            Assert.Equal("{\"activitySession\":\"s1\",\"mediaNames\":[\"a.jpg\"]}", sent.Body);
        }

        [Fact]
        public async Task Avatar_parts_are_read()
        {
            var (bff, sent) = Fake.Client("{\"avatarParts\":[{\"id\":\"helmet\"}]}");

            var parts = await bff.AvatarParts.GetAllAvatarPartsAsync();

            Assert.Equal(Fake.Host + "avatar-parts", sent.Url);
            Assert.Equal("helmet", Assert.Single(parts.AvatarParts).Id);
        }

        [Fact]
        public async Task Challenges_list_sends_only_the_set_paging()
        {
            var (bff, sent) = Fake.Client("{\"items\":[{\"id\":\"c1\"}],\"totalCount\":4}");

            // Only Limit is set on the request contract, so the query carries just limit=1.
            // TotalCount is read from the reply, not counted, which is why it is 4 while one item
            // comes back.
            var page = await bff.Challenges.GetListAsync(new GetChallengesRequestContract { Limit = 1 });

            Assert.Equal(Fake.Host + "challenges?limit=1", sent.Url);
            Assert.Equal(4, page.TotalCount);
            Assert.Equal("c1", Assert.Single(page.Items).Id);
        }

        [Fact]
        public async Task Challenge_unregister_deletes()
        {
            var (bff, sent) = Fake.Client("{\"id\":\"c1\",\"isRegistered\":false}");

            // Unregistering from a challenge uses DELETE and returns the challenge as read from
            // the reply.
            var challenge = await bff.Challenges.UnregisterAsync("c1");

            Assert.Equal("DELETE", sent.Request.Method.Method);
            Assert.Equal(Fake.Host + "challenge/c1/unregister", sent.Url);
            Assert.False(challenge.IsRegistered);
        }
    }
}
