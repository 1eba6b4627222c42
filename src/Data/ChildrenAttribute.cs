using System;

namespace Lanrabex.Data
{
	/// <summary>
	/// Marks a list property that BrowserDatabase fills with the rows whose foreign key refers to
	/// the owning object. ChildType names the row type when the list isn't generic.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property)]
	public class ChildrenAttribute : Attribute
	{
		public Type ChildType { get; set; }
	}
}
