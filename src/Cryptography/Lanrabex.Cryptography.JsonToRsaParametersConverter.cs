/*
 * Converts RSA key parameters to and from a small JSON text in which each parameter is a base64
 * string. ToJsonString builds the text by concatenation and writes either modulus and exponent
 * alone or all eight fields. FromJsonString reads each field back with a regular expression, not a
 * JSON parser. A field that is missing or written as null comes back as a null array, so
 * public-only text yields parameters with no private parts.
 */
using System;
using System.Security.Cryptography;
using System.Text.RegularExpressions;

namespace Lanrabex.Cryptography
{
    internal class JsonToRsaParametersConverter
    {
        /// <summary>
        /// The {0} slot takes the field name. Only a quoted value matches, so a missing field or
        /// "d": null fails to match. The quotes around the name stop "d" from matching "dp" or
        /// "dq".
        /// </summary>
        private static readonly string jsonValuePattern = ".*?\"{0}\":\\s*\"(?<value>[^\"]*)\".*";

        internal static RSAParameters FromJsonString(string jsonString)
        {
            var parameters = new RSAParameters()
            {
                Modulus = GetBytes(jsonString, "modulus"),
                Exponent = GetBytes(jsonString, "exponent"),
                P = GetBytes(jsonString, "p"),
                Q = GetBytes(jsonString, "q"),
                DP = GetBytes(jsonString, "dp"),
                DQ = GetBytes(jsonString, "dq"),
                InverseQ = GetBytes(jsonString, "inverseQ"),
                D = GetBytes(jsonString, "d")
            };
            return parameters;
        }

        private static byte[] GetBytes(string json, string field)
        {
            string value = GetValue(json, field, false);

            // Empty covers a missing field, an unquoted null and an empty quoted value, and all
            // three give null rather than a zero-length array.
            if (string.IsNullOrWhiteSpace(value))
            {
                return null;
            }
            else
            {
                return Convert.FromBase64String(value);
            }
        }

        private static string GetValue(string json, string field, bool raiseExceptionIfNotPresent)
        {
            var pattern = string.Format(jsonValuePattern, field);
            // IgnoreCase lets "Modulus" match modulus. The field name goes into the pattern
            // unescaped, so it must stay plain letters, as every name passed here is.
            var match = Regex.Match(json, pattern, RegexOptions.CultureInvariant | RegexOptions.IgnoreCase | RegexOptions.Multiline);
            if (!match.Success)
            {
                if (raiseExceptionIfNotPresent)
                {
                    throw new Exception("JSON does not contain field " + field);
                }
                return string.Empty;
            }
            return match.Groups["value"].Value;
        }

        internal static string ToJsonString(RSAParameters parameters, bool excludePrivateKeyValues)
        {
            string jsonString;
            if (excludePrivateKeyValues)
            {
                jsonString =
    "{ \"modulus\": " + GetParameterString(parameters.Modulus) + ", " +
    "\"exponent\": " + GetParameterString(parameters.Exponent) + " }";
            }
            else
            {
                jsonString =
    "{ \"modulus\": " + GetParameterString(parameters.Modulus) + ",\r\n" +
    "\"exponent\": " + GetParameterString(parameters.Exponent) + ",\r\n" +
    "\"p\": " + GetParameterString(parameters.P) + ",\r\n" +
    "\"q\": " + GetParameterString(parameters.Q) + ",\r\n" +
    "\"dp\": " + GetParameterString(parameters.DP) + ",\r\n" +
    "\"dq\": " + GetParameterString(parameters.DQ) + ",\r\n" +
    "\"inverseQ\": " + GetParameterString(parameters.InverseQ) + ",\r\n" +
    "\"d\": " + GetParameterString(parameters.D) + "\r\n}";
            }
            return jsonString;
        }

        private static string GetParameterString(byte[] value)
        {
            if (value == null)
            {
                // This is written without quotes, so the reader's quoted-value pattern skips it
                // and null is restored on the way back.
                return "null";
            }
            else
            {
                return "\"" + Convert.ToBase64String(value) + "\"";
            }
        }
    }
}
