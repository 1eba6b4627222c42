// Stand-in for Java.Interop.ExportAttribute: marks a method exported to Java (e.g. a JavaScript interface method).
using System;

namespace Java.Interop
{
	[AttributeUsage(AttributeTargets.Method | AttributeTargets.Constructor, AllowMultiple = false)]
	public sealed class ExportAttribute : Attribute
	{
		public ExportAttribute() { }
		public ExportAttribute(string name) { Name = name; }
		public string Name { get; }
		public Type[] Throws { get; set; }
	}

	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = false)]
	public sealed class ExportFieldAttribute : Attribute
	{
		public ExportFieldAttribute(string name) { Name = name; }
		public string Name { get; }
	}
}
