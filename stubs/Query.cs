// Replaces the maker's framework here: its stored queries (ZZSQLStatement, ZZQLite) and the rows a
// search returns (Wxf), written anew. A query's definition is a row of the table ZZSQL.
using System;
using System.Collections.Generic;
using System.Linq;
using Dot.StreamObject;
using Ixlelin.Framework.UI;

namespace Ixlelin.Framework.Business
{
	/// <summary>Loads the definition of a stored query into oZZQLite; Restrict caps its rows (0: all).</summary>
	public class ZZSQLStatement
	{
		public StreamContext Trans { get; set; }
		public string UID_CODE { get; set; } = "";
		public string ZZLiveBlock { get; set; } = "";
		public int Restrict { get; set; }
		public ZZQLite oZZQLite { get; private set; }

		public void Process(string usqlCode)
		{
			QueryText q = new QueryText();
			q.Text = "SELECT COLUMNS, FROM_CLAUSE, ORDER_CLAUSE FROM ZZSQL WHERE USQL_CODE = " + q.Add(usqlCode);
			VContexts def = Trans.Rows(q).FirstOrDefault();
			if (def == null) { throw new ArgumentException("No query " + usqlCode); }
			oZZQLite = new ZZQLite(def.getValue("COLUMNS"), def.getValue("FROM_CLAUSE"), def.getValue("ORDER_CLAUSE")) { Limit = Restrict };
		}
	}

	/// <summary>A stored query: its columns (TABLE.COLUMN [AS NAME], ;-separated), the where clauses added, and its SQL.</summary>
	public class ZZQLite
	{
		private readonly string _From, _Order;
		private readonly List<string> _Where = new List<string>();
		private readonly QueryText _Query = new QueryText();
		internal int Limit, Offset;
		public List<AttributeMapping> AttributeMappings { get; } = new List<AttributeMapping>();
		public QueryText SQLStatement { get { return _Query; } }

		internal ZZQLite(string columns, string from, string order)
		{
			_From = from; _Order = order;
			foreach (string entry in columns.Split(';').Select(c => c.Trim()).Where(c => c != ""))
			{
				string[] parts = entry.Split(new[] { " AS ", " as " }, StringSplitOptions.None);
				string[] tc = parts[0].Trim().Split('.');
				AttributeMappings.Add(new AttributeMapping { TableName = tc[0], ColumnName = tc[1], Name = parts.Length > 1 ? parts[1].Trim() : tc[1] });
			}
		}

		/// <summary>The SQL of a column the query has, named TABLE.COLUMN or by its name; else null.</summary>
		private string Column(string name)
		{
			name = (name ?? "").Trim();
			AttributeMapping m = AttributeMappings.FirstOrDefault(a => string.Equals(a.TableName + "." + a.ColumnName, name, StringComparison.OrdinalIgnoreCase))
				?? AttributeMappings.FirstOrDefault(a => string.Equals(a.Name, name, StringComparison.OrdinalIgnoreCase));
			return m == null ? null : "\"" + m.TableName + "\".\"" + m.ColumnName + "\"";
		}

		/// <summary>The column (kind "") or any of the ;-separated columns (kind ZZLOOKUP_ANY_COLUMN) contains the text.</summary>
		public void AddXWhereClause(string kind, string columns, string text)
		{
			if (string.IsNullOrEmpty(columns) || string.IsNullOrEmpty(text)) { return; }
			IEnumerable<string> names = kind == "ZZLOOKUP_ANY_COLUMN" ? columns.Split(';') : new[] { columns };
			string pattern = QueryText.Contains(text);
			List<string> terms = names.Select(Column).Where(c => c != null).Select(c => c + " LIKE " + _Query.Add(pattern) + " ESCAPE '\\'").ToList();
			if (terms.Count > 0) { _Where.Add("(" + string.Join(" OR ", terms) + ")"); }
		}

		internal void AddEquals(string table, string column, string value)
		{
			string col = Column(table + "." + column);
			if (col != null && !string.IsNullOrEmpty(value)) { _Where.Add(col + " = " + _Query.Add(value)); }
		}

		public void Make()
		{
			_Query.Text = "SELECT " + string.Join(", ", AttributeMappings.Select(m => "\"" + m.TableName + "\".\"" + m.ColumnName + "\"")) + " FROM " + _From
				+ (_Where.Count > 0 ? " WHERE " + string.Join(" AND ", _Where) : "")
				+ (_Order != "" ? " ORDER BY " + _Order : "")
				+ (Limit > 0 || Offset > 0 ? " LIMIT " + (Limit > 0 ? Limit : -1) + " OFFSET " + Offset : "");
		}
	}

	/// <summary>A row of a Wxf: values by column name, and its primary key as PK_DATA.</summary>
	public class WxfRow : Dictionary<string, object>
	{
		public string PK_DATA = "";
	}

	/// <summary>The rows a search returns: declare the columns, then AddNew, set values and PK_DATA, Update.</summary>
	public class Wxf
	{
		private WxfRow _Row = new WxfRow();
		public List<AttributeMapping> Columns { get; } = new List<AttributeMapping>();
		public List<WxfRow> Rows { get; } = new List<WxfRow>();

		public void XDeclareStart() { Columns.Clear(); Rows.Clear(); }
		public void XDeclare(AttributeMapping mapping) { Columns.Add(mapping); }
		public void XDeclareFinal() { }
		public void AddNew() { _Row = new WxfRow(); }
		public object this[string name] { get { object v; return _Row.TryGetValue(name, out v) ? v : ""; } set { _Row[name] = value; } }
		public string PK_DATA { get { return _Row.PK_DATA; } set { _Row.PK_DATA = value; } }
		public void Update() { Rows.Add(_Row); }
	}
}
