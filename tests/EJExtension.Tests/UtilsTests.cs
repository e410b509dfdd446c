/*
 * Unit tests for the shared helpers: cell address and column name conversion, and the hit test of
 * a selection against a range. They also cover pixel widths, currency symbols and the resource
 * bundle's fallback and coverage, plus the artifact tree manager. The coverage test scans the
 * source files for literal keys passed to GetString or GetBundleString and checks that the bundle
 * resolves each one.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Oracle.SmartView.SDMExtension;
using Oracle.SmartView.SDMExtension.Common;
using Oracle.SmartView.SDMExtension.Utils;
using Xunit;

namespace EJExtension.Tests
{
    public class SDMUtilsTests
    {
        [Fact]
        public void CellAddressAndColumnNameConvertBothWays()
        {
            // GetCellPositionFormIndex takes the row first, then the column. Row 12, column 28
            // gives AB12, since 28 = 26 + 2.
            Assert.Equal("B3", SDMUtils.GetCellPositionFormIndex(3, 2));
            Assert.Equal("AB12", SDMUtils.GetCellPositionFormIndex(12, 28));
            // Column 52 = 26 + 26 gives A then Z, returned as the whole-column reference AZ:AZ.
            Assert.Equal("AZ:AZ", SDMUtils.GetEntireColumnFromColumnIndex(52));
            Assert.Equal(28, SDMUtils.GetColumnNumberFromName("AB"));
            Assert.Equal(52, SDMUtils.GetColumnNumberFromName("AZ"));
        }

        [Fact]
        public void CellInsideTheRangeIsFoundWithItsPosition()
        {
            int col, row, endRow, endCol;
            // The outputs are the clicked cell's column and row, then the range's end row and end
            // column. B3 in A1:D10 gives 2, 3, 10, 4.
            Assert.True(SDMUtils.IsCellClickedWithInAddress("$A$1:$D$10", "$B$3", out col, out row, out endRow, out endCol));
            Assert.Equal(new[] { 2, 3, 10, 4 }, new[] { col, row, endRow, endCol });
        }

        [Fact]
        public void CellBelowTheRangeIsOutside()
        {
            int col, row, endRow, endCol;
            // C11 lies one row below the end at D10, so the result is false, yet the cell's column
            // 3 and row 11 are still reported.
            Assert.False(SDMUtils.IsCellClickedWithInAddress("$A$1:$D$10", "$C$11", out col, out row, out endRow, out endCol));
            Assert.Equal(new[] { 3, 11 }, new[] { col, row });
        }

        [Fact]
        public void WholeColumnSelectionHasNoCell()
        {
            int col, row, endRow, endCol;
            // A whole-column reference names no cell, so column and row both come back 0.
            Assert.False(SDMUtils.IsCellClickedWithInAddress("$A$1:$D$10", "$B:$B", out col, out row, out endRow, out endCol));
            Assert.Equal(new[] { 0, 0 }, new[] { col, row });
        }

        [Fact]
        public void TwoCellSelectionTakesItsLastColumnAndRowInsideTheColumns()
        {
            int col, row, endRow, endCol;
            // For a two-cell selection the reported position is its last cell, C13 as column 3 and
            // row 13, which lies below the range.
            Assert.False(SDMUtils.IsCellClickedWithInAddress("$A$1:$D$10", "$B$11:$C$13", out col, out row, out endRow, out endCol));
            Assert.Equal(new[] { 3, 13 }, new[] { col, row });
        }

        [Fact]
        public void SingleCellRangeIsItsOwnEnd()
        {
            int col, row, endRow, endCol;
            // A range without a colon ends at itself, at row 1, column 1.
            Assert.True(SDMUtils.IsCellClickedWithInAddress("$A$1", "$A$1", out col, out row, out endRow, out endCol));
            Assert.Equal(new[] { 1, 1 }, new[] { endRow, endCol });
        }

        [Fact]
        public void PixelWidthsBecomeCharacterWidths()
        {
            // Compared to three decimals: 5 pixels give 0.4 and 75 give 10.
            Assert.Equal(0.4f, SDMUtils.ConvertPixelsToExcelWidth(5), 3);
            Assert.Equal(10f, SDMUtils.ConvertPixelsToExcelWidth(75), 3);
        }

        [Fact]
        public void CurrencyCodeGivesItsSymbolOrItself()
        {
            // A known code maps to its symbol; an unknown code comes back unchanged.
            Assert.Equal("€", SDMUtils.GetCurrencySymbol("EUR"));
            Assert.Equal("QQQ", SDMUtils.GetCurrencySymbol("QQQ"));
        }
    }

    public class ResourceBundleTests
    {
        [Fact]
        public void UnshippedLocaleFallsBackToEnglish()
        {
            // The culture is restored in finally so that later tests keep theirs.
            CultureInfo before = CultureInfo.CurrentCulture;
            try
            {
                CultureInfo.CurrentCulture = new CultureInfo("fr-CA");
                // The non-public constructor builds a fresh bundle under fr-CA instead of reusing
                // the shared instance.
                var bundle = (ResourceBundle)Activator.CreateInstance(typeof(ResourceBundle), true);
                Assert.Equal("Enterprise Journals", bundle.GetString("EJ_DESCRIPTOR_NAME"));
            }
            finally
            {
                CultureInfo.CurrentCulture = before;
            }
        }

        [Fact]
        public void EveryKeyTheCodeLooksUpIsInTheBundle()
        {
            // The path climbs five levels from the test output folder to src.
            string src = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../src"));
            // Files under a locale folder are skipped. GetBundleString keys get the EJ_ prefix,
            // and GetString keys are taken as written.
            var keys = Directory.GetFiles(src, "*.cs", SearchOption.AllDirectories)
                .Where(f => !f.Contains(Path.DirectorySeparatorChar + "locale" + Path.DirectorySeparatorChar))
                .SelectMany(f => Regex.Matches(File.ReadAllText(f), "Get(Bundle)?String\\(\"([A-Z_]+)\"\\)").Cast<Match>())
                .Select(m => (m.Groups[1].Success ? "EJ_" : "") + m.Groups[2].Value)
                .Distinct().ToList();
            // A count above 50 shows the scan found the sources; an empty list would pass the next
            // check.
            Assert.True(keys.Count > 50);
            var bundle = ResourceBundle.GetInstance();
            // Comparing with an empty array makes a failure list the missing keys.
            Assert.Equal(new string[0], keys.Where(k => string.IsNullOrEmpty(bundle.GetString(k))).ToArray());
        }
    }

    public class ArtifactTreeManagerTests
    {
        [Fact]
        public void NodesAreAddedUnderTheirParentOnceAndDeleted()
        {
            ArtifactTreeManager mgr = ArtifactTreeManager.CreateInstance();
            // The empty guid and root give the same node.
            Assert.Same(mgr.GetNodeByGuid("root"), mgr.GetNodeByGuid(""));

            mgr.addChildNode("folder", "Folder", "tip", "open.png", "WorkListFolder", false, null);
            ArtifactNode first = mgr.addChildNode("n1", "One", "tip", "doc_form.png", "FormInstance", true, "folder");
            // Adding n1 a second time under the same parent keeps one child and leaves the first
            // node in place.
            mgr.addChildNode("n1", "Again", "tip", "doc_form.png", "FormInstance", true, "folder");
            Assert.Equal(new[] { "folder" }, mgr.GetNodeByGuid("").ChildNodes);
            Assert.Equal(new[] { "n1" }, mgr.GetNodeByGuid("folder").ChildNodes);
            Assert.Same(first, mgr.GetNodeByGuid("n1"));
            Assert.NotNull(first.Image);

            // Deleting removes the id from the parent's children and the node from lookup.
            mgr.DeleteChildNode("n1", "folder");
            Assert.Empty(mgr.GetNodeByGuid("folder").ChildNodes);
            Assert.Null(mgr.GetNodeByGuid("n1"));
        }
    }
}
