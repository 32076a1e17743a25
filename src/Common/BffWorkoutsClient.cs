/*
 * Wraps the workout endpoints of the BFF, such as listing, detail, trending, collections, search,
 * import, update, delete, tags, external sync and the ironman list, behind typed async methods.
 * Each method asks the injected client for an operation aimed at options.BffUrlHost with a
 * relative path, attaches optional query parameters, a JSON body or a file, and passes it to
 * client.ExecuteAsync to send, validate and deserialize. The only state is the two readonly fields
 * set in the constructor, so calls do not depend on each other or on their order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using SoldeTia.Bff.Model.Response;

namespace SoldeTia.Bff.Client.Common
{
    public class BffWorkoutsClient : IBffWorkoutsClient
    {
        private const string WorkoutsList = "workouts";
        /// <summary>
        /// Singular path shared by the detail GET, the update PUT and the DELETE; the id is
        /// formatted in, so workout 42 becomes "workout/42".
        /// </summary>
        private const string WorkoutDetail = "workout/{0}";
        private const string TrendingWorkouts = "workouts/trending";
        private const string GlobalWorkoutCollections = "workouts/collections-global";
        private const string WorkoutCollections = "workouts/collections";
        /// <summary>
        /// Used both for reading a collection (GET) and for changing its membership (PUT), with the
        /// collection slug as the only path segment.
        /// </summary>
        private const string WorkoutDetailCollection = "workouts/collections/{0}";
        private const string WorkoutTagsEndpoint = "workouts/tags";
        private const string ImportWorkoutEndpoint = "workout/import";
        /// <summary>
        /// The provider id becomes the last path segment, so "abc" gives
        /// "workouts/external-sync/abc".
        /// </summary>
        private const string WorkoutExternalSyncEndpoint = "workouts/external-sync/{0}";
        /// <summary>
        /// The paginated methods share these two names, so all of them send paging as "offset" and
        /// "limit".
        /// </summary>
        private const string LimitQueryParamName = "limit";
        private const string OffsetQueryParamName = "offset";
        private const string IronManWorkoutsEndpoint = "workouts/ironman";

        private readonly IClient client;
        private readonly BffClientOptions options;

        /// <summary>
        /// Internal, so instances can only be created inside this assembly; both dependencies are
        /// stored as given and used by every call.
        /// </summary>
        internal BffWorkoutsClient(IClient client, BffClientOptions options)
        {
            this.options = options;
            this.client = client;
        }

        public async Task<IList<WorkoutContractData>> GetWorkoutsAsync(string? workoutIds, CancellationToken ct = default)
        {
            var operation = client.CreateGetOperation(options.BffUrlHost, WorkoutsList, ct);

            // Null and empty string are both treated as no filter, so no workoutIds parameter is
            // added at all.
            if (!string.IsNullOrEmpty(workoutIds))
            {
                operation.WithQuery("workoutIds", workoutIds);
            }

            // The response is deserialized into a concrete List and returned through the IList
            // signature.
            return await client.ExecuteAsync<List<WorkoutContractData>>(operation).ConfigureAwait(false);
        }

        public async Task<WorkoutDetailContractData> GetWorkoutDetailAsync(int workoutId, CancellationToken ct = default)
        {
            var operation = client.CreateGetOperation(options.BffUrlHost, string.Format(WorkoutDetail, workoutId), ct);
            return await client.ExecuteAsync<WorkoutDetailContractData>(operation).ConfigureAwait(false);
        }

        public async Task<IList<WorkoutContractData>> GetTrendingWorkoutsAsync(int? offset, int? limit, CancellationToken ct = default)
        {
            var operation = client.CreateGetOperation(options.BffUrlHost, TrendingWorkouts, ct);

            // Only null leaves the parameter out; an offset of 0 has a value and is still sent as
            // "offset=0".
            if (offset.HasValue)
            {
                operation.WithQuery(OffsetQueryParamName, offset.Value);
            }

            if (limit.HasValue)
            {
                operation.WithQuery(LimitQueryParamName, limit.Value);
            }

            return await client.ExecuteAsync<List<WorkoutContractData>>(operation).ConfigureAwait(false);
        }

        public async Task<IList<WorkoutCollectionContractData>> GetGlobalWorkoutCollectionsAsync(CancellationToken ct = default)
        {
            var operation = client.CreateGetOperation(options.BffUrlHost, GlobalWorkoutCollections, ct);
            return await client.ExecuteAsync<List<WorkoutCollectionContractData>>(operation).ConfigureAwait(false);
        }

        public async Task<IList<WorkoutCollectionContractData>> GetWorkoutCollectionsAsync(CancellationToken ct = default)
        {
            var operation = client.CreateGetOperation(options.BffUrlHost, WorkoutCollections, ct);
            return await client.ExecuteAsync<List<WorkoutCollectionContractData>>(operation).ConfigureAwait(false);
        }

        public async Task<WorkoutCollectionDetailContractData> GetWorkoutDetailCollectionAsync(string collectionSlug, int? offset, int? limit, string sort = null, string order = null, CancellationToken ct = default)
        {
            var operation = client.CreateGetOperation(options.BffUrlHost, string.Format(WorkoutDetailCollection, collectionSlug), ct);

            if (offset.HasValue)
            {
                operation.WithQuery(OffsetQueryParamName, offset.Value);
            }

            if (limit.HasValue)
            {
                operation.WithQuery(LimitQueryParamName, limit.Value);
            }

            // Empty sort or order strings are treated like null and not sent, just as for the
            // paging values above.
            if (!string.IsNullOrEmpty(sort))
            {
                operation.WithQuery("sort", sort);
            }

            if (!string.IsNullOrEmpty(order))
            {
                operation.WithQuery("order", order);
            }

            return await client.ExecuteAsync<WorkoutCollectionDetailContractData>(operation).ConfigureAwait(false);
        }

        public async Task<WorkoutCollectionDetailContractData> UpdateWorkoutCollectionAsync(string collectionSlug, string[]? addWorkoutIds, string[]? removeWorkoutIds, CancellationToken ct = default)
        {
            // Throws only when both lists are null or zero length; one non-empty list is enough,
            // e.g. add ["7"] with remove null passes.
            if ((addWorkoutIds == null || addWorkoutIds.Length == 0) &&
                (removeWorkoutIds == null || removeWorkoutIds.Length == 0))
            {
                throw new ArgumentException("Both addWorkoutIds and removeWorkoutIds cannot be null or empty.");
            }

            var operation = client.CreatePutOperation(options.BffUrlHost, string.Format(WorkoutDetailCollection, collectionSlug), ct);

            // Both keys are always present, and a null list is replaced by an empty array so
            // neither key carries null; in the example above the body sends removeWorkoutIds as
            // [].
            var body = new Dictionary<string, string[]>
            {
                { "addWorkoutIds", addWorkoutIds ?? Array.Empty<string>() },
                { "removeWorkoutIds", removeWorkoutIds ?? Array.Empty<string>() },
            };
            operation.WithBody(body);

            return await client.ExecuteAsync<WorkoutCollectionDetailContractData>(operation).ConfigureAwait(false);
        }

        public async Task<List<WorkoutContractData>> SearchWorkoutsAsync(
            string searchQuery,
            int? minDuration,
            int? maxDuration,
            string searchRange,
            string workoutTags,
            int? offset,
            int? limit,
            CancellationToken ct = default)
        {
            // Unlike the other methods, every parameter is passed to WithQuery without a null
            // check, so how null strings and null ints end up in the query depends on the
            // operation's WithQuery overloads; the chaining works because each call returns the
            // operation.
            var operation = client.CreateGetOperation(options.BffUrlHost, "workouts/search", ct)
                .WithQuery("searchQuery", searchQuery)
                .WithQuery("minDuration", minDuration)
                .WithQuery("maxDuration", maxDuration)
                .WithQuery("searchRange", searchRange)
                .WithQuery("workoutTags", workoutTags)
                .WithQuery(OffsetQueryParamName, offset)
                .WithQuery(LimitQueryParamName, limit);

            return await client.ExecuteAsync<List<WorkoutContractData>>(operation).ConfigureAwait(false);
        }

        public async Task<WorkoutDetailContractData> ImportWorkoutAsync(string fileName, Stream content, string contentType, CancellationToken ct = default)
        {
            // Sends a multipart upload with the caller's stream under the form field "file"; this
            // method does not dispose the stream, so the caller keeps ownership of it.
            var operation = client.CreatePostOperation(options.BffUrlHost, ImportWorkoutEndpoint, ct)
                .WithFile("file", content, fileName, contentType);

            return await client.ExecuteAsync<WorkoutDetailContractData>(operation).ConfigureAwait(false);
        }

        public async Task<WorkoutDetailContractData> UpdateWorkoutAsync(int workoutId, string name, string description, CancellationToken ct = default)
        {
            // The anonymous object is serialized as the body with the properties "name" and
            // "description"; both are sent even when the caller passes null.
            var operation = client.CreatePutOperation(options.BffUrlHost, string.Format(WorkoutDetail, workoutId), ct)
                .WithBody(new
                {
                    name,
                    description,
                });

            return await client.ExecuteAsync<WorkoutDetailContractData>(operation).ConfigureAwait(false);
        }

        public async Task DeleteWorkoutAsync(int workoutId, CancellationToken ct = default)
        {
            var operation = client.CreateDeleteOperation(options.BffUrlHost, string.Format(WorkoutDetail, workoutId), ct);
            // Uses the non-generic ExecuteAsync, so the response is validated but its body is
            // never read.
            await client.ExecuteAsync(operation).ConfigureAwait(false);
        }

        public async Task<List<TagsContractData>> GetWorkoutTagsAsync(CancellationToken ct = default)
        {
            var operation = client.CreateGetOperation(options.BffUrlHost, WorkoutTagsEndpoint, ct);
            return await client.ExecuteAsync<List<TagsContractData>>(operation).ConfigureAwait(false);
        }

        public async Task ExternalSyncWorkoutsAsync(string providerId, CancellationToken ct = default)
        {
            // Checked before the path is built, since an empty id would otherwise format to
            // "workouts/external-sync/" and still be sent.
            if (string.IsNullOrEmpty(providerId))
            {
                throw new ArgumentException("ProviderId cannot be null or empty.", nameof(providerId));
            }

            var operation = client.CreatePostOperation(options.BffUrlHost, string.Format(WorkoutExternalSyncEndpoint, providerId), ct);
            await client.ExecuteAsync(operation).ConfigureAwait(false);
        }

        public async Task<IList<WorkoutContractData>> GetIronManWorkoutsAsync(int? offset, int? limit, CancellationToken ct = default)
        {
            var operation = client.CreateGetOperation(options.BffUrlHost, IronManWorkoutsEndpoint, ct);

            // Same rule as the other paged calls: only a null offset or limit leaves the parameter
            // out of the query.
            if (offset != null)
            {
                operation.WithQuery(OffsetQueryParamName, offset.Value);
            }

            if (limit != null)
            {
                operation.WithQuery(LimitQueryParamName, limit.Value);
            }

            return await client.ExecuteAsync<List<WorkoutContractData>>(operation).ConfigureAwait(false);
        }
    }
}
