using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;
using System.Web.Hosting;
using Dot.StreamObject;
using Ixlelin.Framework;
using Ixlelin.UserPanel;
using Mono.Data.Sqlite;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace UID02169A.Tests
{
	/// <summary>
	/// A fresh database made from the schema, and a browser: it opens the page UID02169A.aspx as the web
	/// host calls it (UID02169AUI.ProcessRequest) and posts the page's form back, as a person would.
	/// </summary>
	public class Browser
	{
		/// <summary>Items, and the pairs of assembly A100 (components C1 and C2) and of A200.</summary>
		public const string Sample =
			"INSERT INTO PARTBLM VALUES ('A100','Bicycle','','EA'),('A200','Tricycle','','EA'),('C1','Bolt M5','','PC'),('C2','Wheel','','PC')," +
			"('X1','Bolt M5 zinc','','PC'),('X2','Bolt M5 steel','','PC'),('X3','Screw M5','','BOX'),('X4','Rivet','','PC');" +
			"INSERT INTO ALTITEM (ASSM_NO, ITEM_NO, ALT_ITEM, XCHG_QTY, ALT_REFX) VALUES ('A100','C1','X1',1,'R-1'),('A100','C1','X2',2,'R-2'),('A100','C1','X3',0.5,'R-3')," +
			"('A100','C2','X4',1,'R-4'),('A200','C1','X4',3,'R-5');";

		/// <summary>
		/// The test assembly's folder, which holds web.config, schema.sql and the DLLs that get
		/// copied.
		/// </summary>
		private static readonly string Home = Path.GetDirectoryName(new Uri(typeof(Browser).Assembly.CodeBase).LocalPath);
		private static readonly string Site = Path.Combine(Path.GetTempPath(), "UID02169A.Tests");
		/// <summary>
		/// Started once for the whole run. Every Browser shares this one site and the one database
		/// file below, which is why test parallelization is turned off.
		/// </summary>
		private static readonly Host Server = Start();
		private readonly string _Db = Path.Combine(Site, "App_Data", "UID02169A.db");
		public string Html = "";

		/// <summary>The web root as the start lays it out (web.config, bin/), served by Mono's ASP.NET runtime in its own application domain.</summary>
		private static Host Start()
		{
			// Leftovers of an earlier run would otherwise make the copies below fail.
			if (Directory.Exists(Site)) { Directory.Delete(Site, true); }
			Directory.CreateDirectory(Path.Combine(Site, "bin"));
			Directory.CreateDirectory(Path.Combine(Site, "App_Data"));
			File.Copy(Path.Combine(Home, "web.config"), Path.Combine(Site, "web.config"));
			// The DLLs must sit in bin before the host starts, so that the application domain can
			// load the Host type and the page.
			foreach (string f in Directory.GetFiles(Home, "*.dll")) { File.Copy(f, Path.Combine(Site, "bin", Path.GetFileName(f))); }
			return (Host)ApplicationHost.CreateApplicationHost(typeof(Host), "/", Site);
		}

		/// <summary>A new database from the schema, with these statements run on it.</summary>
		public Browser(params string[] sql)
		{
			// A new database for every Browser. Deleting a missing file does nothing.
			File.Delete(_Db);
			Exec(File.ReadAllText(Path.Combine(Home, "schema.sql")));
			// Statements run in the given order, after the schema. One text may hold several
			// statements separated by ';', as Sample does.
			foreach (string s in sql) { Exec(s); }
		}

		public object Exec(string sql)
		{
			// A new connection on each call, so the database file is left closed between posts.
			using (SqliteConnection c = new SqliteConnection("Data Source=" + _Db))
			{
				c.Open();
				using (SqliteCommand cmd = c.CreateCommand()) { cmd.CommandText = sql; return cmd.ExecuteScalar(); }
			}
		}

		/// <summary>
		/// Null and DBNull both come back as "".
		/// </summary>
		public string Scalar(string sql) { return Convert.ToString(Exec(sql)); }

		/// <summary>Opens the page in the tab of assembly and component, as the parent panel UID02161A does, after the sign-in of liveBlock.</summary>
		public string OpenTab(string assembly, string component, string liveBlock = "LOCAL")
		{
			return Request(new Dictionary<string, string> { { "ZZLiveBlock", liveBlock }, { "ZZEventArgs", "ACTIVETAB" },
				{ "ZZPanel.UID02161A.XASSM_NO", assembly }, { "ZZPanel.UID02161A.XITEM_NO", component } });
		}

		/// <summary>Presses a toolbar button (or the lookup, or a grid row): posts the form with the event, the status asked for, and these fields changed (name, value, ...).</summary>
		public string Press(string evt, string status, params string[] fields)
		{
			// A post starts from every value the last page would send, as a browser submits the
			// whole form.
			Dictionary<string, string> form = Fields(Html);
			form["ZZEventArgs"] = evt;
			form["ZZEventStatus"] = status;
			// The fields must come in name/value pairs. An odd count throws on the last name.
			for (int i = 0; i < fields.Length; i += 2) { form[fields[i]] = fields[i + 1]; }
			return Request(form);
		}

		/// <summary>UID02169AM.Search for a login, with Top and the Data (name, value, ...): the exceptions' codes, then each row as "PK_DATA ALT_ITEM ALT_NAME01".</summary>
		public string[] Search(string logonId, int top, params string[] data) { return Server.Search(logonId, top, data); }

		/// <summary>Calls on one model of a login (as "Verify X1", "Retrieves X2", "Delete X2", on the pairs of A100 and C1): what each gave, as its DATA_STATUS_CODE and exception codes.</summary>
		public string[] Calls(string logonId, params string[] calls) { return Server.Calls(logonId, calls); }

		private string Request(Dictionary<string, string> form)
		{
			// The form travels URL-encoded as the query of one request, and the answer becomes the
			// page the next Press reads.
			return Html = Server.Get(string.Join("&", form.Select(f => HttpUtility.UrlEncode(f.Key) + "=" + HttpUtility.UrlEncode(f.Value))));
		}

		/// <summary>The value that the last page would post for a field, null when it has none.</summary>
		public string this[string name] { get { string v; return Fields(Html).TryGetValue(name, out v) ? v : null; } }

		private static Dictionary<string, string> Fields(string html)
		{
			Dictionary<string, string> f = new Dictionary<string, string>();
			// Inputs must write type, then name, with value after them. An unchecked checkbox
			// posts nothing, as in a browser.
			foreach (Match m in Regex.Matches(html, "<input type=\"(\\w+)\" name=\"([^\"]*)\"[^>]*?value=\"([^\"]*)\"([^>]*)>"))
			{
				if (m.Groups[1].Value != "checkbox" || m.Groups[4].Value.Contains("checked")) { f[D(m.Groups[2].Value)] = D(m.Groups[3].Value); }
			}
			foreach (Match m in Regex.Matches(html, "<textarea name=\"([^\"]*)\"[^>]*>([^<]*)</textarea>")) { f[D(m.Groups[1].Value)] = D(m.Groups[2].Value); }
			// Without the single-line option, a select matches only when its options share its
			// line.
			foreach (Match m in Regex.Matches(html, "<select name=\"([^\"]*)\">(.*?)</select>"))
			{
				MatchCollection options = Regex.Matches(m.Groups[2].Value, "<option value=\"([^\"]*)\"( selected)?");
				// The option marked selected is used, or else the first one, as a browser would
				// post. An empty select posts nothing.
				Match chosen = options.Cast<Match>().FirstOrDefault(o => o.Groups[2].Success) ?? options.Cast<Match>().FirstOrDefault();
				if (chosen != null) { f[D(m.Groups[1].Value)] = D(chosen.Groups[1].Value); }
			}
			return f;
		}

		private static string D(string s) { return HttpUtility.HtmlDecode(s); }

		/// <summary>The messages shown.</summary>
		public List<string> Messages { get { return Regex.Matches(Html, "<li>(.*?)</li>").Cast<Match>().Select(m => D(m.Groups[1].Value)).ToList(); } }

		/// <summary>The grid's rows: their cells joined by '|', the current row marked with '*' in front.</summary>
		public List<string> Grid
		{
			get
			{
				// Only rows made purely of plain cells count, so header rows of th cells are left
				// out.
				return Regex.Matches(Html, "<tr( class=\"current\")?[^>]*>((?:<td>[^<]*</td>)+)</tr>").Cast<Match>()
					.Select(m => (m.Groups[1].Success ? "*" : "") + string.Join("|", Regex.Matches(m.Groups[2].Value, "<td>([^<]*)</td>").Cast<Match>().Select(c => D(c.Groups[1].Value))))
					.ToList();
			}
		}

		/// <summary>The PK_DATA that clicking the grid row of this alternative item posts.</summary>
		public string RowPick(string altItem)
		{
			// The grid's third cell holds ALT_ITEM. The result is null when no row shows that
			// item.
			Match m = Regex.Match(Html, "onclick=\"ZZPost\\('PICKUP','VIEW','([^']*)'\\)\"><td>[^<]*</td><td>[^<]*</td><td>" + altItem + "</td>");
			return m.Success ? m.Groups[1].Value : null;
		}
	}
}

