/*
 * Holds a tile and its remote web application for a dialog, plus the post-scan actions from
 * PostScanActionsManager.Instance, which are read on each access. The internal constructor checks
 * both arguments with AssertArg; the parameterless one leaves both null.
 */
namespace Lanrabex.Browser.Views;

using System.Collections.Generic;
using Calcium;
using Calcium.ComponentModel;
using Lanrabex.Browser.Enterprise;
using Lanrabex.Browser.MenuModel;

public class RemoteApplicationDialogViewModel : CustomViewModel
{
    public RemoteWebApplication RemoteApplication { get; private set; }

    public ITile Tile { get; private set; }

    public RemoteApplicationDialogViewModel()
    {
    }

    internal RemoteApplicationDialogViewModel(ITile tile, RemoteWebApplication remoteApplication)
    {
        Tile = AssertArg.IsNotNull(tile, nameof(tile));
        RemoteApplication = AssertArg.IsNotNull(remoteApplication, nameof(remoteApplication));
    }

    public IEnumerable<PostScanAction> PostScanActions
    {
        get { return PostScanActionsManager.Instance.Actions; }
    }
}
