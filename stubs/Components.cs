// Replaces the maker's framework here: the form components of its web UI (Ixlelin.Framework.UI),
// written anew as plain HTML inputs. WebBrowser is a stand-in: it holds which browse screen of another
// panel a field names; those screens are not part of this panel.
using System.IO;
using System.Linq;
using System.Web;

namespace Ixlelin.Framework.UI
{
	/// <summary>A form field: editable when the view status is in its comma-separated STATUS_CODE, hidden when STATUS_CODE is HIDDEN, else read-only (still posted).</summary>
	public abstract class AComponent
	{
		public string Name = "", Text = "", Caption = "", STATUS_CODE = "", OnBlurEvents = "", UGET_CODE = "";
		public int Length, Height, Decimal_Point, COLSPAN = 1, ROWSPAN = 1, Index;
		public bool Compulsory, NEW_LINE, NEW_CELL, LINE_REVEAL;
		public WebBrowser Browser;

		internal bool Hidden { get { return STATUS_CODE == "HIDDEN"; } }
		internal bool Editable(string status) { return InStatus(STATUS_CODE, status); }
		internal static bool InStatus(string statusCodes, string status) { return (statusCodes ?? "").Split(',').Contains(status); }

		protected static string A(string value) { return HttpUtility.HtmlAttributeEncode(value ?? ""); }

		protected string Attributes(bool editable)
		{
			return " name=\"" + A(Name) + "\" id=\"" + A(Name) + "\"" + (editable ? "" : " readonly")
				+ (OnBlurEvents != "" ? " onblur=\"" + A(OnBlurEvents) + "\"" : "");
		}

		internal virtual void Render(TextWriter w, bool editable)
		{
			w.Write("<input type=\"text\"" + Attributes(editable) + " value=\"" + A(Text) + "\"" + (Length > 0 ? " maxlength=\"" + Length + "\"" : "") + ">");
		}
	}

	public class WebTextBox : AComponent { }

	public class WebFloatBox : AComponent { }

	public class WebMemoBox : AComponent
	{
		internal override void Render(TextWriter w, bool editable)
		{
			w.Write("<textarea" + Attributes(editable) + " rows=\"" + (Height > 0 ? Height : 2) + "\">" + HttpUtility.HtmlEncode(Text) + "</textarea>");
		}
	}

	public class WebDateBox : AComponent
	{
		internal override void Render(TextWriter w, bool editable)
		{
			w.Write("<input type=\"date\"" + Attributes(editable) + " value=\"" + A(Text) + "\">");
		}
	}

	public class WebCheckBox : AComponent
	{
		internal override void Render(TextWriter w, bool editable)
		{
			w.Write("<input type=\"checkbox\"" + Attributes(editable) + " value=\"Y\"" + (Util.Util.IsYes(Text) ? " checked" : "")
				+ (editable ? "" : " onclick=\"return false\"") + ">");
		}
	}

	/// <summary>A text shown, not posted.</summary>
	public class WebCaption : AComponent
	{
		internal override void Render(TextWriter w, bool editable)
		{
			w.Write("<span id=\"" + A(Name) + "\">" + HttpUtility.HtmlEncode(Text) + "</span>");
		}
	}

	public class WebHideBox : AComponent { }

	/// <summary>Names another screen's browse list (UGET_CODE) for a field; held, that screen is not part of this panel.</summary>
	public class WebBrowser
	{
		public string UGET_CODE = "", Data_Viewer = "", ACTIVE_FIELD = "";
	}
}
