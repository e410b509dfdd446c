/*
 * Checks what the extension shows once the host has loaded it against a journal server: the
 * descriptor, the providers and the ribbon state. It also checks the worklist tree with its open
 * action, and how each journal layout is placed on the sheet. Further cases cover a connection URL
 * without an ej segment and a refresh under a German culture.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Threading;
using AddinHost;
using Oracle.SmartView.ExtensionHelper;
using Xunit;

namespace EJExtension.Tests
{
    public class StartTests
    {
        [Fact]
        public void LoadReadsTheDescriptorAndShowsTheTabWithOnlyCreateEnabled()
        {
            using (var session = new HostSession())
            {
                // Caption and version come from the descriptor as the host read it on start.
                Assert.Equal("Enterprise Journals", session.Host.Descriptor.Caption);
                Assert.Equal("1.0.0", session.Host.Descriptor.versionString);
                Assert.Contains("Enterprise", session.Host.Office.Providers);

                var ribbon = session.Host.Ribbon;
                Assert.True(ribbon.Get("EJ").Visible);
                Assert.Equal("Journals", ribbon.Get("EJ").Label);
                // Before any journal is open, of the 13 buttons only ad hoc create is enabled.
                Assert.Equal(4, ribbon.Controls.Count(c => c.Kind == RibbonControlKind.Group));
                var buttons = ribbon.Controls.Where(c => c.Kind == RibbonControlKind.Button).ToList();
                Assert.Equal(13, buttons.Count);
                Assert.Equal(new[] { "EJ_BUTTON_ID_ADHOC_CREATE" }, buttons.Where(b => b.Enabled).Select(b => b.Id));
                Assert.Equal("Save", session.Control("save").Label);
                // The journal-details group stays hidden until a journal is opened, as the open
                // test below shows.
                Assert.False(session.Control("GROUP_ID_JRNL_DETAILS").Visible);
                // The host reports Office 16.0 to code run through Invoke.
                Assert.Equal(new Version(16, 0), session.Runner.Invoke(() => new OfficeInformation().OfficeVersion));
            }
        }

        [Fact]
        public void WorklistTreeListsTheOpenJournalsWithTheirOpenAction()
        {
            using (var session = new HostSession())
            {
                // The tree command prints each node as id and name; the checks fix which journals
                // appear and that January rent does not.
                string tree = session.Run("tree");
                Assert.Contains("1001  January payroll accrual", tree);
                Assert.Contains("1004  February rent", tree);
                Assert.DoesNotContain("January rent", tree);

                var action = session.Host.Subtree.GetActions("1001").Single();
                Assert.Equal("Open", action.sCaption);
                // A non-zero bDefaultActon marks Open as the node's default action.
                Assert.NotEqual(0, action.bDefaultActon);
            }
        }

        [Fact]
        public void ConnectionWithoutEjGetsNoTreeAndNoVisibleTab()
        {
            // The path has no ej segment, so the connection check fails, start reports no tree and
            // the tab stays hidden.
            using (var session = new HostSession("http://127.0.0.1:1/journals/provider"))
            {
                Assert.Null(session.Host.Subtree);
                Assert.Contains("no tree", session.StartOutput);
                Assert.False(session.Host.Ribbon.Get("EJ").Visible);
            }
        }

        [Fact]
        public void OpenTabularJournalLaysOutHeaderSummaryLinesAndTotals()
        {
            using (var session = new HostSession())
            {
                session.Run("open 1001");
                SpreadsheetWorksheet sheet = session.Sheet;
                Assert.Equal("Journal Lines", sheet.Name);
                // Row 1 and column A are hidden; column A holds the line ids, 6001 in row 11.
                Assert.True(sheet.IsRowHidden(1));
                Assert.True(sheet.IsColumnHidden(1));
                // The header puts labels in columns B and D with values beside them. The summary
                // starts at row 5, column names sit in row 10 and lines begin at row 11.
                Assert.Equal("Description", sheet.GetValue(2, 2));
                Assert.Equal("Balancing Account", sheet.GetValue(3, 2));
                Assert.Equal("Journal Date", sheet.GetValue(2, 4));
                Assert.Equal("Entity", sheet.GetValue(5, 2));
                Assert.Equal("Account", sheet.GetValue(10, 2));
                Assert.Equal(6001.0, sheet.GetValue(11, 1));
                Assert.Equal(1500.0, sheet.GetValue(11, 5));
                Assert.Contains(".00", sheet.GetNumberFormat(11, 5));
                // Column D of the lines carries a validation that lists US01.
                Assert.Contains("US01", sheet.GetValidation(11, 4).ToString());
                // Row 14 totals E11:E13 and row 15 holds the validation total, 2500.
                Assert.Contains("SUM(E11:E13)", sheet.GetFormula(14, 5));
                Assert.Equal(2500.0, sheet.GetValue(15, 5));

                // Opening shows the details group and the journal id label, and it enables Save
                // and SubmitData but not Approve.
                Assert.True(session.Control("GROUP_ID_JRNL_DETAILS").Visible);
                Assert.Equal(": JE-1001", session.Control("LABEL_ID_JRNLID_VAL").Label);
                Assert.True(session.Control("save").Enabled);
                Assert.True(session.Control("SubmitData").Enabled);
                Assert.False(session.Control("Approve").Enabled);

                session.Runner.Invoke(() =>
                {
                    // The culture is set inside Invoke, where the refresh runs, so the rebuilt
                    // total formula separates its arguments with semicolons.
                    Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
                    session.Host.Run("click Refresh");
                });
                Assert.Equal("=IF(COUNTA(E11:E13) <> 0 ; +SUM(E11:E13);\"\")", session.Sheet.GetFormula(14, 5));
            }
        }

        [Fact]
        public void OpenNonTabularJournalPutsLabelsInColumnBAndRecordsToTheRight()
        {
            using (var session = new HostSession())
            {
                session.Run("open 1002");
                SpreadsheetWorksheet sheet = session.Sheet;
                // Labels sit in column B and each record fills one column from C rightwards, so D2
                // is the second record's Account, 2100.
                Assert.Equal("Accruals", sheet.Name);
                Assert.True(sheet.IsRowHidden(1));
                Assert.Equal("Account", sheet.GetValue(2, 2));
                Assert.Equal(6200.0, sheet.GetValue(2, 3));
                Assert.Equal(2100.0, sheet.GetValue(2, 4));
                Assert.Equal(800.0, sheet.GetValue(5, 3));
                Assert.Equal(": JE-1002", session.Control("LABEL_ID_JRNLID_VAL").Label);

                // Answering No to the delete prompt keeps the current journal's sheet.
                session.Run("open 1001", "No");
                Assert.Equal("Do you want to delete the sheet?", session.LastMessage);
                Assert.Equal("Accruals", session.Sheet.Name);
            }
        }
    }
}
