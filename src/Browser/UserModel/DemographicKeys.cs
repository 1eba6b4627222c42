namespace Lanrabex.Browser.UserModel
{
	/// <summary>
	/// Keys of the values kept in AppSettings.DemographicsDictionary.
	/// </summary>
	static class DemographicKeys
	{
		internal const string AgeRange = "AgeRange", Gender = "Gender";
	}
}
