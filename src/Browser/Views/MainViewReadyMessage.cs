/*
 * Holds no state; an instance carries only its type.
 */
namespace Lanrabex.Browser.Views;

public class MainViewReadyMessage
{
    public MainViewReadyMessage()
    {
    }
}
