/*
 * Decides whether the browser may go to a URL. An absolute URL whose host matches the remote
 * application's start URL host, or one of the fixed hosts, is allowed outright. Otherwise the
 * configured URL rules are tried in ListIndex order and the first match decides by its
 * MatchAction. A URL that no rule matches is allowed.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using Calcium;
using Calcium.Logging;

namespace Lanrabex.Browser.Enterprise
{
    partial class EnterpriseExtension
    {
        /// <summary>
        /// These hosts are compared whole and without regard to case, so only the exact names
        /// listed are covered.
        /// </summary>
        private static readonly string[] alwaysAllowedHosts = new [] { "www.vendor-site.example", "vendor-site.example", "www.kiosk-app.example", "kiosk-app.example" };

        public override bool NavigationToUrlAllowed(string url)
        {
            AssertArg.IsNotNullOrWhiteSpace(url, nameof(url));

            url = url.Trim();

            // Sorting a copy makes rule priority follow ListIndex rather than storage order.
            var rules = AppSettings.Instance.UrlRulesSetting.UrlRules.OrderBy(x => x.ListIndex).ToList();

            if (Uri.TryCreate(url, UriKind.Absolute, out Uri origin))
            {
                if (Uri.TryCreate(this.RemoteApplication.StartUrl, UriKind.Absolute, out Uri startUri) && String.Equals(startUri.Host, origin.Host, StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }

                foreach (var item in alwaysAllowedHosts)
                {
                    if (String.Equals(item, origin.Host, StringComparison.OrdinalIgnoreCase))
                    {
                        return true;
                    }
                }
            }

            if (rules != null)
            {
                foreach (var rule in rules)
                {
                    var ruleUrl = rule.Url;

                    if (!String.IsNullOrWhiteSpace(ruleUrl))
                    {
                        // Exact string equality is tried before any pattern, so such a rule
                        // decides even when its text is not a valid regex.
                        if (ruleUrl == url)
                        {
                            return rule.MatchAction == UrlRuleAction.Allow;
                        }

                        string pattern;

                        if (rule.IsRegularExpression)
                        {
                            pattern = ruleUrl;
                        }
                        else
                        {
                            var addScheme = !ruleUrl.StartsWith("http", StringComparison.OrdinalIgnoreCase);

                            pattern = Regex.Escape(ruleUrl).Replace(@"\*", ".*");

                            if (addScheme)
                            {
                                pattern = "https?://" + pattern;
                            }

                            pattern = "^" + pattern;
                        }

                        if (Regex.IsMatch(url, pattern, RegexOptions.IgnoreCase))
                        {
                            return rule.MatchAction == UrlRuleAction.Allow;
                        }
                    }
                }
            }

            return true;
        }
    }
}
