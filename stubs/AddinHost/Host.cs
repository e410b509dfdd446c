// Stand-in for the add-in host program: it starts the extension the way the host does (descriptor,
// StartUp, ribbon, connection, work-list tree, OnDataSourceConnection) and then plays the user:
// each command (tree, open, ribbon, click, sheets, sheet, show, select, type, dblclick, disconnect,
// quit) is one line, echoed and answered. Run it on the thread that runs the windows' message
// loop (Program does; HostRunner does for tests).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Oracle.SmartView.Interop.SVRC;

namespace AddinHost
{
    public class Host : IDisposable
    {
        public const string ConnectionName = "Journal server";

        private readonly string m_Url;
        private readonly TextWriter m_Output;
        private readonly Func<string> m_NextAnswer;
        private readonly ConcurrentQueue<string> m_Answers = new ConcurrentQueue<string>();
        private StringWriter m_CommandOutput;

        private SpreadsheetApplication m_Spreadsheet;
        private HostOffice m_Office;
        private ISVConnExtension4 m_Extension;
        private SVExtensionDescriptor m_Descriptor;
        private HostRibbon m_Ribbon;
        private HostConnection m_Connection;
        private ISVConnectionSubtree m_Subtree;
        private DialogWatcher m_Dialogs;
        private readonly HostTree m_Tree;
        private readonly List<string> m_TreeEvents = new List<string>();
        private readonly HashSet<string> m_WaitingControls = new HashSet<string>();
        private bool m_Quit;

        /// <param name="url">the journal server's URL, e.g. http://127.0.0.1:8080/ej/provider</param>
        /// <param name="output">where the host prints (null: nowhere)</param>
        /// <param name="nextAnswer">answers for message boxes and dialogs; null takes them from
        /// Answers (empty queue: the first button)</param>
        public Host(string url, TextWriter output, Func<string> nextAnswer)
        {
            m_Url = url;
            m_Output = output ?? TextWriter.Null;
            m_NextAnswer = nextAnswer ?? TakeQueuedAnswer;
            m_Tree = new HostTree(this);
        }

        #region What tests read

        public SpreadsheetApplication Spreadsheet
        {
            get { return m_Spreadsheet; }
        }

        public SpreadsheetWorksheet ActiveSheet
        {
            get { return m_Spreadsheet.Workbook.ActiveWorksheet; }
        }

        public HostOffice Office
        {
            get { return m_Office; }
        }

        public ISVConnExtension4 Extension
        {
            get { return m_Extension; }
        }

        public SVExtensionDescriptor Descriptor
        {
            get { return m_Descriptor; }
        }

        public HostRibbon Ribbon
        {
            get { return m_Ribbon; }
        }

        public HostConnection Connection
        {
            get { return m_Connection; }
        }

        public ISVConnectionSubtree Subtree
        {
            get { return m_Subtree; }
        }

        public HostTree Tree
        {
            get { return m_Tree; }
        }

        public DialogWatcher Dialogs
        {
            get { return m_Dialogs; }
        }

        /// <summary>
        /// Answers for the coming message boxes and dialogs (when no nextAnswer was given): a
        /// button's text, "" for the first button, "row <n>" for a dialog's grid.
        /// </summary>
        public ConcurrentQueue<string> Answers
        {
            get { return m_Answers; }
        }

        public IList<ShownMessageBox> MessageBoxes
        {
            get { return m_Dialogs == null ? new List<ShownMessageBox>() : m_Dialogs.MessageBoxes; }
        }

        /// <summary>
        /// The tree events the extension raised ("add 1001 under WorkList", ...), in order.
        /// </summary>
        public IList<string> TreeEvents
        {
            get { return m_TreeEvents.AsReadOnly(); }
        }

        /// <summary>
        /// What the last command (or Start) threw, or null.
        /// </summary>
        public Exception LastError { get; private set; }

        /// <summary>
        /// Every error Start and the commands met, in order.
        /// </summary>
        public List<Exception> Errors { get; } = new List<Exception>();

