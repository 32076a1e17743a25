using System.Threading;
using System.Threading.Tasks;
using SoldeTia.Bff.Model.Response;

namespace SoldeTia.Bff.Client
{
    /// <summary>
    /// BFF LOADING SCREENS API
    /// </summary>
    public interface IBffLoadingScreensClient
    {
        /// <summary>Gets the loading screens contract data that contains fields that are used to drive what is shown on the user interface when performing common operations, such as activity or session loading.</summary>
        /// <param name="ct"><see cref="CancellationToken"/></param>
        /// <returns>
        /// On success, returns <see cref="LoadingScreensContractData"/>.
        /// </returns>
        Task<LoadingScreensContractData> GetAsync(CancellationToken ct = default);
    }
}
