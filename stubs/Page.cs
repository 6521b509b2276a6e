// Replaces the maker's framework here: the page state and page services of its web UI
// (Ixlelin.Framework.UI, .Business.Interface), written anew over Mono's System.Web and the framework
// tables of the SQLite schema; and a plain stand-in for its sign-in service (Ixlelin.Entity.Security
// XLiveManagement: live blocks and their logins from the table ZZLIVEBLOCK, no sign-in itself).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Web;
using System.Web.UI;
using Dot.StreamObject;
using Ixlelin.Framework.UI;
using Ixlelin.Framework.Xml;

namespace Ixlelin.Framework.UI
{
	/// <summary>Values by name, as one row of a table; a missing name reads "".</summary>
	public class VContexts : Dictionary<string, string>
	{
		public VContexts() : base(StringComparer.OrdinalIgnoreCase) { }
		public string getValue(string key) { string v; return TryGetValue(key, out v) && v != null ? v : ""; }
		public int getInteger(string key)
		{
			decimal d;
			return decimal.TryParse(getValue(key), NumberStyles.Number, CultureInfo.InvariantCulture, out d) ? (int)d : 0;
		}
		public bool getBoolean(string key) { return Util.Util.IsYes(getValue(key)); }
	}

	/// <summary>The page's status fields, read from the request and written back by the Window.</summary>
	public class XStatus
	{
		internal static readonly string[] Names = { "ZZLiveBlock", "LOGON_LANG", "ZZEventArgs", "ZZEventOpts", "ZZEventStatus", "ZZEventStage", "ZZVIEW_STATUS_CODE", "ZZVIEW_STAGEU_CODE", "IsPostBack" };
		internal readonly VContexts Values = new VContexts();

		public void OnInit(HttpContext ctx) { foreach (string n in Names) { Values[n] = ctx.Request[n] ?? ""; } }
		public string this[string name] { get { return Values.getValue(name); } set { Values[name] = value; } }
	}

	/// <summary>Values shared between panels, [panel, key]; they travel as hidden fields ZZPanel.panel.key.</summary>
	public class WebPanels
	{
		internal const string Prefix = "ZZPanel.";
		internal readonly VContexts Values = new VContexts();

		public string this[string panel, string key] { get { return Values.getValue(panel + "." + key); } set { Values[panel + "." + key] = value; } }

		public VContexts getVContexts(string panel, string key)
		{
			Spliter s = new Spliter(this[panel, key]) { Separator = '|', Separatorb = '=', DecodeBase64 = true };
			s.Split();
			VContexts v = new VContexts();
			foreach (KeyValuePair<string, string> p in s.Pairs) { v[p.Key] = p.Value; }
			return v;
		}

		public void setValue(string panel, string key, VContexts value)
		{
			this[panel, key] = string.Join("|", value.Select(p => ZZGeneral.Base64Encoder(p.Key + "=" + p.Value)));
		}
	}

	/// <summary>Reads the posted panel values into Panels.</summary>
	public class dbTab
	{
		public string UID_CODE { get; set; } = "";
		public StreamContext Trans { get; set; }
		public WebPanels Panels { get; private set; } = new WebPanels();

		public void Create()
		{
			HttpRequest request = HttpContext.Current.Request;
			foreach (string name in request.QueryString.AllKeys.Concat(request.Form.AllKeys))
			{
				if (name != null && name.StartsWith(WebPanels.Prefix)) { Panels.Values[name.Substring(WebPanels.Prefix.Length)] = request[name]; }
			}
		}
	}

	/// <summary>The captions of the table ZZCAPTION; a label without one shows as itself without "lbl_".</summary>
	public class ZZCaptions
	{
		private readonly Dictionary<string, string> _Captions = new Dictionary<string, string>();
		public string DbName { get; set; } = "";

		public void LoadCaption()
		{
			foreach (VContexts row in new StreamContext(DbName).Rows("SELECT UID_CODE, LABEL_ID, CAPTION FROM ZZCAPTION"))
			{
				_Captions[row.getValue("UID_CODE") + "/" + row.getValue("LABEL_ID")] = row.getValue("CAPTION");
			}
		}

