// Replaces the maker's framework here: its data layer (Dot.StreamObject), written anew over one
// SQLite file through Mono's Mono.Data.Sqlite in place of SQL Server. Values always go in as
// parameters; a column name is used only when the table really has that column.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Mono.Data.Sqlite;
using Ixlelin.Framework.UI;

namespace Dot.StreamObject
{
	/// <summary>Maps an entity property, or a query column, to TableName.ColumnName; Name is the column's name in a query.</summary>
	[AttributeUsage(AttributeTargets.Property)]
	public class AttributeMapping : Attribute
	{
		public string TableName { get; set; } = "";
		public string ColumnName { get; set; } = "";
		public string Name { get; set; } = "";
	}

	/// <summary>A row; Verified when it was read from or written to the database.</summary>
	public class EntityObject
	{
		public bool Verified { get; set; }
	}

	/// <summary>A SQL text and the values of its parameters @p0, @p1, ...</summary>
	public class QueryText
	{
		public string Text = "";
		public readonly List<object> Parameters = new List<object>();
		public string Add(object value) { Parameters.Add(value); return "@p" + (Parameters.Count - 1); }
		public static implicit operator QueryText(string text) { return new QueryText { Text = text }; }
		/// <summary>The LIKE pattern (with ESCAPE '\') of a text contained anywhere.</summary>
		internal static string Contains(string text) { return "%" + (text ?? "").Replace("\\", "\\\\").Replace("%", "\\%").Replace("_", "\\_") + "%"; }
	}

	public class StreamContext
	{
		private readonly string _ConnectionString;
		private SqliteConnection _Connection;
		private SqliteTransaction _Transaction;
		private readonly Dictionary<string, List<KeyValuePair<string, bool>>> _Tables = new Dictionary<string, List<KeyValuePair<string, bool>>>(StringComparer.OrdinalIgnoreCase);

		/// <summary>True: all work of this context is one transaction, until Commit or RollBack.</summary>
		public bool Writeable { get; set; }

		public StreamContext(string dbName)
		{
			ConnectionStringSettings cs = ConfigurationManager.ConnectionStrings[dbName ?? ""];
			if (cs == null) { throw new ArgumentException("No connection string named '" + dbName + "'"); }
			_ConnectionString = cs.ConnectionString;
		}

		public void Commit() { if (_Transaction != null) { _Transaction.Commit(); _Transaction = _Connection.BeginTransaction(); } }
		public void RollBack() { if (_Transaction != null) { _Transaction.Rollback(); _Transaction = _Connection.BeginTransaction(); } }
		public void Close()
		{
			if (_Transaction != null) { _Transaction.Rollback(); _Transaction = null; }
			if (_Connection != null) { _Connection.Close(); _Connection = null; }
		}

		private T Run<T>(QueryText query, Func<SqliteCommand, T> work)
		{
			if (_Connection == null)
			{
				_Connection = new SqliteConnection(_ConnectionString);
				_Connection.Open();
				if (Writeable) { _Transaction = _Connection.BeginTransaction(); }
			}
			try
			{
				using (SqliteCommand cmd = _Connection.CreateCommand())
				{
					cmd.Transaction = _Transaction;
					cmd.CommandText = query.Text;
					for (int i = 0; i < query.Parameters.Count; i++) { cmd.Parameters.AddWithValue("@p" + i, ToDb(query.Parameters[i])); }
					return work(cmd);
				}
			}
			finally
			{
				if (!Writeable) { Close(); }
			}
		}

		private static object ToDb(object value)
		{
			if (value == null) { return DBNull.Value; }
			if (value is DateTime) { DateTime d = (DateTime)value; return d == DateTime.MinValue ? (object)DBNull.Value : d.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture); }
			return value;
		}

