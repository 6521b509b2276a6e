// Replaces the maker's framework here: its general types (Ixlelin.Framework, .Util, .Xml), written anew.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.Text;
using System.Web;
using Dot.StreamObject;

namespace Ixlelin.Framework
{
	/// <summary>A broken rule: the field (Name), the message code (Logistic) and a reference (Refx).</summary>
	public class LogisticException : Exception
	{
		public string Name { get; private set; }
		public string Logistic { get; private set; }
		public string Refx { get; private set; }

		public LogisticException(string name, string logistic, string refx) : base(name + ": " + logistic + " " + refx)
		{
			Name = name; Logistic = logistic; Refx = refx;
		}
	}

	/// <summary>String values by key; a missing key reads "".</summary>
	public class XEventData : Dictionary<string, string>
	{
		public new string this[string key]
		{
			get { string v; return TryGetValue(key, out v) && v != null ? v : ""; }
			set { base[key] = value; }
		}
	}

	public class XEventArgs
	{
		public string UDEF_CODE { get; set; } = "";
		public string Events { get; set; } = "";
		public string STATUS_CODE { get; set; } = "";
		public string Sender { get; set; } = "";
		public int Top { get; set; }
		public XEventData Data { get; } = new XEventData();
	}

	public static class ZZGeneral
	{
		public static string Base64Encoder(string text) { return Convert.ToBase64String(Encoding.UTF8.GetBytes(text ?? "")); }

		/// <summary>The current request's value of name (query string or form), "" when none.</summary>
		public static string XRequest(string name)
		{
			HttpContext ctx = HttpContext.Current;
			return ctx == null ? "" : ctx.Request[name] ?? "";
		}

		/// <summary>The database's name: the appSetting DbName, which names a connection string.</summary>
		public static string DbName() { return ConfigurationManager.AppSettings["DbName"] ?? ""; }
	}

	public class ZZHDKeyLib
	{
		public StreamContext Trans { get; set; }
	}
}

namespace Ixlelin.Framework.Util
{
	public static class Util
	{
		public static bool IsNullOrEmpty(string value) { return string.IsNullOrEmpty(value); }
		public static bool IsNullOrEmpty(decimal value) { return value == 0; }
		internal static bool IsYes(string value)
		{
			switch ((value ?? "").Trim().ToUpperInvariant()) { case "YES": case "Y": case "TRUE": case "1": return true; default: return false; }
		}
	}

	public class XConvert
	{
		public string ZZLiveBlock { get; set; } = "";
		public StreamContext Trans { get; set; }

		public string ToString(object value) { return Convert.ToString(value, CultureInfo.InvariantCulture) ?? ""; }

		public decimal ToDecimal(string value)
		{
			decimal d;
			return decimal.TryParse(value, NumberStyles.Number, CultureInfo.InvariantCulture, out d) ? d : 0;
		}

		public string ToDateTimeString(DateTime value)
		{
			return value == DateTime.MinValue ? "" : value.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
		}
	}
}

namespace Ixlelin.Framework.Xml
{
	/// <summary>Reads back "key=value" pairs joined by Separator (each Base64-encoded when DecodeBase64), such as PK_DATA.</summary>
	public class Spliter
	{
		private readonly string _Text;
		private readonly Dictionary<string, string> _Values = new Dictionary<string, string>();
		public char Separator { get; set; } = '|';
		public char Separatorb { get; set; } = '=';
		public bool DecodeBase64 { get; set; }

		public Spliter(string text) { _Text = text ?? ""; }

		public void Split()
		{
			_Values.Clear();
			foreach (string part in _Text.Split(Separator))
			{
				string pair = part;
				if (DecodeBase64) { pair = Encoding.UTF8.GetString(Convert.FromBase64String(part)); }
				int at = pair.IndexOf(Separatorb);
				if (at > 0) { _Values[pair.Substring(0, at)] = pair.Substring(at + 1); }
			}
		}

		public string this[string key] { get { string v; return _Values.TryGetValue(key, out v) ? v : ""; } }
		internal IEnumerable<KeyValuePair<string, string>> Pairs { get { return _Values; } }
	}
}
