/*
 * Checks the panel's rights. An unknown live block is refused, and an ACCESS-only login can look
 * but gets a refusal on add, update and delete with no rows changed. Data permissions by security
 * code decide which ALTITEM rows a login reaches through navigation, posts and the model calls.
 * They are also stamped on rows the login adds. The public Search call is checked for its key
 * prefix, its filters and the access refusal.
 */
using System.Linq;
using Ixlelin.UserPanel;
using Xunit;

namespace UID02169A.Tests
{
	/// <summary>The rights on the panel, the data permission of a login's security codes, and the public Search call.</summary>
	public class RightsTests
	{
		[Fact]
		public void AnUnknownLiveBlockHasNoRights()
		{
			Browser b = new Browser(Browser.Sample);
			// The third argument names the live block. NOBODY grants nothing, so no pair is loaded
			// and the security code span is not rendered.
			b.OpenTab("A100", "C1", "NOBODY");
			Assert.Equal(new[] { "UID02169A: NotAccessRight" }, b.Messages);
			Assert.Equal("", b["Txt_ALTITEM_ALT_ITEM"]);
			Assert.DoesNotContain("Txt_ALTITEM_USECURITY_CODE1", b.Html);
		}

		[Fact]
		public void ALoginWithOnlyTheAccessRightCanLookButNotAddChangeOrDelete()
		{
			// GUESTS maps to the GUEST group, which holds only the ACCESS right.
			Browser b = new Browser(Browser.Sample, "INSERT INTO ZZLIVEBLOCK VALUES ('GUESTS', 'GUEST', 'EN'); INSERT INTO ZZDOCS_RIGHT VALUES ('UID02169A', 'GUEST', 'ACCESS')");
			b.OpenTab("A100", "C1", "GUESTS");
			Assert.Equal("X1", b["Txt_ALTITEM_ALT_ITEM"]);
			Assert.DoesNotContain("Txt_ALTITEM_USECURITY_CODE1", b.Html);
			b.Press("DEFAULT", "ADDNEW");
			b.Press("ADDNEW", "VIEW", "Txt_ALTITEM_ALT_ITEM", "X4");
			Assert.Equal(new[] { "UID02169A: NotAddnewRight" }, b.Messages);
			b.Press("CANCEL", "VIEW");
			b.Press("DEFAULT", "UPDATE");
			b.Press("UPDATE", "VIEW", "Txt_ALTITEM_XCHG_QTY", "9");
			Assert.Equal(new[] { "UID02169A: NotUpdateRight" }, b.Messages);
			b.Press("CANCEL", "VIEW");
			b.Press("DELETE", "VIEW");
			Assert.Equal(new[] { "UID02169A: NotDeleteRight" }, b.Messages);
			// The count of 3 and X1's quantity of 1 show that none of the three refused posts
			// wrote anything.
			Assert.Equal("3|1", b.Scalar("SELECT COUNT(*) || '|' || (SELECT XCHG_QTY FROM ALTITEM WHERE ALT_ITEM = 'X1') FROM ALTITEM WHERE ASSM_NO = 'A100' AND ITEM_NO = 'C1'"));

			// Opened without a live block, the same tab renders the security code span that the
			// guest could not see.
			b.OpenTab("A100", "C1");
			Assert.Contains("<span id=\"Txt_ALTITEM_USECURITY_CODE1\">", b.Html);
		}

		[Fact]
		public void ALoginsSecurityCodesRestrictWhatItReadsChangesAndDeletesAndAreStampedOnWhatItAdds()
		{
			// X2 is moved to SOUTH. ADMIN is granted only NORTH on ALTITEM, with right 60.
			Browser b = new Browser(Browser.Sample,
				"UPDATE ALTITEM SET ZSECURITY_CODE1 = 'NORTH' WHERE ALT_ITEM IN ('X1', 'X3', 'X4'); UPDATE ALTITEM SET ZSECURITY_CODE1 = 'SOUTH' WHERE ALT_ITEM = 'X2'",
				"INSERT INTO ZZDATA_AUTH (LOGON_ID, TABLE_NAME, SECURITY_CODE1, SECURITY_RIGHT) VALUES ('ADMIN', 'ALTITEM', 'NORTH', 60)");
			b.OpenTab("A100", "C1");
			// NEXT passes over the SOUTH row X2 and lands on X3.
			b.Press("NEXT", "VIEW");
			Assert.Equal("X3", b["Txt_ALTITEM_ALT_ITEM"]);
			// A posted key outside the login's codes gets the same DataNotFd as a key that does
			// not exist, and X2 keeps its quantity of 2.
			b.Press("UPDATE", "VIEW", "Txt_ALTITEM_ALT_ITEM", "X2", "Txt_ALTITEM_XCHG_QTY", "9");
			Assert.Equal(new[] { "ALT_ITEM: DataNotFd" }, b.Messages);
			b.Press("DELETE", "VIEW", "Txt_ALTITEM_ALT_ITEM", "X2");
			Assert.Equal(new[] { "ALT_ITEM: DataNotFd" }, b.Messages);
			Assert.Equal("2", b.Scalar("SELECT XCHG_QTY FROM ALTITEM WHERE ALT_ITEM = 'X2'"));
			b.Press("DEFAULT", "ADDNEW");
			b.Press("ADDNEW", "VIEW", "Txt_ALTITEM_ALT_ITEM", "X4", "Txt_ALTITEM_XCHG_QTY", "1");
			Assert.Equal("NORTH|60", b.Scalar("SELECT ZSECURITY_CODE1 || '|' || ZSECURITY_RIGHT FROM ALTITEM WHERE ITEM_NO = 'C1' AND ALT_ITEM = 'X4' AND ASSM_NO = 'A100'"));
			Assert.Contains("<span id=\"Txt_ALTITEM_USECURITY_CODE1\">NORTH</span>", b.Html);

			// The model's reads and deletes of ALTITEM keep to its ALTITEM codes after a check has looked at PARTBLM.
			Assert.Equal(new[] { "Unproven", "Verified", "Unproven DataNotFd" }, b.Calls("ADMIN", "Verify X1", "Retrieves X2", "Retrieves X1", "Delete X2").Skip(1));
			Assert.Equal("2", b.Scalar("SELECT XCHG_QTY FROM ALTITEM WHERE ALT_ITEM = 'X2'"));
		}

		[Fact]
		public void SearchReturnsTheRowsOfTheQueryWithTheirKeysAndNeedsTheAccessRight()
		{
			Browser b = new Browser(Browser.Sample);
			// The entity is built only to take its PK_DATA, which Search puts ahead of each row's
			// text.
			UID02169AE x2 = new UID02169AE { ASSM_NO = "A100", ITEM_NO = "C1", ALT_ITEM = "X2" };
			// T and V arguments pair a column with a value. The ALT_NAME01 filter on steel narrows
			// A100 to X2 alone.
			Assert.Equal(new[] { x2.PK_DATA + " X2 Bolt M5 steel" }, b.Search("ADMIN", 5, "T1", "ALTITEM.ASSM_NO", "V1", "A100", "T2", "ALT_NAME01", "V2", "steel"));
			Assert.Equal(2, b.Search("ADMIN", 1, "T1", "ALTITEM.ITEM_NO", "V1", "C1").Length);
			// GUEST has no live block or rights in the plain sample, so Search returns just the
			// refusal.
			Assert.Equal(new[] { "NotAccessRight" }, b.Search("GUEST", 5));
		}
	}
}
