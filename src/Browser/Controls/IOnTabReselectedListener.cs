/*
 * Callback contract that receives the position of a tab that was reselected.
 */
namespace Lanrabex.Browser.Controls
{
    public interface IOnTabReselectedListener
    {
        void OnTabReselected(int position);
    }
}
