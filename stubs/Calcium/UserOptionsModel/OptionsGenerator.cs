// Stands in for the Calcium options generator: builds options from an object's [Option] properties.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Calcium.Collections;
using Calcium.InversionOfControl;

namespace Calcium.UserOptionsModel
{
	[DefaultType(typeof(OptionsGenerator), Singleton = true)]
	public interface IOptionsGenerator
	{
		IEnumerable<IUserOption> GenerateOptionList(object target);
		/// <summary>One group per Category of the attributes, in order of first appearance.</summary>
		IList<GroupedList<IUserOptionReaderWriter>> GenerateGroups(object target);
	}

	/// <summary>
	/// Each public property with an [Option] attribute (and no [OptionIgnore]) becomes an option
	/// that reads and writes the property, ordered by OrderIndex, then by declaration.
	/// </summary>
	public class OptionsGenerator : IOptionsGenerator
	{
		public const string GeneralCategory = "General";

		public IEnumerable<IUserOption> GenerateOptionList(object target)
		{
			return Properties(target).Select(p => Create(target, p.Property, p.Attribute)).ToList();
		}

		public IList<GroupedList<IUserOptionReaderWriter>> GenerateGroups(object target)
		{
			return Properties(target)
				.GroupBy(p => p.Attribute.Category ?? GeneralCategory)
				.Select(g => new GroupedList<IUserOptionReaderWriter>(g.Key,
					g.Select(p => Create(target, p.Property, p.Attribute).ReaderWriter).ToList(), () => g.Key))
				.ToList();
		}

		static IEnumerable<(PropertyInfo Property, OptionAttribute Attribute)> Properties(object target)
		{
			if (target == null)
				throw new ArgumentNullException(nameof(target));
			return target.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
				.Where(p => p.CanRead && p.CanWrite && p.GetCustomAttribute<OptionIgnoreAttribute>(true) == null)
				.Select(p => (Property: p, Attribute: p.GetCustomAttribute<OptionAttribute>(true)))
				.Where(p => p.Attribute != null)
				.Select((p, i) => (p, i)).OrderBy(x => x.p.Attribute.OrderIndex).ThenBy(x => x.i).Select(x => x.p);
		}

		static IUserOption Create(object target, PropertyInfo property, OptionAttribute attribute)
		{
			var type = typeof(PropertyUserOption<>).MakeGenericType(property.PropertyType);
			return (IUserOption)Activator.CreateInstance(type, target, property, attribute);
		}
	}

	/// <summary>An option over a property of an object; a change is written to the property at once.</summary>
	public class PropertyUserOption<TSetting> : UserOptionBase<TSetting>
	{
		readonly OptionAttribute attribute;

		public PropertyUserOption(object target, PropertyInfo property, OptionAttribute attribute)
			: base(() => attribute.Title ?? property.Name, null, () => attribute.DefaultValue is TSetting d ? d : default)
		{
			this.attribute = attribute;
			SettingKey = property.Name;
			GetSettingFunc = () => Task.FromResult((TSetting)property.GetValue(target));
			SaveSettingFunc = value =>
			{
				property.SetValue(target, value);
				return Task.FromResult(new SaveOptionResult(SaveOptionResultValue.Success));
			};
		}

		public int? MaxValue => (attribute as OptionIntRangeAttribute)?.MaxValue;

		protected override string DefaultTemplateName
		{
			get
			{
				Type type = Nullable.GetUnderlyingType(typeof(TSetting)) ?? typeof(TSetting);
				if (attribute is OptionIntRangeAttribute)
					return type == typeof(long) ? UserOptionTemplateName.RangeInt64 : UserOptionTemplateName.RangeInt32;
				if (type == typeof(bool)) return UserOptionTemplateName.Boolean;
				if (type.IsEnum) return UserOptionTemplateName.Enum;
				if (type == typeof(int) || type == typeof(long) || type == typeof(short) || type == typeof(byte)) return UserOptionTemplateName.Int;
				if (type == typeof(double) || type == typeof(float)) return UserOptionTemplateName.Range;
				return UserOptionTemplateName.String;
			}
		}
	}
}
