/*
 * Drives journals opened in a live session through user commands: typing, ribbon clicks,
 * double-clicks and selections. Each test then checks the sheet, the message boxes or the server
 * log. Answers for the dialogs a command raises are handed to Run ahead of the command. Journal
 * 1001 has the header-and-lines layout used by most tests, and 1002 keeps one record per column.
 * 1004 and 1007 cover read-only cases.
 */
using System.Linq;
using AddinHost;
using Xunit;

namespace EJExtension.Tests
{
    public class SheetJobTests
    {
        [Fact]
        public void RefreshReloadsACleanSheetAndAsksBeforeDroppingAnEdit()
        {
            using (var session = new HostSession())
            {
                session.Run("open 1001");
                session.Run("click Refresh");
                // Opening and refreshing each fetch the instance, so the log holds the request
                // name on two lines.
                Assert.Equal(2, session.ServerLog.ToString().Split('\n').Count(l => l.Contains("req_GetFormInstance")));

                session.Run("type E11 123");
                // Refresh on an edited sheet asks first; answering No leaves the typed 123 in E11,
                // row 11 column 5.
                session.Run("click Refresh", "No");
                Assert.Equal("Refreshing discards your unsaved changes. Do you want to continue?", session.LastMessage);
                Assert.Equal(123.0, session.Sheet.GetValue(11, 5));

                // With Yes the sheet is reloaded and E11 shows the server's 1500 again.
                session.Run("click Refresh", "Yes");
                Assert.Equal(1500.0, session.Sheet.GetValue(11, 5));
            }
        }

        /// <summary>
        /// Double-clicks a cell and answers the refusal's message box with an empty answer. It then
        /// checks that the output carries the message and reports the double-click as cancelled.
        /// </summary>
        private static void AssertRefused(HostSession session, string address, string message)
        {
            string output = session.Run("dblclick " + address, "");
            Assert.Contains(message, output);
            Assert.Contains("cancelled", output);
        }

        [Fact]
        public void DoubleClickRulesOfTheTabularLayout()
        {
            using (var session = new HostSession())
            {
                session.Run("open 1001");
                // These cells walk the areas of the tabular layout: right of and below the header,
                // a read-only header field, the summary, column names, right of the lines, the
                // totals rows, and read-only or calculated columns.
                AssertRefused(session, "F2", "You cannot enter data outside the header table.");
                AssertRefused(session, "B4", "You cannot enter data outside the header table.");
                AssertRefused(session, "E3", "The header field is read-only.");
                AssertRefused(session, "C6", "You cannot modify the summary table.");
                AssertRefused(session, "B10", "You cannot modify a column name.");
                AssertRefused(session, "I11", "You cannot enter data outside the table.");
                AssertRefused(session, "E14", "The totaling row is read-only.");
                AssertRefused(session, "E15", "The total validation row is read-only.");
                AssertRefused(session, "A11", "The column is read-only.");
                AssertRefused(session, "G11", "The calculation column is read-only.");
                // Editable cells of the lines and of the header open an edit instead.
                Assert.Contains("editing $E$11", session.Run("dblclick E11"));
                Assert.Contains("editing $C$2", session.Run("dblclick C2"));

                // Opening another journal asks whether to delete the current sheet; Yes lets the
                // new journal replace it.
                session.Run("open 1007", "Yes");
                AssertRefused(session, "B30", "The section is read-only.");
                // For the read-only section, selecting below its data adds nothing, and the used
                // range stays A1:E3.
                session.Run("select B30");
                Assert.Contains("used range $A$1:$E$3", session.Run("show"));
            }
        }

        [Fact]
        public void DoubleClickRulesOfAJournalThatCannotBeSaved()
        {
            using (var session = new HostSession())
            {
                session.Run("open 1004");
                // In a journal that can't be saved, the header and line cells that are editable in
                // 1001 are refused as read-only.
                AssertRefused(session, "C2", "The column is read-only.");
                AssertRefused(session, "E11", "The column is read-only.");
                AssertRefused(session, "B20", "The section is read-only.");
            }
        }

        [Fact]
        public void DoubleClickRulesOfTheNonTabularLayoutGoByRow()
        {
            using (var session = new HostSession())
            {
                session.Run("open 1002");
                // Here the rules go by row. Labels sit in column B, and row 11 is past the table.
                // Row 10 is calculated and row 1 is read-only.
                AssertRefused(session, "B3", "You cannot modify a column name.");
                AssertRefused(session, "C11", "You cannot enter data outside the table.");
                AssertRefused(session, "C10", "The calculation column is read-only.");
                AssertRefused(session, "C1", "The column is read-only.");
                Assert.Contains("editing $C$5", session.Run("dblclick C5"));
            }
        }

