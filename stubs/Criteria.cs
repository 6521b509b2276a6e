// Replaces the maker's framework here: the criteria, conditions, query rows and trace of its data
// layer (Dot.StreamObject), written anew over SQLite.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Dot.StreamObject
{
	/// <summary>What to read of an entity type: conditions ANDed, an order, and Top rows (0: all).</summary>
	public class CriteriaRetrieve
	{
		internal readonly Type EntityType;
		private readonly List<Condition> _Conditions = new List<Condition>();
		private readonly List<KeyValuePair<string, bool>> _Order = new List<KeyValuePair<string, bool>>();
		public int Top { get; set; }

		public CriteriaRetrieve(Type entityType) { EntityType = entityType; }

		public Condition NewCondition() { Condition c = new Condition(); _Conditions.Add(c); return c; }

		public void OrderBy(string column, bool ascending) { _Order.Add(new KeyValuePair<string, bool>(column, ascending)); }

		internal string Where(StreamContext trans, string table, QueryText q)
		{
			return string.Join(" AND ", _Conditions.Select(c => c.Sql(trans, table, q)).Where(s => s != ""));
		}

		internal string Order(StreamContext trans, string table)
		{
			return string.Join(", ", _Order.Select(o => new { Column = trans.Column(table, o.Key), Ascending = o.Value })
				.Where(o => o.Column != null).Select(o => o.Column + (o.Ascending ? " ASC" : " DESC")));
		}
	}

	/// <summary>Terms ANDed; the children of one condition form one OR group, ANDed with its terms.</summary>
	public class Condition
	{
		private readonly List<Func<StreamContext, string, QueryText, string>> _Terms = new List<Func<StreamContext, string, QueryText, string>>();
		private readonly List<Condition> _Children = new List<Condition>();

		private void Term(string column, string op, object value, string tail)
		{
			_Terms.Add((trans, table, q) =>
			{
				string col = trans.Column(table, column);
				return col == null ? "" : col + " " + op + " " + q.Add(value) + tail;
			});
		}

		public void Equals(string column, object value) { Term(column, "=", value, ""); }
		public void GreaterThan(string column, object value) { Term(column, ">", value, ""); }
		public void LessThan(string column, object value) { Term(column, "<", value, ""); }

		/// <summary>The column contains the text (as the database compares); an empty column is ignored.</summary>
		public void Expression(string column, string text)
		{
			Term(column, "LIKE", QueryText.Contains(text), " ESCAPE '\\'");
		}

		public Condition NewCondition() { Condition c = new Condition(); _Children.Add(c); return c; }

		internal string Sql(StreamContext trans, string table, QueryText q)
		{
			List<string> parts = _Terms.Select(t => t(trans, table, q)).Where(s => s != "").ToList();
			List<string> any = _Children.Select(c => c.Sql(trans, table, q)).Where(s => s != "").ToList();
			if (any.Count > 0) { parts.Add("(" + string.Join(" OR ", any) + ")"); }
			return parts.Count == 0 ? "" : "(" + string.Join(" AND ", parts) + ")";
		}
	}

	/// <summary>The rows of a query text, read one at a time; at most Top of them (0: all).</summary>
	public class QueryRows
	{
		private readonly StreamContext _Trans;
		private List<object[]> _Rows = new List<object[]>();
		private int _Index;
		public QueryText CommandText { get; set; }
		public int Top { get; set; }

		public QueryRows(StreamContext trans) { _Trans = trans; }

		public void Open() { _Rows = _Trans.Query(CommandText, Top); _Index = 0; }
		public bool EOF { get { return _Index >= _Rows.Count; } }
		public object this[int column] { get { return _Rows[_Index][column]; } }
		public void MoveNext() { _Index++; }
		public void Close() { _Rows = new List<object[]>(); }
	}

	/// <summary>Writes to standard error: Debug only while IXLELIN_DEBUG_LOG is set, Error always.</summary>
	public static class ZZTrace
	{
		public static bool IXLELIN_DEBUG_LOG;
		public static void Debug(string file, string text) { if (IXLELIN_DEBUG_LOG) { Console.Error.WriteLine(file + ": " + text); } }
		public static void Error(string file, string text) { Console.Error.WriteLine(file + ": " + text); }
		public static void Error(string file, Exception e) { Console.Error.WriteLine(file + ": " + e); }
	}
}
