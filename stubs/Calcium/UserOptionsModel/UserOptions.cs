// Stands in for the Calcium user options model: options, their reader/writers, categories, groupings and save results.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Calcium.Services;

namespace Calcium.UserOptionsModel
{
	public enum SaveOptionResultValue { Success, Failed, UnexpectedError, ExceptionWasHandled, OtherChangesMade }

	public class SaveOptionResult
	{
		public SaveOptionResult(SaveOptionResultValue value, object details = null)
		{
			Value = value;
			Details = details;
		}

		public SaveOptionResultValue Value { get; }
		/// <summary>An exception or a message.</summary>
		public object Details { get; }
	}

	/// <summary>The template names the options screen maps to layouts.</summary>
	public static class UserOptionTemplateName
	{
		public const string Boolean = "Boolean", String = "String", StringUpdate = "StringUpdate", Int = "Int",
			IntPicker = "IntPicker", IntSlider = "IntSlider", WebsitePreference = "WebsitePreference", Command = "Command",
			Button = "Button", MobilizerMode = "MobilizerMode", Language = "Language", Enum = "Enum", Theme = "Theme",
			LaunchPasscode = "LaunchPasscode", Fingerprint = "Fingerprint", Range = "Range", RangeInt32 = "RangeInt32",
			RangeInt64 = "RangeInt64", AllowedUrls = "AllowedUrls", BooleanWithCommand = "BooleanWithCommand";
	}

	public interface IOptionCategory
	{
		string Id { get; }
		string Title { get; }
	}

	public class OptionCategory : IOptionCategory
	{
		readonly Func<string> titleFunc;

		public OptionCategory(string id, Func<string> titleFunc)
		{
			Id = id;
			this.titleFunc = titleFunc;
		}

		public string Id { get; }
		public string Title => titleFunc?.Invoke() ?? Id;
	}

	public interface IUserOption
	{
		string Title { get; }
		string Description { get; }
		string SettingKey { get; }
		Type SettingType { get; }
		string TemplateName { get; }
		bool Enabled { get; set; }
		IUserOptionReaderWriter ReaderWriter { get; }
	}

	public interface IUserOptionReaderWriter : INotifyPropertyChanged
	{
		IUserOption UserOption { get; }
		object Setting { get; set; }
		/// <summary>Reads the setting again; with reload, even when it was read before.</summary>
		Task Refresh(bool reload);
		Task<SaveOptionResult> Save();
	}

	/// <summary>
	/// An option over one setting: read through GetSettingFunc or the settings service, written
	/// through SaveSettingFunc or the settings service.
	/// </summary>
	public abstract class UserOptionBase<TSetting> : IUserOption, INotifyPropertyChanged
	{
		UserOptionReaderWriter<TSetting> readerWriter;
		bool enabled = true;

		protected UserOptionBase(Func<string> titleFunc, string settingKey, Func<TSetting> defaultValueFunc)
		{
			TitleFunc = titleFunc;
			SettingKey = settingKey;
			DefaultValueFunc = defaultValueFunc;
		}

		protected UserOptionBase(Func<string> titleFunc, Func<Task<TSetting>> getSettingFunc,
			Func<TSetting, Task<SaveOptionResult>> saveSettingFunc, Func<TSetting> defaultValueFunc)
			: this(titleFunc, null, defaultValueFunc)
		{
			GetSettingFunc = getSettingFunc;
			SaveSettingFunc = saveSettingFunc;
		}

		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
			=> PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

		public Func<string> TitleFunc { get; set; }
		public Func<string> DescriptionFunc { get; set; }
		public Func<string> WatermarkFunc { get; set; }
		public Func<string> TemplateNameFunc { get; set; }
		public Func<TSetting> DefaultValueFunc { get; set; }
		public Func<Task<TSetting>> GetSettingFunc { get; set; }
		public Func<TSetting, Task<SaveOptionResult>> SaveSettingFunc { get; set; }
		public Func<TSetting, string> FormatSettingFunc { get; set; }
		/// <summary>When false, a changed setting waits for the reader/writer's Save.</summary>
		public bool SaveWhenSettingIsChanged { get; set; } = true;

		public string Title => TitleFunc?.Invoke();
		public string Description => DescriptionFunc?.Invoke();
		public string Watermark => WatermarkFunc?.Invoke();
		public string SettingKey { get; protected set; }
		public virtual Type SettingType => typeof(TSetting);
		public string TemplateName => TemplateNameFunc?.Invoke() ?? DefaultTemplateName;
		protected abstract string DefaultTemplateName { get; }

		public bool Enabled
		{
			get => enabled;
			set
			{
				if (enabled == value) return;
				enabled = value;
				OnPropertyChanged();
			}
		}

		public UserOptionReaderWriter<TSetting> ReaderWriter
		{
			get
			{
				if (readerWriter == null)
				{
					readerWriter = CreateReaderWriter();
					readerWriter.PropertyChanged += (sender, e) => OnPropertyChanged(e.PropertyName);
				}
				return readerWriter;
			}
		}

		IUserOptionReaderWriter IUserOption.ReaderWriter => ReaderWriter;

		protected virtual UserOptionReaderWriter<TSetting> CreateReaderWriter() => new UserOptionReaderWriter<TSetting>(this);

		public string FormatSetting(TSetting setting) => FormatSettingFunc != null ? FormatSettingFunc(setting) : setting?.ToString();

