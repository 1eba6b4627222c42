/*
 * A file and folder browser built on an AlertDialog, used to open a file, name a file to save, or
 * choose a folder, optionally able to move above the external storage root.
 * GetFileOrDirectoryAsync settles on an existing canonical start directory, builds the dialog
 * through CreateDirectoryChooserDialog, and shows it. It then waits on a background thread for an
 * AutoResetEvent that OK, cancel or dismiss signals, and returns the result field. The current
 * path lives in dir: list clicks go to HandleItemSelected, which either moves dir or picks a file
 * name, and UpdateDirectory refreshes the list, path label and name box from it. SimpleArrayAdaper
 * renders each list row.
 */
namespace Lanrabex.Browser.Controls
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using System.Threading;
    using Android.Content;
    using Android.Graphics;
    using Android.Util;
    using Android.Views;
    using Android.Widget;
    using AlertDialog = Android.App.AlertDialog;
    using Calcium.UI;
    using Android.Text;
    using Android.Content.Res;
    using Calcium;
    using System.Threading.Tasks;
    using Java.IO;
    using Orientation = Android.Widget.Orientation;

    public class SimpleFileDialog
    {
        [Obfuscation(Exclude=true, Feature="renaming", ApplyToMembers=true)]
        public enum FileSelectionMode
        {
            FileOpen = 0,
            FileSave,
            FolderChoose,

            FileOpenRoot,
            FileSaveRoot,
            FolderChooseRoot
        }

        // note: the ints are (actually) used directly in comparisons 
        private static readonly int fileOpen = 0;
        private static readonly int fileSave = 1;
        private static readonly int folderChoose = 2;
        /// <summary>
        /// The constructor overwrites this with one of the three ints above, according to the
        /// requested mode.
        /// </summary>
        private int selectType = fileSave;
        /// <summary>
        /// Text placed in the name box when the dialog opens and after each move into a directory.
        /// </summary>
        public string DefaultFileName = "default.txt";

        /// <summary>
        /// Created just before the dialog is shown; the OK, cancel and dismiss handlers all set it
        /// to release the waiting GetFileOrDirectoryAsync.
        /// </summary>
        private AutoResetEvent autoResetEvent;

        private readonly Context context;
        private TextView titleView1;
        private TextView titleView;
        private EditText inputText;
        /// <summary>
        /// Current listing; UpdateDirectory refills this same list in place.
        /// </summary>
        private List<string> subdirs;
        private ArrayAdapter<string> listAdapter;

        private string selectedFileName = "default.txt";
        /// <summary>
        /// When true, ".." is offered even at the storage root, so the user can climb to "/".
        /// </summary>
        private readonly bool goToUpper = false;
        private AlertDialog dialog;
        private ListView listView;
        private int dialogTheme;
        private Action<string> onClickListener;
        /// <summary>
        /// Value handed back by GetFileOrDirectoryAsync: null if OK was pressed with an empty name
        /// box, otherwise the chosen path; cancel leaves it unchanged.
        /// </summary>
        private string result;
        /// <summary>
        /// Canonical external storage path, compared with dir to decide whether ".." is offered.
        /// </summary>
        private readonly string sdCardDirectory = "";
        /// <summary>
        /// Directory currently displayed; navigation and the OK handler build paths by appending
        /// "/" and a name to it.
        /// </summary>
        private string dir = "";

        public SimpleFileDialog(Context context, FileSelectionMode mode, int styleId)
        {
            // styleId is checked with AssertArg.IsGreaterThan against 0, and the returned value is
            // kept as the dialog theme.
            this.dialogTheme = AssertArg.IsGreaterThan(0, styleId, "styleId");

            switch (mode)
            {
                case FileSelectionMode.FileOpen:
                    this.selectType = fileOpen;
                    break;
                case FileSelectionMode.FileSave:
                    this.selectType = fileSave;
                    break;
                case FileSelectionMode.FolderChoose:
                    this.selectType = folderChoose;
                    break;
                case FileSelectionMode.FileOpenRoot:
                    this.selectType = fileOpen;
                    this.goToUpper = true;
                    break;
                case FileSelectionMode.FileSaveRoot:
                    this.selectType = fileSave;
                    this.goToUpper = true;
                    break;
                case FileSelectionMode.FolderChooseRoot:
                    this.selectType = folderChoose;
                    this.goToUpper = true;
                    break;
                // Any value outside the enum falls back to open mode.
                default:
                    this.selectType = fileOpen; // default
                    break;
            }

            this.context = context;
            sdCardDirectory = Android.OS.Environment.ExternalStorageDirectory.AbsolutePath;
            try
            {
                // Canonicalising makes the later comparison with the canonical dir line up; if it
                // fails, the absolute path is kept.
                sdCardDirectory = new Java.IO.File(sdCardDirectory).CanonicalPath;
            }
            catch (Java.IO.IOException)
            {
                // unlikely to happen 
            }
        }

        public async Task<string> GetFileOrDirectoryAsync(string dir)
        {
            var dirFile = new Java.IO.File(dir);
            // Climbs to the parent until an existing directory is found; for example,
            // "/sdcard/Download/old/x.txt" with only "/sdcard/Download" existing becomes
            // "/sdcard/Download".
            while (!dirFile.Exists() || !dirFile.IsDirectory)
            {
                dir = dirFile.Parent;
                dirFile = new Java.IO.File(dir);

                Log.Debug("~~~~~", "dir=" + dir);
            }

            Log.Debug("~~~~~", "dir=" + dir);

            try
            {
                // If canonicalisation fails, no dialog is shown and the current result, null on a
                // fresh instance, is returned.
                dir = new Java.IO.File(dir).CanonicalPath;
            }
            catch (IOException)
            {
                return this.result;
            }

            // dir must be set before GetDirectories, which reads this field rather than its
            // argument to decide whether to offer "..".
            this.dir = dir;
            this.subdirs = GetDirectories(dir);

            var dialogBuilder = this.CreateDirectoryChooserDialog(dir, this.subdirs, HandleItemSelected);

            dialogBuilder.SetPositiveButton(AppResources.Dialog_Ok, 
                (sender, args) =>
                {
                    // Example in open or save mode: dir "/storage/emulated/0" with "notes.txt"
                    // typed gives "/storage/emulated/0/notes.txt"; a blank box gives null.
                    if(this.selectType == fileOpen || this.selectType == fileSave)
                    {
                        // text could also contain filenames with pathways 
                        this.selectedFileName = this.inputText.Text ?? "";
                        if(string.IsNullOrWhiteSpace( this.selectedFileName ))
                        {
                            this.result = null;
                        }
                        else
                        {
                            this.result = this.dir + "/" + this.selectedFileName;
                        }
                        this.autoResetEvent.Set();
                    }
                    else
                    {
                        // Folder mode returns the directory being shown, not a selected list row.
                        this.result = this.dir;
                        this.autoResetEvent.Set();
                    }
                });

            dialogBuilder.SetNegativeButton(AppResources.Dialog_Cancel, (sender, args) =>
            {
                // do nothing here  
            });

            this.dialog = dialogBuilder.Create();
            dialog.DismissEvent += HandleDialogDismissEvent;
            // Both handlers read the autoResetEvent field when they run, so it only needs to exist
            // by the time the dialog is shown below.
            dialog.CancelEvent += (sender, args) => this.autoResetEvent.Set();
            dialog.DismissEvent += (sender, args) => this.autoResetEvent.Set();

            this.autoResetEvent = new AutoResetEvent(false);
            this.dialog.Show();

            // WaitOne blocks a thread-pool thread, not the UI thread, so the dialog stays
            // responsive while this method awaits.
            await Task.Run(() => this.autoResetEvent.WaitOne());

            return this.result;
        }

        /// <summary>
        /// Detaches the adapter and drops the references to the list and the click callback when
        /// the dialog closes.
        /// </summary>
        void HandleDialogDismissEvent(object sender1, EventArgs eventArgs1)
        {
            // cleanup as necessary
            if(this.listView != null)
            {
                this.listView.Adapter = null;
                this.listView = null;
                this.onClickListener = null;
            }
        }

        bool CreateSubDir(string newDir)
        {
            var f = new Java.IO.File(newDir);
            // Returns false both when the path already exists and when Mkdir fails.
            return !f.Exists() && f.Mkdir();
        }

        List<string> GetDirectories(string dir)
        {
            var dirs = new List<string>();

            try
            {
                var dirFile = new Java.IO.File(dir);

                // ".." is offered unless the dialog is at the storage root without goToUpper, and
                // never at "/".
                if (this.goToUpper || ! this.dir.Equals(this.sdCardDirectory))
                {
                    if (! "/".Equals(this.dir))
                    {
                        dirs.Add("..");
                    }
                }

                Log.Debug("~~~~", "m_dir=" + this.dir);

                if (! dirFile.Exists() || ! dirFile.IsDirectory)
                {
                    return dirs;
                }

                // Directories get a trailing "/" to tell them apart; plain files are listed only
                // in open and save modes.
                foreach (var file in dirFile.ListFiles())
                {
                    if (file.IsDirectory)
                    {
                        dirs.Add(file.Name + "/");
                    }
                    else if (this.selectType == fileSave || this.selectType == fileOpen)
                    {
                        dirs.Add(file.Name);
                    }
                }
            }
            catch (Exception)
            {
            }

            // Sorted with the default string comparer together with any ".." entry; if listing
            // threw, whatever was gathered before the exception is still returned.
            dirs.Sort();

            return dirs;
        }

        AlertDialog.Builder CreateDirectoryChooserDialog(string title, List<string> listItems, Action<string> onClickListener)
        {
            // Stores the selection callback used by HandleListViewItemClick. This method also
            // assigns titleView, inputText and listView, which UpdateDirectory and the OK handler
            // rely on, so it must run before them.
            this.onClickListener = onClickListener;
            var dialogBuilder = new AlertDialog.Builder(this.context, this.dialogTheme);

            this.titleView1 = new TextView(this.context);
            this.titleView1.LayoutParameters = new ViewGroup.LayoutParams(
                    ViewGroup.LayoutParams.MatchParent,
                    ViewGroup.LayoutParams.WrapContent);

            if (this.selectType == fileOpen)
            {
                this.titleView1.Text = AppResources.Dialog_Open;
            }
            else if (this.selectType == fileSave)
            {
                this.titleView1.Text = AppResources.Dialog_SaveAs;
            }
            else if (this.selectType == folderChoose)
            {
                this.titleView1.Text = AppResources.FilePicker_SelectFolder;
            }

            this.titleView1.Gravity = GravityFlags.CenterVertical;
            this.titleView1.SetTextColor(Android.Graphics.Color.Gray);
            this.titleView1.SetPadding(ConvertDpToPixel(context.Resources, 10), ConvertDpToPixel(context.Resources, 10), 0, ConvertDpToPixel(context.Resources, 15));
            this.titleView1.SetTextSize(Android.Util.ComplexUnitType.Dip, 18);
            titleView1.SetTypeface(null, TypefaceStyle.Bold);


            var titlePanel = new LinearLayout(context);
            titlePanel.Orientation = Orientation.Vertical;
            titlePanel.AddView(titleView1);

            // A New folder button appears only in save and folder modes.
            if(this.selectType == fileSave || this.selectType == folderChoose)
            {
                var b = new Button(context);
                b.LayoutParameters = new ViewGroup.LayoutParams(
                    ViewGroup.LayoutParams.WrapContent,
                    ViewGroup.LayoutParams.WrapContent);
                b.Text = AppResources.FilePicker_NewFolder;
                b.Click += (sender, args) =>
                {
                    var input = new EditText(context);
                    input.InputType = InputTypes.TextFlagNoSuggestions;
                    var newDirDialog = new AlertDialog.Builder(context, this.dialogTheme)
                        .SetTitle(AppResources.FilePicker_NewFolderName)
                        .SetView(input)
                        .SetPositiveButton(AppResources.Dialog_Ok, (o, eventArgs) =>
                        {
                            // On success the dialog moves into the new folder; if the folder
                            // already exists or cannot be created, a toast reports the failure and
                            // dir stays unchanged.
                            var newDirName = input.Text;

                            // Create new directory
                            if (this.CreateSubDir(this.dir + "/" + newDirName))
                            {
                                // Navigate into the new directory
                                this.dir += "/" + newDirName;
                                this.UpdateDirectory();
                            }
                            else
                            {
                                Toast.MakeText(this.context, string.Format( AppResources.FilePicker_FailedToCreateFolder_Format1, newDirName), ToastLength.Short).Show();
                            }
                        })
                        .SetNegativeButton(AppResources.Dialog_Cancel, (o, eventArgs) =>
                        {
                            // do nothing
                        }).Show();
                };
                titlePanel.AddView(b);
            }

            var content = new LinearLayout(this.context);
            content.Orientation = Orientation.Vertical;

            // The name box exists only in open and save modes; other code touches inputText only
            // under the same mode check.
            if (this.selectType == fileSave || this.selectType == fileOpen)
            {
                var filenameTitleView = new TextView(this.context);
                filenameTitleView.LayoutParameters = new ViewGroup.LayoutParams(
                        ViewGroup.LayoutParams.MatchParent,
                        ViewGroup.LayoutParams.WrapContent);

                filenameTitleView.SetTextColor(Android.Graphics.Color.Gray);
                filenameTitleView.Gravity = GravityFlags.CenterVertical;
                filenameTitleView.Text = AppResources.FilePicker_CurrentSelection;
                filenameTitleView.SetPadding(ConvertDpToPixel(context.Resources, 10), ConvertDpToPixel(context.Resources, 5), 0, ConvertDpToPixel(context.Resources, 3));
                filenameTitleView.SetTextSize(Android.Util.ComplexUnitType.Dip, 12);
                filenameTitleView.SetTypeface(null, TypefaceStyle.Bold);

                content.AddView(filenameTitleView);

                this.inputText = new EditText(this.context);
                this.inputText.InputType = InputTypes.TextFlagNoSuggestions;
                // DefaultFileName is read here, when the dialog is built, so it must be set before
                // GetFileOrDirectoryAsync is called.
                this.inputText.Text = this.DefaultFileName;
                content.AddView(this.inputText);
            }

            this.listView = new ListView(this.context);
            var listParams = new LinearLayout.LayoutParams(
                ViewGroup.LayoutParams.MatchParent,
                ViewGroup.LayoutParams.WrapContent);
            listView.LayoutParameters = listParams;

            this.listAdapter = CreateListAdapter(listItems);
            this.listView.Adapter = this.listAdapter;
            
            this.listView.ItemClick += HandleListViewItemClick;
            content.AddView(this.listView);

            this.titleView = new TextView(this.context);

            this.titleView.LayoutParameters = new ViewGroup.LayoutParams(
                    ViewGroup.LayoutParams.MatchParent,
                    ViewGroup.LayoutParams.WrapContent);

            this.titleView.SetTextColor(Android.Graphics.Color.Gray);
            this.titleView.Gravity = GravityFlags.CenterVertical;
            // The footer label shows the current path: it starts as the canonical directory passed
            // in as title, and UpdateDirectory rewrites it.
            this.titleView.Text = title;
            this.titleView.SetPadding(ConvertDpToPixel(context.Resources, 10), 0, ConvertDpToPixel(context.Resources, 10), ConvertDpToPixel(context.Resources, 5));
            this.titleView.SetTextSize(Android.Util.ComplexUnitType.Dip, 10);
            this.titleView.SetTypeface(null, TypefaceStyle.Normal);

            content.AddView(titleView);

            dialogBuilder.SetView(content);
            // The heading and the New folder button go in the custom title, above the content
            // panel.
            dialogBuilder.SetCustomTitle(titlePanel);
            dialogBuilder.SetCancelable(true);

            return dialogBuilder;
        }

        int ConvertDpToPixel(Android.Content.Res.Resources resources, int p1)
        {
            // Converts the dp value through the TranslateDipsToPixels extension on float.
            return ((float)p1).TranslateDipsToPixels();
        }

        void HandleListViewItemClick(object sender, AdapterView.ItemClickEventArgs args)
        {
            var position = args.Position;
            // Reads from the current adapter, which UpdateDirectory replaces on each move, so the
            // position matches the rows on screen.
            var item = this.listAdapter.GetItem(position);
            
            this.onClickListener(item);
        }

        void HandleItemSelected(string text)
        {
            var previousDir = this.dir;
            var itemName = text ?? "";

            // Strips the trailing "/" that GetDirectories adds to directory names.
            if (itemName[itemName.Length - 1] == '/')
            {
                itemName = itemName.Substring(0, itemName.Length - 1);
            }

            if (itemName.Equals(".."))
            {
                // Drops the last path segment: "/storage/emulated" becomes "/storage", and
                // "/storage" becomes "", which is then turned into "/".
                this.dir = this.dir.Substring(0, this.dir.LastIndexOf("/"));
                if ("".Equals(this.dir))
                {
                    this.dir = "/";
                }
            }
            else
            {
                this.dir = this.dir + "/" + itemName;
            }

            // Moving into a directory resets the name box to DefaultFileName.
            this.selectedFileName = this.DefaultFileName;

            // Example: in "/sdcard", clicking "a.txt" builds "/sdcard/a.txt", which is a file, so
            // dir returns to "/sdcard" and "a.txt" goes into the name box.
            if (new Java.IO.File(this.dir).IsFile)
            {
                // a file was chosen, so stay in the current directory
                this.dir = previousDir;
                this.selectedFileName = itemName;
            }

            this.UpdateDirectory();
        }

        void UpdateDirectory()
        {
            // Refills the existing list object rather than replacing it.
            this.subdirs.Clear();
            this.subdirs.AddRange(GetDirectories(this.dir));

            this.titleView.Text = this.dir;

            // A new adapter is built for each move, and listAdapter is kept in step so item clicks
            // resolve against the rows shown.
            this.listView.Adapter = this.listAdapter = CreateListAdapter(this.subdirs);
            if(this.selectType == fileSave || this.selectType == fileOpen)
            {
                this.inputText.Text = this.selectedFileName;
            }
        }

        ArrayAdapter<string> CreateListAdapter(List<string> items)
        {
            return new SimpleArrayAdaper(context, Android.Resource.Layout.SelectDialogItem, Android.Resource.Id.Text1, items);
        }
    }

    /// <summary>
    /// Array adapter whose rows let long names show in full.
    /// </summary>
    class SimpleArrayAdaper : ArrayAdapter<string>
    {
        public SimpleArrayAdaper(IntPtr handle, Android.Runtime.JniHandleOwnership transfer) : base(handle, transfer)
        {
            
        }

        public SimpleArrayAdaper(Context context, int textViewResourceId) : base(context, textViewResourceId)
        {
        }

        public SimpleArrayAdaper(Context context, int resource, int textViewResourceId) : base(context, resource, textViewResourceId)
        {
        }

        public SimpleArrayAdaper(Context context, int textViewResourceId, String[] objects) : base(context, textViewResourceId, objects)
        {
        }

        public SimpleArrayAdaper(Context context, int resource, int textViewResourceId, String[] objects) : base(context, resource, textViewResourceId, objects)
        {
        }

        public SimpleArrayAdaper(Context context, int textViewResourceId, IList<String> objects) : base(context, textViewResourceId, objects)
        {
        }

        public SimpleArrayAdaper(Context context, int resource, int textViewResourceId, IList<String> objects) : base(context, resource, textViewResourceId, objects)
        {
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            View v = base.GetView(position, convertView, parent);
            var tv = v as TextView;
            if(tv != null)
            {
                // Row height follows its text and ellipsizing is removed, so long names are not
                // cut off with an ellipsis.
                tv.LayoutParameters.Height = ViewGroup.LayoutParams.WrapContent;
                tv.Ellipsize = null;
            }
            return v;
        }
    }
}
