/*
 * Objects with asynchronous Load and Unload steps.
 */
using System.Threading.Tasks;

namespace Lanrabex.Browser.Views
{
	interface ILoadable
	{
		Task Load();
		Task Unload();
	}
}
