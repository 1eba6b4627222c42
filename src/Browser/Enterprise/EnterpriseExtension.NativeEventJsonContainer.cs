using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Calcium;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using Lanrabex.Browser.Enterprise.HardwareButtonModel;

namespace Lanrabex.Browser.Enterprise
{
    /// <summary>
    /// <para>Allow for passing javascript event arguments from a service to JavaScript.
    /// This class can serialize objects passed for deserialization into JavaScript objects.</para>
    /// <para>Given an object, I.E. the events success response :</para>
    /// <para>{result : "Hello World!" }   (N.B. Quotes are required for JSON.Net for deserialization.)</para>
    /// <para>Given a structure as follows</para>
    /// <para>BarcodeScannerDataReceivedEvent
    ///{
    ///	successResponse : {result : "Hello World!"}
    ///}</para>
    /// <para>A <code cref="NativeEventJsonContainer"/> is serialized as:</para>
    /// <para>{
    ///	"eventName": "barcode.onDataReceived",
    ///	"arguments": [ BarcodeScannerDataReceivedEvent.SuccessResponse ]
    ///}</para>
    /// <para>And after being serialized, Base64ed and passed to be called on JavaScript
    /// pageHost.ii.(publishNativeEvent_HSV12,publishNativeEvent_HSV11,..._V11,..._V12) with eg.
    /// pageHost.ii.publishNativeEvent_HSV12("barcode.onDataReceived","eyJldmVudE5hbWUiOiJiYXJjb2RlLm9uRGF0YVJlY2VpdmVkIiwiYXJndW1lbnRzIjpbeyJyZXN1bHQiOiJIZWxsbyBXb3JsZCEifV19")</para>
    /// <para>Would be called within JS as : Received {result : 'Hello World!'} in barcode.onDataReceived</para>
    /// <para>See <paramref name="AddArguments"/>  for more information.</para>
    /// </summary>
    partial class EnterpriseExtension
    {
        /// <summary>
        /// Names are kept from renaming so the JSON property names match what the page script
        /// expects.
        /// </summary>
        [Serializable]
        [Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
        private class NativeEventJsonContainer
        {
            readonly List<object> arguments = new List<object>();

            public NativeEventJsonContainer(string eventName)
            {
                // Throws if the name is null or blank, because an event without a name cannot be
                // routed in the page.
                EventName = AssertArg.IsNotNullOrWhiteSpace(eventName, nameof(eventName));
            }

            /// <summary>
            /// The event name that will be raised in publishNativeEvent_V11 etc, as a string value.
            /// </summary>
            public string EventName { get; set; }

            /// <summary>
            /// A list of arguments. These arguments will be get converted to JSON and a 1 to 1 translation will be done between C# and JS objects.
            /// </summary>
            public List<object> Arguments { get { return this.arguments; } }

            /// <summary>
            /// Adds an argument to the end of <paramref name="Arguments"/>.
            /// </summary>
            /// <param name="list">An array of objects. If only one argument is required a call of this method can be done such as AddArguments(MyObject). If more than one arguments are required they are delemiter'ed by a comma. See example.</param>
            /// <example>
            /// 	<code>bektenNativeEvent.AddArguments({}, FirstObject, SecondObject.Tostring(), 1, false,  [ ], ...) ;</code>
            /// </example>
            public void AddArguments(params object[] list)
            {
                // Arguments are appended in order, and each array element becomes its own
                // argument.
                foreach (var item in list)
                {
                    this.arguments.Add(item);
                }
            }
        }
    }
}
