/*
 * Stores one setting as a SQLite row keyed by Id, with a separate nullable column for each
 * supported value kind. SetProperty chooses a column from the runtime type of the value and
 * records the choice in PropertyIndex. GetValue uses PropertyIndex to read the same column back.
 * Types with no column of their own are serialized into BlobValue using the store's shared binary
 * serializer.
 */
using System;
using System.Reflection;
using SQLite;

namespace Lanrabex.SettingsModel
{
    [Serializable]
    [Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
    public class StorageSetting
    {
        /// <summary>
        /// These numbers are saved in each row's PropertyIndex, so changing one would make existing
        /// rows read from the wrong column. BooleanValue has no column of its own and reuses
        /// IntValue.
        /// </summary>
        internal static class PropertyIndexes
        {
            internal const int IntValue = 1;
            internal const int StringValue = 2;
            internal const int FloatValue = 3;
            internal const int BlobValue = 4;
            internal const int DateTimeValue = 5;
            internal const int BooleanValue = 7;
            internal const int DecimalValue = 8;
            internal const int CharValue = 9;
            internal const int BigIntValue = 10;
            internal const int GuidValue = 11;
        }

        /// <summary>
        /// The settings key; SqliteSettingsStore passes it straight to Find and Delete.
        /// </summary>
        [PrimaryKey]
        public string Id { get; set; }

        public int? IntValue { get; set; }

        public string StringValue { get; set; }

        public double? FloatValue { get; set; }

        public byte[] BlobValue { get; set; }

        public DateTime? DateTimeValue { get; set; }

        public decimal? DecimalValue { get; set; }

        public byte? BigIntValue { get; set; }
        public Guid? GuidValue { get; set; }

        // User for quick value comparison and retireval:
        public int PropertyIndex { get; set; }

        /// <summary>
        /// Booleans are rebuilt from IntValue, where any non-zero value counts as true: IntValue 1
        /// with PropertyIndex 7 gives true, and IntValue null gives null. Indexes that have no case
        /// give null.
        /// </summary>
        internal object GetValue()
        {
            switch (PropertyIndex)
            {
                case PropertyIndexes.IntValue:
                    return IntValue;

                case PropertyIndexes.BigIntValue:
                    return BigIntValue;

                case PropertyIndexes.FloatValue:
                    return FloatValue;

                case PropertyIndexes.StringValue:
                    return StringValue;

                case PropertyIndexes.BlobValue:
                    return BlobValue;

                case PropertyIndexes.DateTimeValue:
                    return DateTimeValue;


                case PropertyIndexes.BooleanValue:
                    return IntValue == null ? null : (object)(IntValue.Value != 0);

                case PropertyIndexes.GuidValue:
                    return GuidValue;

                case PropertyIndexes.DecimalValue:
                    return DecimalValue;

                default:
                    return null;
            }
        }

        /// <summary>
        /// The value must not be null, because GetType would throw; SqliteSettingsStore.SetValue
        /// removes the key instead of calling this for null.
        /// </summary>
        internal void SetProperty(object value)
        {
            var type = value.GetType();
            var typeCode = Type.GetTypeCode(type);
            var isStructPrimitiveType = true;
            switch (typeCode)
            {
                case TypeCode.Boolean:
                    var b = (bool)value;
                    IntValue = (b == true) ? 1 : 0;
                    PropertyIndex = PropertyIndexes.BooleanValue;
                    break;

                case TypeCode.String:
                    StringValue = (string)value;
                    PropertyIndex = PropertyIndexes.StringValue;
                    break;

                // Int16 is widened into IntValue, so a stored (short)5 reads back as int 5.
                case TypeCode.Int16:
                case TypeCode.Int32:
                    IntValue = Convert.ToInt32(value);
                    PropertyIndex = PropertyIndexes.IntValue;
                    break;

                case TypeCode.Double:
                    FloatValue = (double)value;
                    PropertyIndex = PropertyIndexes.FloatValue;
                    break;

                case TypeCode.DateTime:
                    DateTimeValue = (DateTime)value;
                    PropertyIndex = PropertyIndexes.DateTimeValue;
                    break;

                case TypeCode.Decimal:
                    DecimalValue = (decimal)value;
                    PropertyIndex = PropertyIndexes.DecimalValue;
                    break;

                // Other TypeCodes, for example Int64, Single or Byte, continue to the checks below
                // and end up serialized, so GetValue returns their bytes and not the original
                // value.
                default:
                    isStructPrimitiveType = false;
                    break;
            }

            if (isStructPrimitiveType)
                return;

            // Nullable bool:

            if (type == typeof(bool?))
            {
                var nullableBool = (bool?)value;
                IntValue = (nullableBool.HasValue) ? ((nullableBool.Value) ? 1 : 0) : (int?)null;
                PropertyIndex = PropertyIndexes.BooleanValue;
                return;
            }

            if (type == typeof(byte[]))
            {
                BlobValue = (byte[])value;
                PropertyIndex = PropertyIndexes.BlobValue;
                return;
            }

            if (type == typeof(DateTime?))
            {
                DateTimeValue = (DateTime?)value;
                PropertyIndex = PropertyIndexes.DateTimeValue;
                return;
            }

            // Guid has TypeCode.Object, so it is handled by the type checks here instead of the
            // switch.
            if (type == typeof(Guid))
            {
                GuidValue = (Guid)value;
                PropertyIndex = PropertyIndexes.GuidValue;
                return;
            }
            if (type == typeof(Guid?))
            {
                GuidValue = (Guid?)value;
                PropertyIndex = PropertyIndexes.GuidValue;
                return;
            }

            // Serialize to BLOB for more complex value types:

            var bytes = SqliteSettingsStore.BinarySerializer.Serialize(value);
            BlobValue = bytes;
            PropertyIndex = PropertyIndexes.BlobValue;
        }
    }
}