namespace UID02169A.Tests
{
	/// <summary>Runs in the web application's domain: one request through the ASP.NET runtime (web.config maps UID02169A.aspx to UID02169AUI).</summary>
	public class Host : MarshalByRefObject
	{
		/// <summary>
		/// MarshalByRefObject lets the test domain call into the web application's domain by
		/// reference.
		/// </summary>
		private class Request : SimpleWorkerRequest
		{
			public readonly ManualResetEvent Done = new ManualResetEvent(false);
			public Request(string query, TextWriter output) : base("UID02169A.aspx", query, output) { }
			/// <summary>
			/// The runtime may finish a request after ProcessRequest returns, so the end is
			/// signalled here.
			/// </summary>
			public override void EndOfRequest() { base.EndOfRequest(); Done.Set(); }
		}

		public string Get(string query)
		{
			StringWriter output = new StringWriter();
			Request request = new Request(query, output);
			HttpRuntime.ProcessRequest(request);
			// After 60 seconds the output is returned as far as it got.
			request.Done.WaitOne(60000);
			return output.ToString();
		}

		/// <summary>A model of a login, joined as the controller's Process joins it.</summary>
		private static UID02169AM Model(string logonId)
		{
			// The login is set before Initialize runs.
			UID02169AM model = new UID02169AM { Trans = new StreamContext(ZZGeneral.DbName()), ZZLOGON_ID = logonId };
			model.Initialize();
			return model;
		}

