/*
 * Serializes an object to camel-cased JSON and writes only the properties marked with
 * OptionAttribute or OptionIntRangeAttribute, or with an IncludeInUserJsonAttribute set to
 * include. Serialize builds the settings around the nested resolver, which attaches a
 * ShouldSerialize predicate to every member it creates. Reference loops are skipped rather than
 * raising an error.
 */
using System.Linq;
using System.Reflection;
using Calcium;
using Calcium.UserOptionsModel;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace Lanrabex.Browser.Enterprise
{
    class OptionedJsonSerializer
    {
        public string Serialize(object target)
        {
            AssertArg.IsNotNull(target, "target");
            OptionPropertyResolver propertyResolver = new OptionPropertyResolver();
            JsonSerializerSettings settings = new JsonSerializerSettings
            {
                ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
                ContractResolver = propertyResolver,
            };

            string json = JsonConvert.SerializeObject(target, settings);
            return json;
        }

        public class OptionPropertyResolver : CamelCasePropertyNamesContractResolver
        {
            protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
            {
                JsonProperty prop = base.CreateProperty(member, memberSerialization);

                // The predicate runs per instance at write time, but its answer depends only on
                // the member, so fields are always omitted.
                prop.ShouldSerialize = instance =>
                {
                    if (member.MemberType != MemberTypes.Property)
                    {
                        return false;
                    }

                    bool shouldSerialize = true;

                    // Either option attribute alone is enough for the property to be written, and
                    // inherited attributes count too. The include attribute is checked only when
                    // both option attributes are absent.
                    if (member.GetCustomAttributes(typeof(OptionAttribute), true).Length < 1 &&
                        member.GetCustomAttributes(typeof (OptionIntRangeAttribute), true).Length < 1)
                    {
                        object[] includeAttributes = member.GetCustomAttributes(typeof(IncludeInUserJsonAttribute), true);
                        // IncludeInUserJson(false) excludes the property just as having no
                        // attribute does, and only the first such attribute found is consulted.
                        if (includeAttributes.Length < 1 || !((IncludeInUserJsonAttribute)includeAttributes.First()).Include)
                        {
                            shouldSerialize = false;
                        }
                    }

                    return shouldSerialize;
                };

                return prop;
            }
        }
    }
}
