using System;
using System.Linq;

namespace SQLite
{
	/// <summary>
	/// Marks a column that holds the primary key of a row of ForeignType's table.
	/// CreateTable(true) declares it with REFERENCES and the OnDeleteAction.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property)]
	public class ForeignKeyAttribute : Attribute
	{
		public ForeignKeyAttribute(Type foreignType) => ForeignType = foreignType;

		public Type ForeignType { get; }

		public ForeignKeyAction OnDeleteAction { get; set; }
	}

	/// <summary>
	/// The table and primary key column a foreign key column refers to.
	/// </summary>
	public class ForeignKeyReference
	{
		public string TableName { get; set; }
		public string ColumnName { get; set; }
		public ForeignKeyAction OnDeleteAction { get; set; }

		internal string ToSql() => $" REFERENCES \"{TableName}\"(\"{ColumnName}\") ON DELETE "
			+ (OnDeleteAction == ForeignKeyAction.SetNull ? "SET NULL" : OnDeleteAction == ForeignKeyAction.SetDefault ? "SET DEFAULT" : OnDeleteAction == ForeignKeyAction.NoAction ? "NO ACTION" : OnDeleteAction.ToString().ToUpperInvariant());
	}

	public static class ForeignKeyExtensions
	{
		extension(TableMapping.Column column)
		{
			/// <summary>
			/// The reference declared by ForeignKeyAttribute on the column's property, or null.
			/// </summary>
			public ForeignKeyReference ForeignKeyReference
			{
				get
				{
					var attribute = (ForeignKeyAttribute)column.PropertyInfo?.GetCustomAttributes(typeof(ForeignKeyAttribute), true).FirstOrDefault();
					if (attribute == null)
						return null;
					var foreignMapping = new TableMapping(attribute.ForeignType);
					return new ForeignKeyReference { TableName = foreignMapping.TableName, ColumnName = foreignMapping.PK?.Name, OnDeleteAction = attribute.OnDeleteAction };
				}
			}
		}

		/// <summary>
		/// Creates or migrates the table of T. With foreignKeys true, a new table is first created with
		/// its ForeignKeyAttribute columns declared as references, so SQLite enforces them
		/// (PRAGMA foreign_keys=ON).
		/// </summary>
		public static CreateTableResult CreateTable<T>(this SQLiteConnection connection, bool foreignKeys)
		{
			TableMapping mapping = connection.GetMapping<T>();
			if (foreignKeys && mapping.Columns.Any(c => c.ForeignKeyReference != null) && connection.GetTableInfo(mapping.TableName).Count == 0)
			{
				var declarations = mapping.Columns.Select(c => Orm.SqlDecl(c, connection.StoreDateTimeAsTicks, connection.StoreTimeSpanAsTicks) + c.ForeignKeyReference?.ToSql());
				connection.Execute($"CREATE TABLE IF NOT EXISTS \"{mapping.TableName}\" ({string.Join(", ", declarations)})");
			}

			return connection.CreateTable<T>();
		}
	}
}
