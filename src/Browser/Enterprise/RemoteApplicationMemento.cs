/*
 * Stores a remote application's state as one flat row in the RemoteApplication table. Besides the
 * id, deletion flag, tile id and originator type name, it offers fixed banks of generic nullable
 * slots: 20 bools, 25 ints, 10 strings and 5 doubles. IsStateEqual compares only these slot banks.
 * Two mementos with different ids, Deleted, TileId or OriginatorTypeName therefore still count as
 * equal when every slot matches.
 */
using Calcium;
using Lanrabex.Data;
using SQLite;
using System.Reflection;

namespace Lanrabex.Browser.Enterprise
{
	[Obfuscation(Exclude = true, ApplyToMembers = true, Feature = "renaming")]
	[Table("RemoteApplication")]
	public class RemoteApplicationMemento : IDatabaseObject, IStateEquatable<RemoteApplicationMemento>, IStateEquatable
	{
		/// <summary>
		/// Table and key column names repeated as constants for code that builds queries against
		/// this table.
		/// </summary>
		internal const string TableName = "RemoteApplication";
		internal const string IdColumnName = "Id";

		[PrimaryKey, AutoIncrement]
		[Column(IdColumnName)]
		public int DatabaseId { get; set; }

		/// <summary>
		/// Only autoincrement assigns an id above zero, so a new object keeps 0 until inserted;
		/// [Ignore] keeps this out of the table.
		/// </summary>
		[Ignore]
		public bool ExistsInDatabase { get { return this.DatabaseId > 0; } }

		// The full name of the type that the memento can create
		public string OriginatorTypeName { get; set; }

		/// <summary>
		/// Any argument that is not a memento becomes null through as, and so compares unequal.
		/// </summary>
		bool IStateEquatable.IsStateEqual(object other)
		{
			var typedOther = other as RemoteApplicationMemento;
			return this.IsStateEqual(typedOther);
		}

		/// <summary>
		/// Nullable slots compare with lifted ==: null equals null, and null differs from every
		/// value. Strings compare by value.
		/// </summary>
		public bool IsStateEqual(RemoteApplicationMemento other)
		{
			if (other != null)
			{
				// Bool01 through Bool20, chained with && so the first differing slot ends the
				// comparison.
				var result =
					this.Bool01 == other.Bool01 && this.Bool02 == other.Bool02 && this.Bool03 == other.Bool03 && this.Bool04 == other.Bool04 &&
					this.Bool05 == other.Bool05 && this.Bool06 == other.Bool06 && this.Bool07 == other.Bool07 && this.Bool08 == other.Bool08 &&
					this.Bool09 == other.Bool09 && this.Bool10 == other.Bool10 && this.Bool11 == other.Bool11 && this.Bool12 == other.Bool12 &&
					this.Bool13 == other.Bool13 && this.Bool14 == other.Bool14 && this.Bool15 == other.Bool15 && this.Bool16 == other.Bool16 &&
					this.Bool17 == other.Bool17 && this.Bool18 == other.Bool18 && this.Bool19 == other.Bool19 && this.Bool20 == other.Bool20;

				// Int01 through Int25; later banks are only evaluated while result is still true.
				result = result &&
					this.Int01 == other.Int01 && this.Int02 == other.Int02 && this.Int03 == other.Int03 && this.Int04 == other.Int04 &&
					this.Int05 == other.Int05 && this.Int06 == other.Int06 && this.Int07 == other.Int07 && this.Int08 == other.Int08 &&
					this.Int09 == other.Int09 && this.Int10 == other.Int10 && this.Int11 == other.Int11 && this.Int12 == other.Int12 &&
					this.Int13 == other.Int13 && this.Int14 == other.Int14 && this.Int15 == other.Int15 && this.Int16 == other.Int16 &&
					this.Int17 == other.Int17 && this.Int18 == other.Int18 && this.Int19 == other.Int19 && this.Int20 == other.Int20 &&
					this.Int21 == other.Int21 && this.Int22 == other.Int22 && this.Int23 == other.Int23 && this.Int24 == other.Int24 && this.Int25 == other.Int25;

				// Double slots use ==, so a slot holding NaN makes even a memento compared with
				// itself unequal.
				result = result &&
					this.Double01 == other.Double01 && this.Double02 == other.Double02 && this.Double03 == other.Double03 && this.Double04 == other.Double04 && this.Double05 == other.Double05;

				// String01 through String10 close the comparison.
				return
					result &&
					this.String01 == other.String01 && this.String02 == other.String02 && this.String03 == other.String03 && this.String04 == other.String04 && this.String05 == other.String05 &&
					this.String06 == other.String06 && this.String07 == other.String07 && this.String08 == other.String08 && this.String09 == other.String09 && this.String10 == other.String10;
			}

			// A null other is never equal.
			return false;
		}

