/*
 * Fetches lists of recently added content from the BFF, with one public method per content kind.
 * Each public method fixes the item type and the response model, then forwards to the shared
 * generic helper. The helper builds a GET operation on the configured host, adds the optional
 * limit and age filters, and has the injected client execute it and deserialize the body.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using SoldeTia.Bff.Model.Response;

namespace SoldeTia.Bff.Client.Common
{
    public class BffContentClient : IBffContentClient
    {
        private readonly IClient client;
        private readonly BffClientOptions options;

        /// <summary>
        /// Route template. The {0} slot receives the item type enum, which string.Format writes by
        /// member name, so NewContentItemType.Route yields content/new/Route.
        /// </summary>
        private const string ContentNew = "content/new/{0}";

        private const string LimitQueryParamName = "limit";
        private const string LastDaysCountParamName = "lastDaysCount";

        /// <summary>
        /// Internal, so code outside this assembly cannot construct the client directly. Both
        /// arguments are stored as given, with no null checks.
        /// </summary>
        internal BffContentClient(IClient client, BffClientOptions options)
        {
            this.client = client;
            this.options = options;
        }

        /// <summary>
        /// T is constrained to the base new-content contract, so every caller deserializes into a
        /// type derived from it. The token ct is handed to the operation when it is created, not to
        /// ExecuteAsync.
        /// </summary>
        private async Task<T> GetNewContentAsync<T>(NewContentItemType type, int? limit = null, int? lastDaysCount = null, CancellationToken ct = default) where T : BaseNewContentContractData
        {
            var op = client.CreateGetOperation(options.BffUrlHost, string.Format(ContentNew, type), ct);

            // Each filter is added only when it has a value, so with both null the request is the
            // bare path. With limit 10 and lastDaysCount 7, the limit and lastDaysCount parameters
            // are added with 10 and 7.
            if (limit.HasValue)
            {
                op.WithQuery(LimitQueryParamName, limit.Value);
            }

            if (lastDaysCount.HasValue)
            {
                op.WithQuery(LastDaysCountParamName, lastDaysCount.Value);
            }

            return await client.ExecuteAsync<T>(op);
        }

        /// <summary>
        /// The wrappers differ only in the enum value and the list's element type. A new content
        /// kind follows the same pattern: a NewContentItemType member paired with its contract
        /// type.
        /// </summary>
        public Task<NewContentListContractData<AvatarPartContractData>> GetNewAvatarPartsContentAsync(
            int? limit = null,
            int? lastDaysCount = null,
            CancellationToken ct = default)
            => GetNewContentAsync<NewContentListContractData<AvatarPartContractData>>(NewContentItemType.AvatarPart, limit, lastDaysCount, ct);

        public Task<NewContentListContractData<EventContractData>> GetNewEventsContentAsync(
            int? limit = null,
            int? lastDaysCount = null,
            CancellationToken ct = default)
            => GetNewContentAsync<NewContentListContractData<EventContractData>>(NewContentItemType.Event, limit, lastDaysCount, ct);

        public Task<NewContentListContractData<ChallengeContractData>> GetNewChallengesContentAsync(
            int? limit = null,
            int? lastDaysCount = null,
            CancellationToken ct = default)
            => GetNewContentAsync<NewContentListContractData<ChallengeContractData>>(NewContentItemType.Challenge, limit, lastDaysCount, ct);

        public Task<NewContentListContractData<TrainingPlanContractData>> GetNewTrainingPlansContentAsync(
            int? limit = null,
            int? lastDaysCount = null,
            CancellationToken ct = default)
            => GetNewContentAsync<NewContentListContractData<TrainingPlanContractData>>(NewContentItemType.TrainingPlan, limit, lastDaysCount, ct);

        public Task<NewContentListContractData<WorkoutContractData>> GetNewWorkoutsContentAsync(
            int? limit = null,
            int? lastDaysCount = null,
            CancellationToken ct = default)
            => GetNewContentAsync<NewContentListContractData<WorkoutContractData>>(NewContentItemType.Workout, limit, lastDaysCount, ct);

        public Task<NewContentListContractData<RouteContractData>> GetNewRoutesContentAsync(
            int? limit = null,
            int? lastDaysCount = null,
            CancellationToken ct = default)
            => GetNewContentAsync<NewContentListContractData<RouteContractData>>(NewContentItemType.Route, limit, lastDaysCount, ct);
    }
}
