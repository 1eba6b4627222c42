namespace Lanrabex.Browser.Speech
{
	/// <summary>
	/// What to read aloud: the text, its language as a two-letter ISO 639-1 code (null for the
	/// device's), who asked for it, and the speech rate (1 is normal).
	/// </summary>
	public class SpeakArgs
	{
		public SpeakArgs(string text, string iso639_1Code, object owner, double rate)
		{
			Text = text;
			Iso639_1Code = iso639_1Code;
			Owner = owner;
			Rate = rate;
		}

		public string Text { get; }
		public string Iso639_1Code { get; }
		public object Owner { get; }
		public double Rate { get; }
	}
}
