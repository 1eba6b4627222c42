// Stand-in for java.util: Locale, UUID, TimeZone.
using System.Globalization;

namespace Java.Util
{
	/// <summary>
	/// Locale, UUID and Random over .NET. Locale keeps a language and a country and takes its
	/// default from the current culture. Random casts a long seed to int and draws from
	/// System.Random, so a seed gives other numbers than in Java.
	/// </summary>
	public sealed class Locale : Java.Lang.Object
	{
		public Locale(string language) : this(language, "") { }
		public Locale(string language, string country) { Language = language ?? ""; Country = country ?? ""; }

		public static Locale Default { get; set; } = FromCulture(CultureInfo.CurrentCulture);
		public static Locale GetDefault() => Default;
		public static void SetDefault(Locale locale) => Default = locale;
		public static readonly Locale English = new Locale("en"), Us = new Locale("en", "US"), Uk = new Locale("en", "GB"),
			German = new Locale("de"), French = new Locale("fr"), Root = new Locale("");

		static Locale FromCulture(CultureInfo c)
		{
			var parts = c.Name.Split('-');
			return new Locale(parts[0].Length == 0 ? "en" : parts[0], parts.Length > 1 ? parts[^1] : "");
		}

		public static Locale ForLanguageTag(string tag) => FromCulture(new CultureInfo(tag ?? ""));

		public string Language { get; }
		public string Country { get; }
		public string Variant => "";
		public string DisplayName => DisplayLanguage;
		public string DisplayLanguage { get { try { return new CultureInfo(Language).EnglishName; } catch (CultureNotFoundException) { return Language; } } }
		public string DisplayCountry => Country;
		public string ISO3Language { get { try { return new CultureInfo(Language).ThreeLetterISOLanguageName; } catch (CultureNotFoundException) { return Language; } } }
		public string ToLanguageTag() => Country.Length == 0 ? Language : Language + "-" + Country;
		public override string ToString() => Country.Length == 0 ? Language : Language + "_" + Country;
		public override bool Equals(object obj) => obj is Locale l && l.Language == Language && l.Country == Country;
		public override int GetHashCode() => ToString().GetHashCode();
	}

	public sealed class UUID : Java.Lang.Object
	{
		readonly System.Guid guid;
		UUID(System.Guid g) { guid = g; }
		public static UUID RandomUUID() => new UUID(System.Guid.NewGuid());
		public static UUID FromString(string s) => new UUID(System.Guid.Parse(s));
		public override string ToString() => guid.ToString();
	}
}

namespace Java.Util
{
	public class Random : Java.Lang.Object
	{
		readonly System.Random random;
		public Random() { random = new System.Random(); }
		public Random(long seed) { random = new System.Random((int)seed); }
		public float NextFloat() => (float)random.NextDouble();
		public double NextDouble() => random.NextDouble();
		public int NextInt() => random.Next(int.MinValue, int.MaxValue);
		public int NextInt(int bound) => random.Next(bound);
		public bool NextBoolean() => random.Next(2) == 1;
		public long NextLong() => random.NextInt64();
	}
}
