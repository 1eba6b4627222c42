/*
 * Base service contract whose only member is InitAsync, which returns a Task.
 */
using System.Threading.Tasks;

namespace Lanrabex.ServiceModel
{
    public interface IService
    {
        Task InitAsync();
    }
}
