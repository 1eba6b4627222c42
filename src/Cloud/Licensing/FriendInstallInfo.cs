using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Lanrabex.Cloud.Licensing
{
	/// <summary>
	/// A free-upgrade request shared with a friend: who is to be upgraded, to what, and the friend who
	/// installs. It travels as a URL parameter (name=value pairs joined by '&amp;').
	/// </summary>
	public class FriendInstallInfo
	{
		public short CurrentApplicationId { get; set; }
		public short UpgradableApplicationId { get; set; }
		public short ToAppLicenseTypeId { get; set; }
		public int UpgradeOfferId { get; set; }
		public string UserToBeUpgradedAnonymousId { get; set; }
		public string FriendAnonymousId { get; set; }

		public string ConvertToUrlParameterForSharing()
		{
			var pairs = new Dictionary<string, object>
			{
				{ "c", CurrentApplicationId }, { "a", UpgradableApplicationId }, { "t", ToAppLicenseTypeId },
				{ "o", UpgradeOfferId }, { "u", UserToBeUpgradedAnonymousId }
			};
			return string.Join("&", pairs.Select(p => p.Key + "=" + Uri.EscapeDataString(Convert.ToString(p.Value, CultureInfo.InvariantCulture) ?? string.Empty)));
		}

		/// <summary>
		/// Throws when a number doesn't parse; unknown names are ignored.
		/// </summary>
		public void FromUrlParameter(string parameter)
		{
			foreach (var pair in parameter.Split('&').Select(p => p.Split(new[] { '=' }, 2)).Where(p => p.Length == 2))
			{
				string value = Uri.UnescapeDataString(pair[1]);
				switch (pair[0])
				{
					case "c": CurrentApplicationId = short.Parse(value, CultureInfo.InvariantCulture); break;
					case "a": UpgradableApplicationId = short.Parse(value, CultureInfo.InvariantCulture); break;
					case "t": ToAppLicenseTypeId = short.Parse(value, CultureInfo.InvariantCulture); break;
					case "o": UpgradeOfferId = int.Parse(value, CultureInfo.InvariantCulture); break;
					case "u": UserToBeUpgradedAnonymousId = value; break;
				}
			}
		}
	}
}