		/// <summary>
		/// Backs the Deleted and TileId properties of RemoteApplicationBase; neither is part of
		/// IsStateEqual.
		/// </summary>
		public bool Deleted { get; set; }
		public string TileId { get; set; }

		/// <summary>
		/// Nullable so that null is stored and compared separately from false.
		/// </summary>
		public bool? Bool01 { get; set; }
		public bool? Bool02 { get; set; }
		public bool? Bool03 { get; set; }
		public bool? Bool04 { get; set; }
		public bool? Bool05 { get; set; }

		public bool? Bool06 { get; set; }
		public bool? Bool07 { get; set; }
		public bool? Bool08 { get; set; }
		public bool? Bool09 { get; set; }
		public bool? Bool10 { get; set; }

		public bool? Bool11 { get; set; }
		public bool? Bool12 { get; set; }
		public bool? Bool13 { get; set; }
		public bool? Bool14 { get; set; }
		public bool? Bool15 { get; set; }

		public bool? Bool16 { get; set; }
		public bool? Bool17 { get; set; }
		public bool? Bool18 { get; set; }
		public bool? Bool19 { get; set; }
		public bool? Bool20 { get; set; }

		/// <summary>
		/// Int01 to Int25, each nullable, so null stays distinct from 0.
		/// </summary>
		public int? Int01 { get; set; }
		public int? Int02 { get; set; }
		public int? Int03 { get; set; }
		public int? Int04 { get; set; }
		public int? Int05 { get; set; }

		public int? Int06 { get; set; }
		public int? Int07 { get; set; }
		public int? Int08 { get; set; }
		public int? Int09 { get; set; }
		public int? Int10 { get; set; }

		public int? Int11 { get; set; }
		public int? Int12 { get; set; }
		public int? Int13 { get; set; }
		public int? Int14 { get; set; }
		public int? Int15 { get; set; }

		public int? Int16 { get; set; }
		public int? Int17 { get; set; }
		public int? Int18 { get; set; }
		public int? Int19 { get; set; }
		public int? Int20 { get; set; }

		public int? Int21 { get; set; }
		public int? Int22 { get; set; }
		public int? Int23 { get; set; }
		public int? Int24 { get; set; }
		public int? Int25 { get; set; }

		/// <summary>
		/// String01 to String10; null and an empty string compare unequal.
		/// </summary>
		public string String01 { get; set; }
		public string String02 { get; set; }
		public string String03 { get; set; }
		public string String04 { get; set; }
		public string String05 { get; set; }

		public string String06 { get; set; }
		public string String07 { get; set; }
		public string String08 { get; set; }
		public string String09 { get; set; }
		public string String10 { get; set; }

		/// <summary>
		/// Double01 to Double05, compared exactly rather than within a tolerance.
		/// </summary>
		public double? Double01 { get; set; }
		public double? Double02 { get; set; }
		public double? Double03 { get; set; }
		public double? Double04 { get; set; }
		public double? Double05 { get; set; }
	}
}