        public bool QuitRequested
        {
            get { return m_Quit; }
        }

        #endregion

        #region Start

        /// <summary>
        /// The host's start: spreadsheet, running host, extension, descriptor, StartUp, ribbon,
        /// connection, tree, Connect, OnDataSourceConnection. Returns what it printed.
        /// </summary>
        public string Start()
        {
            BeginOutput();
            try
            {
                m_Spreadsheet = new SpreadsheetApplication();
                m_Office = new HostOffice(m_Spreadsheet, new LineWriter(Write));
                SVConnOffice.RunningHost = m_Office;
                m_Dialogs = new DialogWatcher(Write, m_NextAnswer);
                m_Dialogs.Attach();
                Write("spreadsheet: one workbook, sheet " + ActiveSheet.Name);

                if (!Step("create the extension", () => m_Extension = new Oracle.SmartView.EJExtension.EJExtension()))
                {
                    return EndOutput();
                }
                Step("read the descriptor", () =>
                {
                    m_Descriptor = m_Extension.descriptor;
                    Write("extension: " + m_Descriptor.Caption);
                    Write("  description: " + m_Descriptor.Description);
                    Write("  GUID: " + m_Descriptor.GUID);
                    Write("  version: " + m_Descriptor.versionString);
                });
                Step("StartUp", () => m_Extension.StartUp(new SVConnOffice()));
                Step("read the ribbon", () =>
                {
                    ISVRibbonHandler handler = m_Extension.RibbonHandler;
                    if (handler == null)
                    {
                        Write("ribbon: the extension has no ribbon handler");
                        return;
                    }
                    m_Ribbon = new HostRibbon(handler, Write);
                    m_Ribbon.Load();
                    Write("ribbon: " + m_Ribbon.Controls.Count(c => c.Kind == RibbonControlKind.Tab) + " tab(s), "
                        + m_Ribbon.Controls.Count(c => c.Kind == RibbonControlKind.Group) + " groups, "
                        + m_Ribbon.Controls.Count(c => c.Kind != RibbonControlKind.Tab && c.Kind != RibbonControlKind.Group) + " items");
                });
                m_Connection = new HostConnection(m_Url, ConnectionName);
                Write("connection: " + m_Connection.Name + " " + m_Connection.URL);
                Step("GetConnectionSubtree", () =>
                {
                    m_Subtree = m_Extension.GetConnectionSubtree(m_Connection);
                    if (m_Subtree == null)
                    {
                        Write("no tree");
                        return;
                    }
                    Write("tree: " + m_Subtree.GetType().Name);
                    m_Tree.Subscribe(m_Subtree);
                });
                Step("Connect", () => m_Connection.Connect());
                Step("OnDataSourceConnection(true)", () => m_Extension.OnDataSourceConnection(m_Connection, true));
                // The start ends with a first read of every control, as the ribbon is drawn.
                if (m_Ribbon != null)
                {
                    m_Office.TakeInvalidated();
                    int read;
                    m_WaitingControls.UnionWith(m_Ribbon.ReadControls(m_Ribbon.AllIds, out read));
                    Write("ribbon: " + read + " controls read");
                }
                Write("ready");
            }
            finally
            {
                m_Dialogs?.Check();
            }
            return EndOutput();
        }

        private bool Step(string name, Action action)
        {
            try
            {
                action();
                return true;
            }
            catch (Exception e)
            {
                Fail(name, e);
                return false;
            }
        }

        #endregion

        #region Commands