		public string[] Search(string logonId, int top, string[] data)
		{
			UID02169AM model = Model(logonId);
			XEventArgs args = new XEventArgs { Top = top };
			for (int i = 0; i < data.Length; i += 2) { args.Data[data[i]] = data[i + 1]; }
			UID02169AE found = model.Search(args, new UID02169AE());
			// Exception codes first, then one entry for each row.
			return found.Exceptions.Select(e => e.Logistic).Concat(found.Wxf.Rows.Select(r => r.PK_DATA + " " + r["ALT_ITEM"] + " " + r["ALT_NAME01"])).ToArray();
		}

		public string[] Calls(string logonId, string[] calls)
		{
			UID02169AM model = Model(logonId);
			// All calls share one model, so an earlier call can change what a later one finds.
			return calls.Select(c =>
			{
				string[] w = c.Split(' ');
				UID02169AE e = new UID02169AE { ASSM_NO = "A100", ITEM_NO = "C1", ALT_ITEM = w[1], XCHG_QTY = 1 };
				// Any first word other than Verify or Retrieves deletes. A call without a space
				// throws.
				e = w[0] == "Verify" ? model.Verify(e) : w[0] == "Retrieves" ? model.Retrieves(new XEventArgs(), e) : model.Delete(e);
				return string.Join(" ", new[] { e.DATA_STATUS_CODE }.Concat(e.Exceptions.Select(x => x.Logistic)));
			}).ToArray();
		}
	}
}
