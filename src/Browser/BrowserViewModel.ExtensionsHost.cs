#region using
#endregion

namespace Lanrabex.Browser
{
}
