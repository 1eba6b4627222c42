/*
 * Declares an internal themer class with a parameterless ApplyTheme method.
 */
namespace Lanrabex.Browser.Theming
{
    internal class AppResourcesThemer
    {
        public void ApplyTheme()
        {

        }
    }
}
