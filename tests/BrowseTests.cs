/*
 * Drives the page end to end through Browser. Each test builds a fresh database from the schema,
 * the sample rows and any extra statements, then opens the tab for an assembly and component. It
 * then presses events by reposting the last page's form with some fields changed. Checks read back
 * the field values the page would post, the grid rows (cells joined by '|', the current row marked
 * '*'), the shown messages or the raw HTML. Tests run one at a time because Browser turns off
 * parallel runs, and every Browser uses the same database file.
 */
using Xunit;

namespace UID02169A.Tests
{
	/// <summary>Opening the tab, browsing, looking up and picking pairs.</summary>
	public class BrowseTests
	{
		[Fact]
		public void OpeningTheTabShowsTheFirstPairOfTheParentsAssemblyAndComponent()
		{
			Browser b = new Browser(Browser.Sample);
			// OpenTab posts ACTIVETAB with the parent panel's ZZPanel.UID02161A fields, so the
			// page opens on the pairs of A100 and C1.
			b.OpenTab("A100", "C1");
			Assert.Equal("A100", b["Txt_ALTITEM_ASSM_NO"]);
			Assert.Equal("X1", b["Txt_ALTITEM_ALT_ITEM"]);
			Assert.Equal("Bolt M5 zinc", b["Txt_VARIABLE_ALT_NAME01"]);
			Assert.Equal("Bicycle", b["Txt_VARIABLE_ASSM_NAME01"]);
			Assert.Equal("PC", b["Txt_VARIABLE_UOM_CODE"]);
			Assert.Equal(new[] { "*A100|C1|X1|Bolt M5 zinc|1|PC||R-1||", "A100|C1|X2|Bolt M5 steel|2|PC||R-2||", "A100|C1|X3|Screw M5|0.5|BOX||R-3||" }, b.Grid);
			Assert.Empty(b.Messages);
		}

		[Fact]
		public void FirstNextPrevAndLastWalkThePairsInAlternativeOrderAndSayWhereTheyEnd()
		{
			Browser b = new Browser(Browser.Sample);
			b.OpenTab("A100", "C1");
			b.Press("NEXT", "VIEW");
			Assert.Equal("X2", b["Txt_ALTITEM_ALT_ITEM"]);
			Assert.Equal("2", b["Txt_ALTITEM_XCHG_QTY"]);
			Assert.Equal("A100|C1|X2|Bolt M5 steel|2|PC||R-2||", b.Grid.Find(r => r.StartsWith("*")).Substring(1));
			// From X2 the first press reaches X3, and the second runs past the end: X3 stays shown
			// and DataEOF is reported.
			b.Press("NEXT", "VIEW");
			b.Press("NEXT", "VIEW");
			Assert.Equal(new[] { "ALT_ITEM: DataEOF (DataEOF)" }, b.Messages);
			Assert.Equal("X3", b["Txt_ALTITEM_ALT_ITEM"]);
			b.Press("FIRST", "VIEW");
			Assert.Equal("X1", b["Txt_ALTITEM_ALT_ITEM"]);
			b.Press("PREV", "VIEW");
			Assert.Equal(new[] { "ALT_ITEM: DataBOF (DataBOF)" }, b.Messages);
			b.Press("LAST", "VIEW");
			Assert.Equal("X3", b["Txt_ALTITEM_ALT_ITEM"]);
			b.Press("PREV", "VIEW");
			Assert.Equal("X2", b["Txt_ALTITEM_ALT_ITEM"]);

			// The sample pairs A200 only with C1, so A200 with C2 has no pairs and FIRST reports
			// DataBlank.
			b.OpenTab("A200", "C2");
			b.Press("FIRST", "VIEW");
			Assert.Equal(new[] { "ALT_ITEM: DataBlank (DataBlank)" }, b.Messages);
		}

		[Fact]
		public void TheSettingZZOrderByAscNoTurnsTheOrderAround()
		{
			Browser b = new Browser(Browser.Sample, "INSERT INTO ZZSETTING VALUES ('', 'ZZOrderByAsc', 'NO')");
			b.OpenTab("A100", "C1");
			b.Press("FIRST", "VIEW");
			// With the order turned around, FIRST lands on X3 and NEXT goes back to X2.
			Assert.Equal("X3", b["Txt_ALTITEM_ALT_ITEM"]);
			b.Press("NEXT", "VIEW");
			Assert.Equal("X2", b["Txt_ALTITEM_ALT_ITEM"]);
		}

