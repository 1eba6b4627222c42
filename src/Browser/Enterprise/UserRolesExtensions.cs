/*
 * Reduces a UserRoles flag set to its single highest role: Administrator wins over User, and a set
 * with neither gives None.
 */
namespace Lanrabex.Browser.Enterprise
{
    public static class UserRolesExtensions
    {
        public static UserRole GetHighestRole(this UserRoles roles)
        {
            // Tests only the Administrator bits, whatever other flags are set.
            var hasBothRoles = ((roles & UserRoles.Administrator) == UserRoles.Administrator);
            if (hasBothRoles)
                return UserRole.Administrator;
            if ((roles & UserRoles.User) == UserRoles.User)
                return UserRole.User;
            return UserRole.None;
        }
    }
}
