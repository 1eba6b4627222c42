// Stands in for the Calcium user options model's attributes: the properties the options generator turns into options.
using System;

namespace Calcium.UserOptionsModel
{
	[AttributeUsage(AttributeTargets.Property)]
	public class OptionAttribute : Attribute
	{
		/// <summary>A title of the form "${l:Key}" names a resource string.</summary>
		public string Title { get; set; }
		public object DefaultValue { get; set; }
		public string Category { get; set; }
		public int OrderIndex { get; set; }
	}

	public class OptionIntRangeAttribute : OptionAttribute
	{
		public int MinValue { get; set; }
		public int MaxValue { get; set; }
	}

	[AttributeUsage(AttributeTargets.Property)]
	public class OptionIgnoreAttribute : Attribute
	{
	}
}
