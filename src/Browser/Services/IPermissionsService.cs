/*
 * Runtime permission checks. Each call takes a rationale and an optional caption and returns a
 * tuple: whether permission was granted, and whether it had been requested before. One method
 * takes many permissions, the other a single one.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Calcium.InversionOfControl;
using Lanrabex.Browser.Services.Permissions;

namespace Lanrabex.Browser.Services
{
	using System;

    /// <summary>
    /// Values are the single bits 1 to 16, and no member is zero, so default(PermissionTo) matches
    /// none of them.
    /// </summary>
    [Serializable]
	public enum PermissionTo {
		ReadExternalStorage = 0x00000001,
        WriteExternalStorage = 0x00000002,
        UseFingerprint = 0x00000004,
	    AccessFineLocation = 0x00000008,
	    AccessCourseLocation = 0x00000010
    }

    /// <summary>
    /// DefaultType names PermissionsService without setting Singleton.
    /// </summary>
    [DefaultType(typeof(PermissionsService))]
    public interface IPermissionsService
    {
        Task<(bool Granted, bool PermissionWasAlreadyRequested)> ArePermissionsGranted(
            IEnumerable<PermissionTo> permissions,
            string rationale,
            string caption = null);

		Task<(bool Granted, bool PermissionWasAlreadyRequested)> IsPermissionsGranted(
			PermissionTo permission,
			string rationale,
			string caption = null);
    }
}
