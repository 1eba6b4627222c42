/*
 * Extends the about screen with a licence text, a licence flag and two commands. The licence text
 * is expanded once per instance and kept in a read-only property. HasValidLicense has no backing
 * field and reads the enterprise setting on each get; ReceiveMessageAsync keeps bindings current
 * by raising a change notification when that setting changes. The constructor builds the EULA and
 * help commands and sets the title delegate. ShowEula hands this instance to the EULA route, so
 * that screen reads EulaText from the same object that built it.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using Calcium;
using Calcium.Services;
using Calcium.SettingsModel;
using Lanrabex.UI.Xaml;
using Lanrabex.Browser.Settings;

namespace Lanrabex.Browser.Views
{
    public class IndustrialAboutViewModel
        : AboutViewModel
    {
        /// <summary>
        /// The text is parsed once per instance when the view model is built, so the ${a:AppName}
        /// placeholder is filled by whatever IStringParserService resolves at that moment; the
        /// static field below is initialised before any instance exists, so the order of
        /// declaration does not matter here.
        /// </summary>
        public string EulaText { get; } = Dependency.Resolve<IStringParserService>().Parse(eulaText);

        /// <summary>
        /// Raw licence text shown on the EULA screen; placeholders in ${...} form are expanded by
        /// the string parser, the rest is shown verbatim, including its spacing.
        /// </summary>
        private static string eulaText = @"
END-USER LICENSE AGREEMENT FOR ${a:AppName}

Please read and accept this agreement before continuing. 

This End-User License Agreement (EULA) is a legal agreement between you (either an individual or an entity) and LANRABEX Sàrl for the LANRABEX Sàrl product identified above, which may include associated software components, media, printed materials, and “online” or electronic documentation (“SOFTWARE PRODUCT”).These terms also apply to any updates, support services, or Internet services for the software, unless other terms accompany those items. If so, those terms apply.

By installing, copying, or otherwise using the SOFTWARE PRODUCT, you agree to be bounded by the terms of this EULA. If you do not agree to the terms of this EULA, do not install or use the SOFTWARE PRODUCT.

SOFTWARE PRODUCT LICENCE
The SOFTWARE PRODUCT is protected by copyright laws and international copyright treaties, as well as other intellectual property laws and treaties. The SOFTWARE PRODUCT is licensed, not sold.

1. DEFINITIONS
“Activation code” means, collectively, the specific code, authorization key, license file for each copy of the SOFTWARE PRODUCT issued by Lanrabex Sàrl to customer.
“License fee” means the applicable fee for which Customer licenses the SOFTWARE PRODUCT.
“License Period” means a perpetual term unless (a) terminated as provided below or (b) a specific fixed term is otherwise set forth.
“Reseller Partner” means an authorized distributor, authorized reseller, or dealer of the SOFTWARE PRODUCT.

2. GRANT OF LICENSE.
LANRABEX Sàrl grants you the following rights, subject to your purchase of the corresponding software license (if applicable) and the terms and conditions below:
2.1. Device license. You may install one copy of the software on one hardware device and use the software on only that device for your internal business or your personal enjoyment.
2.2. Volume license. For each volume license that you purchase, you may install one copy of the software on one hardware device and use the software on only that device for your internal business or your personal enjoyment.
2.3. Free download license. You may download, install, and use the software for your internal business use or your own personal enjoyment, but you may not redistribute the software.

3. LICENSE CONDITIONS.
3.1. Distribution. You may not distribute copies of the SOFTWARE PRODUCT to third parties. 
3.2. Reverse engineering and copying. You may not reverse engineer, decompile or disassemble the software, except and only to the extent that such activity is expressly permitted by applicable law notwithstanding this limitation.
3.3. No software hosting or rental. No software hosting or rental. You may not make the software available for others to copy or use.
3.4. Evaluation software. If the software is designated as a “Demo,” “Trial,” or “Evaluation” version, you may only use the software for demonstration, testing, or evaluation purposes.
3.5.No illegal use. This product is intended for use with content that you own, license, or obtain from the public domain.You may not use this product to violate any law, including copyright laws.
3.6. Compliance with Applicable Laws.You must comply with all applicable laws regarding use of the SOFTWARE PRODUCT.

4. FEES AND PAYMENT
License Fee and Maintenance Fee are applicable only to full version of the SOFTWARE PRODUCT. Evaluation or Trial versions of the SOFTWARE PRODUCT are freely available and can be used for evaluation purposes only.Evaluation or Trial version of the SOFTWARE PRODUCT can be activated to full version by purchasing the license(s).
4.1. Fees and Payment terms.
Customer licenses the fully functional version of the SOFTWARE PRODUCT from Lanrabex Sàrl. The applicable license fee is specified on the Industrial Browser website or in the specific price proposal provided by Lanrabex Sàrl or a Reseller partner.

5. CONSENT TO USE OF DATA.
You agree that Lanrabex Sàrl and its affiliates or suppliers may collect and use statistics on your use of the SOFTWARE PRODUCT in relation to support services related to the SOFTWARE PRODUCT.Lanrabex Sàrl may use this information to improve our products or to provide customized services or technologies. Lanrabex Sàrl agree not to use this information in a form that personally identifies you except to the extent necessary to provide such services.In addition, the software may include security elements that detect unauthorized use or copying of the software and may report such unauthorized use or copying to Lanrabex Sàrl. The software may connect to the Internet without notice for these purposes. If you do not consent to these practices, do not use the software.

6. TERMINATION.To the extent permitted by law, and without prejudice to any other rights, Lanrabex Sàrl may terminate your license if you materially breach these terms and conditions.

7. COPYRIGHT
All title and copyrights in and to the SOFTWARE PRODUCT (including but not limited to any images, photographs, clipart, libraries, and examples incorporated into the SOFTWARE PRODUCT), the accompanying printed materials, and any copies of the SOFTWARE PRODUCT are owned by Lanrabex Sàrl.All title and intellectual property rights in and to the content which may be accessed through use of the SOFTWARE PRODUCT is the property of the respective content owner and may be protected by applicable copyright or other intellectual property laws and treaties.This EULA grans you no rights to use such content.All right not expressly granted are reserved by Lanrabex Sarl.

8. NO WARRANTIES.
Lanrabex Sàrl expressly disclaims any warranty for the SOFTWARE PRODUCT.The SOFTWARE PRODUCT and any related documentation is provided “as is” without warranty of any kind, either express or implied, including, without limitation, the implied warranties or merchantability, fitness for a particular purpose, or no infringement.Lanrabex Sàrl does not warrant or assume responsibility for the accuracy or completeness of any information, text, graphics, links or other items contained within the SOFTWARE PRODUCT.Lanrabex Sàrl makes no warranties respecting any harm that ay be caused by the transmission of a computer virus, worm, time bomb, logic bomb, or other such computer program.Lanrabex Sàrl further expressly disclaims any warranty or representation to Authorized Users or to any third party.

9. LIMITATION OF LIABILITY.
In no event shall Lanrabex Sàrl be liable for any special, consequential, incidental or indirect damages whatsoever(including, without limitation, damages for loss of business profits, business interruption, loss of business information, or any other pecuniary loss) arising out of the use of or inability to use the SOFTWARE PRODUCT, even if Lanrabex Sàrl has been advised of the possibility of such damages and known defects.


";

    /// <summary>
    /// Assigned only in the constructor, so the getter below returns the same command for the whole
    /// life of the view model.
    /// </summary>
    private readonly ErrorHandlingCommand showEulaCommand;
    /// <summary>
    /// Also constructor-assigned and read-only; it backs ViewHelpCommand the way showEulaCommand
    /// backs ShowEulaCommand.
    /// </summary>
    private readonly ErrorHandlingCommand viewHelpCommand;


    /// <summary>
    /// Commands are created once and exposed through read-only properties, so bindings always see
    /// the same instances.
    /// </summary>
    public IndustrialAboutViewModel()
    {
        // The first argument is a descriptive label and the second is the handler, passed as a
        // method group bound to this instance; the same two-argument pattern is used for every
        // ErrorHandlingCommand in this program.
        this.showEulaCommand = new ErrorHandlingCommand(
                        "Show Eula",
                        ShowEula);

        // Built the same way as the EULA command; its handler only opens the help address.
        this.viewHelpCommand = new ErrorHandlingCommand(
                "View Help",
                ViewHelp);

        // The title is supplied as a delegate so it is read from resources when needed rather than
        // fixed at construction.
        this.TitleFunc = () => AppResources.Global_IndustrialAppName;

    }
    /// <summary>
    /// Reads the setting on every get; nothing is cached, so a change notification is all the view
    /// needs to refresh.
    /// </summary>
    public bool HasValidLicense
    {
        // There is no cached copy to invalidate, so the value shown in the view always matches the
        // setting at the moment the binding reads it.
        get {
            // The notification comes from ReceiveMessageAsync, not from this getter, so a change
            // to Licensed that sends no settings message would leave the view showing the old
            // value.
            return AppSettings.EnterpriseSettings.Licensed;
        }
    }

    /// <summary>
    /// Only a change to the Licensed setting raises a notification for HasValidLicense; every
    /// message is still passed to the base class so its own handling is kept.
    /// </summary>
    public override Task ReceiveMessageAsync(SettingChangeEventArgs message)
    {
        // The setting name is compared with nameof, so renaming the Licensed property keeps this
        // check in step with it; the comparison is an exact, case-sensitive string match.
        if (message.SettingName == nameof(EnterpriseSettings.Licensed))
        {
            // The notification is raised before the message is passed on, so the view can refresh
            // even if the base handling later fails.
            this.OnPropertyChanged(nameof(HasValidLicense));
        }
        // The base task is returned rather than awaited, so any failure in the base handling
        // reaches the caller through that task.
        return base.ReceiveMessageAsync(message);
    }

    /// <summary>
    /// Exposed as ICommand, so bindings can invoke the command but cannot reach
    /// ErrorHandlingCommand-specific members through this property.
    /// </summary>
    public ICommand ShowEulaCommand
    { 
        // The getter never creates anything; it relies on the constructor having already assigned
        // the field.
        get 
        {
            // Because the field is read-only and set once, every read returns the same instance,
            // and bindings hold one command throughout.
            return this.showEulaCommand;
        }
    }

    /// <summary>
    /// The command parameter is ignored; the screen shown depends only on the route and this
    /// instance.
    /// </summary>
    private void ShowEula(object arg)
    {
        // Passes this view model along with the route so the EULA screen can bind to EulaText.
        NavigationService.Navigate(Routes.Eula, this);
    }

    /// <summary>
    /// Follows the same pattern as ShowEulaCommand: a read-only field exposed through a getter-only
    /// ICommand property.
    /// </summary>
    public ICommand ViewHelpCommand
    {
        // No lazy creation here, unlike some commands elsewhere in this program; the value is
        // fixed once the constructor finishes.
        get
        {
            // Returns the instance built in the constructor, so bindings always get the same
            // command object.
            return this.viewHelpCommand;
        }
    }

    /// <summary>
    /// The command parameter is ignored, so every invocation opens the same help address.
    /// </summary>
    private void ViewHelp(object arg)
    {
        // The address comes from WellKnownUrls.AppHelp rather than from settings, so changing
        // settings has no effect on where help opens.
        this.ViewUrl(WellKnownUrls.AppHelp);
    }
}
}
