using System.Threading;
using System.Threading.Tasks;
using SoldeTia.Bff.Model.Response;

namespace SoldeTia.Bff.Client
{
    /// <summary>
    /// BFF HEALTH API
    /// </summary>
    public interface IBffHealthClient
    {
        /// <summary>
        /// Sends a request to check the health of the BFF
        /// </summary>
        /// <param name="ct"><see cref="CancellationToken"/></param>
        /// <exception cref="System.Net.Http.HttpRequestException">Request exception</exception>
        /// <exception cref="System.OperationCanceledException">Operation cancelled</exception>
        /// <exception cref="System.Exception">Other exception (see InnerException)</exception>
        /// <returns>Whether the BFF is healthy</returns>
        Task<bool> GetBffHealthyAsync(CancellationToken ct = default);
    }
}
