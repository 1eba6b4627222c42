using System.Reflection;

namespace Lanrabex.Browser.ApplicationModel
{
	/// <summary>
	/// The app's version, read from the assembly the launcher sets (this one until then).
	/// </summary>
	public static class BuildInfo
	{
		static Assembly buildAssembly = typeof(BuildInfo).Assembly;

		public static void SetBuildAssembly(Assembly assembly)
		{
			buildAssembly = assembly;
		}

		public static string ApplicationVersionName =>
			buildAssembly.GetCustomAttribute<AssemblyInformationalVersionAttribute>()?.InformationalVersion
			?? buildAssembly.GetName().Version?.ToString();

		/// <summary>
		/// The fourth part of the assembly version, the build number.
		/// </summary>
		public static int VersionCode => System.Math.Max(0, buildAssembly.GetName().Version?.Revision ?? 0);
	}
}
