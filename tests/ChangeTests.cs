/*
 * Drives the alternate-item panel through a Browser over the sample data and checks what it
 * renders, the messages it shows and the rows left in ALTITEM. Each test opens an assembly and
 * component tab, then posts events with Press. The first two arguments of Press are the event and
 * status pair that a button posts, such as the Save link's ADDNEW and VIEW. Any further arguments
 * are field name and value pairs. Failed saves are checked from both sides: the message shown and
 * the row count or column values read back with Scalar.
 */
using Xunit;

namespace UID02169A.Tests
{
	/// <summary>New, save, edit, delete and cancel, and the rules that guard them.</summary>
	public class ChangeTests
	{
		/// <summary>
		/// A field counts as editable only when its input markup has the name and id followed at
		/// once by an onblur handler or a value attribute. Any other markup for the field counts as
		/// not editable.
		/// </summary>
		private static bool Editable(Browser b, string field) { return b.Html.Contains("name=\"" + field + "\" id=\"" + field + "\" onblur") || b.Html.Contains("name=\"" + field + "\" id=\"" + field + "\" value"); }

		[Fact]
		public void NewAndLeavingTheItemFieldFillTheNamesFromTheItemMasterAndTheStoredDefaults()
		{
			Browser b = new Browser(Browser.Sample, "INSERT INTO ZZDEFAULT VALUES ('UID02169A', 'PRI_CODE', 'P1')");
			b.OpenTab("A100", "C1");
			Assert.False(Editable(b, "Txt_ALTITEM_ALT_ITEM"));
			b.Press("DEFAULT", "ADDNEW");
			Assert.Equal("ADDNEW", b["ZZVIEW_STATUS_CODE"]);
			Assert.True(Editable(b, "Txt_ALTITEM_ALT_ITEM"));
			Assert.False(Editable(b, "Txt_ALTITEM_ITEM_NO"));
			Assert.Contains("ZZPost('ADDNEW','VIEW','')\">Save", b.Html);
			// Posting the current status as the next status stands for leaving the item field. The
			// panel stays in ADDNEW and fills the name and unit of X4 from the item master.
			b.Press("DEFAULT", b["ZZVIEW_STATUS_CODE"], "Txt_ALTITEM_ALT_ITEM", "X4");
			Assert.Equal("ADDNEW", b["ZZVIEW_STATUS_CODE"]);
			Assert.Equal("Rivet", b["Txt_VARIABLE_ALT_NAME01"]);
			Assert.Equal("PC", b["Txt_VARIABLE_ALT_UOM"]);
			Assert.Equal("P1", b["Txt_ALTITEM_PRI_CODE"]);
		}

		[Fact]
		public void SavingANewPairWritesItWithItsAuditStampAndShowsItInView()
		{
			Browser b = new Browser(Browser.Sample);
			b.OpenTab("A100", "C2");
			b.Press("DEFAULT", "ADDNEW");
			// The remark and the 1.25 quantity are read back from the table below, so they must
			// survive the save unchanged.
			b.Press("ADDNEW", "VIEW", "Txt_ALTITEM_ALT_ITEM", "X1", "Txt_ALTITEM_XCHG_QTY", "1.25", "Txt_ALTITEM_ALT_RMKS", "only for export");
			Assert.Empty(b.Messages);
			Assert.Equal("VIEW", b["ZZVIEW_STATUS_CODE"]);
			Assert.Equal("Bolt M5 zinc", b["Txt_VARIABLE_ALT_NAME01"]);
			Assert.Equal("1.25|ADMIN|only for export", b.Scalar("SELECT XCHG_QTY || '|' || ZADD_USER || '|' || ALT_RMKS FROM ALTITEM WHERE ASSM_NO = 'A100' AND ITEM_NO = 'C2' AND ALT_ITEM = 'X1'"));
			Assert.NotEqual("", b.Scalar("SELECT ZADD_DATE FROM ALTITEM WHERE ALT_ITEM = 'X1' AND ITEM_NO = 'C2'"));
			// The leading asterisk marks the pair just saved, X1, as the current row of the grid.
			Assert.Equal(new[] { "*A100|C2|X1|Bolt M5 zinc|1.25|PC||R-4||only for export", "A100|C2|X4|Rivet|1|PC||R-4||" }, b.Grid);
			Assert.Contains("<span id=\"Txt_ALTITEM_UZADD_USER\">ADMIN</span>", b.Html);
		}

		[Fact]
		public void ASaveThatBreaksARuleShowsWhyAndWritesNothing()
		{
			Browser b = new Browser(Browser.Sample);
			b.OpenTab("A100", "C1");
			b.Press("DEFAULT", "ADDNEW");
			// Each case gives the alternate item, the quantity and the first expected message. A
			// zero quantity, the component itself (C1), an unknown item and the already paired X2
			// each fail once.
			string[][] cases =
			{
				new[] { "X4", "0", "XCHG_QTY: DataMiss" },
				new[] { "C1", "1", "ALT_ITEM: AltItSelf (C1)" },
				new[] { "ZZ9", "1", "ALT_ITEM: DataNotFd (ZZ9)" },
				new[] { "X2", "1", "ALT_ITEM: DataExist (X2)" },
			};
			// Every failed save leaves the panel in ADDNEW, so each case posts again without
			// pressing ADDNEW.
			foreach (string[] c in cases)
			{
				b.Press("ADDNEW", "VIEW", "Txt_ALTITEM_ALT_ITEM", c[0], "Txt_ALTITEM_XCHG_QTY", c[1]);
				Assert.Equal(c[2], b.Messages[0]);
				Assert.Equal("ADDNEW", b["ZZVIEW_STATUS_CODE"]);
				Assert.Equal("3", b.Scalar("SELECT COUNT(*) FROM ALTITEM WHERE ASSM_NO = 'A100' AND ITEM_NO = 'C1'"));
			}
			// Cancel drops the unsaved entry and shows the first stored pair, X1, with no
			// messages.
			b.Press("CANCEL", "VIEW");
			Assert.Equal("VIEW", b["ZZVIEW_STATUS_CODE"]);
			Assert.Equal("X1", b["Txt_ALTITEM_ALT_ITEM"]);
			Assert.Empty(b.Messages);
		}

