/*
 * Specialises the generic user-option reader-writer for Theme values, passing the option straight
 * to its base.
 */
using Calcium.UserOptionsModel;

namespace Lanrabex.Browser.Theming
{
    public class UserOptionReaderWriterThemeDesignTime : UserOptionReaderWriter<Theme>
    {
        public UserOptionReaderWriterThemeDesignTime(IUserOption userOption) : base(userOption)
        {
        }
    }
}
