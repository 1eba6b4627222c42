/*
 * Gathers the action strings, extra keys, state values, error codes and sequence numbers used when
 * exchanging messages with the device's barcode service; all are static readonly fields rather
 * than const.
 */
namespace Lanrabex.DeviceSupport.Sdks.Bluebird
{
    internal class BluebirdConstants
    {
        /// <summary>
        /// Action strings must match the receiving side character for character; the two status
        /// actions at the end use a prefix without the bbapi segment the others carry.
        /// </summary>
        internal static readonly string ACTION_BARCODE_OPEN = "kr.co.bluebird.android.bbapi.action.BARCODE_OPEN",

        ACTION_BARCODE_CLOSE = "kr.co.bluebird.android.bbapi.action.BARCODE_CLOSE",

        ACTION_BARCODE_SET_TRIGGER = "kr.co.bluebird.android.bbapi.action.BARCODE_SET_TRIGGER",

        ACTION_BARCODE_CALLBACK_REQUEST_SUCCESS = "kr.co.bluebird.android.bbapi.action.BARCODE_CALLBACK_REQUEST_SUCCESS",

        ACTION_BARCODE_CALLBACK_REQUEST_FAILED = "kr.co.bluebird.android.bbapi.action.BARCODE_CALLBACK_REQUEST_FAILED",

        ACTION_BARCODE_CALLBACK_DECODING_DATA = "kr.co.bluebird.android.bbapi.action.BARCODE_CALLBACK_DECODING_DATA",

        ACTION_BARCODE_SET_PARAMETER = "kr.co.bluebird.android.bbapi.action.BARCODE_SET_PARAMETER",

        ACTION_BARCODE_GET_PARAMETER = "kr.co.bluebird.android.bbapi.action.BARCODE_GET_PARAMETER",

        ACTION_BARCODE_CALLBACK_PARAMETER = "kr.co.bluebird.android.bbapi.action.BARCODE_CALLBACK_PARAMETER",

        ACTION_BARCODE_GET_STATUS = "kr.co.bluebird.android.action.BARCODE_GET_STATUS",

        ACTION_BARCODE_CALLBACK_GET_STATUS = "kr.co.bluebird.android.action.BARCODE_CALLBACK_GET_STATUS";

        /// <summary>
        /// Three distinct small integers, 0 to 2, kept apart from the error codes, which are all
        /// negative.
        /// </summary>
        internal static readonly int BARCODE_CLOSE = 0,
        BARCODE_OPEN = 1,
        BARCODE_TRIGGER_ON = 2;

        internal static readonly string EXTRA_BARCODE_DECODING_DATA = "EXTRA_BARCODE_DECODING_DATA";


        internal static readonly string EXTRA_HANDLE = "EXTRA_HANDLE";


        internal static readonly string EXTRA_INT_DATA2 = "EXTRA_INT_DATA2",
        EXTRA_STR_DATA1 = "EXTRA_STR_DATA1",
        EXTRA_INT_DATA3 = "EXTRA_INT_DATA3";

        /// <summary>
        /// Every error code is negative, so a zero or positive result cannot collide with one of
        /// them.
        /// </summary>
        internal static readonly int ERROR_FAILED = -1,
        ERROR_NOT_SUPPORTED = -2,
        ERROR_NO_RESPONSE = -4,
        ERROR_BATTERY_LOW = -5,
        ERROR_BARCODE_DECODING_TIMEOUT = -6,
        ERROR_BARCODE_ERROR_USE_TIMEOUT = -7,
        ERROR_BARCODE_ERROR_ALREADY_OPENED = -8;

        /// <summary>
        /// Sequence values are spaced 100 apart, from 100 to 600, giving each request kind its own
        /// number.
        /// </summary>
        internal static readonly int SEQ_BARCODE_OPEN = 100,
        SEQ_BARCODE_CLOSE = 200,
        SEQ_BARCODE_GET_STATUS = 300,
        SEQ_BARCODE_SET_TRIGGER_ON = 400,
        SEQ_BARCODE_SET_TRIGGER_OFF = 500,
        SEQ_BARCODE_SET_PARAMETER = 600;

        /// <summary>
        /// These two values are strings, not integers, unlike the numeric codes above.
        /// </summary>
        internal static readonly string IntercharacterGapSizeEnumSix = "6",
        IntercharacterGapSizeEnumA = "10";
    }
}
