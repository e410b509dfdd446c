/*
 * Drives the add-in through a HostSession to check each journal workflow action: submit, approve,
 * post, reject, claim, release, force close, ad hoc delete and create, and disconnect. Each test
 * opens a journal by number, issues commands and button clicks through Run, then checks the last
 * message, the server request log, the worklist tree, the open sheets and windows, and the ribbon
 * controls' Enabled, Visible and Label states. Every test disposes its own session, so no state
 * carries between tests.
 */
using System.Linq;
using System.Windows.Forms;
using AddinHost;
using Oracle.SmartView.SDMExtension.UIControls;
using Xunit;

namespace EJExtension.Tests
{
    public class WorkflowTests
    {
        /// <summary>
        /// Text of the final message box that several actions end on; tests compare LastMessage
        /// with it to confirm the action went through.
        /// </summary>
        private const string Success = "The operation completed successfully.";

        [Fact]
        public void SubmitWithUnsavedEditsWarnsAndSendsNothing()
        {
            using (var session = new HostSession())
            {
                session.Run("open 1001");
                session.Run("type F11 1500");
                // The empty string after the command answers the message box the click raises.
                session.Run("click SubmitData", "");
                Assert.Equal("The sheet has unsaved data. Save or refresh it first.", session.LastMessage);
                // Checking the raw request log proves the guard stopped the click before any
                // workflow request reached the server, not just that a warning appeared.
                Assert.DoesNotContain("req_FAPWorkflowAction", session.ServerLog.ToString());
            }
        }

        [Fact]
        public void UnbalancedSubmitOpensTheValidationDialog()
        {
            using (var session = new HostSession())
            {
                session.Run("open 1003");
                session.Run("click SubmitData");
                Assert.True(session.WindowOpen("FormValidateDialog"));
                // The reloaded tree still lists 1003 as Open, so a failed validation leaves the
                // journal's status unchanged.
                Assert.Contains("JE-1003, Open", session.Run("tree reload"));
            }
        }

        [Fact]
        public void BalancedSubmitReloadsRefreshesTheWorklistAndSetsTheButtons()
        {
            using (var session = new HostSession())
            {
                session.Run("open 1001");
                session.Run("click SubmitData", "");
                Assert.Equal(Success, session.LastMessage);
                Assert.Contains("JE-1001, Submitted", session.Run("tree"));
                // After a successful submit, save is disabled while Approve and Claim are enabled
                // for the next step.
                Assert.False(session.Control("save").Enabled);
                Assert.True(session.Control("Approve").Enabled);
                Assert.True(session.Control("Claim").Enabled);
            }
        }

        [Fact]
        public void ApproveThenPostChangesThePostLabels()
        {
            using (var session = new HostSession())
            {
                session.Run("open 1004");
                session.Run("click Approve", "");
                Assert.Equal(Success, session.LastMessage);
                Assert.True(session.Control("PostData").Enabled);
                // The post labels keep their leading ": " prefix, and the status reads Unposted
                // until PostData runs.
                Assert.Equal(": Unposted", session.Control("LABEL_ID_POST_STATUS_VAL").Label);

                session.Run("click PostData", "");
                Assert.Equal(": Posted", session.Control("LABEL_ID_POST_STATUS_VAL").Label);
                Assert.StartsWith(": PB-", session.Control("LABEL_ID_JRNL_BAT_VAL").Label);
                // A posted journal leaves the worklist entirely instead of changing status.
                Assert.DoesNotContain("1004", session.Run("tree"));
            }
        }

        [Fact]
        public void RejectReturnsTheJournalToOpen()
        {
            using (var session = new HostSession())
            {
                session.Run("open 1005");
                session.Run("click Reject", "");
                Assert.Contains("JE-1005, Open", session.Run("tree"));
                Assert.True(session.Control("save").Enabled);
            }
        }

        [Fact]
        public void ClaimAndReleaseSwapTheButtonsAndAClaimedJournalAsksBeforeClaiming()
        {
            using (var session = new HostSession())
            {
                session.Run("open 1004");
                // Counts the log lines before the click, so the comparison below proves that
                // answering No sent no request.
                int requests = session.ServerLog.ToString().Split('\n').Length;
                session.Run("click Claim", "No");
                Assert.Equal("This journal is already claimed. Do you want to claim it anyway?", session.LastMessage);
                Assert.Equal(requests, session.ServerLog.ToString().Split('\n').Length);

                // Yes confirms the claim prompt, and the empty string then answers the success
                // message, so the order of replies follows the order of the dialogs.
                session.Run("click Claim", "Yes", "");
                Assert.Equal(Success, session.LastMessage);
                Assert.True(session.Control("Release").Enabled);
                Assert.False(session.Control("Claim").Enabled);

                session.Run("click Release", "");
                Assert.Equal(Success, session.LastMessage);
                Assert.True(session.Control("Claim").Enabled);
            }
        }