		private List<T> Read<T>(QueryText query, int top, Func<SqliteDataReader, T> row)
		{
			return Run(query, cmd =>
			{
				List<T> rows = new List<T>();
				using (SqliteDataReader r = cmd.ExecuteReader())
				{
					while ((top <= 0 || rows.Count < top) && r.Read()) { rows.Add(row(r)); }
				}
				return rows;
			});
		}

		/// <summary>The rows of a query, at most top of them (0: all); NULL reads as "".</summary>
		internal List<object[]> Query(QueryText query, int top)
		{
			return Read(query, top, r => Enumerable.Range(0, r.FieldCount).Select(i => r.IsDBNull(i) ? "" : r.GetValue(i)).ToArray());
		}

		/// <summary>The rows of a query, each as column name = value.</summary>
		internal List<VContexts> Rows(QueryText query)
		{
			return Read(query, 0, r =>
			{
				VContexts row = new VContexts();
				for (int i = 0; i < r.FieldCount; i++) { row[r.GetName(i)] = r.IsDBNull(i) ? "" : Convert.ToString(r.GetValue(i), CultureInfo.InvariantCulture); }
				return row;
			});
		}

		internal int Execute(QueryText query) { return Run(query, cmd => cmd.ExecuteNonQuery()); }

		/// <summary>The columns of a table or view (name, in the primary key), empty when there is none.</summary>
		internal List<KeyValuePair<string, bool>> Columns(string table)
		{
			List<KeyValuePair<string, bool>> cols;
			if (!_Tables.TryGetValue(table ?? "", out cols))
			{
				QueryText q = new QueryText();
				q.Text = "SELECT name, pk FROM pragma_table_info(" + q.Add(table ?? "") + ")";
				cols = Query(q, 0).Select(r => new KeyValuePair<string, bool>((string)r[0], Convert.ToInt64(r[1]) > 0)).ToList();
				_Tables[table ?? ""] = cols;
			}
			return cols;
		}

		/// <summary>"TABLE"."COLUMN" when the table has that column (a prefix TABLE. must name the table), else null.</summary>
		internal string Column(string table, string column)
		{
			column = (column ?? "").Trim();
			int dot = column.IndexOf('.');
			if (dot >= 0)
			{
				if (!string.Equals(column.Substring(0, dot), table, StringComparison.OrdinalIgnoreCase)) { return null; }
				column = column.Substring(dot + 1);
			}
			foreach (KeyValuePair<string, bool> c in Columns(table))
			{
				if (string.Equals(c.Key, column, StringComparison.OrdinalIgnoreCase)) { return "\"" + table + "\".\"" + c.Key + "\""; }
			}
			return null;
		}

		private class Mapped { public PropertyInfo Property; public string Column; public bool Key; }

		private List<Mapped> Mapping(Type type, out string table)
		{
			table = "";
			List<Mapped> list = new List<Mapped>();
			foreach (PropertyInfo p in type.GetProperties())
			{
				AttributeMapping m = (AttributeMapping)Attribute.GetCustomAttribute(p, typeof(AttributeMapping));
				if (m == null) { continue; }
				if (table == "") { table = m.TableName; }
				if (!string.Equals(m.TableName, table, StringComparison.OrdinalIgnoreCase)) { continue; }
				foreach (KeyValuePair<string, bool> c in Columns(table))
				{
					if (string.Equals(c.Key, m.ColumnName, StringComparison.OrdinalIgnoreCase)) { list.Add(new Mapped { Property = p, Column = c.Key, Key = c.Value }); }
				}
			}
			return list;
		}

		private static object FromDb(object value, Type type)
		{
			if (type == typeof(string)) { return Convert.ToString(value, CultureInfo.InvariantCulture); }
			if (type == typeof(DateTime))
			{
				if (value is DateTime) { return value; }
				DateTime d;
				return DateTime.TryParse(Convert.ToString(value, CultureInfo.InvariantCulture), CultureInfo.InvariantCulture, DateTimeStyles.None, out d) ? d : DateTime.MinValue;
			}
			if (value is string && (string)value == "") { return Activator.CreateInstance(type); }
			return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
		}

