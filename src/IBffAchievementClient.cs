using System.Threading;
using System.Threading.Tasks;
using SoldeTia.Bff.Model.Response;

namespace SoldeTia.Bff.Client
{
    /// <summary>
    /// BFF ACHIEVEMENT API
    /// </summary>
    public interface IBffAchievementClient
    {
        /// <summary>
        /// Get the list of achievements associated with the authenticated user
        /// </summary>
        /// <param name="ct"><see cref="CancellationToken"/></param>
        /// <returns>
        /// On success, returns array of <see cref="AchievementContractData"/>
        /// </returns>
        Task<AchievementContractData[]> GetUserAchievementsAsync(CancellationToken ct = default);

        /// <summary>
        /// Get the country achievement progress associated with the authenticated user
        /// </summary>
        /// <param name="ct"><see cref="CancellationToken"/></param>
        /// <returns>
        /// On success, returns <see cref="AchievementCountryProgressContractData"/>
        /// </returns>
        Task<AchievementCountryProgressContractData> GetUserAchievementsCountryProgressAsync(CancellationToken ct = default);
    }
}