		public string Caption(string uidCode, string labelId)
		{
			string c;
			return _Captions.TryGetValue(uidCode + "/" + labelId, out c) ? c : labelId.StartsWith("lbl_") ? labelId.Substring(4) : labelId;
		}
	}

	/// <summary>A form: its components, the security ones (AuthObject) shown apart, and its field dependencies.</summary>
	public class XForm
	{
		internal readonly List<AComponent> Objects = new List<AComponent>();
		internal readonly List<AComponent> AuthObjects = new List<AComponent>();
		internal List<VContexts> Depends = new List<VContexts>();
		public string UID_CODE { get; set; } = "";
		public string DbName { get; set; } = "";

		public void AddObject(AComponent component) { Objects.Add(component); }
		public void AuthObject(AComponent component) { AuthObjects.Add(component); }
		public void AddXDepend(List<VContexts> depends) { Depends = depends; }
	}

	/// <summary>The field dependencies of a panel; none are defined here.</summary>
	public class XDepend
	{
		public string UID_CODE { get; set; } = "";
		public StreamContext Trans { get; set; }
		public List<VContexts> Depends { get; } = new List<VContexts>();
		public void Process() { }
	}

	/// <summary>The custom-defined fields of a panel, from the table ZZCDF.</summary>
	public class ZZCDF
	{
		public string UID_CODE { get; set; } = "";
		public StreamContext Trans { get; set; }
		public List<VContexts> ZZCDFS { get; private set; } = new List<VContexts>();

		public void Process()
		{
			QueryText q = new QueryText();
			q.Text = "SELECT * FROM ZZCDF WHERE UID_CODE = " + q.Add(UID_CODE) + " ORDER BY ORDINAL";
			ZZCDFS = Trans.Rows(q);
		}
	}

	/// <summary>The quick lookup box (its text is posted as Txt_Quick_Lookup) and its column choice.</summary>
	public class WebLookup
	{
		internal const string Name = "Txt_Quick_Lookup";
		public string Text { get; set; } = "";
		public string UGET_CODE { get; set; } = "";
		public StreamContext Trans { get; set; }
		public string DbName { get; set; } = "";
		public WebOption XWebOption { get; set; } = new WebOption();
	}

	/// <summary>A choice among values (the lookup's column); the first is chosen when none is posted.</summary>
	public class WebOption
	{
		internal readonly List<KeyValuePair<string, string>> Options = new List<KeyValuePair<string, string>>();
		public string Name { get; set; } = "";
		public string Text { get; set; } = "";
		public string STATUS_CODE { get; set; } = "";
		public string VIEW_STATUS_CODE { get; set; } = "";
		public string VIEW_STAGEU_CODE { get; set; } = "";
		public void Add(string value, string caption) { Options.Add(new KeyValuePair<string, string>(value, caption)); }
	}

	/// <summary>A toolbar button: shown in view status ShowIn, it posts Event and asks for the view status Status.</summary>
	internal class WebButton
	{
		public string Caption, ShowIn, Event, Status;
	}

	public class WebBTNS
	{
		internal readonly List<WebButton> Buttons = new List<WebButton>();
		/// <summary>Adds the buttons of another set (the function and print sets) to this toolbar.</summary>
		public void AddRange(WebBTNS buttons) { Buttons.AddRange(buttons.Buttons); }
	}

	/// <summary>The button sets named in BTNS_CODE (;-separated); BTNS is null when none of them is defined.</summary>
	public class ZZBTNS
	{
		public string BTNS_CODE { get; set; } = "";
		public string UID_CODE { get; set; } = "";
		public string BTN_CLASS_CODE { get; set; } = "";
		public StreamContext Trans { get; set; }
		public string DATA_STATUS_CODE { get; set; } = "";
		public string VIEW_STAGEU_CODE { get; set; } = "";
		public WebBTNS BTNS { get; private set; }

		private static WebButton B(string caption, string showIn, string evt, string status) { return new WebButton { Caption = caption, ShowIn = showIn, Event = evt, Status = status }; }