		private List<EntityObject> Select(Type type, Func<string, QueryText, string> where, Func<string, string> order, int top)
		{
			string table;
			List<Mapped> map = Mapping(type, out table);
			QueryText q = new QueryText();
			string condition = where(table, q), orderBy = order(table);
			q.Text = "SELECT " + string.Join(", ", map.Select(m => "\"" + m.Column + "\"")) + " FROM \"" + table + "\""
				+ (condition != "" ? " WHERE " + condition : "") + (orderBy != "" ? " ORDER BY " + orderBy : "")
				+ (top > 0 ? " LIMIT " + top : "");
			List<EntityObject> result = new List<EntityObject>();
			foreach (object[] row in Query(q, 0))
			{
				EntityObject e = (EntityObject)Activator.CreateInstance(type);
				for (int i = 0; i < map.Count; i++) { map[i].Property.SetValue(e, FromDb(row[i], map[i].Property.PropertyType)); }
				e.Verified = true;
				result.Add(e);
			}
			return result;
		}

		public List<EntityObject> RetrieveEntitys(CriteriaRetrieve criteria)
		{
			return Select(criteria.EntityType, (table, q) => criteria.Where(this, table, q), table => criteria.Order(this, table), criteria.Top);
		}

		public List<T> RetrieveEntitys<T>(CriteriaRetrieve criteria) where T : EntityObject
		{
			return RetrieveEntitys(criteria).Cast<T>().ToList();
		}

		/// <summary>The first row that the criteria find, or null.</summary>
		public EntityObject RetrieveEntity(CriteriaRetrieve criteria)
		{
			criteria.Top = 1;
			return RetrieveEntitys(criteria).FirstOrDefault();
		}

		private string KeyWhere(List<Mapped> map, EntityObject entity, QueryText q)
		{
			return string.Join(" AND ", map.Where(m => m.Key).Select(m => "\"" + m.Column + "\" = " + q.Add(m.Property.GetValue(entity))));
		}

		/// <summary>Reads the row with the entity's primary key into it; Verified tells whether there was one.</summary>
		public void RetrieveEntity(EntityObject entity)
		{
			string table;
			List<Mapped> map = Mapping(entity.GetType(), out table);
			EntityObject found = Select(entity.GetType(), (t, q) => KeyWhere(map, entity, q), t => "", 1).FirstOrDefault();
			entity.Verified = found != null;
			if (found != null) { foreach (Mapped m in map) { m.Property.SetValue(entity, m.Property.GetValue(found)); } }
		}

		/// <summary>Inserts the entity when it is not Verified, else updates its row by the primary key.</summary>
		public void SaveChanges(EntityObject entity)
		{
			string table;
			List<Mapped> map = Mapping(entity.GetType(), out table);
			QueryText q = new QueryText();
			if (!entity.Verified)
			{
				q.Text = "INSERT INTO \"" + table + "\" (" + string.Join(", ", map.Select(m => "\"" + m.Column + "\"")) + ") VALUES ("
					+ string.Join(", ", map.Select(m => q.Add(m.Property.GetValue(entity)))) + ")";
			}
			else
			{
				string set = string.Join(", ", map.Where(m => !m.Key).Select(m => "\"" + m.Column + "\" = " + q.Add(m.Property.GetValue(entity))));
				q.Text = "UPDATE \"" + table + "\" SET " + set + " WHERE " + KeyWhere(map, entity, q);
			}
			Execute(q);
			entity.Verified = true;
		}

		public void DeleteEntity(EntityObject entity)
		{
			string table;
			List<Mapped> map = Mapping(entity.GetType(), out table);
			QueryText q = new QueryText();
			q.Text = "DELETE FROM \"" + table + "\" WHERE " + KeyWhere(map, entity, q);
			Execute(q);
			entity.Verified = false;
		}
	}
}
