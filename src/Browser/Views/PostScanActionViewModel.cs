/*
 * Edits a post-scan action string, inserting special-key tokens at the tracked selection start
 * through a command. Each key maps to a fixed ampersand-delimited token. After an insertion the
 * selection start moves past the token, keeping the caret after the inserted text.
 */
using System;
using Calcium;
using Lanrabex.UI.Xaml;

namespace Lanrabex.Browser.Views
{
    public class PostScanActionViewModel : CustomViewModel
    {
        /// <summary>
        /// Starts empty, so an insert at position 0 works before any text is bound.
        /// </summary>
        private string postScanAction = string.Empty;
        private readonly ErrorHandlingCommand<PostScanActionSpecialKey> insertSpecialKeyCommand;
        private int postScanActionSelectionStart;

        public PostScanActionViewModel()
        {
            this.insertSpecialKeyCommand = new ErrorHandlingCommand<PostScanActionSpecialKey>(
                "Post Scan Action Insert Special Key", this.InsertSpecialKey);
        }

        public string PostScanAction
        {
            get { return this.postScanAction; }
            set { this.Set(ref this.postScanAction, value); }
        }

        public ErrorHandlingCommand<PostScanActionSpecialKey> InsertSpecialKeyCommand
        {
            get { return this.insertSpecialKeyCommand; }
        }

        private void InsertSpecialKey(PostScanActionSpecialKey arg)
        {
            var asciiChars = arg.ToAscii();
            // A null bound value is replaced with empty text before inserting.
            if (this.postScanAction == null)
            {
                this.postScanAction = string.Empty;
            }
            // string.Insert throws when the selection start lies beyond the text length. Example:
            // text "ab", selection 1 and Tab give "a&9;b" and a new selection of 1 + 3 = 4.
            var newString = this.postScanAction.Insert(this.postScanActionSelectionStart, asciiChars);
            var charsInserted = asciiChars.Length;
            var newSelectionStart = this.postScanActionSelectionStart + charsInserted;
            this.PostScanAction = newString;
            // The text grows by exactly the token length, so this check holds whenever the insert
            // succeeded.
            if (newSelectionStart <= newString.Length)
            {
                this.PostScanActionSelectionStart = newSelectionStart;
            }
        }

        public int PostScanActionSelectionStart
        {
            get { return this.postScanActionSelectionStart; }
            set { this.Set(ref this.postScanActionSelectionStart, value); }
        }
    }

    static class PostScanActionSpecialKeyExtensions
    {
        /// <summary>
        /// Maps each supported key to its token text.
        /// </summary>
        internal static string ToAscii(this PostScanActionSpecialKey key)
        {
            switch (key)
            {
                case PostScanActionSpecialKey.Alt:
                    return "&18;";

                case PostScanActionSpecialKey.Control:
                    return "&17;";

                case PostScanActionSpecialKey.Shift:
                    return "&16;";

                case PostScanActionSpecialKey.Enter:
                    return "&13;";

                case PostScanActionSpecialKey.Tab:
                    return "&9;";

                case PostScanActionSpecialKey.ArrowLeft:
                    return "&37;";

                case PostScanActionSpecialKey.ArrowRight:
                    return "&39;";

                case PostScanActionSpecialKey.ArrowDown:
                    return "&40;";

                case PostScanActionSpecialKey.ArrowUp:
                    return "&38;";

                // Unlisted enum values throw ArgumentException rather than inserting nothing.
                default:
                    throw new ArgumentException("Unknown value: " + key);
            }
        }
    }
}