		private static readonly WebButton[] Basic =
		{
			B("New", "VIEW", "DEFAULT", "ADDNEW"), B("Edit", "VIEW", "DEFAULT", "UPDATE"), B("Delete", "VIEW", "DELETE", "VIEW"),
			B("First", "VIEW", "FIRST", "VIEW"), B("Prev", "VIEW", "PREV", "VIEW"), B("Next", "VIEW", "NEXT", "VIEW"), B("Last", "VIEW", "LAST", "VIEW"),
			B("Save", "ADDNEW", "ADDNEW", "VIEW"), B("Cancel", "ADDNEW", "CANCEL", "VIEW"),
			B("Save", "UPDATE", "UPDATE", "VIEW"), B("Cancel", "UPDATE", "CANCEL", "VIEW"),
		};

		public void Process()
		{
			BTNS = null;
			foreach (string code in BTNS_CODE.Split(';'))
			{
				if (code == "BASIC") { BTNS = BTNS ?? new WebBTNS(); BTNS.Buttons.AddRange(Basic); }
			}
		}
	}

	public class dbToolbar
	{
		public string BTNS_CODE { get; set; } = "";
		public string UID_CODE { get; set; } = "";
		public StreamContext Trans { get; set; }
		public string DATA_STATUS_CODE { get; set; } = "";
		public WebBTNS XWebBTNS { get; private set; } = new WebBTNS();

		public void Process()
		{
			ZZBTNS sets = new ZZBTNS { BTNS_CODE = BTNS_CODE, UID_CODE = UID_CODE, Trans = Trans, DATA_STATUS_CODE = DATA_STATUS_CODE };
			sets.Process();
			XWebBTNS = sets.BTNS ?? new WebBTNS();
		}
	}
}

namespace Ixlelin.Framework.Business.Interface
{
	/// <summary>A page: the web host calls ProcessRequest, which runs OnInit, Process (the event in ZZEventArgs) and Render.</summary>
	public abstract class BaseAction : IHttpHandler
	{
		public StreamContext Trans { get; set; }
		public string DbName { get; set; } = "";
		public string ZZEventArgs { get; set; } = "";
		public string ZZVIEW_STATUS_CODE { get; set; } = "";

		public virtual void OnRetrieve(string cDefined_Code) { }
		public virtual void OnDefault() { }
		public virtual void OnUpdate() { }
		public virtual void OnAddNew() { }
		public virtual void OnDelete() { }
		public virtual void OnUserDef(string cAction_Code, string cDefined_Code) { }
		public virtual void OnInit(HttpContext objHttpContext) { }
		public virtual void Render(HtmlTextWriter objTextWriter) { }

		public virtual void Process()
		{
			string[] args = (ZZEventArgs ?? "").Split(':');
			switch (args[0])
			{
				case "FIRST": case "PREV": case "NEXT": case "LAST": case "CANCEL": case "LOOKUP": case "PICKUP": case "ACTIVETAB":
					OnRetrieve(args[0]); break;
				case "DEFAULT": OnDefault(); break;
				case "ADDNEW": OnAddNew(); break;
				case "UPDATE": OnUpdate(); break;
				case "DELETE": OnDelete(); break;
				case "USERDEF": OnUserDef(args.Length > 1 ? args[1] : "", args.Length > 2 ? args[2] : ""); break;
			}
		}

		public bool IsReusable { get { return false; } }

		public void ProcessRequest(HttpContext context)
		{
			context.Response.ContentType = "text/html";
			context.Response.ContentEncoding = System.Text.Encoding.UTF8;
			OnInit(context);
			Process();
			HtmlTextWriter writer = new HtmlTextWriter(context.Response.Output);
			Render(writer);
			writer.Flush();
		}
	}
}

namespace Ixlelin.Entity.Security
{
	/// <summary>Stand-in for the maker's sign-in: a live block (session) maps to LOGON_ID and LOGON_LANG in the table ZZLIVEBLOCK; an unknown one gives empty values.</summary>
	public class XLiveManagement
	{
		private static readonly XLiveManagement _Instance = new XLiveManagement();
		public static XLiveManagement getInstance() { return _Instance; }
		public string DbName { get; set; } = "";

		public VContexts this[string liveBlock]
		{
			get
			{
				QueryText q = new QueryText();
				q.Text = "SELECT LOGON_ID, LOGON_LANG FROM ZZLIVEBLOCK WHERE LIVE_BLOCK = " + q.Add(liveBlock ?? "");
				return new StreamContext(DbName).Rows(q).FirstOrDefault() ?? new VContexts();
			}
		}
	}
}
