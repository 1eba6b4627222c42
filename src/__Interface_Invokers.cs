#pragma warning disable CS0067

/// <summary>
/// Java bytes are signed, hence sbyte with the range -128 to 127. The four B letters are p0 to p3,
/// followed by reference p4, int p5 and reference p6.
/// </summary>
delegate void _JniMarshal_PPBBBBLIL_V (global::System.IntPtr jnienv, global::System.IntPtr klass, sbyte p0, sbyte p1, sbyte p2, sbyte p3, global::System.IntPtr p4, int p5, global::System.IntPtr p6);
delegate int _JniMarshal_PPBBB_I (global::System.IntPtr jnienv, global::System.IntPtr klass, sbyte p0, sbyte p1, sbyte p2);
/// <summary>
/// Read letter by letter, B B I L L L gives sbyte p0, sbyte p1, int p2 and three references p3 to
/// p5.
/// </summary>
delegate int _JniMarshal_PPBBILLL_I (global::System.IntPtr jnienv, global::System.IntPtr klass, sbyte p0, sbyte p1, int p2, global::System.IntPtr p3, global::System.IntPtr p4, global::System.IntPtr p5);
delegate int _JniMarshal_PPBILLB_I (global::System.IntPtr jnienv, global::System.IntPtr klass, sbyte p0, int p1, global::System.IntPtr p2, global::System.IntPtr p3, sbyte p4);
delegate int _JniMarshal_PPBI_I (global::System.IntPtr jnienv, global::System.IntPtr klass, sbyte p0, int p1);
delegate int _JniMarshal_PPBLILL_I (global::System.IntPtr jnienv, global::System.IntPtr klass, sbyte p0, global::System.IntPtr p1, int p2, global::System.IntPtr p3, global::System.IntPtr p4);
/// <summary>
/// One byte followed by two references; a null Java argument arrives as a zero IntPtr.
/// </summary>
delegate int _JniMarshal_PPBLL_I (global::System.IntPtr jnienv, global::System.IntPtr klass, sbyte p0, global::System.IntPtr p1, global::System.IntPtr p2);
delegate int _JniMarshal_PPBL_I (global::System.IntPtr jnienv, global::System.IntPtr klass, sbyte p0, global::System.IntPtr p1);
/// <summary>
/// The smallest byte-taking shape: one sbyte in, an int out.
/// </summary>
delegate int _JniMarshal_PPB_I (global::System.IntPtr jnienv, global::System.IntPtr klass, sbyte p0);
/// <summary>
/// A Java char is a 16-bit UTF-16 unit, the same width as a C# char, so a Java 'A' arrives
/// unchanged as 'A'.
/// </summary>
delegate int _JniMarshal_PPC_I (global::System.IntPtr jnienv, global::System.IntPtr klass, char p0);
/// <summary>
/// Returns L, so the callback hands back a JNI reference, or zero to return Java null.
/// </summary>
delegate global::System.IntPtr _JniMarshal_PPC_L (global::System.IntPtr jnienv, global::System.IntPtr klass, char p0);
/// <summary>
/// A single 32-bit float and no result; V maps to a void delegate.
/// </summary>
delegate void _JniMarshal_PPF_V (global::System.IntPtr jnienv, global::System.IntPtr klass, float p0);
/// <summary>
/// An int, four bytes, then three references, matching p0 to p7 in that order.
/// </summary>
delegate int _JniMarshal_PPIBBBBLLL_I (global::System.IntPtr jnienv, global::System.IntPtr klass, int p0, sbyte p1, sbyte p2, sbyte p3, sbyte p4, global::System.IntPtr p5, global::System.IntPtr p6, global::System.IntPtr p7);
delegate int _JniMarshal_PPIBBBLLBB_I (global::System.IntPtr jnienv, global::System.IntPtr klass, int p0, sbyte p1, sbyte p2, sbyte p3, global::System.IntPtr p4, global::System.IntPtr p5, sbyte p6, sbyte p7);
/// <summary>
/// Twelve Java parameters, I I I I I L I I L I L L. The references are p5, p8, p10 and p11, and
/// every other parameter is an int.
/// </summary>
delegate int _JniMarshal_PPIIIIILIILILL_I (global::System.IntPtr jnienv, global::System.IntPtr klass, int p0, int p1, int p2, int p3, int p4, global::System.IntPtr p5, int p6, int p7, global::System.IntPtr p8, int p9, global::System.IntPtr p10, global::System.IntPtr p11);
delegate int _JniMarshal_PPIIIII_I (global::System.IntPtr jnienv, global::System.IntPtr klass, int p0, int p1, int p2, int p3, int p4);
delegate void _JniMarshal_PPIIIII_V (global::System.IntPtr jnienv, global::System.IntPtr klass, int p0, int p1, int p2, int p3, int p4);
delegate int _JniMarshal_PPIIIILILL_I (global::System.IntPtr jnienv, global::System.IntPtr klass, int p0, int p1, int p2, int p3, global::System.IntPtr p4, int p5, global::System.IntPtr p6, global::System.IntPtr p7);
/// <summary>
/// Ten parameters with references at p3, p6, p8 and p9; the rest are ints.
/// </summary>
delegate int _JniMarshal_PPIIILIILILL_I (global::System.IntPtr jnienv, global::System.IntPtr klass, int p0, int p1, int p2, global::System.IntPtr p3, int p4, int p5, global::System.IntPtr p6, int p7, global::System.IntPtr p8, global::System.IntPtr p9);
delegate int _JniMarshal_PPIIILILILLLL_I (global::System.IntPtr jnienv, global::System.IntPtr klass, int p0, int p1, int p2, global::System.IntPtr p3, int p4, global::System.IntPtr p5, int p6, global::System.IntPtr p7, global::System.IntPtr p8, global::System.IntPtr p9, global::System.IntPtr p10);
delegate int _JniMarshal_PPIIILILL_I (global::System.IntPtr jnienv, global::System.IntPtr klass, int p0, int p1, int p2, global::System.IntPtr p3, int p4, global::System.IntPtr p5, global::System.IntPtr p6);
delegate int _JniMarshal_PPIIILIL_I (global::System.IntPtr jnienv, global::System.IntPtr klass, int p0, int p1, int p2, global::System.IntPtr p3, int p4, global::System.IntPtr p5);
delegate int _JniMarshal_PPIIILI_I (global::System.IntPtr jnienv, global::System.IntPtr klass, int p0, int p1, int p2, global::System.IntPtr p3, int p4);
delegate int _JniMarshal_PPIIILLLL_I (global::System.IntPtr jnienv, global::System.IntPtr klass, int p0, int p1, int p2, global::System.IntPtr p3, global::System.IntPtr p4, global::System.IntPtr p5, global::System.IntPtr p6);
delegate int _JniMarshal_PPIIILL_I (global::System.IntPtr jnienv, global::System.IntPtr klass, int p0, int p1, int p2, global::System.IntPtr p3, global::System.IntPtr p4);
delegate int _JniMarshal_PPIIIL_I (global::System.IntPtr jnienv, global::System.IntPtr klass, int p0, int p1, int p2, global::System.IntPtr p3);
/// <summary>
/// A Z return, so the callback's bool result is passed back as a Java boolean. Compare the
/// int-returning shape just above, which has the same parameters.
/// </summary>
delegate bool _JniMarshal_PPIIIL_Z (global::System.IntPtr jnienv, global::System.IntPtr klass, int p0, int p1, int p2, global::System.IntPtr p3);
delegate int _JniMarshal_PPIII_I (global::System.IntPtr jnienv, global::System.IntPtr klass, int p0, int p1, int p2);
delegate bool _JniMarshal_PPIII_Z (global::System.IntPtr jnienv, global::System.IntPtr klass, int p0, int p1, int p2);
/// <summary>
/// Nine parameters: I I L I I L I L L puts references at p2, p5, p7 and p8.
/// </summary>
delegate int _JniMarshal_PPIILIILILL_I (global::System.IntPtr jnienv, global::System.IntPtr klass, int p0, int p1, global::System.IntPtr p2, int p3, int p4, global::System.IntPtr p5, int p6, global::System.IntPtr p7, global::System.IntPtr p8);
/// <summary>
/// J is a Java long, a 64-bit long here; in I I L I L J L L it lands at p5.
/// </summary>
delegate int _JniMarshal_PPIILILJLL_I (global::System.IntPtr jnienv, global::System.IntPtr klass, int p0, int p1, global::System.IntPtr p2, int p3, global::System.IntPtr p4, long p5, global::System.IntPtr p6, global::System.IntPtr p7);
/// <summary>
/// The previous shape with the final reference dropped, seven parameters instead of eight.
/// </summary>
delegate int _JniMarshal_PPIILILJL_I (global::System.IntPtr jnienv, global::System.IntPtr klass, int p0, int p1, global::System.IntPtr p2, int p3, global::System.IntPtr p4, long p5, global::System.IntPtr p6);
delegate int _JniMarshal_PPIILILLLL_I (global::System.IntPtr jnienv, global::System.IntPtr klass, int p0, int p1, global::System.IntPtr p2, int p3, global::System.IntPtr p4, global::System.IntPtr p5, global::System.IntPtr p6, global::System.IntPtr p7);
delegate int _JniMarshal_PPIILILL_I (global::System.IntPtr jnienv, global::System.IntPtr klass, int p0, int p1, global::System.IntPtr p2, int p3, global::System.IntPtr p4, global::System.IntPtr p5);
delegate int _JniMarshal_PPIILIL_I (global::System.IntPtr jnienv, global::System.IntPtr klass, int p0, int p1, global::System.IntPtr p2, int p3, global::System.IntPtr p4);
delegate int _JniMarshal_PPIILI_I (global::System.IntPtr jnienv, global::System.IntPtr klass, int p0, int p1, global::System.IntPtr p2, int p3);
delegate int _JniMarshal_PPIILLL_I (global::System.IntPtr jnienv, global::System.IntPtr klass, int p0, int p1, global::System.IntPtr p2, global::System.IntPtr p3, global::System.IntPtr p4);
delegate int _JniMarshal_PPIILL_I (global::System.IntPtr jnienv, global::System.IntPtr klass, int p0, int p1, global::System.IntPtr p2, global::System.IntPtr p3);
delegate int _JniMarshal_PPIIL_I (global::System.IntPtr jnienv, global::System.IntPtr klass, int p0, int p1, global::System.IntPtr p2);
/// <summary>
/// Int, int, reference, void: the shape of onInputChanged, whose descriptor
/// (IILandroid/os/Bundle;)V delivers the Bundle as the IntPtr p2.
/// </summary>
delegate void _JniMarshal_PPIIL_V (global::System.IntPtr jnienv, global::System.IntPtr klass, int p0, int p1, global::System.IntPtr p2);
delegate bool _JniMarshal_PPIIL_Z (global::System.IntPtr jnienv, global::System.IntPtr klass, int p0, int p1, global::System.IntPtr p2);
delegate int _JniMarshal_PPII_I (global::System.IntPtr jnienv, global::System.IntPtr klass, int p0, int p1);
/// <summary>
/// Two ints in and an object reference out.
/// </summary>
delegate global::System.IntPtr _JniMarshal_PPII_L (global::System.IntPtr jnienv, global::System.IntPtr klass, int p0, int p1);
delegate bool _JniMarshal_PPII_Z (global::System.IntPtr jnienv, global::System.IntPtr klass, int p0, int p1);
delegate int _JniMarshal_PPILILILI_I (global::System.IntPtr jnienv, global::System.IntPtr klass, int p0, global::System.IntPtr p1, int p2, global::System.IntPtr p3, int p4, global::System.IntPtr p5, int p6);
delegate int _JniMarshal_PPILILLLL_I (global::System.IntPtr jnienv, global::System.IntPtr klass, int p0, global::System.IntPtr p1, int p2, global::System.IntPtr p3, global::System.IntPtr p4, global::System.IntPtr p5, global::System.IntPtr p6);
/// <summary>
/// Int, reference, int, so the reference is the middle argument p1.
/// </summary>
delegate int _JniMarshal_PPILI_I (global::System.IntPtr jnienv, global::System.IntPtr klass, int p0, global::System.IntPtr p1, int p2);
delegate bool _JniMarshal_PPILLI_Z (global::System.IntPtr jnienv, global::System.IntPtr klass, int p0, global::System.IntPtr p1, global::System.IntPtr p2, int p3);
delegate int _JniMarshal_PPILL_I (global::System.IntPtr jnienv, global::System.IntPtr klass, int p0, global::System.IntPtr p1, global::System.IntPtr p2);
delegate global::System.IntPtr _JniMarshal_PPILL_L (global::System.IntPtr jnienv, global::System.IntPtr klass, int p0, global::System.IntPtr p1, global::System.IntPtr p2);
delegate int _JniMarshal_PPIL_I (global::System.IntPtr jnienv, global::System.IntPtr klass, int p0, global::System.IntPtr p1);
delegate bool _JniMarshal_PPIL_Z (global::System.IntPtr jnienv, global::System.IntPtr klass, int p0, global::System.IntPtr p1);
delegate void _JniMarshal_PPIZ_V (global::System.IntPtr jnienv, global::System.IntPtr klass, int p0, bool p1);
/// <summary>
/// One int in. This and the next three delegates differ only in returning int, reference, nothing
/// or bool.
/// </summary>
delegate int _JniMarshal_PPI_I (global::System.IntPtr jnienv, global::System.IntPtr klass, int p0);
delegate global::System.IntPtr _JniMarshal_PPI_L (global::System.IntPtr jnienv, global::System.IntPtr klass, int p0);
delegate void _JniMarshal_PPI_V (global::System.IntPtr jnienv, global::System.IntPtr klass, int p0);
delegate bool _JniMarshal_PPI_Z (global::System.IntPtr jnienv, global::System.IntPtr klass, int p0);
/// <summary>
/// Two longs and an int in and a long back, as for a Java method with descriptor (JJI)J.
/// </summary>
delegate long _JniMarshal_PPJJI_J (global::System.IntPtr jnienv, global::System.IntPtr klass, long p0, long p1, int p2);
delegate void _JniMarshal_PPJ_V (global::System.IntPtr jnienv, global::System.IntPtr klass, long p0);
delegate bool _JniMarshal_PPJ_Z (global::System.IntPtr jnienv, global::System.IntPtr klass, long p0);
/// <summary>
/// A reference then a char in and a reference out, as for a Java
/// (Ljava/lang/String;C)Ljava/lang/String; method.
/// </summary>
delegate global::System.IntPtr _JniMarshal_PPLC_L (global::System.IntPtr jnienv, global::System.IntPtr klass, global::System.IntPtr p0, char p1);
delegate int _JniMarshal_PPLIIIIII_I (global::System.IntPtr jnienv, global::System.IntPtr klass, global::System.IntPtr p0, int p1, int p2, int p3, int p4, int p5, int p6);
/// <summary>
/// Ten parameters: a reference first and another at p5, with ints everywhere else.
/// </summary>
delegate int _JniMarshal_PPLIIIILIIII_I (global::System.IntPtr jnienv, global::System.IntPtr klass, global::System.IntPtr p0, int p1, int p2, int p3, int p4, global::System.IntPtr p5, int p6, int p7, int p8, int p9);
delegate int _JniMarshal_PPLIIII_I (global::System.IntPtr jnienv, global::System.IntPtr klass, global::System.IntPtr p0, int p1, int p2, int p3, int p4);
delegate int _JniMarshal_PPLIII_I (global::System.IntPtr jnienv, global::System.IntPtr klass, global::System.IntPtr p0, int p1, int p2, int p3);
/// <summary>
/// Two Z letters in a row give bool p5 and p6, between int p4 and the final int p7.
/// </summary>
delegate int _JniMarshal_PPLIILIZZI_I (global::System.IntPtr jnienv, global::System.IntPtr klass, global::System.IntPtr p0, int p1, int p2, global::System.IntPtr p3, int p4, bool p5, bool p6, int p7);
delegate int _JniMarshal_PPLII_I (global::System.IntPtr jnienv, global::System.IntPtr klass, global::System.IntPtr p0, int p1, int p2);
delegate global::System.IntPtr _JniMarshal_PPLII_L (global::System.IntPtr jnienv, global::System.IntPtr klass, global::System.IntPtr p0, int p1, int p2);
delegate void _JniMarshal_PPLII_V (global::System.IntPtr jnienv, global::System.IntPtr klass, global::System.IntPtr p0, int p1, int p2);
delegate int _JniMarshal_PPLILII_I (global::System.IntPtr jnienv, global::System.IntPtr klass, global::System.IntPtr p0, int p1, global::System.IntPtr p2, int p3, int p4);
delegate int _JniMarshal_PPLILILI_I (global::System.IntPtr jnienv, global::System.IntPtr klass, global::System.IntPtr p0, int p1, global::System.IntPtr p2, int p3, global::System.IntPtr p4, int p5);
delegate int _JniMarshal_PPLILI_I (global::System.IntPtr jnienv, global::System.IntPtr klass, global::System.IntPtr p0, int p1, global::System.IntPtr p2, int p3);
/// <summary>
/// Fifteen parameters: p1 is the only int and p8 the only bool, and all others are references.
/// </summary>
delegate void _JniMarshal_PPLILLLLLLZLLLLLL_V (global::System.IntPtr jnienv, global::System.IntPtr klass, global::System.IntPtr p0, int p1, global::System.IntPtr p2, global::System.IntPtr p3, global::System.IntPtr p4, global::System.IntPtr p5, global::System.IntPtr p6, global::System.IntPtr p7, bool p8, global::System.IntPtr p9, global::System.IntPtr p10, global::System.IntPtr p11, global::System.IntPtr p12, global::System.IntPtr p13, global::System.IntPtr p14);
delegate int _JniMarshal_PPLILLLL_I (global::System.IntPtr jnienv, global::System.IntPtr klass, global::System.IntPtr p0, int p1, global::System.IntPtr p2, global::System.IntPtr p3, global::System.IntPtr p4, global::System.IntPtr p5);
delegate int _JniMarshal_PPLILL_I (global::System.IntPtr jnienv, global::System.IntPtr klass, global::System.IntPtr p0, int p1, global::System.IntPtr p2, global::System.IntPtr p3);
delegate int _JniMarshal_PPLIL_I (global::System.IntPtr jnienv, global::System.IntPtr klass, global::System.IntPtr p0, int p1, global::System.IntPtr p2);
delegate void _JniMarshal_PPLIL_V (global::System.IntPtr jnienv, global::System.IntPtr klass, global::System.IntPtr p0, int p1, global::System.IntPtr p2);
/// <summary>
/// A reference and an int in, an int out; it differs from the next delegate only in its return.
/// </summary>
delegate int _JniMarshal_PPLI_I (global::System.IntPtr jnienv, global::System.IntPtr klass, global::System.IntPtr p0, int p1);
/// <summary>
/// The shape of packageInstalled, (Ljava/lang/String;I)V. The string arrives as reference p0, which
/// n_PackageInstalled converts with JNIEnv.GetString, and the int arrives as p1.
/// </summary>
delegate void _JniMarshal_PPLI_V (global::System.IntPtr jnienv, global::System.IntPtr klass, global::System.IntPtr p0, int p1);
/// <summary>
/// Eighteen parameters, the longest list here. Ints are at p3, p11, p12 and p15, the bool is at
/// p17, and references fill every other slot.
/// </summary>
delegate bool _JniMarshal_PPLLLILLLLLLLIILLILZ_Z (global::System.IntPtr jnienv, global::System.IntPtr klass, global::System.IntPtr p0, global::System.IntPtr p1, global::System.IntPtr p2, int p3, global::System.IntPtr p4, global::System.IntPtr p5, global::System.IntPtr p6, global::System.IntPtr p7, global::System.IntPtr p8, global::System.IntPtr p9, global::System.IntPtr p10, int p11, int p12, global::System.IntPtr p13, global::System.IntPtr p14, int p15, global::System.IntPtr p16, bool p17);
delegate int _JniMarshal_PPLL_I (global::System.IntPtr jnienv, global::System.IntPtr klass, global::System.IntPtr p0, global::System.IntPtr p1);
delegate global::System.IntPtr _JniMarshal_PPLL_L (global::System.IntPtr jnienv, global::System.IntPtr klass, global::System.IntPtr p0, global::System.IntPtr p1);
/// <summary>
/// The shape of executeAsync, (Lcom/honeywell/Message;Lcom/honeywell/IExecutor;)V: two references
/// and no result.
/// </summary>
delegate void _JniMarshal_PPLL_V (global::System.IntPtr jnienv, global::System.IntPtr klass, global::System.IntPtr p0, global::System.IntPtr p1);
delegate bool _JniMarshal_PPLL_Z (global::System.IntPtr jnienv, global::System.IntPtr klass, global::System.IntPtr p0, global::System.IntPtr p1);
delegate int _JniMarshal_PPLZI_I (global::System.IntPtr jnienv, global::System.IntPtr klass, global::System.IntPtr p0, bool p1, int p2);
delegate bool _JniMarshal_PPLZL_Z (global::System.IntPtr jnienv, global::System.IntPtr klass, global::System.IntPtr p0, bool p1, global::System.IntPtr p2);
delegate int _JniMarshal_PPLZ_I (global::System.IntPtr jnienv, global::System.IntPtr klass, global::System.IntPtr p0, bool p1);
delegate void _JniMarshal_PPLZ_V (global::System.IntPtr jnienv, global::System.IntPtr klass, global::System.IntPtr p0, bool p1);
/// <summary>
/// One reference in, a 64-bit double back.
/// </summary>
delegate double _JniMarshal_PPL_D (global::System.IntPtr jnienv, global::System.IntPtr klass, global::System.IntPtr p0);
delegate int _JniMarshal_PPL_I (global::System.IntPtr jnienv, global::System.IntPtr klass, global::System.IntPtr p0);
delegate long _JniMarshal_PPL_J (global::System.IntPtr jnienv, global::System.IntPtr klass, global::System.IntPtr p0);
/// <summary>
/// The shape of IExecutor.execute, (Lcom/honeywell/Message;)Lcom/honeywell/Message;: one reference
/// in, one reference out.
/// </summary>
delegate global::System.IntPtr _JniMarshal_PPL_L (global::System.IntPtr jnienv, global::System.IntPtr klass, global::System.IntPtr p0);
/// <summary>
/// The shape of onRead, which passes its DecodeResult as one reference and returns nothing.
/// </summary>
delegate void _JniMarshal_PPL_V (global::System.IntPtr jnienv, global::System.IntPtr klass, global::System.IntPtr p0);
delegate bool _JniMarshal_PPL_Z (global::System.IntPtr jnienv, global::System.IntPtr klass, global::System.IntPtr p0);
delegate int _JniMarshal_PPZ_I (global::System.IntPtr jnienv, global::System.IntPtr klass, bool p0);
delegate global::System.IntPtr _JniMarshal_PPZ_L (global::System.IntPtr jnienv, global::System.IntPtr klass, bool p0);
delegate void _JniMarshal_PPZ_V (global::System.IntPtr jnienv, global::System.IntPtr klass, bool p0);
/// <summary>
/// No Java arguments and a signed byte back.
/// </summary>
delegate sbyte _JniMarshal_PP_B (global::System.IntPtr jnienv, global::System.IntPtr klass);
/// <summary>
/// No arguments and a double result; the next delegate is the float version.
/// </summary>
delegate double _JniMarshal_PP_D (global::System.IntPtr jnienv, global::System.IntPtr klass);
delegate float _JniMarshal_PP_F (global::System.IntPtr jnienv, global::System.IntPtr klass);
/// <summary>
/// No arguments and an int result: the shape of commitProperties, descriptor ()I.
/// </summary>
delegate int _JniMarshal_PP_I (global::System.IntPtr jnienv, global::System.IntPtr klass);
delegate long _JniMarshal_PP_J (global::System.IntPtr jnienv, global::System.IntPtr klass);
/// <summary>
/// No arguments and a reference result. n_AsBinder is cast to this, and getText, getRawData and
/// getBarcodeID share the shape because String, byte[] and BarcodeID are all references.
/// </summary>
delegate global::System.IntPtr _JniMarshal_PP_L (global::System.IntPtr jnienv, global::System.IntPtr klass);
/// <summary>
/// Neither arguments nor result: the shape of onScanStarted, onScanStopped and onScanTimeout, all
/// ()V.
/// </summary>
delegate void _JniMarshal_PP_V (global::System.IntPtr jnienv, global::System.IntPtr klass);
/// <summary>
/// No arguments and a bool result; like the other PP_ shapes, it takes only the two leading
/// pointers.
/// </summary>
delegate bool _JniMarshal_PP_Z (global::System.IntPtr jnienv, global::System.IntPtr klass);

#pragma warning restore CS0067
