using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using SoldeTia.Bff.Model.Response;

namespace SoldeTia.Bff.Client
{
    /// <summary>
    /// BFF FEATURED API
    /// </summary>
    public interface IBffFeaturedClient
    {
        /// <summary>
        /// Gets a list of featured tiles for the home page
        /// </summary>
        /// <param name="ct"><see cref="CancellationToken"/></param>
        /// <returns>
        /// On success a list of featured content is returned <see cref="List{T}"/> of type <see cref="FeaturedTilesContractData"/>
        /// </returns>
        Task<List<FeaturedTilesContractData>> GetHomeFeaturedSwimlaneAsync(CancellationToken ct = default);

        /// <summary>
        /// Gets a list of featured tiles for the workouts page
        /// </summary>
        /// <param name="ct"><see cref="CancellationToken"/></param>
        /// <returns>
        /// >On success a list of featured content is returned <see cref="List{T}"/> of type <see cref="FeaturedTilesContractData"/>
        /// </returns>
        Task<List<FeaturedTilesContractData>> GetWorkoutsFeaturedSwimlaneAsync(CancellationToken ct = default);
    }
}
