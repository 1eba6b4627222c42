/*
 * Computes a NagResult from the UTC time the license nag was first shown, which may be null.
 */
using System;
using Calcium.InversionOfControl;

namespace Lanrabex.Browser.Views
{
	[DefaultType(typeof(NagLogic))]
	public interface INagLogic
	{
		NagResult GetNagResult(DateTime? licenseNagFirstShownUtc);
	}
}
