// Stands in for Calcium's binary serializer: objects to bytes and back, here as UTF-8 JSON that
// records the types it needs to restore.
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

		public byte[] Serialize(object value) => Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(value, typeof(object), settings));

		public T Deserialize<T>(Stream stream)
		{
			using var reader = new StreamReader(stream, Encoding.UTF8);
			return JsonConvert.DeserializeObject<T>(reader.ReadToEnd(), settings);
		}

		public T Deserialize<T>(byte[] bytes) => Deserialize<T>(new MemoryStream(bytes));
	}
}