        [Fact]
        public void DimensionPickerWritesTheMembersAttributesIntoTheColumnsOfTheSameLabels()
        {
            using (var session = new HostSession())
            {
                session.Run("open 1001");
                // Double-clicking an Account cell of the lines opens the member picker; pressing
                // OK with no row picked only gives the message, and the later pick goes to the
                // same dialog.
                session.Run("dblclick B12");
                session.Run("press 1 OK", "");
                Assert.Equal("No row is selected.", session.LastMessage);
                // Picking row 2 writes the member's attributes into the columns with matching
                // labels, here B12 and C12.
                session.Run("pick 1 2");
                session.Run("press 1 OK");
                Assert.Equal("1200", session.Sheet.GetValue(12, 2).ToString());
                Assert.Equal("Accounts Receivable", session.Sheet.GetValue(12, 3));

                // In the header the same picker fills C3, beside the Balancing Account label.
                session.Run("dblclick C3");
                session.Run("pick 1 1");
                session.Run("press 1 OK");
                Assert.Equal("1000", session.Sheet.GetValue(3, 3).ToString());
            }
        }

        [Fact]
        public void SelectingBelowTheLinesAddsRowsAndMovesTheTotals()
        {
            using (var session = new HostSession())
            {
                session.Run("open 1001");
                // B17 lies below the lines and totals of rows 11 to 15, so the lines grow to row
                // 17 and the totals move to rows 18 and 19.
                session.Run("select B17");
                SpreadsheetWorksheet sheet = session.Sheet;
                // New rows get negative ids in hidden column A, row 17's lower than row 14's, and
                // take USD in column H.
                Assert.True((double)sheet.GetValue(14, 1) < 0);
                Assert.True((double)sheet.GetValue(17, 1) < (double)sheet.GetValue(14, 1));
                Assert.Equal("USD", sheet.GetValue(17, 8));
                Assert.Contains("SUM(E11:E17)", sheet.GetFormula(18, 5));
                Assert.Equal(2500.0, sheet.GetValue(19, 5));
                // The moved totals row keeps its read-only rule.
                Assert.Contains("The totaling row is read-only.", session.Run("dblclick E18", ""));
            }
        }

        [Fact]
        public void SelectingRightOfTheRecordsAddsARecordColumn()
        {
            using (var session = new HostSession())
            {
                session.Run("open 1002");
                session.Run("select E3");
                SpreadsheetWorksheet sheet = session.Sheet;
                Assert.True((double)sheet.GetValue(1, 5) < 0);
                Assert.Equal("Yes", sheet.GetValue(8, 5));
            }
        }

        [Fact]
        public void SaveReloadsWithTheServersIdsAndSendsTheHeader()
        {
            using (var session = new HostSession())
            {
                session.Run("open 1001");
                // The edits cover a new line, row 14 after selecting B16, plus a change to an
                // existing line and a header edit.
                session.Run("select B16");
                session.Run("type B14 6200");
                session.Run("type E14 100");
                session.Run("type F12 100");
                session.Run("type C2 Payroll accrual edited");
                session.Run("click save");
                // A save without errors shows no result dialog and reloads the journal. The new
                // line is found by its account 6200 and now carries a positive id from the server.
                Assert.False(session.WindowOpen("ImportResultDialog"));
                SpreadsheetWorksheet sheet = session.Sheet;
                Assert.Equal("Payroll accrual edited", sheet.GetValue(2, 3));
                int row = Enumerable.Range(1, 30).Single(r => "6200".Equals(sheet.GetValue(r, 2)?.ToString()));
                Assert.True((double)sheet.GetValue(row, 1) > 0);
                Assert.Equal(100.0, sheet.GetValue(row, 5));
            }
        }

        [Fact]
        public void SaveWithAnInvalidValueShowsTheResultAndKeepsTheEdit()
        {
            using (var session = new HostSession())
            {
                session.Run("open 1001");
                session.Run("type E11 abc");
                // The text abc in the amount cell makes the save show the result dialog, and the
                // sheet keeps the typed value instead of reloading.
                session.Run("click save");
                Assert.True(session.WindowOpen("ImportResultDialog"));
                Assert.Equal("abc", session.Sheet.GetValue(11, 5));
            }
        }

        [Fact]
        public void SaveOfTheNonTabularLayoutStoresTheNewRecord()
        {
            using (var session = new HostSession())
            {
                session.Run("open 1002");
                // The added record column E gets an account and an amount; after the save its id
                // in row 1 is positive and the amount stays.
                session.Run("select E3");
                session.Run("type E2 6300");
                session.Run("type E5 55.5");
                session.Run("click save");
                SpreadsheetWorksheet sheet = session.Sheet;
                Assert.True((double)sheet.GetValue(1, 5) > 0);
                Assert.Equal(55.5, sheet.GetValue(5, 5));
            }
        }
    }
}
