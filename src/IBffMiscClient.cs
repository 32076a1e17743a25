using System.Threading;
using System.Threading.Tasks;
using SoldeTia.Bff.Model.Response;

namespace SoldeTia.Bff.Client
{
    /// <summary>
    /// BFF MISC API
    /// </summary>
    public interface IBffMiscClient
    {
        /// <summary>
        /// Returns classic trainers parameters
        /// </summary>
        /// <param name="ct"><see cref="CancellationToken"/></param>
        /// <returns></returns>
        Task<ClassicTrainerParametersContractData[]> GetClassicTrainersParametersAsync(CancellationToken ct = default);
    }
}
