/*
 * Copies values from a name-keyed dictionary onto an object's public instance properties that
 * carry OptionAttribute. For each such property it looks up the value by the property's name,
 * rejects enum values that the enum does not define, and assigns the value through the public
 * setter, narrowing Int64 values to int first.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Calcium;
using Calcium.UserOptionsModel;

namespace Lanrabex.Browser.Enterprise
{
    class OptionPropertySetter
    {
        internal void SetOptionProperties(object target, IDictionary<string, object> values)
        {
            foreach (PropertyInfo propertyInfo in target.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.SetProperty))
            {
                OptionAttribute optionAttribute;
                if ((optionAttribute = propertyInfo.GetCustomAttribute(typeof(OptionAttribute)) as OptionAttribute) != null)
                {
                    // The indexer throws KeyNotFoundException when an option property has no
                    // entry, so values must hold every option name.
                    object val = values[propertyInfo.Name];
                    if (propertyInfo.PropertyType.IsEnum)
                    {
                        // Convert.ToInt32 accepts numeric or numeric-string values; for example, 2
                        // passes only if the enum defines a member equal to 2. Otherwise an
                        // ArgumentException ends the loop, leaving earlier properties already set.
                        int intVal = Convert.ToInt32(val);
                        if (!propertyInfo.PropertyType.IsEnumDefined(intVal))
                        {
                            throw new ArgumentException(propertyInfo.Name + " value is invalid.");
                        }
                    }

                    MethodInfo setMethodInfo = propertyInfo.GetSetMethod(false);
                    // Properties without a public setter are skipped, though their value was still
                    // looked up and enum-checked.
                    if (setMethodInfo != null)
                    {
                        //Int64 values are converted to int before being set
                        if (Type.GetTypeCode(val.GetType()) == TypeCode.Int64)
                        {
                            // Convert.ToInt32 throws OverflowException for values outside the int
                            // range, such as 3000000000.
                            setMethodInfo.Invoke(target, new object[] { Convert.ToInt32(val) });
                        }
                        else
                        {
                            setMethodInfo.Invoke(target, new object[] { val });
                        }
                    }
                }
            }
        }
    }
}
