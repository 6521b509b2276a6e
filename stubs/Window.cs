// Replaces the maker's framework here: the page window of its web UI (Ixlelin.Framework.UI), written
// anew: it reads the posted values into the form and renders the whole page as one self-posting form.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.UI;
using Dot.StreamObject;

namespace Ixlelin.Framework.UI
{
	public class Window
	{
		private const string Script = "<script>"
			+ "function ZZPost(a,s,o){var f=document.forms[0];f.ZZEventArgs.value=a;f.ZZEventStatus.value=s;f.ZZEventOpts.value=o;f.submit();}"
			+ "function RefreshData(u,m,n){var f=document.forms[0],x=f[n];if(!x.readOnly&&x.value!=x.defaultValue)ZZPost('DEFAULT',f.ZZVIEW_STATUS_CODE.value,'');}"
			+ "</script><style>body{font-family:sans-serif}input[readonly],textarea[readonly]{background:#eee}th{text-align:left;font-weight:normal;color:#555}"
			+ ".messages{color:#b00}.grid{border-collapse:collapse;margin-top:1em}.grid td,.grid th{border:1px solid #ccc;padding:2px 6px}.grid tr.current{background:#ffd}</style>";

		private WebPanels _Panels = new WebPanels();
		private WebLookup _Lookup;
		private readonly List<XForm> _Forms = new List<XForm>();
		private WebCellsPanel _Grid;
		private WebBTNS _Toolbar = new WebBTNS();
		private string _Path = "";

		public StreamContext Trans { get; set; }
		public string DbName { get; set; } = "";
		public string ZZLiveBlock { get; set; } = "";
		public string LOGON_LANG { get; set; } = "";
		public string UID_CODE { get; set; } = "";
		public string Template { get; set; } = "";
		public XStatus WindowsStatus { get; set; } = new XStatus();
		public string VIEW_STATUS_CODE { get; set; } = "";
		public string VIEW_STAGEU_CODE { get; set; } = "";
		public List<LogisticException> Exceptions { get; set; } = new List<LogisticException>();

		public void AddPanels(WebPanels panels) { _Panels = panels; }
		public void AddLookUp(WebLookup lookup) { _Lookup = lookup; }
		public void AddWebForm(XForm form) { _Forms.Add(form); }
		public void AddWxfPanel(WebCellsPanel grid) { _Grid = grid; }
		public void AddToolBar(WebBTNS buttons) { _Toolbar = buttons; }

		/// <summary>Puts the posted values into the form's components, the lookup and its option.</summary>
		public void OnInit(HttpContext ctx)
		{
			_Path = ctx.Request.Path;
			foreach (AComponent c in _Forms.SelectMany(f => f.Objects.Concat(f.AuthObjects)))
			{
				string v = ctx.Request[c.Name];
				if (v != null) { c.Text = v; }
			}
			if (_Lookup != null)
			{
				_Lookup.Text = ctx.Request[WebLookup.Name] ?? "";
				_Lookup.XWebOption.Text = ctx.Request[_Lookup.XWebOption.Name] ?? "";
			}
		}

		private static string A(string value) { return HttpUtility.HtmlAttributeEncode(value ?? ""); }
		private static string E(string value) { return HttpUtility.HtmlEncode(value ?? ""); }
		private static void Hidden(TextWriter w, string name, string value) { w.Write("<input type=\"hidden\" name=\"" + A(name) + "\" value=\"" + A(value) + "\">"); }

		private static void Fields(TextWriter w, IEnumerable<AComponent> components, string status, string css)
		{
			foreach (AComponent c in components.Where(c => c.Hidden)) { Hidden(w, c.Name, c.Text); }
			w.Write("<table class=\"" + css + "\">");
			bool open = false;
			foreach (AComponent c in components.Where(c => !c.Hidden).OrderBy(c => c.Index))
			{
				if (!open || c.NEW_LINE) { w.Write(open ? "</tr><tr>" : "<tr>"); open = true; }
				w.Write("<th>" + E(c.Caption) + (c.Compulsory ? " *" : "") + "</th><td colspan=\"" + c.COLSPAN + "\">");
				c.Render(w, c.Editable(status));
				w.Write("</td>");
			}
			w.Write((open ? "</tr>" : "") + "</table>");
		}

		/// <summary>The page: status and panel fields, toolbar, lookup, messages, form and grid.</summary>
		public void Render(HtmlTextWriter writer)
		{
			TextWriter w = writer;
			string status = VIEW_STATUS_CODE == "" ? "VIEW" : VIEW_STATUS_CODE;
			w.Write("<!DOCTYPE html><html><head><meta charset=\"utf-8\"><title>" + E(UID_CODE) + "</title>" + Script + "</head><body>");
			w.Write("<form method=\"post\" action=\"" + A(_Path) + "\">");
			foreach (KeyValuePair<string, string> s in WindowsStatus.Values)
			{
				Hidden(w, s.Key, s.Key == "ZZEventArgs" ? "" : s.Key == "IsPostBack" ? "Y" : s.Value);
			}
			foreach (KeyValuePair<string, string> p in _Panels.Values) { Hidden(w, WebPanels.Prefix + p.Key, p.Value); }

			w.Write("<div class=\"toolbar\">");
			foreach (WebButton b in _Toolbar.Buttons.Where(b => b.ShowIn == status))
			{
				w.Write("<button type=\"button\" onclick=\"ZZPost('" + b.Event + "','" + b.Status + "','')\">" + E(b.Caption) + "</button> ");
			}
			w.Write("</div>");

			if (_Lookup != null)
			{
				WebOption o = _Lookup.XWebOption;
				w.Write("<p class=\"lookup\"><input type=\"text\" name=\"" + WebLookup.Name + "\" value=\"" + A(_Lookup.Text) + "\"> ");
				w.Write("<select name=\"" + A(o.Name) + "\">");
				foreach (KeyValuePair<string, string> op in o.Options)
				{
					w.Write("<option value=\"" + A(op.Key) + "\"" + (op.Key == o.Text ? " selected" : "") + ">" + E(op.Value) + "</option>");
				}
				w.Write("</select> ");
				w.Write("<button type=\"button\" onclick=\"ZZPost('LOOKUP','VIEW','')\">Lookup</button></p>");
			}

			if (Exceptions.Count > 0)
			{
				w.Write("<ul class=\"messages\">");
				foreach (LogisticException e in Exceptions) { w.Write("<li>" + E(e.Name) + ": " + E(e.Logistic) + (e.Refx != "" ? " (" + E(e.Refx) + ")" : "") + "</li>"); }
				w.Write("</ul>");
			}

			foreach (XForm f in _Forms)
			{
				Fields(w, f.Objects, status, "form");
				Fields(w, f.AuthObjects, status, "auth");
			}
			if (_Grid != null && _Grid.IsRender) { _Grid.Render(w, status); }
			w.Write("</form></body></html>");
		}
	}
}
