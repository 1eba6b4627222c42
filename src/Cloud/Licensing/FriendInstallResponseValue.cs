/*
 * Responses to installing for a friend: Ok at zero, FriendHadAppPreviouslyInstalled at one, or
 * FriendAlreadyAdded at two, with descriptions holding the messages.
 */
using System.ComponentModel;
using System.Reflection;

namespace Lanrabex.Cloud.Licensing {
	[Obfuscation( ApplyToMembers = true, Exclude = true, Feature = "renaming" )]
	public enum FriendInstallResponseValue {
		[Description( "The friends installation was successful" )]
		Ok = 0,
        [Description( "This friend had the app previously installed on their account and then uninstalled it" )]
        FriendHadAppPreviouslyInstalled = 1,
		[Description ("A friend with the specified email address has already been added")]
		FriendAlreadyAdded = 2
	}
}
