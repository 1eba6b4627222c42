/*
 * Marks a property so OptionedJsonSerializer writes it even when it carries no option attribute.
 */
using System;

namespace Lanrabex.Browser.Enterprise
{
    [AttributeUsage(AttributeTargets.Property)]
    public class IncludeInUserJsonAttribute : Attribute
    {
        public bool Include { get; }

        public IncludeInUserJsonAttribute(bool include = true)
        {
            this.Include = include;
        }
    }
}
