/*
 * Declares asynchronous workout operations: lookup by ids, detail, trending and IronMan lists,
 * collections, search, tag listing, file import, name and description update, deletion, and an
 * external sync keyed by provider id. Return shapes vary: IList for most lists, List for search
 * and tags, and a plain Task for delete and sync.
 */
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using SoldeTia.Bff.Model.Response;

namespace SoldeTia.Bff.Client
{
    public interface IBffWorkoutsClient
    {
        /// <summary>
        /// workoutIds is a single string, while the detail, update and delete calls take an int id.
        /// </summary>
        Task<IList<WorkoutContractData>> GetWorkoutsAsync(string workoutIds, CancellationToken ct = default);

        Task<WorkoutDetailContractData> GetWorkoutDetailAsync(int workoutId, CancellationToken ct = default);

        Task<IList<WorkoutContractData>> GetTrendingWorkoutsAsync(int? offset, int? limit, CancellationToken ct = default);

        Task<IList<WorkoutCollectionContractData>> GetGlobalWorkoutCollectionsAsync(CancellationToken ct = default);

        Task<IList<WorkoutCollectionContractData>> GetWorkoutCollectionsAsync(CancellationToken ct = default);

        /// <summary>
        /// sort and order default to null here, whereas the route collection detail call gives them
        /// no default.
        /// </summary>
        Task<WorkoutCollectionDetailContractData> GetWorkoutDetailCollectionAsync(string collectionSlug, int? offset, int? limit, string sort = null, string order = null, CancellationToken ct = default);

        /// <summary>
        /// Additions and removals travel together in one call as string arrays of workout ids.
        /// </summary>
        Task<WorkoutCollectionDetailContractData> UpdateWorkoutCollectionAsync(string collectionSlug, string[] addWorkoutIds, string[] removeWorkoutIds, CancellationToken ct = default);

        Task<List<WorkoutContractData>> SearchWorkoutsAsync(string searchQuery, int? minDuration, int? maxDuration,
            string searchRange, string workoutTags,
            int? offset, int? limit, CancellationToken ct = default);

        /// <summary>
        /// The file is passed as a Stream together with its fileName and contentType, so the caller
        /// supplies raw content rather than a parsed workout.
        /// </summary>
        Task<WorkoutDetailContractData> ImportWorkoutAsync(string fileName, Stream content, string contentType, CancellationToken ct = default);

        Task<WorkoutDetailContractData> UpdateWorkoutAsync(int workoutId, string name, string description, CancellationToken ct = default);

        Task DeleteWorkoutAsync(int workoutId, CancellationToken ct = default);

        Task<List<TagsContractData>> GetWorkoutTagsAsync(CancellationToken ct = default);

        Task ExternalSyncWorkoutsAsync(string providerId, CancellationToken ct = default);

        Task<IList<WorkoutContractData>> GetIronManWorkoutsAsync(int? offset, int? limit, CancellationToken ct = default);
    }
}
