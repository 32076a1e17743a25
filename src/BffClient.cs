/*
 * Builds one shared RestClient from the caller's executor and options, then hands that same client
 * and the same options object to every area client. Callers reach each area through a read-only
 * property, so all areas share one send path and one set of settings. Because the options object
 * is shared rather than copied, changing it after construction is seen by every area client that
 * reads it on each call.
 */
using SoldeTia.Bff.Client.Common;
using SoldeTia.Bff.Client.Rest;

namespace SoldeTia.Bff.Client
{
    /// <summary>
    /// The class a caller starts from: it holds one client of each BFF area, all sending their
    /// operations through the caller's <see cref="IBffOperationExecutor"/>.
    /// </summary>
    public class BffClient
    {
        public BffClient(IBffOperationExecutor executor, BffClientOptions options)
        {
            // A single RestClient per BffClient is shared by all 21 area clients below, so any
            // state it holds, including the executor it was given, is common to all of them.
            var client = new RestClient(executor, options);
            // Each area client gets the same options instance, not a copy. The shown ones read
            // BffUrlHost from it on every call, so changing that property after construction
            // affects their later requests.
            Achievements = new BffAchievementClient(client, options);
            Activity = new BffActivityClient(client, options);
            AvatarParts = new BffAvatarPartsClient(client, options);
            Challenges = new BffChallengeClient(client, options);
            Content = new BffContentClient(client, options);
            Events = new BffEventsClient(client, options);
            Featured = new BffFeaturedClient(client, options);
            Friends = new BffFriendsClient(client, options);
            GlobalChallenge = new BffGlobalChallengeClient(client, options);
            Health = new BffHealthClient(client, options);
            LiveSegments = new BffLiveSegmentClient(client, options);
            LoadingScreens = new BffLoadingScreensClient(client, options);
            Misc = new BffMiscClient(client, options);
            MultiplayerData = new BffMultiplayerDataClient(client, options);
            Notifications = new BffNotificationsClient(client, options);
            Recommendation = new BffRecommendationClient(client, options);
            Routes = new BffRoutesClient(client, options);
            Spotlight = new BffSpotlightClient(client, options);
            TrainingPlans = new BffTrainingPlansClient(client, options);
            User = new BffUserClient(client, options);
            Workouts = new BffWorkoutsClient(client, options);
        }

        /// <summary>
        /// Get-only and assigned once in the constructor, so an area client cannot be replaced
        /// afterwards. To use a different executor, create a new BffClient.
        /// </summary>
        public IBffAchievementClient Achievements { get; }

        public IBffActivityClient Activity { get; }

        public IBffAvatarPartsClient AvatarParts { get; }

        public IBffChallengeClient Challenges { get; }

        public IBffContentClient Content { get; }

        public IBffEventsClient Events { get; }

        public IBffFeaturedClient Featured { get; }

        public IBffFriendsClient Friends { get; }

        public IBffGlobalChallengeClient GlobalChallenge { get; }

        public IBffHealthClient Health { get; }

        public IBffLiveSegmentClient LiveSegments { get; }

        public IBffLoadingScreensClient LoadingScreens { get; }

        public IBffMiscClient Misc { get; }

        public IBffMultiplayerDataClient MultiplayerData { get; }

        public IBffNotificationsClient Notifications { get; }

        public IBffRecommendationClient Recommendation { get; }

        public IBffRoutesClient Routes { get; }

        public IBffSpotlightClient Spotlight { get; }

        public IBffTrainingPlansClient TrainingPlans { get; }

        public IBffUserClient User { get; }

        public IBffWorkoutsClient Workouts { get; }
    }
}
