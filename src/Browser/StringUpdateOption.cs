/*
 * A string user option shown with the StringUpdate template. It keeps an attached update command
 * in step with the setting's value.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Calcium.UIModel.Input;
using Calcium.UserOptionsModel;

namespace Lanrabex.Browser
{
    public class StringUpdateOption: Calcium.UserOptionsModel.UserOptions.StringUserOption
    {
        public StringUpdateOption(Func<string> titleFunc, string settingKey, Func<string> defaultValueFunc, string inputScope = null)
            : base(titleFunc, settingKey, defaultValueFunc, inputScope)
        {
            TemplateNameFunc = () => defaultTemplateName;
            Blah();
        }

        public StringUpdateOption(Func<string> titleFunc, Func<Task<string>> getSettingFunc, Func<string, Task<SaveOptionResult>> saveSettingFunc,Func<string> defaultValueFunc)
            :base(titleFunc,getSettingFunc,saveSettingFunc,defaultValueFunc)
        {
			TemplateNameFunc = () => defaultTemplateName;
			Blah();

		}

        private const string defaultTemplateName = "StringUpdate";


		private void Blah()
        {

        }
        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            // Only a change to the Setting property refreshes UpdateCommand, and only when the
            // command implements ICommandBase; the new setting is passed as the refresh argument.
            // A null command or any other kind of command is left alone.
            if (propertyName == nameof(ReaderWriter.Setting))
            {
                (UpdateCommand as ICommandBase)?.Refresh(ReaderWriter.Setting);
            }

        }

        /// <summary>
        /// Has a public setter and no initial value, so it is null until assigned.
        /// </summary>
        public ICommand UpdateCommand { get; set; }
    }

}
