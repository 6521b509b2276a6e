// Replaces the maker's framework here: the grid of its web UI (WebCellsPanel), written anew: one page
// of a stored query's rows, filtered by the where clauses added; a row click posts PICKUP with its PK_DATA.
using System;
using System.Collections.Generic;
using System.IO;
using System.Web;
using Dot.StreamObject;
using Ixlelin.Framework.Business;

namespace Ixlelin.Framework.UI
{
	public class WebCellsPanel
	{
		private readonly List<Action<ZZQLite>> _Clauses = new List<Action<ZZQLite>>();
		private readonly Wxf _Wxf = new Wxf();
		private int _Count;

		public string ZZMUKI_EDITION = "", Name = "", UID_CODE = "", USQL_CODE = "", STATUS_CODE = "", DbName = "";
		public string VIEW_STATUS_CODE = "", VIEW_STAGEU_CODE = "", ZZEventArgs = "", Pointer_Value = "";
		public bool IsRender, WxfLook_Up;
		public int PageSize;
		public StreamContext Trans;
		/// <summary>The grid's own state across posts: PAGE.</summary>
		public VContexts VIEW_STATUS = new VContexts();

		private string PageField { get { return Name + "_PAGE"; } }
		private int Pages { get { return Math.Max(1, (_Count + PageSize - 1) / PageSize); } }

		public void OnInit(HttpContext ctx)
		{
			string page = ctx.Request[PageField];
			if (!string.IsNullOrEmpty(page)) { VIEW_STATUS["PAGE"] = page; }
		}

		/// <summary>Only rows whose table.column equals value; an empty value adds nothing.</summary>
		public void AddSimpleWhereClause(string table, string column, string value) { _Clauses.Add(q => q.AddEquals(table, column, value)); }

		public void AddXWhereClause(string kind, string columns, string text) { _Clauses.Add(q => q.AddXWhereClause(kind, columns, text)); }

		/// <summary>Reads the current page (clamped to the pages there are) of the query's rows.</summary>
		public void Process()
		{
			ZZSQLStatement statement = new ZZSQLStatement { Trans = Trans, UID_CODE = UID_CODE };
			statement.Process(USQL_CODE);
			ZZQLite query = statement.oZZQLite;
			foreach (Action<ZZQLite> clause in _Clauses) { clause(query); }
			query.Make();
			QueryText count = new QueryText { Text = "SELECT COUNT(*) FROM (" + query.SQLStatement.Text + ")" };
			count.Parameters.AddRange(query.SQLStatement.Parameters);
			_Count = Convert.ToInt32(Trans.Query(count, 1)[0][0]);
			int page = Math.Min(Math.Max(VIEW_STATUS.getInteger("PAGE"), 1), Pages);
			VIEW_STATUS["PAGE"] = page.ToString();
			query.Limit = PageSize;
			query.Offset = (page - 1) * PageSize;
			query.Make();

			QueryRows rows = new QueryRows(Trans) { CommandText = query.SQLStatement };
			rows.Open();
			ZZCOLUMN column = new ZZCOLUMN { Trans = Trans };
			_Wxf.XDeclareStart();
			foreach (AttributeMapping m in query.AttributeMappings) { _Wxf.XDeclare(m); }
			_Wxf.XDeclareFinal();
			while (!rows.EOF)
			{
				_Wxf.AddNew();
				string pk = "";
				for (int i = 0; i < query.AttributeMappings.Count; i++)
				{
					AttributeMapping m = query.AttributeMappings[i];
					_Wxf[m.Name] = rows[i];
					column.getDefault(m.TableName, m.ColumnName);
					if (column.PK_COLUMN_BIT) { pk += (pk != "" ? "|" : "") + ZZGeneral.Base64Encoder(m.ColumnName + "=" + rows[i]); }
				}
				_Wxf.PK_DATA = pk;
				_Wxf.Update();
				rows.MoveNext();
			}
			rows.Close();
		}

		internal void Render(TextWriter w, string status)
		{
			bool pick = AComponent.InStatus(STATUS_CODE, status);
			ZZCaptions captions = new ZZCaptions { DbName = DbName };
			captions.LoadCaption();
			w.Write("<input type=\"hidden\" name=\"" + PageField + "\" value=\"" + VIEW_STATUS.getValue("PAGE") + "\">");
			w.Write("<table class=\"grid\" id=\"" + HttpUtility.HtmlAttributeEncode(Name) + "\"><tr>");
			foreach (AttributeMapping m in _Wxf.Columns) { w.Write("<th>" + HttpUtility.HtmlEncode(captions.Caption(UID_CODE, "lbl_" + m.Name)) + "</th>"); }
			w.Write("</tr>");
			foreach (WxfRow row in _Wxf.Rows)
			{
				w.Write("<tr" + (row.PK_DATA == Pointer_Value ? " class=\"current\"" : "")
					+ (pick ? " onclick=\"ZZPost('PICKUP','VIEW','" + row.PK_DATA + "')\"" : "") + ">");
				foreach (AttributeMapping m in _Wxf.Columns) { w.Write("<td>" + HttpUtility.HtmlEncode(Convert.ToString(row[m.Name])) + "</td>"); }
				w.Write("</tr>");
			}
			int page = VIEW_STATUS.getInteger("PAGE");
			w.Write("</table><p class=\"pager\">" + _Count + " rows, page " + page + " of " + Pages);
			if (page > 1) { w.Write(" <button type=\"button\" onclick=\"this.form." + PageField + ".value=" + (page - 1) + ";ZZPost('','','')\">&lt;</button>"); }
			if (page < Pages) { w.Write(" <button type=\"button\" onclick=\"this.form." + PageField + ".value=" + (page + 1) + ";ZZPost('','','')\">&gt;</button>"); }
			w.Write("</p>");
		}
	}
}
