/*
 * Declares an AppConfigurationBase subclass that adds no members of its own.
 */
using Calcium;
using Lanrabex.ServiceModel;
using Calcium.Services;
using Lanrabex.UI;
using Android.Content;
using Android.Graphics;
using Calcium.Messaging;
using Lanrabex.Analytics;
namespace Lanrabex.Browser
{
	public class AppConfiguration : AppConfigurationBase
    {
	}
}