		[Fact]
		public void EditingAPairChangesItsQuantityAndTextsAndStampsTheChange()
		{
			Browser b = new Browser(Browser.Sample);
			b.OpenTab("A100", "C1");
			b.Press("NEXT", "VIEW");
			b.Press("DEFAULT", "UPDATE");
			Assert.True(Editable(b, "Txt_ALTITEM_XCHG_QTY"));
			Assert.False(Editable(b, "Txt_ALTITEM_ALT_ITEM"));
			b.Press("UPDATE", "VIEW", "Txt_ALTITEM_XCHG_QTY", "7.5", "Txt_ALTITEM_PRI_CODE", "2", "Txt_ALTITEM_ALT_LOCX", "Shelf 4");
			Assert.Empty(b.Messages);
			Assert.Equal("VIEW", b["ZZVIEW_STATUS_CODE"]);
			Assert.Equal("7.5", b["Txt_ALTITEM_XCHG_QTY"]);
			// ALT_REFX was not posted and keeps R-2, so an edit writes only the posted fields.
			Assert.Equal("7.5|2|Shelf 4|R-2|ADMIN", b.Scalar("SELECT XCHG_QTY || '|' || PRI_CODE || '|' || ALT_LOCX || '|' || ALT_REFX || '|' || ZCHG_USER FROM ALTITEM WHERE ALT_ITEM = 'X2'"));

			// The trigger aborts every update with a database error. The page must list it under
			// the program id and stay in UPDATE so the user can retry.
			b.Exec("CREATE TRIGGER FULL BEFORE UPDATE ON ALTITEM BEGIN SELECT RAISE(ABORT, 'disk is full'); END");
			b.Press("DEFAULT", "UPDATE");
			b.Press("UPDATE", "VIEW", "Txt_ALTITEM_XCHG_QTY", "8");
			Assert.Matches("<li>UID02169A: [^<]*disk is full</li>", b.Html);
			Assert.Equal("UPDATE", b["ZZVIEW_STATUS_CODE"]);
			b.Exec("DROP TRIGGER FULL");

			// The row is removed behind the panel's back. The update then reports DataNotFd
			// without the key in parentheses.
			b.Exec("DELETE FROM ALTITEM WHERE ALT_ITEM = 'X2'");
			b.Press("DEFAULT", "UPDATE");
			b.Press("UPDATE", "VIEW", "Txt_ALTITEM_XCHG_QTY", "8");
			Assert.Equal(new[] { "ALT_ITEM: DataNotFd" }, b.Messages);
			Assert.Equal("UPDATE", b["ZZVIEW_STATUS_CODE"]);
		}

		[Fact]
		public void DeletingAPairShowsTheNextOneAndSaysWhenItWasTheLast()
		{
			Browser b = new Browser(Browser.Sample);
			b.OpenTab("A100", "C1");
			b.Press("DELETE", "VIEW");
			Assert.Equal("X2", b["Txt_ALTITEM_ALT_ITEM"]);
			Assert.Equal("0", b.Scalar("SELECT COUNT(*) FROM ALTITEM WHERE ALT_ITEM = 'X1'"));
			// From the last pair, X3, the delete still happens. DataEOF only says no pair follows,
			// and X2 is all that remains.
			b.Press("LAST", "VIEW");
			b.Press("DELETE", "VIEW");
			Assert.Equal(new[] { "ALT_ITEM: DataEOF (DataEOF)" }, b.Messages);
			Assert.Equal("X2", b.Scalar("SELECT group_concat(ALT_ITEM) FROM ALTITEM WHERE ITEM_NO = 'C1' AND ASSM_NO = 'A100'"));

			b.OpenTab("A200", "C2");
			b.Press("DELETE", "VIEW");
			Assert.Equal(new[] { "ALT_ITEM: DataMiss" }, b.Messages);
		}

		[Fact]
		public void AUserDefinedEventLeavesThePairAsItIs()
		{
			Browser b = new Browser(Browser.Sample);
			b.OpenTab("A100", "C1");
			// An event starting with USERDEF changes no fields, rows or messages.
			b.Press("USERDEF:PRINT:LABEL", "VIEW");
			Assert.Equal("X1", b["Txt_ALTITEM_ALT_ITEM"]);
			Assert.Empty(b.Messages);
			Assert.Equal("3", b.Scalar("SELECT COUNT(*) FROM ALTITEM WHERE ASSM_NO = 'A100' AND ITEM_NO = 'C1'"));
		}
	}
}
