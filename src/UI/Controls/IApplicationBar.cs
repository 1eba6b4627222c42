/*
 * An expandable bar that can hide everything except its top content.
 */
using System.Threading.Tasks;

namespace Lanrabex.UI.Controls
{
    public interface IApplicationBar
    {
        bool Expanded { get; set; }

        Task HideAllButTopContent(bool animate);
    }
}
