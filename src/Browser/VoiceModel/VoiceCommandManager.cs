/*
 * Turns voice-command query strings into browser actions. Favourites with a non-blank speech
 * phrase are mapped from that phrase to their title and URL. Initialize fills this table and
 * subscribes to favourite added and removed messages, whose handlers refresh the table only once
 * initialization has finished. ProcessQueryString handles OpenPage by looking up the decoded page
 * name, and Search by building a URL for the configured search provider. Any other input yields a
 * no-command action.
 */
using System;
using System.Collections.Generic;
using System.IO.IsolatedStorage;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows;
using Lanrabex.Browser.Favourites;
using Calcium;
using Calcium.Messaging;
using Calcium.Networking;
using Lanrabex.Browser;

namespace Lanrabex.Browser.VoiceModel
{
    internal class VoiceCommandManager : IVoiceCommandManager, IMessageSubscriber<FavouriteAddedMessage>, IMessageSubscriber<FavouriteRemovedMessage>
    {
        /// <summary>
        /// Keyed by speech phrase; written by UpdatePhrases and the removal handler, read by
        /// ProcessQueryString.
        /// </summary>
        private readonly PageNameUrlMappings urlMappings = new PageNameUrlMappings();
        private bool initialized;

        /// <summary>
        /// Maps the favourites' speech phrases and keeps them in step as favourites are added and
        /// removed; a second call does nothing.
        /// </summary>
        public void Initialize()
        {
            if (initialized) return;

            UpdatePhrases();
            // The table is filled before subscribing, and initialized is set last, so the handlers
            // ignore any message that arrives before this method finishes.
            Dependency.Resolve<Calcium.Services.IMessenger>().Subscribe(this);
            initialized = true;
        }

        /// <summary>
        /// Only adds or overwrites entries and never removes them. When two favourites share a
        /// phrase, the later one in the list wins.
        /// </summary>
        private void UpdatePhrases()
        {
            foreach (Favourite f in FavouritesSingleton.Instance.Favourites)
            {
                string speechPhrase = f.SpeechPhrase;
                
                if (!String.IsNullOrWhiteSpace(speechPhrase))
                {
                    urlMappings.PageNameToUrlList[speechPhrase] = new UrlMapping(f.Title, f.Url);
                }
            }
        }

        public VoiceCommandAction ProcessQueryString(IDictionary<string, string> queryStringDictionary)
        {
            string voiceCommandName;

            bool commandNamePresent = queryStringDictionary.TryGetValue("voiceCommandName", out voiceCommandName);

            // An OpenPage command without a pageName key falls through to the no-command result at
            // the end.
            if (commandNamePresent && voiceCommandName == "OpenPage")
            {
                string pageNameEncoded;

                if (queryStringDictionary.TryGetValue("pageName", out pageNameEncoded))
                {
                    // The decoded name is used for the lookup, but the exception below reports the
                    // encoded form.
                    string pageName = WebUtilityExtended.UrlDecode(pageNameEncoded);

                    string url;

                    if (urlMappings.TryGetUrlForPageName(pageName, out url))
                    {
                        //We add the http prefix here because of caller convention for playing nicely
                        //with voice command 'fallback'.
                        url = url.Trim();

                        Match prefixMatch = Regex.Match(url, @"^[A-Za-z]{3,9}:\/\/");
                        if (!prefixMatch.Success) url = "http://" + url;
                        
                        return new VoiceCommandAction(VoiceCommandActionValue.OpenPage, url);
                    }
                    else
                    {
                        // Unlike the other unmatched cases, an unknown page name throws instead of
                        // returning the no-command action.
                        throw new Exception("Invalid page name. There should be a URL mapping for the page name: " + pageNameEncoded);
                    }
                } 
            }
            else if (commandNamePresent && voiceCommandName == "Search" && queryStringDictionary.TryGetValue("dictatedSearchTerms",out string searchTerm))
            {
                // The blank check runs on the raw, still-encoded term. A blank term, or no
                // configured provider, ends at the no-command result.
                if (!String.IsNullOrWhiteSpace(searchTerm))
                {
                    searchTerm = WebUtilityExtended.UrlDecode(searchTerm);

                    var searchProvider = AppSettings.Instance.SearchProvider;
                    if(searchProvider != SearchProvider.None)
                    {
                        SearchUrlUtility util = new SearchUrlUtility();
                        var navParams = util.CreateNavigationParameters(searchProvider, searchTerm);
                        // OriginalString returns the URI text exactly as it was built, without
                        // normalisation.
                        return new VoiceCommandAction(VoiceCommandActionValue.OpenPage, navParams.Uri.OriginalString);
                    }
                }
            }
            

            return new VoiceCommandAction();
        }

        Task IMessageSubscriber<FavouriteAddedMessage>.ReceiveMessageAsync(FavouriteAddedMessage message)
        {
            if (!initialized) return Task.CompletedTask;

            // Because UpdatePhrases adds or overwrites entries, re-running it picks up the new
            // favourite's phrase. The work is synchronous, so a completed task is returned.
            UpdatePhrases();
            

            return Task.CompletedTask;
        }

        Task IMessageSubscriber<FavouriteRemovedMessage>.ReceiveMessageAsync(FavouriteRemovedMessage message)
        {
            if (!initialized) return Task.CompletedTask;

            // Removes the mapping keyed by the favourite's speech phrase, which is the key that
            // UpdatePhrases uses, then re-adds the phrases of the favourites still present.
            string removedPhrase = message.Payload.SpeechPhrase;
            if (!String.IsNullOrWhiteSpace(removedPhrase))
            {
                // If another favourite still uses this phrase, the next step restores the entry
                // with that favourite's title and URL.
                urlMappings.PageNameToUrlList.Remove(removedPhrase);
            }

            UpdatePhrases();
            
            return Task.CompletedTask;
        }
    }
}
