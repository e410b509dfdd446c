// Stand-in for the user in front of the add-in host's windows: the extension calls
// System.Windows.Forms.MessageBox.Show (and opens modal dialogs) itself, so the host watches the
// UI thread's message loop (Application.Idle, which also runs inside the modal loop of a message
// box or dialog), prints each message box (caption, text, buttons) and presses the button the next
// answer names. Modal dialogs that wait for the user are printed and answered the same way
// ("row <n>" selects a grid row, anything else is a button's text). Other windows stay open on the
// display and are only reported.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using WinFormsApplication = System.Windows.Forms.Application;

namespace AddinHost
{
    /// <summary>
    /// A message box the extension showed and how it was answered.
    /// </summary>
    public class ShownMessageBox
    {
        public string Caption;
        public string Text;
        public string[] Buttons;
        public string Answer;

        public override string ToString()
        {
            return "[" + Caption + "] " + Text + " {" + string.Join("|", Buttons) + "} -> " + Answer;
        }
    }

    public class DialogWatcher : IDisposable
    {
        private const string MessageBoxFormType = "MessageBoxForm";

        private readonly Action<string> m_Write;
        private readonly Func<string> m_NextAnswer;
        private readonly HashSet<Form> m_Seen = new HashSet<Form>();
        private readonly List<ShownMessageBox> m_MessageBoxes = new List<ShownMessageBox>();
        private readonly List<Form> m_Windows = new List<Form>();
        private readonly HashSet<string> m_SelfClosingDialogs = new HashSet<string> { "ImportProgessDialog" };
        private bool m_Attached;

        /// <param name="write">prints a line of the host's output</param>
        /// <param name="nextAnswer">the next answer (a button's text; "" or null for the first
        /// button)</param>
        public DialogWatcher(Action<string> write, Func<string> nextAnswer)
        {
            m_Write = write;
            m_NextAnswer = nextAnswer;
        }

        /// <summary>
        /// Starts watching on the calling thread, which must be the thread the extension's windows
        /// run on.
        /// </summary>
        public void Attach()
        {
            if (!m_Attached)
            {
                WinFormsApplication.Idle += OnIdle;
                m_Attached = true;
            }
        }

        public void Dispose()
        {
            if (m_Attached)
            {
                WinFormsApplication.Idle -= OnIdle;
                m_Attached = false;
            }
        }

        public IList<ShownMessageBox> MessageBoxes
        {
            get { return m_MessageBoxes.AsReadOnly(); }
        }

        /// <summary>
        /// Type names of modal dialogs that close by themselves (a progress dialog); they are left
        /// alone.
        /// </summary>
        public ISet<string> SelfClosingDialogs
        {
            get { return m_SelfClosingDialogs; }
        }

        /// <summary>
        /// Called for a modal dialog before it is answered from the input; return true when it
        /// has been dealt with (tests drive dialogs this way).
        /// </summary>
        public Func<Form, bool> ModalDialogHandler { get; set; }

        /// <summary>
        /// Windows (not message boxes) the extension opened, in order, open or closed since.
        /// </summary>
        public IList<Form> Windows
        {
            get { return m_Windows.AsReadOnly(); }
        }

        /// <summary>
        /// Looks at the open forms now (the idle hook does this on its own).
        /// </summary>
        public void Check()
        {
            foreach (Form form in WinFormsApplication.OpenForms.Cast<Form>().ToList())
            {
                if (form.IsDisposed || form.InvokeRequired || !form.Visible || m_Seen.Contains(form))
                {
                    continue;
                }
                if (form.GetType().Name == MessageBoxFormType)
                {
                    m_Seen.Add(form);
                    AnswerMessageBox(form);
                }
                else if (form.Modal)
                {
                    m_Seen.Add(form);
                    m_Windows.Add(form);
                    m_Write("[dialog] " + form.GetType().Name + " \"" + form.Text + "\" opened (modal)");
                    if (!m_SelfClosingDialogs.Contains(form.GetType().Name))
                    {
                        AnswerDialog(form);
                    }
                }
                else
                {
                    m_Seen.Add(form);
                    m_Windows.Add(form);
                    m_Write("[window] " + form.GetType().Name + " \"" + form.Text + "\" opened");
                    form.FormClosed += (s, e) => m_Write("[window] " + form.GetType().Name + " \"" + form.Text + "\" closed");
                }
            }
        }

        private void OnIdle(object sender, EventArgs e)
        {
            try
            {
                Check();
            }
            catch (Exception ex)
            {
                m_Write("[dialog] the host could not answer a window: " + ex.GetType().Name + ": " + ex.Message);
            }
        }

