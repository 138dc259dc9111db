/*
 * Contract for fetching a ServiceResponse asynchronously, taking no arguments from callers.
 */
using System.Threading.Tasks;

namespace TrainNotifier
{
    public interface IDataLoader
    {
        Task<ServiceResponse> LoadData();
    }
}
