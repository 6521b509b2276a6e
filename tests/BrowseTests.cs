using Xunit;

namespace UID02169A.Tests
{
	public class BrowseTests
	{
		[Fact]
		public void OpeningTheTabShowsTheFirstPairOfTheParentsAssemblyAndComponent()
		{
			Browser b = new Browser(Browser.Sample);
			b.OpenTab("A100", "C1");
			Assert.Equal("A100", b["Txt_ALTITEM_ASSM_NO"]);
			Assert.Equal("X1", b["Txt_ALTITEM_ALT_ITEM"]);
			Assert.Equal("Bolt M5 zinc", b["Txt_VARIABLE_ALT_NAME01"]);
			Assert.Equal("Bicycle", b["Txt_VARIABLE_ASSM_NAME01"]);
			Assert.Equal("PC", b["Txt_VARIABLE_UOM_CODE"]);
			Assert.Equal(new[] { "*A100|C1|X1|Bolt M5 zinc|1|PC||R-1||", "A100|C1|X2|Bolt M5 steel|2|PC||R-2||", "A100|C1|X3|Screw M5|0.5|BOX||R-3||" }, b.Grid);
			Assert.Empty(b.Messages);
		}
	}
}