        /// <summary>
        /// Runs one command line, echoed as "> line", and returns what it printed.
        /// </summary>
        public string Run(string commandLine)
        {
            BeginOutput();
            LastError = null;
            string line = (commandLine ?? "").Trim();
            Write("> " + line);
            string command = line;
            string rest = "";
            int space = line.IndexOf(' ');
            if (space > 0)
            {
                command = line.Substring(0, space);
                rest = line.Substring(space + 1).Trim();
            }
            try
            {
                // Invalidations made between commands (tests, windows) are read first.
                ReadInvalidatedControls(false);
                Dispatch(command.ToLowerInvariant(), rest);
            }
            catch (Exception e)
            {
                Fail(command, e);
            }
            try
            {
                m_Dialogs?.Check();
                ReadInvalidatedControls(false);
            }
            catch (Exception e)
            {
                Fail("re-reading the ribbon", e);
            }
            return EndOutput();
        }

        private void Dispatch(string command, string rest)
        {
            switch (command)
            {
                case "":
                    return;
                case "help":
                    Help();
                    return;
                case "tree":
                    CommandTree(rest);
                    return;
                case "open":
                    CommandOpen(rest);
                    return;
                case "ribbon":
                    foreach (string line in m_Ribbon == null ? new List<string> { "no ribbon" } : m_Ribbon.Describe())
                    {
                        Write(line);
                    }
                    return;
                case "click":
                    CommandClick(rest);
                    return;
                case "sheets":
                    CommandSheets();
                    return;
                case "sheet":
                    CommandSheet(rest);
                    return;
                case "show":
                    CommandShow(rest);
                    return;
                case "cell":
                    CommandCell(rest);
                    return;
                case "select":
                    CommandSelect(rest);
                    return;
                case "type":
                    CommandType(rest);
                    return;
                case "dblclick":
                    CommandDoubleClick(rest);
                    return;
                case "windows":
                    CommandWindows();
                    return;
                case "window":
                    CommandWindow(rest);
                    return;
                case "pick":
                    CommandPick(rest);
                    return;
                case "press":
                    CommandPress(rest);
                    return;
                case "disconnect":
                    m_Connection.Disconnect();
                    m_Extension.OnDataSourceConnection(m_Connection, false);
                    Write("disconnected");
                    return;
                case "connect":
                    m_Connection.Connect();
                    m_Extension.OnDataSourceConnection(m_Connection, true);
                    Write("connected");
                    return;
                case "quit":
                case "exit":
                    m_Quit = true;
                    m_Extension?.ShutDown();
                    Write("bye");
                    return;
                default:
                    Write("unknown command: " + command + " (help lists the commands)");
                    return;
            }
        }

        private void Help()
        {
            Write("tree [reload]         the connection's tree (reload asks the extension again)");
            Write("open <node>           the node's default action (node id or name)");
            Write("ribbon                the ribbon as last read");
            Write("click <control>       press a ribbon button (EJ_save or save)");
            Write("sheets | sheet <name> list the sheets | activate one");
            Write("show [sheet]          the used range as a grid (~ marks hidden rows/columns)");
            Write("cell <address>        one cell's value, type, formula, format, validation");
            Write("select <address>      select a range (raises SelectionChange)");
            Write("type <address> <text> write into cells (raises Change)");
            Write("dblclick <address>    double-click a cell (raises BeforeDoubleClick)");
            Write("windows               the extension's open windows, numbered");
            Write("window <n>            a window's texts, grid rows and buttons");
            Write("pick <n> <row>        select a grid row (from 1) in window n");
            Write("press <n> <button>    press a button in window n");
            Write("disconnect | connect  the connection");
            Write("quit");
        }

        private void CommandTree(string rest)
        {
            if (m_Subtree == null)
            {
                Write("no tree");
                return;
            }
            if (!m_Tree.Loaded || rest.Equals("reload", StringComparison.OrdinalIgnoreCase))
            {
                m_Tree.Load();
            }
            foreach (string line in m_Tree.Describe())
            {
                Write(line);
            }
        }

