using System.Net.Http;
using System.Threading.Tasks;

namespace SoldeTia.Bff.Client
{
    /// <summary>
    /// Custom operation executor interface for implementing execution pipeline
    /// </summary>
    public interface IBffOperationExecutor
    {
        /// <summary>
        /// Executes a BFF operation
        /// </summary>
        /// <param name="operation">Operation defined</param>
        /// <returns>Raw http response from BFF</returns>
        Task<HttpResponseMessage> ExecuteBffOperationAsync(IBffOperation operation);
    }
}
