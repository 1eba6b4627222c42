// Stands in for the Calcium user options model's option kinds (boolean, string, list, range, object, command, composite).
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;

namespace Calcium.UserOptionsModel.UserOptions
{
	public class BooleanUserOption : UserOptionBase<bool>
	{
		public BooleanUserOption(Func<string> titleFunc, string settingKey, Func<bool> defaultValueFunc)
			: base(titleFunc, settingKey, defaultValueFunc) { }

		protected override string DefaultTemplateName => UserOptionTemplateName.Boolean;
	}

	public class StringUserOption : UserOptionBase<string>
	{
		public StringUserOption(Func<string> titleFunc, string settingKey, Func<string> defaultValueFunc, string inputScope = null)
			: base(titleFunc, settingKey, defaultValueFunc) => InputScope = inputScope;

		public StringUserOption(Func<string> titleFunc, Func<Task<string>> getSettingFunc,
			Func<string, Task<SaveOptionResult>> saveSettingFunc, Func<string> defaultValueFunc)
			: base(titleFunc, getSettingFunc, saveSettingFunc, defaultValueFunc) { }

		/// <summary>The kind of text, e.g. "Url", for the keyboard.</summary>
		public string InputScope { get; }

		protected override string DefaultTemplateName => UserOptionTemplateName.String;
	}

	/// <summary>A setting chosen from a list of values.</summary>
	public class ListOption<TSetting> : UserOptionBase<TSetting>
	{
		public ListOption(Func<string> titleFunc, string settingKey, Func<TSetting> defaultValueFunc, IEnumerable<TSetting> values)
			: base(titleFunc, settingKey, defaultValueFunc) => Values = values;

		public IEnumerable<TSetting> Values { get; }

		protected override string DefaultTemplateName => UserOptionTemplateName.Enum;
	}

	public class RangeUserOption : UserOptionBase<double>
	{
		public RangeUserOption(Func<string> titleFunc, string settingKey, Func<double> defaultValueFunc)
			: base(titleFunc, settingKey, defaultValueFunc) { }

		public double Minimum { get; set; }
		public double Maximum { get; set; } = 100;

		protected override string DefaultTemplateName => UserOptionTemplateName.Range;
	}

	/// <summary>An option whose template is named after the setting's type.</summary>
	public class ObjectUserOption<TSetting> : UserOptionBase<TSetting>
	{
		public ObjectUserOption(Func<string> titleFunc, string settingKey, Func<TSetting> defaultValueFunc)
			: base(titleFunc, settingKey, defaultValueFunc) { }

		protected override string DefaultTemplateName => typeof(TSetting).Name;
	}

	/// <summary>An option that is a button running a command; it has no setting.</summary>
	public class CommandOption<TSetting> : UserOptionBase<TSetting>
	{
		public CommandOption(Func<string> titleFunc, ICommand command)
			: base(titleFunc, null, null) => Command = command;

		public ICommand Command { get; }

		protected override string DefaultTemplateName => UserOptionTemplateName.Command;
	}

	public class CommandOption : CommandOption<object>
	{
		public CommandOption(Func<string> titleFunc, ICommand command) : base(titleFunc, command) { }
	}

	public class BooleanWithCommandOption : BooleanUserOption
	{
		public BooleanWithCommandOption(Func<string> titleFunc, string settingKey, Func<bool> defaultValueFunc, ICommand command)
			: base(titleFunc, settingKey, defaultValueFunc) => Command = command;

		public ICommand Command { get; }

		protected override string DefaultTemplateName => UserOptionTemplateName.BooleanWithCommand;
	}

	/// <summary>An option made of other options, each with its own setting.</summary>
	public class CompositeOption : UserOptionBase<object>
	{
		readonly List<IUserOption> options = new List<IUserOption>();

		public CompositeOption(Func<string> titleFunc) : base(titleFunc, null, null) { }

		public IReadOnlyList<IUserOption> Options => options;

		public void AddOption(IUserOption option) => options.Add(option);

		protected override string DefaultTemplateName => GetType().Name;
	}
}