        private void CommandOpen(string rest)
        {
            if (m_Subtree == null)
            {
                Write("no tree");
                return;
            }
            if (!m_Tree.Loaded)
            {
                m_Tree.Load();
            }
            HostTreeNode node = m_Tree.Find(rest);
            if (node == null)
            {
                Write("no node " + rest + " in the tree");
                return;
            }
            ActionHookDescriptor[] actions = m_Subtree.GetActions(node.Guid) ?? new ActionHookDescriptor[0];
            if (actions.Length == 0)
            {
                Write(node.Guid + " has no actions");
                return;
            }
            ActionHookDescriptor action = actions.FirstOrDefault(a => a.bDefaultActon != 0);
            if (action.sActionID == null)
            {
                Write(node.Guid + " has no default action (actions: " + string.Join(", ", actions.Select(a => a.sActionID)) + ")");
                return;
            }
            Write("action: " + action.sCaption + " (" + action.sActionID + ") on " + node.Guid + " \"" + node.Name + "\"");
            m_Subtree.OnAction(node.Guid, action.sActionID);
            Write("active sheet: " + ActiveSheet.Name);
        }

        private void CommandClick(string rest)
        {
            if (m_Ribbon == null)
            {
                Write("no ribbon");
                return;
            }
            string id = rest;
            RibbonControlState control = m_Ribbon.Get(id);
            if (control == null)
            {
                string tab = m_Ribbon.Controls.Where(c => c.Kind == RibbonControlKind.Tab).Select(c => c.Id).FirstOrDefault() ?? "EJ";
                control = m_Ribbon.Get(tab + "_" + id);
            }
            if (control == null)
            {
                Write("no control " + rest + " on the ribbon");
                return;
            }
            string refusal = m_Ribbon.WhyNotClickable(control);
            if (refusal != null)
            {
                Write("refused: " + refusal);
                return;
            }
            Write("click " + control.Id + " \"" + control.Label + "\"");
            m_Ribbon.Handler.OnClick(control.Id, false);
        }

        private void CommandSheets()
        {
            foreach (SpreadsheetWorksheet sheet in m_Spreadsheet.Workbook.SheetList)
            {
                SpreadsheetCustomProperties properties = (SpreadsheetCustomProperties)sheet.CustomProperties;
                string props = string.Join(", ", properties.Cast<SpreadsheetCustomProperty>().Select(p => p.Name + "=" + p.Value));
                Write((sheet == ActiveSheet ? "* " : "  ") + sheet.Name + (props.Length > 0 ? "  [" + props + "]" : ""));
            }
        }

        private void CommandSheet(string rest)
        {
            SpreadsheetWorksheet sheet = m_Spreadsheet.Workbook.FindSheet(rest);
            if (sheet == null)
            {
                Write("no sheet " + rest);
                return;
            }
            sheet.Activate();
            Write("active sheet: " + sheet.Name);
        }

        private void CommandShow(string rest)
        {
            SpreadsheetWorksheet sheet = rest.Length == 0 ? ActiveSheet : m_Spreadsheet.Workbook.FindSheet(rest);
            if (sheet == null)
            {
                Write("no sheet " + rest);
                return;
            }
            foreach (string line in SheetPrinter.Grid(sheet))
            {
                Write(line);
            }
        }

        private void CommandCell(string rest)
        {
            SpreadsheetRange range = ActiveSheet.GetRange(rest);
            int row = range.Row, col = range.Column;
            object value = ActiveSheet.GetValue(row, col);
            Write(range.Address + ": " + (value == null ? "(empty)" : SheetPrinter.Text(value) + " (" + value.GetType().Name + ")"));
            Write("  number format: " + ActiveSheet.GetNumberFormat(row, col));
            ValidationRule rule = ActiveSheet.GetValidation(row, col);
            if (rule != null)
            {
                Write("  validation: " + rule);
            }
            if (ActiveSheet.IsRowHidden(row) || ActiveSheet.IsColumnHidden(col))
            {
                Write("  hidden" + (ActiveSheet.IsRowHidden(row) ? " (row)" : "") + (ActiveSheet.IsColumnHidden(col) ? " (column)" : ""));
            }
        }