		internal protected virtual Task<TSetting> GetSettingAsync()
		{
			if (GetSettingFunc != null)
				return GetSettingFunc();
			TSetting defaultValue = DefaultValueFunc != null ? DefaultValueFunc() : default;
			return Task.FromResult(SettingKey == null ? defaultValue : Dependency.Resolve<ISettingsService>().GetSetting(SettingKey, defaultValue));
		}

		internal protected virtual Task<SaveOptionResult> SaveSettingAsync(TSetting setting)
		{
			if (SaveSettingFunc != null)
				return SaveSettingFunc(setting);
			if (SettingKey != null)
				Dependency.Resolve<ISettingsService>().SetSetting(SettingKey, setting);
			return Task.FromResult(new SaveOptionResult(SaveOptionResultValue.Success));
		}
	}

	/// <summary>
	/// Holds the value the options screen shows and edits. The value is read on first use; a change
	/// is saved at once, or on Save when the option says so.
	/// </summary>
	public class UserOptionReaderWriter<TSetting> : IUserOptionReaderWriter
	{
		readonly UserOptionBase<TSetting> option;
		TSetting setting;
		bool loaded, dirty;

		public UserOptionReaderWriter(IUserOption userOption)
		{
			option = (UserOptionBase<TSetting>)userOption;
		}

		public event PropertyChangedEventHandler PropertyChanged;

		public IUserOption UserOption => option;

		public TSetting Setting
		{
			get
			{
				if (!loaded)
				{
					setting = option.GetSettingAsync().GetAwaiter().GetResult();
					loaded = true;
				}
				return setting;
			}
			set
			{
				if (loaded && EqualityComparer<TSetting>.Default.Equals(setting, value))
					return;
				setting = value;
				loaded = dirty = true;
				OnPropertyChanged(nameof(Setting));
				if (option.SaveWhenSettingIsChanged)
					_ = Save();
			}
		}

		object IUserOptionReaderWriter.Setting
		{
			get => Setting;
			set => Setting = (TSetting)value;
		}

		public string FormattedSetting => option.FormatSetting(Setting);

		public async Task Refresh(bool reload)
		{
			if (loaded && !reload)
				return;
			setting = await option.GetSettingAsync();
			loaded = true;
			dirty = false;
			OnPropertyChanged(nameof(Setting));
		}

		/// <summary>A setting that notifies its own changes (a theme whose colours are set in place) is saved each time.</summary>
		public async Task<SaveOptionResult> Save()
		{
			if (!dirty && !(setting is INotifyPropertyChanged))
				return new SaveOptionResult(SaveOptionResultValue.Success);
			dirty = false;
			var result = await option.SaveSettingAsync(setting);
			if (result != null && result.Value == SaveOptionResultValue.Failed)
				await Refresh(true);
			return result;
		}

		protected void OnPropertyChanged(string propertyName)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
			if (propertyName == nameof(Setting))
				PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(FormattedSetting)));
		}
	}

	public interface IUserOptionGroupings : IEnumerable<IGrouping<IOptionCategory, IUserOptionReaderWriter>>
	{
		/// <summary>Reads every option's setting again.</summary>
		void Refresh();
	}

	class UserOptionGroupings : IUserOptionGroupings
	{
		readonly List<IGrouping<IOptionCategory, IUserOptionReaderWriter>> groupings;

		internal UserOptionGroupings(IEnumerable<IGrouping<IOptionCategory, IUserOptionReaderWriter>> groupings)
			=> this.groupings = groupings.ToList();

		public void Refresh()
		{
			foreach (var readerWriter in groupings.SelectMany(g => g))
				readerWriter.Refresh(true);
		}

		public IEnumerator<IGrouping<IOptionCategory, IUserOptionReaderWriter>> GetEnumerator() => groupings.GetEnumerator();
		IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
	}

	public class UserOptionsService : IUserOptionsService
	{
		readonly List<(IOptionCategory Category, List<IUserOption> Options)> registrations = new List<(IOptionCategory, List<IUserOption>)>();
		readonly object sync = new object();

		/// <summary>Options registered under a category already present join it.</summary>
		public void Register(IEnumerable<IUserOption> userOptions, IOptionCategory category)
		{
			lock (sync)
			{
				var existing = registrations.FirstOrDefault(r => r.Category.Id == category.Id);
				if (existing.Options != null)
					existing.Options.AddRange(userOptions);
				else
					registrations.Add((category, userOptions.ToList()));
			}
		}

		public void ClearAll(bool clearCategories)
		{
			lock (sync)
				registrations.Clear();
		}

		public IUserOptionGroupings UserOptionGroupings
		{
			get
			{
				lock (sync)
					return new UserOptionGroupings(registrations.SelectMany(r => r.Options.Select(o => (r.Category, o.ReaderWriter)))
						.GroupBy(p => p.Category, p => p.ReaderWriter).ToList());
			}
		}
	}
}

namespace Calcium.Services
{
	using Calcium.InversionOfControl;
	using Calcium.UserOptionsModel;

	/// <summary>Tells the options screens that the registered options were rebuilt.</summary>
	public class OptionsChangedMessage : Calcium.Messaging.MessageBase<object>
	{
		public OptionsChangedMessage(object sender) : base(sender, null) { }
	}

	[DefaultType(typeof(UserOptionsService), Singleton = true)]
	public interface IUserOptionsService
	{
		void Register(IEnumerable<IUserOption> userOptions, IOptionCategory category);
		void ClearAll(bool clearCategories);
		IUserOptionGroupings UserOptionGroupings { get; }
	}
}

namespace Calcium.UserOptionsModel
{
	/// <summary>Shows a list for the user to choose from (the app registers its own).</summary>
	public interface IListPresenter
	{
	}
}