        private void AnswerMessageBox(Form form)
        {
            Type type = form.GetType();
            string text = (string)GetField(type, form, "msgbox_text") ?? "";
            Button[] buttons = ((Button[])GetField(type, form, "buttons") ?? new Button[0]).Where(b => b != null).ToArray();
            if (buttons.Length == 0)
            {
                buttons = AllControls(form).OfType<Button>().ToArray();
            }
            ShownMessageBox shown = new ShownMessageBox();
            shown.Caption = form.Text;
            shown.Text = text;
            shown.Buttons = buttons.Select(b => ButtonText(b)).ToArray();
            m_MessageBoxes.Add(shown);
            m_Write("[message box] " + (string.IsNullOrEmpty(shown.Caption) ? "" : "\"" + shown.Caption + "\" ")
                + shown.Text.Replace("\r\n", "\n").Replace("\n", " / ") + "  [" + string.Join(" | ", shown.Buttons) + "]");
            string answer = m_NextAnswer == null ? null : m_NextAnswer();
            Button chosen = FindButton(buttons, answer);
            if (chosen == null)
            {
                if (!string.IsNullOrEmpty(answer))
                {
                    m_Write("[message box] no button \"" + answer + "\"; pressing the first");
                }
                chosen = buttons.FirstOrDefault();
            }
            if (chosen == null)
            {
                m_Write("[message box] it has no buttons; closing it");
                shown.Answer = null;
                form.Close();
                return;
            }
            shown.Answer = ButtonText(chosen);
            m_Write("[message box] answer: " + shown.Answer);
            chosen.PerformClick();
        }

        private void AnswerDialog(Form form)
        {
            if (ModalDialogHandler != null && ModalDialogHandler(form))
            {
                return;
            }
            foreach (string line in DescribeForm(form))
            {
                m_Write("  " + line);
            }
            m_Write("[dialog] answer with a button's text, or \"row <n>\" to select grid row n (from 1)");
            while (!form.IsDisposed && form.Visible)
            {
                string answer = m_NextAnswer == null ? null : m_NextAnswer();
                if (answer == null)
                {
                    m_Write("[dialog] no more input; closing " + form.GetType().Name);
                    form.DialogResult = DialogResult.Cancel;
                    form.Close();
                    return;
                }
                answer = answer.Trim();
                m_Write("[dialog] answer: " + answer);
                if (answer.StartsWith("row ", StringComparison.OrdinalIgnoreCase))
                {
                    int row;
                    DataGridView grid = AllControls(form).OfType<DataGridView>().FirstOrDefault();
                    if (grid == null || !int.TryParse(answer.Substring(4).Trim(), out row) || row < 1 || row > grid.Rows.Count)
                    {
                        m_Write("[dialog] no such row");
                        continue;
                    }
                    SelectGridRow(grid, row - 1);
                    continue;
                }
                Button[] buttons = AllControls(form).OfType<Button>().Where(b => b.Visible).ToArray();
                Button chosen = answer.Length == 0
                    ? (form.AcceptButton as Button ?? buttons.FirstOrDefault())
                    : FindButton(buttons, answer);
                if (chosen == null)
                {
                    m_Write("[dialog] no button \"" + answer + "\" (buttons: " + string.Join(" | ", buttons.Select(ButtonText)) + ")");
                    continue;
                }
                chosen.PerformClick();
            }
        }

        /// <summary>
        /// Selects one row of a grid, as a click on it would.
        /// </summary>
        public static void SelectGridRow(DataGridView grid, int index)
        {
            grid.ClearSelection();
            DataGridViewRow row = grid.Rows[index];
            DataGridViewCell first = row.Cells.Cast<DataGridViewCell>().FirstOrDefault(c => c.Visible);
            if (first != null)
            {
                grid.CurrentCell = first;
            }
            row.Selected = true;
        }

        /// <summary>
        /// A window's title, texts, grids and buttons, as lines.
        /// </summary>
        public static IList<string> DescribeForm(Form form)
        {
            List<string> lines = new List<string>();
            lines.Add("title: " + form.Text);
            foreach (Control control in AllControls(form))
            {
                if (!control.Visible)
                {
                    continue;
                }
                if (control is Label && !string.IsNullOrEmpty(control.Text))
                {
                    lines.Add("text: " + control.Text);
                }
                else if (control is TextBox)
                {
                    lines.Add("field " + control.Name + ": " + control.Text);
                }
                else if (control is DataGridView)
                {
                    DataGridView grid = (DataGridView)control;
                    lines.Add("grid " + (string.IsNullOrEmpty(grid.Name) ? "" : grid.Name + " ") + "columns: "
                        + string.Join(" | ", grid.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).Select(c => c.HeaderText)));
                    int n = 0;
                    foreach (DataGridViewRow row in grid.Rows)
                    {
                        if (row.IsNewRow)
                        {
                            continue;
                        }
                        n++;
                        lines.Add("  row " + n + ": " + string.Join(" | ", row.Cells.Cast<DataGridViewCell>().Where(c => c.Visible).Select(c => Convert.ToString(c.Value))));
                        if (n >= 50)
                        {
                            lines.Add("  ...");
                            break;
                        }
                    }
                }
            }
            lines.Add("buttons: " + string.Join(" | ", AllControls(form).OfType<Button>().Where(b => b.Visible).Select(ButtonText)));
            return lines;
        }

        public static IEnumerable<Control> AllControls(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                yield return child;
                foreach (Control grandChild in AllControls(child))
                {
                    yield return grandChild;
                }
            }
        }

        private static Button FindButton(IEnumerable<Button> buttons, string answer)
        {
            if (string.IsNullOrEmpty(answer))
            {
                return null;
            }
            string wanted = answer.Trim().Replace("&", "");
            return buttons.FirstOrDefault(b => string.Equals(ButtonText(b), wanted, StringComparison.OrdinalIgnoreCase));
        }

        private static string ButtonText(Button button)
        {
            return (button.Text ?? "").Replace("&", "");
        }

        private static object GetField(Type type, object target, string name)
        {
            FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            return field == null ? null : field.GetValue(target);
        }
    }
}
