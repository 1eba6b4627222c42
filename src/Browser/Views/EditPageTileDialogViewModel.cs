/*
 * Backs the dialog for editing a page tile and reads and writes the passcode flag straight through
 * to the wrapped tile. Turning the passcode requirement on starts a background check. If no app
 * passcode exists and the user declines or never sets one, that check turns the requirement back
 * off and re-enables the tile image. WebAddressesVisible is false only for the AllTabs include
 * mode.
 */
namespace Lanrabex.Browser.Views;

using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Calcium;
using Calcium.ComponentModel;
using Calcium.Reflection;
using Lanrabex.Browser.MenuModel;
using Lanrabex.Browser.Services;
using Lanrabex.Browser.Theming;

public class EditPageTileDialogViewModel : CustomViewModel
{
    private PageTileIncludeMode includeMode;
    private bool tabsSelectorVisible = true;

    public ITile Tile { get; private set; }

    public IEnumerable<PageTileIncludeMode> IncludeModes { get; }
        = EnumToListConverter.CreateEnumValueList<PageTileIncludeMode>();

    public EditPageTileDialogViewModel()
    {
    }

    public EditPageTileDialogViewModel(ITile tile)
    {
        this.Tile = tile;
    }

    public void ChooseBackgroundColor()
    {
        var colorSelector = new ColorSelectorTool();
        colorSelector.ChooseBackgroundColor(
            this.Tile.BackgroundColor,
            (color) => this.Tile.BackgroundColor = color,
            Theme.TileColors.ToList());
    }

    public PageTileIncludeMode IncludeMode
    {
        get { return this.includeMode; }
		set
		{
			// WebAddressesVisible is derived from the mode, so its change is raised only when the
			// assignment actually changed the value.
			if (this.Set(ref this.includeMode, value) == AssignmentResult.Success)
			{
                this.OnPropertyChanged(nameof(this.WebAddressesVisible));
			}
		}
    }

	public bool TabsSelectorVisible
	{
		get { return tabsSelectorVisible; }
		internal set { this.Set(ref this.tabsSelectorVisible, value); }
	}

    public bool WebAddressesVisible
    {
        get { return this.IncludeMode != PageTileIncludeMode.AllTabs; }
    }

    public bool RequirePasscode
    {
        get
        {
            return this.Tile.RequirePasscode;
        }
        set
        {
            if (Tile.RequirePasscode != value)
            {
				Tile.RequirePasscode = value;
				OnPropertyChanged(nameof(RequirePasscode));

                if (value)
				{
                    // The task is not awaited, so the setter returns at once. The passcode check
                    // may later set RequirePasscode back to false and raise its change again.
                    var t = EnsurePasscodeSet();
				}
            }
        }
    }

	/// <summary>
	/// Returns true at once if a passcode already exists; otherwise the user must first agree and
	/// then complete the passcode dialog. An exception is logged and yields false, and the tile
	/// flags are left as they were.
	/// </summary>
	private async Task<bool> EnsurePasscodeSet()
	{
		try
		{
			var passcodeService = Dependency.Resolve<IPasscodeService>();

			if (passcodeService.AppPasscodeSet)
			{
				return true;
			}

			if (!await passcodeService.AskUserToConfirmCreatingAPasscodeAsync())
			{
				Tile.RequirePasscode = false;
				OnPropertyChanged(nameof(RequirePasscode));
				Tile.ShowImage = true;
				return false;
			}

			var dialogPresenter = Dependency.Resolve<PasscodeEntryDialogPresenter>();
			await passcodeService.ShowPasscodeDialogAsync(dialogPresenter);

			var returnValue = passcodeService.AppPasscodeSet;

			if (!returnValue)
			{
				Tile.RequirePasscode = false;
				Tile.ShowImage = true;
				OnPropertyChanged(nameof(RequirePasscode));
			}

			return returnValue;
		}
		catch (System.Exception ex)
		{
			Log.Error("Unable to set passcode.", ex);
		}

        // Fail safe
		return false;
	}

    public void HandleRequirePasscodeCheckedChanged()
    {
		var tile = Tile;
		if (tile is null)
		{
			return;
		}

		// Only turning the requirement on changes the image: it hides it. Turning the requirement
		// off leaves ShowImage as it is.
		if (tile.RequirePasscode)
        {
			tile.ShowImage = false;
        }
    }
}