        [Fact]
        public void ForceCloseIsRefusedWhileUnsavedThenRemovesTheJournal()
        {
            using (var session = new HostSession())
            {
                session.Run("open 1002");
                session.Run("type C5 900");
                session.Run("click BUTTON_ID_FORCE_CLOSE", "");
                Assert.Equal("The sheet has unsaved data. Save or refresh it first.", session.LastMessage);

                // Refreshing with Yes drops the typed edit in C5, which clears the unsaved state
                // that blocked the first force close.
                session.Run("click Refresh", "Yes");
                session.Run("click BUTTON_ID_FORCE_CLOSE", "");
                Assert.Equal(Success, session.LastMessage);
                // Only the default Sheet1 remains after the journal's sheets are removed.
                Assert.Equal(new[] { "Sheet1" }, session.Sheets);
                Assert.DoesNotContain("1002", session.Run("tree"));
            }
        }

        [Fact]
        public void DeleteAdhocAsksAndDeletesOnlyOnYes()
        {
            using (var session = new HostSession())
            {
                session.Run("open 1003");
                session.Run("click BUTTON_ID_ADHOC_DELETE", "No");
                Assert.Equal("Do you want to delete this ad hoc journal?", session.LastMessage);
                // Answering No leaves the journal's sheet open.
                Assert.Contains("Journal Lines", session.Sheets);

                session.Run("click BUTTON_ID_ADHOC_DELETE", "Yes", "");
                Assert.Equal(new[] { "Sheet1" }, session.Sheets);
                Assert.DoesNotContain("1003", session.Run("tree"));
                // Once the journal is deleted, its details group is hidden and Refresh is
                // disabled, because no journal is loaded.
                Assert.False(session.Control("GROUP_ID_JRNL_DETAILS").Visible);
                Assert.False(session.Control("Refresh").Enabled);
            }
        }

        [Fact]
        public void ValidateSummaryAndCreateOpenTheirDialogsAndACreatedJournalOpens()
        {
            using (var session = new HostSession())
            {
                session.Run("open 1001");
                session.Run("click BUTTON_ID_VALIDATE");
                session.Run("click BUTTON_ID_SUMMARY");
                session.Run("click BUTTON_ID_ADHOC_CREATE");
                Assert.True(session.WindowOpen("FormValidateDialog"));
                Assert.True(session.WindowOpen("SummaryTabDialog"));
                // The three clicks each made one token request, for three in total.
                Assert.Equal(3, session.ServerLog.ToString().Split('\n').Count(l => l.Contains("req_GetSSOToken")));

                // The reply is queued before the creation notice so it is already waiting when the
                // notice raises its prompt.
                session.Host.Answers.Enqueue("Yes");
                session.Runner.Invoke(() =>
                {
                    // Finds the ad hoc dialog among the open windows, takes the first WebBrowser
                    // inside it, and calls NotifyCreation on its scripting object with "1002", as
                    // the dialog's page would.
                    Form dialog = session.Host.OpenWindows().First(w => w is NewAdhocDialog);
                    WebBrowser browser = DialogWatcher.AllControls(dialog).OfType<WebBrowser>().First();
                    ((AdhocListener)browser.ObjectForScripting).NotifyCreation("1002");
                });
                // The new journal 1002 opens on its Accruals sheet, and the create dialog has
                // closed.
                Assert.Equal("Accruals", session.Sheet.Name);
                Assert.False(session.WindowOpen("NewAdhocDialog"));
            }
        }

        [Fact]
        public void DisconnectRemovesTheFormSheetsAndHidesTheGroups()
        {
            using (var session = new HostSession())
            {
                session.Run("open 1001");
                session.Run("disconnect");
                Assert.Equal(new[] { "Sheet1" }, session.Sheets);
                // Every ribbon group must be hidden after disconnect, not only the journal groups.
                Assert.All(session.Host.Ribbon.Controls.Where(c => c.Kind == RibbonControlKind.Group), g => Assert.False(g.Visible));
            }
        }
    }
}