        private void CommandSelect(string rest)
        {
            SpreadsheetRange range = ActiveSheet.GetRange(rest);
            Write("selected " + range.Address);
            ActiveSheet.UserSelect(range);
        }

        private void CommandType(string rest)
        {
            string address = rest;
            string text = "";
            int space = rest.IndexOf(' ');
            if (space > 0)
            {
                address = rest.Substring(0, space);
                text = rest.Substring(space + 1);
            }
            SpreadsheetRange range = ActiveSheet.GetRange(address);
            range.Value = text;
            object stored = ActiveSheet.GetValue(range.Row, range.Column);
            Write(range.Address + " = " + (stored == null ? "(empty)" : SheetPrinter.Text(stored) + " (" + stored.GetType().Name + ")"));
        }

        private void CommandDoubleClick(string rest)
        {
            SpreadsheetRange range = ActiveSheet.GetRange(rest);
            bool cancelled = ActiveSheet.UserDoubleClick(range);
            Write(cancelled ? "double-click on " + range.Address + " cancelled" : "editing " + range.Address);
        }

        private void CommandWindows()
        {
            IList<Form> windows = OpenWindows();
            if (windows.Count == 0)
            {
                Write("no windows open");
                return;
            }
            for (int i = 0; i < windows.Count; i++)
            {
                Write((i + 1) + ": " + windows[i].GetType().Name + " \"" + windows[i].Text + "\"" + (windows[i].Modal ? " (modal)" : ""));
            }
        }

        private void CommandWindow(string rest)
        {
            Form form = WindowByNumber(rest);
            if (form == null)
            {
                return;
            }
            foreach (string line in DialogWatcher.DescribeForm(form))
            {
                Write(line);
            }
        }

        private void CommandPick(string rest)
        {
            string[] parts = rest.Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
            Form form = parts.Length == 2 ? WindowByNumber(parts[0]) : null;
            if (form == null)
            {
                Write(parts.Length == 2 ? "" : "pick <window> <row>");
                return;
            }
            DataGridView grid = DialogWatcher.AllControls(form).OfType<DataGridView>().FirstOrDefault();
            int row;
            if (grid == null || !int.TryParse(parts[1], out row) || row < 1 || row > grid.Rows.Count)
            {
                Write("no such row in " + form.GetType().Name);
                return;
            }
            DialogWatcher.SelectGridRow(grid, row - 1);
            Write("picked row " + row + " in " + form.GetType().Name);
        }

        private void CommandPress(string rest)
        {
            string[] parts = rest.Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
            Form form = parts.Length == 2 ? WindowByNumber(parts[0]) : null;
            if (form == null)
            {
                Write(parts.Length == 2 ? "" : "press <window> <button text>");
                return;
            }
            Button button = DialogWatcher.AllControls(form).OfType<Button>()
                .FirstOrDefault(b => b.Visible && string.Equals((b.Text ?? "").Replace("&", ""), parts[1].Trim(), StringComparison.OrdinalIgnoreCase));
            if (button == null)
            {
                Write("no button " + parts[1] + " in " + form.GetType().Name);
                return;
            }
            Write("press " + parts[1] + " in " + form.GetType().Name);
            button.PerformClick();
        }

        /// <summary>
        /// The extension's windows that are open now, in the order they opened.
        /// </summary>
        public IList<Form> OpenWindows()
        {
            if (m_Dialogs == null)
            {
                return new List<Form>();
            }
            m_Dialogs.Check();
            return m_Dialogs.Windows.Where(f => !f.IsDisposed && f.Visible).ToList();
        }

        private Form WindowByNumber(string text)
        {
            IList<Form> windows = OpenWindows();
            int n;
            if (!int.TryParse(text.Trim(), out n) || n < 1 || n > windows.Count)
            {
                Write("no window " + text.Trim() + " (windows lists them)");
                return null;
            }
            return windows[n - 1];
        }

        #endregion

        #region Ribbon

