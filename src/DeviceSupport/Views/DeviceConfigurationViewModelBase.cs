/*
 * Base view model for SDK configuration screens. At construction it asks IOptionsGenerator for
 * option readers and groups built from the configuration. It exposes them through two IProvider
 * interfaces, one as a flat list and one as grouped lists. It also calls the save action whenever
 * the view is paused.
 */
using System;
using System.Collections.Generic;
using Calcium;
using Calcium.Collections;
using Calcium.ComponentModel;
using Calcium.UserOptionsModel;
using Lanrabex.Browser;

namespace Lanrabex.DeviceSupport.Views
{
	public abstract class DeviceConfigurationViewModelBase : CustomViewModel, IProvider<IList<IUserOptionReaderWriter>>, IProvider<IList<GroupedList<IUserOptionReaderWriter>>>
	{
		readonly Action saveAction;
		/// <summary>
		/// Both provider properties read the fields each time they are accessed, so they reflect
		/// any later reassignment of groups.
		/// </summary>
		IList<IUserOptionReaderWriter> IProvider<IList<IUserOptionReaderWriter>>.ProvidedItem => flatList;
		IList<GroupedList<IUserOptionReaderWriter>> IProvider<IList<GroupedList<IUserOptionReaderWriter>>>.ProvidedItem => groups;
		IDeviceConfiguration configuration;
		IList<GroupedList<IUserOptionReaderWriter>> groups = new List<GroupedList<IUserOptionReaderWriter>>();
		List<IUserOptionReaderWriter> flatList = new List<IUserOptionReaderWriter>();

		/// <summary>
		/// Initializes a new instance of the <see cref="DeviceConfigurationViewModelBase"/> class.
		/// </summary>
		/// <param name="configuration">Configuration.</param>
		protected DeviceConfigurationViewModelBase(IDeviceConfiguration configuration, Action saveAction)
			: base(() => AppResources.DeviceConfiguration_Title)
		{
			this.saveAction = saveAction;
			this.configuration = configuration;
			// Runs inside the base constructor, before any derived constructor body executes.
			LoadConfigurationProperties(configuration);
		}

		/// <summary>
		/// Gets or sets the configuration.
		/// </summary>
		/// <value>The configuration.</value>
		public IDeviceConfiguration DeviceConfiguration
		{
			get => configuration;
			set => Set(ref configuration, value);
		}

		public IList<GroupedList<IUserOptionReaderWriter>> UserOptionGroups
		{
			get => groups;
			private set => Set(ref groups, value);
		}

		/// <summary>
		/// Every generated option's reader goes into both the General group and flatList, so the
		/// flat list ends up holding every option.
		/// </summary>
		void LoadConfigurationProperties(IDeviceConfiguration configuration)
		{
			// There will always be none-categorized options
			var defaultCategory = new OptionCategory("General", () => AppResources.OptionCategories_General);

			var generator = Dependency.Resolve<IOptionsGenerator>();
			var options = generator.GenerateOptionList(configuration);
			var defaultCategoryReaderList = new List<IUserOptionReaderWriter>();
			foreach (var option in options)
			{
				var readerWriter = option.ReaderWriter;
				defaultCategoryReaderList.Add(readerWriter);
				flatList.Add(readerWriter);
			}
			var defaultGroup = new GroupedList<IUserOptionReaderWriter>(defaultCategory.Id, defaultCategoryReaderList, () => defaultCategory.Title);
			// UserOptionGroups returns the field, so this adds the group to the list that field
			// currently holds.
			UserOptionGroups.Add(defaultGroup);

			// Assigns the generator's groups directly to the field, without Set. This replaces the
			// list that just received the General group, while flatList keeps every reader.
			groups = generator.GenerateGroups(configuration);
		}

		/// <summary>
		/// Calls the save action with no arguments each time the view is paused, including when the
		/// user navigates away.
		/// </summary>
		public override void HandlePaused()
		{
			// Save options on navigation away as well
			saveAction?.Invoke();
		}
	}
}