		[Fact]
		public void LookupFindsAPairByAnyColumnOrByTheChosenOneWithinTheParentAndFiltersTheGrid()
		{
			Browser b = new Browser(Browser.Sample);
			b.OpenTab("A100", "C1");
			Assert.Equal("ZZLOOKUP_ANY_COLUMN", b["Txt_Quick_Field"]);
			// The text matches as a substring of any column. Lowercase r-3 finds R-3, so case is
			// ignored here.
			b.Press("LOOKUP", "VIEW", "Txt_Quick_Lookup", "r-3");
			Assert.Equal("X3", b["Txt_ALTITEM_ALT_ITEM"]);
			Assert.Equal(new[] { "*A100|C1|X3|Screw M5|0.5|BOX||R-3||" }, b.Grid);
			// X4 is never paired with A100 and C1, so the grid empties while the form keeps X3.
			b.Press("LOOKUP", "VIEW", "Txt_Quick_Lookup", "X4");
			Assert.Equal("X3", b["Txt_ALTITEM_ALT_ITEM"]);
			Assert.Empty(b.Grid);
			// The underscore is taken literally and matches no reference; as a wildcard it would
			// have matched R-1 to R-3.
			b.Press("LOOKUP", "VIEW", "Txt_Quick_Lookup", "R_");
			Assert.Empty(b.Grid);
			b.Press("LOOKUP", "VIEW", "Txt_Quick_Field", "ALTITEM.ALT_REFX", "Txt_Quick_Lookup", "X2");
			Assert.Empty(b.Grid);
			b.Press("LOOKUP", "VIEW", "Txt_Quick_Field", "ALTITEM.ALT_ITEM", "Txt_Quick_Lookup", "X2");
			Assert.Equal("X2", b["Txt_ALTITEM_ALT_ITEM"]);
			Assert.Single(b.Grid);
			// A name that matches no column of the query adds no condition, so all three pairs
			// return and the first, X1, is shown.
			b.Press("LOOKUP", "VIEW", "Txt_Quick_Field", "ALTITEM.ZSECURITY_CODE1) OR (1=1", "Txt_Quick_Lookup", "X3");
			Assert.Equal("X1", b["Txt_ALTITEM_ALT_ITEM"]);
			Assert.Equal(3, b.Grid.Count);
		}

		[Fact]
		public void TheSettingZZLOOKUP_ANY_COLUMNNoLeavesOnlyTheSingleColumnsToChoose()
		{
			Browser b = new Browser(Browser.Sample, "INSERT INTO ZZSETTING VALUES ('', 'ZZLOOKUP_ANY_COLUMN', 'NO')");
			b.OpenTab("A100", "C1");
			Assert.DoesNotContain("ZZLOOKUP_ANY_COLUMN", b.Html);
			// With the any-column option gone and nothing selected, Browser reads the first
			// option, ALTITEM.ASSM_NO.
			Assert.Equal("ALTITEM.ASSM_NO", b["Txt_Quick_Field"]);
		}

		[Fact]
		public void ClickingAGridRowShowsThatPair()
		{
			Browser b = new Browser(Browser.Sample);
			b.OpenTab("A100", "C1");
			// RowPick takes the PK_DATA from X3's onclick, and PICKUP posts it as ZZEventOpts.
			// Grid[2] is X3's row, now marked current.
			b.Press("PICKUP", "VIEW", "ZZEventOpts", b.RowPick("X3"));
			Assert.Equal("X3", b["Txt_ALTITEM_ALT_ITEM"]);
			Assert.Equal("Screw M5", b["Txt_VARIABLE_ALT_NAME01"]);
			Assert.StartsWith("*A100|C1|X3|", b.Grid[2]);
		}

		[Fact]
		public void TheGridShowsFifteenRowsAPageAndKeepsItsPageAcrossPosts()
		{
			string pairs = "INSERT INTO PARTBLM (ITEM_NO) VALUES ('A1'),('C1')";
			// This builds assembly A1 with component C1 and twenty alternatives, Y10 to Y29.
			for (int i = 10; i < 30; i++) { pairs += ";INSERT INTO PARTBLM (ITEM_NO) VALUES ('Y" + i + "');INSERT INTO ALTITEM (ASSM_NO, ITEM_NO, ALT_ITEM) VALUES ('A1','C1','Y" + i + "')"; }
			Browser b = new Browser(pairs);
			b.OpenTab("A1", "C1");
			Assert.Equal(15, b.Grid.Count);
			Assert.Contains("20 rows, page 1 of 2", b.Html);
			// An empty event with Wxf_PAGE 2 only turns the grid page, which shows rows 16 to 20.
			b.Press("", "", "Wxf_PAGE", "2");
			Assert.Equal(5, b.Grid.Count);
			// NEXT moves the form from Y10 to Y11 while the grid stays on page 2, whose first row
			// is the sixteenth pair, Y25.
			b.Press("NEXT", "VIEW");
			Assert.Equal("Y11", b["Txt_ALTITEM_ALT_ITEM"]);
			Assert.StartsWith("A1|C1|Y25|", b.Grid[0]);
		}

		[Fact]
		public void TheFormTakesItsCaptionsAndCustomFieldsFromTheirTables()
		{
			// The trailing " *" marks a compulsory field. The custom field of type D renders as a
			// date input and the one of type L as a checkbox.
			Browser b = new Browser(Browser.Sample,
				"INSERT INTO ZZCAPTION VALUES ('UID02169A', 'lbl_ALT_ITEM', 'Alternative item')",
				"INSERT INTO ZZCDF (UID_CODE, CDF_CODE, CDF_TP_CODE, CDF_NAME01, ORDINAL) VALUES ('UID02169A', 'DUE', 'D', 'Valid until', 200000), ('UID02169A', 'OK', 'L', 'Approved', 200001)");
			b.OpenTab("A100", "C1");
			Assert.Contains("<th>Alternative item *</th>", b.Html);
			Assert.Contains("<th>Valid until</th><td colspan=\"1\"><input type=\"date\" name=\"Txt_CDF_DUE\"", b.Html);
			Assert.Contains("<th>Approved</th><td colspan=\"1\"><input type=\"checkbox\" name=\"Txt_CDF_OK\"", b.Html);
		}
	}
}
