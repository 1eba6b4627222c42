// Stands in for the Calcium resources model's string extension: resource text with ${...} tags parsed.
using Calcium.Services;

namespace Calcium.ResourcesModel
{
	public static class StringParsingExtensions
	{
		/// <summary>The text with each ${tag} replaced through the string parser service.</summary>
		public static string Parse(this string text) => Dependency.Resolve<IStringParserService>().Parse(text);
	}
}

namespace Calcium.ResourcesModel.Extensions
{
	public static class StringParsingExtensions
	{
		public static string Parse(this string text) => Calcium.ResourcesModel.StringParsingExtensions.Parse(text);
	}
}
