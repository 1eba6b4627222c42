/*
 * Saves logins that a page submits and fills them back into forms that match. PopulateFormsAsync
 * reads the forms stored for the current host, decrypts their password fields and passes them to a
 * page script as JSON. ProcessFormSubmissionCore receives a submitted form as a string array and
 * records whether the navigation was a POST. When password saving is on and a password was sent,
 * it compares the submission with the form stored for the page and action URL. It then asks the
 * user to save, never save, or skip, and writes the result to the database. Both methods rely on
 * the view model's uri and browserProxy, and passwords are stored encrypted through
 * ICryptographyService.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Lanrabex.Browser.BrowserModel.HtmlFormModel;
using Lanrabex.Browser.Data;
using Lanrabex.Cryptography;
using Calcium;
using Calcium.Networking;
using Calcium.Services;
using Newtonsoft.Json;

namespace Lanrabex.Browser.BrowserModel
{
    public partial class BrowserViewModel
    {
        /// <summary>
        /// Hands the logins saved for the page's host to the helper script, which fills them into
        /// the page's forms whose action matches. Values are URL-encoded, as the script decodes them.
        /// </summary>
        private async Task PopulateFormsAsync()
        {
            // With password saving off, or with no proxy to run the script through, nothing is
            // filled in.
            if (!AppSettings.Instance.SavePasswords || browserProxy == null)
            {
                return;
            }

            IEnumerable<HtmlForm> forms = await Dependency.Resolve<IBrowserDatabase>().GetHtmlFormsWithHost(uri.Host);
            ICryptographyService cryptographyService = Dependency.Resolve<ICryptographyService>();
            // Forms flagged NeverSaveFields are left out, and password values are decrypted before
            // escaping. A null value becomes an empty string, because Uri.EscapeDataString throws
            // on null. For example, "a b" is sent as "a%20b".
            var formsData = forms.Where(x => !x.NeverSaveFields).Select(x => new
            {
                Action = Uri.EscapeDataString(x.ActionUrl ?? string.Empty),
                Fields = x.Fields.Select(f => new
                {
                    Type = f.FieldType,
                    Value = Uri.EscapeDataString((f.FieldType == "password" ? cryptographyService.DecryptString(f.FieldValue, null, null) : f.FieldValue) ?? string.Empty)
                })
            }).ToList();

            // No script call is made when no stored form is left to fill.
            if (formsData.Any())
            {
                await browserProxy.InvokeScriptAsync("PopulateAllForms_HSV12", JsonConvert.SerializeObject(new { Forms = formsData }));
            }
        }

        /// <summary>
        /// The array is read by position: [0] is the HTTP method, [1] the action URL, [4] the
        /// encoding type, [5] "true" when a password was present, [6] the name or email, [7] the
        /// password and [8] the field names. All of these except [0] and [5] are URL-decoded here.
        /// </summary>
        private async Task ProcessFormSubmissionCore(string[] argArray)
        {
            if (argArray == null || argArray.Length < 1)
            {
                navigationIsPost = false;
                return;
            }

            // This is set before any other check, so the POST flag is updated even when nothing
            // gets saved. The comparison ignores case, so "POST" gives true.
            navigationIsPost = argArray[0].ToLowerInvariant() == "post";

            // With fewer than eight entries, only the method is recorded.
            if (argArray.Length < 8)
            {
                return;
            }

            bool hasPassword = argArray[5] == "true";
            string formActionUrl = WebUtilityExtended.UrlDecode(argArray[1]);

            if (!AppSettings.Instance.SavePasswords)
            {
                return;
            }

            if (!hasPassword)
            {
                return;
            }

            if (formActionUrl != null)
            {
                int queryIndex = formActionUrl.IndexOf("?", StringComparison.Ordinal);
                if (queryIndex > -1)
                {
                    formActionUrl = formActionUrl.Substring(0, queryIndex);
                }
            }

            string encodingType = WebUtilityExtended.UrlDecode(argArray[4]);
            string nameOrEmail = WebUtilityExtended.UrlDecode(argArray[6]);
            string password = WebUtilityExtended.UrlDecode(argArray[7]);

            // A blank password means there is nothing worth storing or prompting for.
            if (string.IsNullOrWhiteSpace(password))
            {
                return;
            }

            string fieldNames = WebUtilityExtended.UrlDecode(argArray[8]);

            string pageUrl;
            try
            {
                // The page URL is the key for stored forms. A failure to build it is rethrown with
                // the original exception kept as the inner exception.
                pageUrl = HtmlForm.GetHtmlFormPageUrl(uri);
            }
            catch (Exception ex)
            {
                throw new Exception("Unable to create URL string from current page.", ex);
            }

            bool valuesChanged = false;
            IBrowserDatabase database = Dependency.Resolve<IBrowserDatabase>();
            IEnumerable<HtmlForm> forms = await database.GetHtmlForms(pageUrl);
            // A stored form matches on its stripped action URL, among the forms stored for this
            // page.
            HtmlForm existingForm = forms.FirstOrDefault(x => x.ActionUrl == formActionUrl);

            if (existingForm != null)
            {
                // The user already chose "never" for this form, so no prompt is shown.
                if (existingForm.NeverSaveFields)
                {
                    return;
                }

                ICryptographyService cryptographyService = Dependency.Resolve<ICryptographyService>();

                // Only the two fixed field names this method writes are compared. The loop stops
                // at the first difference: a stored password that decrypts to a different value,
                // or a different name or email.
                foreach (HtmlFormField field in existingForm.Fields)
                {
                    if (field.FieldType == "password" && field.FieldName == "password_HSV12"
                        && cryptographyService.DecryptString(field.FieldValue, null, null) != password)
                    {
                        valuesChanged = true;
                        break;
                    }

                    if (field.FieldType == "text" || field.FieldType == "email")
                    {
                        if (field.FieldName == "nameOrEmail_HSV12" && field.FieldValue != nameOrEmail)
                        {
                            valuesChanged = true;
                            break;
                        }
                    }
                }
            }

            // Existing credentials that are unchanged need no prompt.
            if (existingForm != null && !valuesChanged)
            {
                return;
            }

            // The order of the options decides the index that is returned: 0 saves, 1 never saves,
            // and 2 skips. A null response means no choice was made, and nothing happens.
            var options = new List<object> { AppResources.Dialog_Ok, AppResources.Dialog_Never, AppResources.Dialog_No };
            int? response = await DialogService.ShowDialogAsync(
                AppResources.BrowserViewModel_SavePasswordForPage_Body,
                options,
                AppResources.BrowserViewModel_SavePasswordForPage_Caption,
                2);

            if (!response.HasValue)
            {
                return;
            }

            int selectedIndex = response.Value;

            if (selectedIndex == 0)
            {
                // The submission is stored as exactly two canonical fields, with the password
                // encrypted first.
                var fields = new List<HtmlFormField>();
                string encryptedPassword = Dependency.Resolve<ICryptographyService>().EncryptString(password, null, null, EncryptionOptions.None);

                fields.Add(new HtmlFormField { FieldName = "password_HSV12", FieldType = "password", FieldValue = encryptedPassword });
                fields.Add(new HtmlFormField { FieldName = "nameOrEmail_HSV12", FieldType = "text", FieldValue = nameOrEmail });

                if (existingForm != null)
                {
                    // Existing fields with a matching name take the new values but keep their ids.
                    // Names that are new get the existing form's id. Every other existing field is
                    // then removed, so only fields with the two fixed names remain.
                    var updatedFields = new List<HtmlFormField>();
                    var newFields = new List<HtmlFormField>();
                    int formId = existingForm.Id;

                    foreach (HtmlFormField field in fields)
                    {
                        bool matched = false;

                        foreach (HtmlFormField existingField in existingForm.Fields)
                        {
                            if (existingField.FieldName == field.FieldName)
                            {
                                existingField.CopyNewValuesExcludingIds(field);
                                updatedFields.Add(existingField);
                                matched = true;
                            }
                        }

                        if (!matched)
                        {
                            field.HtmlFormId = formId;
                            newFields.Add(field);
                        }
                    }

                    // The loop runs over a copy, because removing from a List while enumerating it
                    // throws.
                    foreach (HtmlFormField existingField in new List<HtmlFormField>(existingForm.Fields))
                    {
                        if (!updatedFields.Contains(existingField))
                        {
                            existingForm.Fields.Remove(existingField);
                        }
                    }

                    existingForm.Fields.AddRange(newFields);
                }
                else
                {
                    // A new form records the page, the lower-cased host and the submitted field
                    // names along with the credentials.
                    var newForm = new HtmlForm
                    {
                        ActionUrl = formActionUrl,
                        EncodingType = encodingType,
                        FormOnPageId = string.Empty,
                        PageWithFormUrl = pageUrl,
                        PageWithFormHost = uri.Host.ToLowerInvariant(),
                        FieldNames = fieldNames
                    };
                    newForm.Fields.AddRange(fields);
                    existingForm = newForm;
                }

                // A failed save is logged and not rethrown. The analytics event is sent only when
                // the save succeeded.
                bool saved = false;
                try
                {
                    await database.SaveHtmlForm(existingForm);
                    saved = true;
                }
                catch (Exception ex)
                {
                    Log.Error("Unable to save form. " + pageUrl, ex);
                }

                if (saved)
                {
                    AnalyticsService.SendEvent("Browser", "Save password for page", pageUrl, 0);
                }
            }
            else if (selectedIndex == 1)
            {
                AnalyticsService.SendEvent("Browser", "Never save fields for page", pageUrl, 0);

                HtmlForm form;
                // An existing form is reused with its fields cleared, so no credentials stay
                // stored. NeverSaveFields makes later submissions return early and keeps
                // PopulateFormsAsync from filling the form.
                if (existingForm != null)
                {
                    form = existingForm;
                    form.Fields.Clear();
                }
                else
                {
                    form = new HtmlForm();
                }

                form.ActionUrl = formActionUrl;
                form.EncodingType = encodingType;
                form.FormOnPageId = string.Empty;
                form.PageWithFormUrl = pageUrl;
                form.NeverSaveFields = true;
                form.FieldNames = fieldNames;
                form.PageWithFormHost = uri.Host.ToLowerInvariant();

                try
                {
                    await database.SaveHtmlForm(form);
                }
                catch (Exception ex)
                {
                    Log.Error("Unable to save form with NeverSaveFields = true. " + pageUrl, ex);
                }
            }
            else
            {
                // "No" stores nothing, so the next submission of this form prompts again.
                AnalyticsService.SendEvent("Browser", "Don't save password for page", pageUrl, 0);
            }
        }
    }
}
