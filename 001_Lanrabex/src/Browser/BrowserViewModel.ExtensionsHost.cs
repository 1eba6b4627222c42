#region using
using Lanrabex.Browser.ApplicationModel.Context;
using Lanrabex.Browser.Content;
using Lanrabex.Browser.Extensions;
using Lanrabex.Browser.Extensions.Context;
using Lanrabex.Browser.Extensions.Context.ResultTypes;
using Lanrabex.Browser.Extensions.Plugin.ExtensionMessageParameters;
using Lanrabex.Browser.PlatformUtilities;
#endregion

namespace Lanrabex.Browser
{
}
