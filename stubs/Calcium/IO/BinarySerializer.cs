// Stands in for Calcium's binary serializer: objects to bytes and back, here as UTF-8 JSON that
// records the types it needs to restore (after an IXmlConvertible's own XML).
using System.IO;
using System.Text;
using Calcium.InversionOfControl;
using Newtonsoft.Json;

namespace Calcium.IO
{
	[DefaultType(typeof(BinarySerializer), Singleton = true)]
	public interface IBinarySerializer
	{
		byte[] Serialize(object value);
		T Deserialize<T>(Stream stream);
		T Deserialize<T>(byte[] bytes);
	}

	public class BinarySerializer : IBinarySerializer
	{
		static readonly JsonSerializerSettings settings = new() { TypeNameHandling = TypeNameHandling.Auto, ContractResolver = new NoPlatformObjects() };

		/// <summary>Leaves out members holding Android objects (views, drawables): they are made again, not stored.</summary>
		class NoPlatformObjects : Newtonsoft.Json.Serialization.DefaultContractResolver
		{
			protected override Newtonsoft.Json.Serialization.JsonProperty CreateProperty(System.Reflection.MemberInfo member, MemberSerialization memberSerialization)
			{
				var property = base.CreateProperty(member, memberSerialization);
				if (typeof(Java.Lang.Object).IsAssignableFrom(property.PropertyType))
					property.ShouldSerialize = _ => false;
				return property;
			}
		}

		/// <summary>An object that writes itself as XML (IXmlConvertible, such as the theme) is kept as its XML too, and read back
		/// through it when asked for as its own class; asked for as an interface, its JSON is read.</summary>
		public byte[] Serialize(object value)
			=> Encoding.UTF8.GetBytes((value is IXmlConvertible xml ? xml.ToXElement() + "\0" : "") + JsonConvert.SerializeObject(value, typeof(object), settings));

		public T Deserialize<T>(Stream stream)
		{
			using var reader = new StreamReader(stream, Encoding.UTF8);
			string text = reader.ReadToEnd();
			int xmlEnd = text.IndexOf('\0');
			if (xmlEnd < 0 || !typeof(IXmlConvertible).IsAssignableFrom(typeof(T)) || typeof(T).IsAbstract)
				return JsonConvert.DeserializeObject<T>(text.Substring(xmlEnd + 1), settings);
			var value = (IXmlConvertible)System.Activator.CreateInstance(typeof(T));
			value.FromXElement(System.Xml.Linq.XElement.Parse(text.Substring(0, xmlEnd)));
			return (T)value;
		}

		public T Deserialize<T>(byte[] bytes) => Deserialize<T>(new MemoryStream(bytes));
	}
}
