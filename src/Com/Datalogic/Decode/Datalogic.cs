// Binding of com.datalogic.decode.configuration.ScannerProperties and the DecodeResult invoker (the halves 004_Com lacks):
// peers whose members are JNI calls on the Java-side objects.
using System;
using Android.Runtime;
using Com.Datalogic.Device.Configuration;

namespace Com.Datalogic.Decode.Configuration
{
	/// <summary>
	/// Binds the existing Java class rather than generating a Java wrapper for this type, so
	/// instances only ever wrap objects made on the Java side.
	/// </summary>
	[Register("com/datalogic/decode/configuration/ScannerProperties", DoNotGenerateAcw = true)]
	public class ScannerProperties : PropertyGroup
	{
		/// <summary>
		/// Used when a raw JNI handle is wrapped, as Edit does through GetObject.
		/// </summary>
		protected ScannerProperties(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

		/// <summary>The device's scanner properties, for <paramref name="manager"/> to edit.</summary>
		[Register("edit", "(Lcom/datalogic/decode/BarcodeManager;)Lcom/datalogic/decode/configuration/ScannerProperties;", "")]
		public static ScannerProperties Edit(BarcodeManager manager)
		{
			// The method id passed to Invoke is the method name, a dot, then its JNI signature;
			// the return type is built from the same class path.
			const string cls = "com/datalogic/decode/configuration/ScannerProperties";
			// IntPtr.Zero stands in for the instance because edit is a static Java method; the
			// manager is its only argument.
			var properties = Java.Interop.JavaVM.Invoke(cls, IntPtr.Zero, "edit.(Lcom/datalogic/decode/BarcodeManager;)L" + cls + ";", new object[] { manager });
			// TransferLocalRef hands ownership of the local reference to the returned wrapper.
			return GetObject<ScannerProperties>(Java.Interop.JavaVM.ToHandle(properties, cls), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Each property reads the Java-side field named in quotes, whose spelling (such as
		/// gs1DataBar_14 or pRM) differs from the C# name and must match the Java class exactly.
		/// </summary>
		public Aztec Aztec => Field<Aztec>("aztec");
		public Codabar Codabar => Field<Codabar>("codabar");
		public Code128 Code128 => Field<Code128>("code128");
		public Code39 Code39 => Field<Code39>("code39");
		public Code93 Code93 => Field<Code93>("code93");
		public Datamatrix Datamatrix => Field<Datamatrix>("datamatrix");
		public Discrete25 Discrete25 => Field<Discrete25>("discrete25");
		public Ean13 Ean13 => Field<Ean13>("ean13");
		public Ean8 Ean8 => Field<Ean8>("ean8");
		public Gs1DataBar14 Gs1DataBar14 => Field<Gs1DataBar14>("gs1DataBar_14");
		public Gs1DataBarExpanded Gs1DataBarExpanded => Field<Gs1DataBarExpanded>("gs1DataBar_Expanded");
		public Gs1DataBarLimited Gs1DataBarLimited => Field<Gs1DataBarLimited>("gs1DataBar_Limited");
		public Interleaved25 Interleaved25 => Field<Interleaved25>("interleaved25");
		public Matrix25 Matrix25 => Field<Matrix25>("matrix25");
		public Maxicode Maxicode => Field<Maxicode>("maxicode");
		public Micropdf417 Micropdf417 => Field<Micropdf417>("micropdf417");
		public MicroQr MicroQr => Field<MicroQr>("microQr");
		public Msi Msi => Field<Msi>("msi");
		public PostalUsps4State P4State => Field<PostalUsps4State>("p4State");
		public PostalAustralian PAus => Field<PostalAustralian>("pAus");
		public PostalJapan PJap => Field<PostalJapan>("pJap");
		public PostalKix PKix => Field<PostalKix>("pKix");
		public PostalUsPlanet PPlanet => Field<PostalUsPlanet>("pPlanet");
		public PostalUsPostnet PPostnet => Field<PostalUsPostnet>("pPostnet");
		public PostalRoyalMail PRM => Field<PostalRoyalMail>("pRM");
		public Pdf417 Pdf417 => Field<Pdf417>("pdf417");
		public QRCode QrCode => Field<QRCode>("qrCode");
		public UpcA UpcA => Field<UpcA>("upcA");
		public UpcE UpcE => Field<UpcE>("upcE");
	}
}

namespace Com.Datalogic.Decode
{
	[Register("com/datalogic/decode/DecodeResult", DoNotGenerateAcw = true)]
	internal class IDecodeResultInvoker : Java.Lang.Object, IDecodeResult
	{
		public IDecodeResultInvoker(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }

		/// <summary>
		/// Calls an argument-free instance method on the wrapped object's handle, with an id of the
		/// same name-dot-signature form.
		/// </summary>
		object Call(string id) => Java.Interop.JavaVM.Invoke("com/datalogic/decode/DecodeResult", Handle, id, null);

		/// <summary>
		/// The result comes back as an object, is turned into a handle, then wrapped under the
		/// local reference's ownership.
		/// </summary>
		public BarcodeID BarcodeID => GetObject<BarcodeID>(Java.Interop.JavaVM.ToHandle(Call("getBarcodeID.()Lcom/datalogic/decode/BarcodeID;"), "com/datalogic/decode/BarcodeID"), JniHandleOwnership.TransferLocalRef);
		/// <summary>
		/// The cast throws InvalidCastException unless Invoke returns a byte[] for a [B result.
		/// </summary>
		public byte[] GetRawData() => (byte[])Call("getRawData.()[B");
		public string Text => (string)Call("getText.()Ljava/lang/String;");
	}
}
