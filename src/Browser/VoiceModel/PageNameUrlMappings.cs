/*
 * Holds a fixed table from spoken page names to UrlMapping entries, each pairing a display name
 * with an address that has no scheme. The constructor fills a local SortedList and only then
 * stores it in the field, so the other members read a fully built table. Callers can enumerate the
 * keys, get the mapping values in key order, or resolve a spoken name with TryGetUrlForPageName.
 * That method tries an exact key lookup before a trimmed, case-insensitive scan. The list is
 * exposed through a public getter, so entries can be added, replaced or removed after
 * construction.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Calcium;

namespace Lanrabex.Browser.VoiceModel
{
    /// <summary>
    /// Maps spoken page names to site addresses. Keys are written the way speech recognition spells
    /// them, with letters spaced out, so "M S N" maps to msn.com.
    /// </summary>
    public class PageNameUrlMappings
    {
        /// <summary>
        /// Keyed by the spoken form. The list keeps its keys sorted and rejects a second Add of an
        /// equal key, while its indexer overwrites the existing entry.
        /// </summary>
        private SortedList<string, UrlMapping> pageNameToUrlList;

        /// <summary>
        /// The getter hands out the live list, not a copy, so changes made through it are seen by
        /// PageNames, GetMappings and every later lookup.
        /// </summary>
        public SortedList<string, UrlMapping> PageNameToUrlList
        {
            get 
            { 
                return pageNameToUrlList;
            }
            private set
            {
                pageNameToUrlList = value;
            }
        }

        public IEnumerable<string> PageNames
        {
            get
            {
                // The keys come back in sorted order because a SortedList holds them; the order
                // follows the list's default comparer.
                return pageNameToUrlList.Keys;
            }
        }

        internal IList<UrlMapping> GetMappings()
        {
            // SortedList.Values is a live view in key order: it reflects later changes to the list
            // and throws NotSupportedException if a caller tries to add to it or remove from it.
            IList<UrlMapping> values = pageNameToUrlList.Values;

            return values;
        }

        /// <summary>
        /// An exact key lookup runs first. On a miss, the keys are scanned for a match that ignores
        /// case after trimming the input, so " facebook " finds "Facebook".
        /// </summary>
        public bool TryGetUrlForPageName(string pageName,out string url)
        {
            // A null page name throws rather than returning false.
            AssertArg.IsNotNull(pageName, "pageName");
            UrlMapping urlMapping;
            // The exact lookup uses the list's comparer on the untrimmed input, so "M S N" hits
            // here while " m s n " misses and falls through to the scan.
            bool defined = pageNameToUrlList.TryGetValue(pageName, out urlMapping);

            if (!defined)
            {
                // The scan is linear in the number of entries and compares each key with the
                // trimmed input, ignoring case. Only outer whitespace is removed, so "MSN" never
                // matches the key "M S N".
                foreach (var kvp in pageNameToUrlList)
                {
                    if (kvp.Key.Equals(pageName.Trim(), StringComparison.OrdinalIgnoreCase))
                    {
                        // The result is the mapping's address, not its display name; for the key
                        // "M S N" that is "msn.com", with no scheme.
                        url = kvp.Value.Url;
                        return true;
                    }
                }
            }

            // An address that is not found leaves url null.
            url = defined ? urlMapping.Url : null;
            // Reaching this line with defined true means the exact lookup hit, because a scan hit
            // has already returned.
            return defined;
        }

        public PageNameUrlMappings()
        {
            // Add throws on a duplicate key, so every key below must be unique under the list's
            // comparer. "baidu" and "Baidu" are both present and both map to baidu.com.
            SortedList<string, UrlMapping> p = new SortedList<string, UrlMapping>();
        
            // Each key is the phrase as recognised speech spells it. The first UrlMapping argument
            // is the display name, and the second is the address without a scheme.
            p.Add("Facebook", new UrlMapping("Facebook", "facebook.com"));
            p.Add("Google", new UrlMapping("Google", "google.com"));
            p.Add("YouTube", new UrlMapping("YouTube", "youtube.com"));
            p.Add("Yahoo!", new UrlMapping("Yahoo!", "yahoo.com"));
            p.Add("baidu", new UrlMapping("baidu", "baidu.com"));
            p.Add("Wikipedia", new UrlMapping("Wikipedia", "en.wikipedia.org"));
            p.Add("Windows Live", new UrlMapping("Windows Live", "live.com"));
            p.Add("Amazon", new UrlMapping("Amazon", "amazon.com"));
            // Short names are spelled letter by letter or split into words, so the key "q q"
            // resolves to the name "qq" and the address "qq.com".
            p.Add("q q", new UrlMapping("qq", "qq.com"));
            p.Add("Twitter", new UrlMapping("Twitter", "twitter.com"));
            p.Add("tao bao", new UrlMapping("taobao", "taobao.com"));
            p.Add("blog spot", new UrlMapping("blogspot", "blogspot.com"));
            p.Add("Linked In", new UrlMapping("LinkedIn", "linkedin.com"));
            p.Add("Sina", new UrlMapping("Sina", "sina.com.cn"));
            p.Add("M S N", new UrlMapping("MSN", "msn.com"));
            p.Add("Yandex", new UrlMapping("Yandex", "yandex.ru"));
            p.Add("E bay", new UrlMapping("Ebay", "ebay.com"));
            p.Add("Word Press", new UrlMapping("WordPress", "wordpress.com"));
            p.Add("v k", new UrlMapping("vk", "vk.com"));
            p.Add("Babylon", new UrlMapping("Babylon", "babylon.com"));
            // In this key the number is spaced digit by digit, while "3 60" further down groups
            // the digits as they are spoken.
            p.Add("1 6 3", new UrlMapping("163", "163.com"));
            p.Add("Weibo", new UrlMapping("Weibo", "weibo.com"));

            p.Add("Microsoft", new UrlMapping("Microsoft", "microsoft.com"));
            // Some keys follow pronunciation rather than spelling: "Tumbler" resolves to
            // tumblr.com and "so who" to sohu.com.
            p.Add("Tumbler", new UrlMapping("Tumblr", "tumblr.com"));
            p.Add("mail dot r u", new UrlMapping("mail.ru", "mail.ru"));
            p.Add("pinterest", new UrlMapping("pinterest", "pinterest.com"));
            p.Add("Apple", new UrlMapping("Apple", "apple.com"));
            p.Add("so so", new UrlMapping("soso", "soso.com"));
            p.Add("Pay Pal", new UrlMapping("PayPal", "PayPal.com"));
            p.Add("x hamster", new UrlMapping("xhamster", "xhamster.com"));
            p.Add("t mall", new UrlMapping("tmall", "tmall.com"));
            p.Add("f c 2", new UrlMapping("fc2", "fc2.com"));
            p.Add("blogger", new UrlMapping("blogger", "blogger.com"));
            p.Add("i m d b", new UrlMapping("imdb", "imdb.com"));
            p.Add("Craig's list", new UrlMapping("Craigslist", "craigslist.org"));
            p.Add("Ask", new UrlMapping("Ask", "ask.com"));
            p.Add("so who", new UrlMapping("sohu", "sohu.com"));
            p.Add("hao 123", new UrlMapping("hao123", "hao123.com"));
            p.Add("conduit", new UrlMapping("conduit", "conduit.com"));
            p.Add("B B C", new UrlMapping("BBC", "bbc.com"));
            p.Add("odnoklassniki", new UrlMapping("odnoklassniki", "odnoklassniki.ru"));
            p.Add("you ku", new UrlMapping("youku", "youku.com"));
            p.Add("adobe", new UrlMapping("adobe", "adobe.com"));
            p.Add("flicker", new UrlMapping("flickr", "flickr.com"));
            p.Add("A V G", new UrlMapping("avg", "avg.com"));
            p.Add("ifeng", new UrlMapping("ifeng", "ifeng.com"));
            // This single-letter key also matches a lone "T", which misses the exact lookup but is
            // found by the case-insensitive scan.
            p.Add("t", new UrlMapping("t", "t.co"));
            p.Add("A O L", new UrlMapping("aol", "aol.com"));
            p.Add("the pirate bay", new UrlMapping("thepiratebay", "thepiratebay.sx"));
            p.Add("my websearch", new UrlMapping("mywebsearch", "mywebsearch.com"));
            p.Add("A D F", new UrlMapping("adf", "adf.ly"));
            p.Add("alibaba", new UrlMapping("alibaba", "alibaba.com"));
            p.Add("instagram", new UrlMapping("instagram", "instagram.com"));
            p.Add("huffington post", new UrlMapping("huffingtonpost", "huffingtonpost.com"));
            p.Add("alipay", new UrlMapping("alipay", "alipay.com"));
            p.Add("about", new UrlMapping("about", "about.com"));
            p.Add("stack overflow", new UrlMapping("stackoverflow", "stackoverflow.com"));
            p.Add("sogou", new UrlMapping("sogou", "sogou.com"));
            p.Add("live door", new UrlMapping("livedoor", "livedoor.com"));
            p.Add("360 buy", new UrlMapping("360buy", "360buy.com"));
            p.Add("net flix", new UrlMapping("netflix", "netflix.com"));
            p.Add("daily motion", new UrlMapping("dailymotion", "dailymotion.com"));
            p.Add("imgur", new UrlMapping("imgur", "imgur.com"));
            p.Add("zedo", new UrlMapping("zedo", "zedo.com"));
            p.Add("3 60", new UrlMapping("360.cn", "360.cn"));
            
            p.Add("Boing Boing", new UrlMapping("Boing Boing", "boingboing.com")); 
            p.Add("Time", new UrlMapping("Time", "time.com"));
            // The display name of this entry doubles as its address.
            p.Add("Lanrabex", new UrlMapping("lanrabex.example", "lanrabex.example"));
            p.Add("Moco Space", new UrlMapping("MocoSpace", "mocospace.com"));
            p.Add("Air G", new UrlMapping("AirG", "airg.com"));
            p.Add("Peperonity", new UrlMapping("Peperonity", "peperonity.com"));
            p.Add("Baidu", new UrlMapping("Baidu", "baidu.com"));
            // An address may include a path, as here, or a trailing slash, as for Channel 9.
            // Lookups return it exactly as written.
            p.Add("Weather", new UrlMapping("Weather", "weather.com/forecast"));
            p.Add("E S P N", new UrlMapping("espn", "espn.go.com"));

            p.Add("Reddit", new UrlMapping("Reddit", "reddit.com"));
            p.Add("Go", new UrlMapping("Go", "go.com"));
            p.Add("C N N", new UrlMapping("cnn", "cnn.com"));
            p.Add("Yahoo News", new UrlMapping("Yahoo! News", "news.yahoo.com"));
            p.Add("C B S", new UrlMapping("CBS News", "cbsnews.com"));
            p.Add("Wall Stree Journal", new UrlMapping("Wall Stree Journal", "wsj.com"));
            p.Add("engadget", new UrlMapping("engadget", "engadget.com"));
            p.Add("Fox News", new UrlMapping("Fox News", "foxnews.com"));
            p.Add("CNet", new UrlMapping("CNet", "cnet.com"));

            p.Add("Tech Crunch", new UrlMapping("Tech Crunch", "techcrunch.com"));
            p.Add("ZDNet", new UrlMapping("ZDNet", "zdnet.com"));
            p.Add("tech meme", new UrlMapping("Techmeme", "techmeme.com"));
            p.Add("The Verge", new UrlMapping("The Verge", "theverge.com"));
            p.Add("Channel 9", new UrlMapping("Channel 9", "channel9.msdn.com/"));

            p.Add("M P 3", new UrlMapping("MP3.com", "mp3.com"));
            p.Add("Last FM", new UrlMapping("Last.fm", "last.fm"));
            p.Add("e buddy", new UrlMapping("eBuddy", "ebuddy.com"));
            p.Add("G Mail", new UrlMapping("Gmail", "gmail.com"));
            p.Add("Yelp", new UrlMapping("Yelp", "yelp.com"));
            // The key and the host need not agree: "N B A" and "N F L" open paths on
            // sports.yahoo.com.
            p.Add("N B A", new UrlMapping("NBA", "sports.yahoo.com/nba"));
            p.Add("N F L", new UrlMapping("NFL", "sports.yahoo.com/nfl"));
            p.Add("Tennis", new UrlMapping("Tennis", "tennis.com"));

            p.Add("Windows Phone News", new UrlMapping("Windows Phone News", "windowsphone-news.com"));
            p.Add("Windows Phone Central", new UrlMapping("Windows Phone Central", "wpcentral.com"));
            // Two spoken forms map to the same site, so either phrase opens it.
            p.Add("W P Central", new UrlMapping("W P Central", "wpcentral.com"));
            p.Add("W M Power User", new UrlMapping("WM Power User", "wmpoweruser.com"));
            
            // The field is set only after every Add has succeeded, so a duplicate key throws out
            // of the constructor before any table is stored.
            this.pageNameToUrlList = p;
        }
    }
}
