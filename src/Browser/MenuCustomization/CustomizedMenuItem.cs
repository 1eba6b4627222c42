/*
 * Holds one command's entry in a customized menu so it can be saved through SQLite, exported or
 * imported as XML, and edited with change notifications. The Command object and the two Func hooks
 * are never stored. When they are set, they take precedence over the stored CommandId,
 * PresentInMenu and Required values on read.
 */
using System;
using System.Xml.Linq;
using Calcium.UIModel;
using Calcium.UIModel.Input;
using Lanrabex.Data;
using SQLite;

namespace Lanrabex.Browser.MenuCustomization
{
	/// <summary>
	/// A command's place and visibility in a customized menu. Stored in the MenuItem table,
	/// linked to its menu through MenuId.
	/// </summary>
	[Table("MenuItem")]
	public class CustomizedMenuItem : ObservableSlimBase, IDatabaseObject
	{
		/// <summary>
		/// Each instance takes the next value for ListId, starting at 1. This value is never
		/// persisted.
		/// </summary>
		static int listIdCounter;

		internal static class XmlNames
		{
			internal const string Root = "CustomizedMenuItem";
			internal const string CommandId = "CommandId";
			internal const string PresentInMenu = "PresentInMenu";
			internal const string ListIndex = "ListIndex";
		}

		public CustomizedMenuItem() { }

		public CustomizedMenuItem(IUICommand command)
		{
			Command = command;
		}

		public CustomizedMenuItem(XElement element)
		{
			// The string cast yields null for a missing element, but the bool and int casts below
			// throw when their element is absent.
			CommandId = (string)element.Element(XmlNames.CommandId);
			presentInMenu = (bool)element.Element(XmlNames.PresentInMenu);
			ListIndex = (int)element.Element(XmlNames.ListIndex);
		}

		[Ignore]
		public int ListId { get; } = ++listIdCounter;

		[PrimaryKey, AutoIncrement]
		[Column("Id")]
		public int DatabaseId { get; set; }

		[Ignore]
		public bool ExistsInDatabase => DatabaseId > 0;

		[Indexed]
		[ForeignKey(typeof(CustomizedMenu), OnDeleteAction = ForeignKeyAction.Cascade)]
		public int MenuId { get; set; }

		public int ListIndex { get; set; }

		string commandId;

		public string CommandId
		{
			// A live command's Id always wins over the stored string.
			get => command?.Id ?? commandId;
			set => commandId = value;
		}

		IUICommand command;

		[Ignore]
		public IUICommand Command
		{
			get => command;
			set => Set(command, value, newValue => command = newValue, nameof(Command));
		}

		bool presentInMenu;

		public bool PresentInMenu
		{
			// While PresentInMenuFunc is set, writes still update the field but reads return the
			// Func's result.
			get => PresentInMenuFunc?.Invoke() ?? presentInMenu;
			set => Set(presentInMenu, value, newValue => presentInMenu = newValue, nameof(PresentInMenu));
		}

		bool required;

		public bool Required
		{
			get => RequiredFunc?.Invoke() ?? required;
			set => Set(required, value, newValue => required = newValue, nameof(Required));
		}

		[Ignore]
		public Func<bool> PresentInMenuFunc { get; set; }

		[Ignore]
		public Func<bool> RequiredFunc { get; set; }

		/// <summary>
		/// The clone shares Command and both delegates. DatabaseId and MenuId stay 0, so the clone
		/// reads as not yet saved.
		/// </summary>
		public CustomizedMenuItem Clone() => new CustomizedMenuItem(Command)
		{
			commandId = commandId, presentInMenu = presentInMenu, required = required, ListIndex = ListIndex,
			PresentInMenuFunc = PresentInMenuFunc, RequiredFunc = RequiredFunc,
		};

		public void CopyImportedValues(CustomizedMenuItem importedItem)
		{
			// Only visibility and order are taken from the import. Required and the command are
			// kept.
			PresentInMenu = importedItem.PresentInMenu;
			ListIndex = importedItem.ListIndex;
		}

		/// <summary>
		/// Values are read through the getters, so command and Func overrides are what gets
		/// exported.
		/// </summary>
		public XElement ToXElement() => new XElement(XmlNames.Root,
			new XElement(XmlNames.CommandId, CommandId),
			new XElement(XmlNames.PresentInMenu, PresentInMenu),
			new XElement(XmlNames.ListIndex, ListIndex));
	}
}
