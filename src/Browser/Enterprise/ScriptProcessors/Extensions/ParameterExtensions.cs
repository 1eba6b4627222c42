/*
 * Converts script parameters while keeping null as null; Convert would turn null into 0. This lets
 * callers tell a missing argument from zero and apply defaults.
 */
using System;

namespace Lanrabex.Browser.Enterprise.ScriptProcessors.Extensions;
static class ParameterExtensions
{
	internal static int? ToInt32(this object? parameter)
	{
        int? value = null;
        if (parameter != null)
		{
			value = Convert.ToInt32(parameter);
		}

        return value;
    }

    internal static uint? ToUint32(this object? parameter)
    {
        uint? value = null;
        if(parameter != null)
        {
            value = Convert.ToUInt32(parameter);
        }

        return value;
    }
}
