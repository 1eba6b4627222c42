/*
 * Keeps IUICommand objects under string ids. It adds a whole group and returns it as an
 * ObservableCollection, adds or removes commands in a group and fetches a command by id.
 */
using System.Collections.ObjectModel;
using System.Collections.Generic;
using Calcium.UIModel.Input;

namespace Lanrabex.UI.Commanding
{
    public interface ICommandService
	{
		/// <summary>
		/// The commands can be passed as an existing sequence or as separate arguments.
		/// </summary>
		ObservableCollection<IUICommand> AddCommands(string id, params System.Collections.Generic.IEnumerable<IUICommand> commands);
		IUICommand GetCommand(string id);
		void AddCommand(string groupId, IUICommand command);
        void RemoveCommands(string browserMenuCommands, IEnumerable<IUICommand> uiCommands);
    }
}
