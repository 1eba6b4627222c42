/*
 * Keeps UI commands in named groups and also indexes each command by its own Id, so callers can
 * bind a whole group as an observable collection or look up one command directly. AddCommands and
 * AddCommand create a group on first use and append only commands it lacks, while RemoveCommands
 * takes commands out of both the group and the Id index. The two dictionaries are the shared
 * state: the Id index is what the culture-change and accent-color handlers walk to refresh command
 * text and icon colors. The constructor subscribes the instance to the resolved messenger, so it
 * receives both message types from the moment it exists.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Calcium;
using Calcium.Messaging;
using Calcium.Services;
using Calcium.UIModel.Input;
using Lanrabex.Browser;
using Lanrabex.ServiceModel;
using Lanrabex.UI.Xaml;

namespace Lanrabex.UI.Commanding
{

  public class CommandService : ServiceBase, ICommandService,
    IMessageSubscriber<UICultureChangeMessage>,
    IMessageSubscriber<ThemePropertyChangedMessage>
  {
    /// <summary>
    /// Values are live collections handed back to callers, so later adds and removes show up in
    /// whatever is bound to them.
    /// </summary>
    private readonly Dictionary<string, ObservableCollection<IUICommand>> commandListDictionary =
      new Dictionary<string, ObservableCollection<IUICommand>>();

    /// <summary>
    /// A later registration with the same Id replaces the earlier one; commands with a blank Id are
    /// never indexed.
    /// </summary>
    private readonly Dictionary<string, IUICommand> commandDictionary = new Dictionary<string, IUICommand>();

    public CommandService()
    {
      Dependency.Resolve<IMessenger>().Subscribe(this);
    }

    /// <summary>
    /// The wrapper stops callers adding or removing groups, but the collections inside can still be
    /// changed.
    /// </summary>
    internal ReadOnlyDictionary<string, ObservableCollection<IUICommand>> GetCommands()
    {
      return new ReadOnlyDictionary<string, ObservableCollection<IUICommand>>(commandListDictionary);
    }

    public ObservableCollection<IUICommand> AddCommands(string id, params IEnumerable<IUICommand> commands)
    {
      id.IsNotNullOrWhiteSpace(nameof(id));
      commands.IsNotNull(nameof(commands));

      List<IUICommand> commandList = commands.ToList();

      ObservableCollection<IUICommand> commandObservableCollection;
      bool createdNew = false;
      // On a new group the collection is filled straight from the list, so createdNew makes the
      // loop skip the add. Duplicates in the input are kept then: AddCommands("a", x, x) on a new
      // group gives [x, x], but on an existing group adds x only once.
      if (!commandListDictionary.TryGetValue(id, out commandObservableCollection))
      {
        commandObservableCollection = new ObservableCollection<IUICommand>(commandList);
        commandListDictionary.Add(id, commandObservableCollection);
        createdNew = true;
      }

      foreach (var uiCommand in commandList)
      {
        if (!createdNew && !commandObservableCollection.Contains(uiCommand))
        {
          commandObservableCollection.Add(uiCommand);
        }

        var uiCommandId = uiCommand.Id;
        if (!string.IsNullOrWhiteSpace(uiCommandId))
        {
          commandDictionary[uiCommandId] = uiCommand;
        }
      }

      return commandObservableCollection;
    }

    /// <summary>
    /// Unlike AddCommands there are no argument checks here; a null groupId throws from the
    /// dictionary lookup.
    /// </summary>
    public void AddCommand(string groupId, IUICommand command)
    {
      ObservableCollection<IUICommand> commandList;
      if (!commandListDictionary.TryGetValue(groupId, out commandList))
      {
        commandList = new ObservableCollection<IUICommand>();
        commandListDictionary[groupId] = commandList;
      }

      if (!commandList.Contains(command))
      {
        commandList.Add(command);
      }

      var cid = command.Id;
      if (!string.IsNullOrWhiteSpace(cid))
      {
        commandDictionary[cid] = command;
      }
    }

    public void RemoveCommands(string groupId, IEnumerable<IUICommand> uiCommands)
    {
      ObservableCollection<IUICommand> commandList;
      // An unknown or empty group is a no-op, and nothing is removed from the Id index then.
      if (!commandListDictionary.TryGetValue(groupId, out commandList) || commandList == null || !commandList.Any())
      {
        return;
      }

      foreach (var command in uiCommands)
      {
        commandList.Remove(command);

        var cid = command.Id;
        if (!string.IsNullOrWhiteSpace(cid))
        {
          commandDictionary.Remove(cid);
        }
      }
    }

    /// <summary>
    /// The indexer throws KeyNotFoundException for an Id that was never registered or has been
    /// removed.
    /// </summary>
    public IUICommand GetCommand(string id)
    {
      return commandDictionary[id];
    }

    async Task IMessageSubscriber<UICultureChangeMessage>.ReceiveMessageAsync(UICultureChangeMessage message)
    {
      await RefreshCommandsAsync();
    }

    /// <summary>
    /// Runs synchronously, since Refresh is not awaited; commands without an Id are never reached.
    /// </summary>
    async Task RefreshCommandsAsync()
    {
      foreach (var command in commandDictionary.Values)
      {
        command.Refresh();
      }
    }

    /// <summary>
    /// A StyleableCompositeCommand is refreshed once as a command in the first loop and its
    /// styleable children in the second; the refreshes are awaited one after another.
    /// </summary>
    async Task RefreshAllIconColorAsync()
    {
      foreach (IStyleableInternalCommand item in commandDictionary.Values.OfType<IStyleableInternalCommand>())
      {
        await item.RefreshIconColorAsync();
      }

      foreach (UICompositeCommand item in commandDictionary.Values.OfType<UICompositeCommand>())
      {
        foreach (IStyleableInternalCommand item2 in item.Commands.OfType<IStyleableInternalCommand>())
        {
          await item2.RefreshIconColorAsync();
        }
      }
    }

    public async Task ReceiveMessageAsync(ThemePropertyChangedMessage message)
    {
      // Only an AccentColor change triggers a refresh; other theme properties are ignored here.
      if (message.Payload == nameof(Lanrabex.Browser.Theming.Theme.AccentColor))
      {
        await RefreshAllIconColorAsync();
      }
    }
  }
}