        /// <summary>
        /// Reads the controls the extension invalidated; those whose group is hidden stay stale.
        /// </summary>
        private void ReadInvalidatedControls(bool quiet)
        {
            if (m_Ribbon == null || m_Office == null)
            {
                return;
            }
            IList<string> fresh = m_Office.TakeInvalidated();
            if (fresh.Count == 0 && m_WaitingControls.Count == 0)
            {
                return;
            }
            int unknownBefore = m_Ribbon.UnknownInvalidated.Count;
            int read;
            IList<string> waiting = m_Ribbon.ReadControls(fresh.Union(m_WaitingControls).ToList(), out read);
            m_WaitingControls.Clear();
            m_WaitingControls.UnionWith(waiting);
            if (!quiet && (read > 0 || fresh.Count > 0))
            {
                Write("[ribbon] " + read + " control(s) re-read" + (waiting.Count > 0 ? ", " + waiting.Count + " wait for their tab or group to show" : ""));
            }
            if (m_Ribbon.UnknownInvalidated.Count > unknownBefore)
            {
                Write("[ribbon] invalidated ids not on the ribbon: " + string.Join(", ", m_Ribbon.UnknownInvalidated));
            }
        }

        /// <summary>
        /// Controls invalidated (or never read) whose tab or group is hidden: read once it shows.
        /// </summary>
        public ICollection<string> WaitingControls
        {
            get { return m_WaitingControls; }
        }

        #endregion

        #region Output

        internal void Write(string line)
        {
            m_Output.WriteLine(line);
            m_Output.Flush();
            if (m_CommandOutput != null)
            {
                m_CommandOutput.WriteLine(line);
            }
        }

        internal void TreeEvent(string text)
        {
            m_TreeEvents.Add(text);
            Write("[tree] " + text);
        }

        private void BeginOutput()
        {
            m_CommandOutput = new StringWriter();
        }

        private string EndOutput()
        {
            string text = m_CommandOutput.ToString();
            m_CommandOutput = null;
            return text;
        }

        internal void Fail(string what, Exception e)
        {
            while (e is TargetInvocationException && e.InnerException != null)
            {
                e = e.InnerException;
            }
            LastError = e;
            Errors.Add(e);
            Write("error (" + what + "): " + e.GetType().FullName + ": " + e.Message + FirstFrames(e, 8));
            Exception inner = e.InnerException;
            while (inner != null)
            {
                Write("  inner: " + inner.GetType().FullName + ": " + inner.Message + FirstFrames(inner, 4));
                inner = inner.InnerException;
            }
        }

        /// <summary>
        /// The first frames of an exception's stack, one per line.
        /// </summary>
        public static string FirstFrames(Exception e, int count)
        {
            if (e.StackTrace == null)
            {
                return "";
            }
            IEnumerable<string> frames = e.StackTrace.Split('\n').Select(l => l.Trim()).Where(l => l.Length > 0).Take(count);
            return string.Concat(frames.Select(f => Environment.NewLine + "    " + f));
        }

        private string TakeQueuedAnswer()
        {
            string answer;
            return m_Answers.TryDequeue(out answer) ? answer : "";
        }

        #endregion

        public void Dispose()
        {
            if (m_Dialogs != null)
            {
                m_Dialogs.Dispose();
            }
            if (SVConnOffice.RunningHost == m_Office)
            {
                SVConnOffice.RunningHost = null;
            }
        }

        /// <summary>
        /// A TextWriter that hands whole lines to the host's output.
        /// </summary>
        private class LineWriter : TextWriter
        {
            private readonly Action<string> m_Write;
            private readonly StringBuilder m_Line = new StringBuilder();

            public LineWriter(Action<string> write)
            {
                m_Write = write;
            }

            public override Encoding Encoding
            {
                get { return Encoding.UTF8; }
            }

            public override void Write(char value)
            {
                if (value == '\n')
                {
                    m_Write(m_Line.ToString().TrimEnd('\r'));
                    m_Line.Clear();
                }
                else
                {
                    m_Line.Append(value);
                }
            }
        }
    }
}
