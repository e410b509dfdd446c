// Stand-in for the spreadsheet application that hosts the add-in (the program behind the interop
// interfaces of stubs/Interop/Excel.cs): one application holding one workbook of in-memory sheets.
// It has no keyboard of its own (Interactive is always false); the host program types, selects
// and double-clicks for the user.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Excel = Microsoft.Office.Interop.Excel;

namespace AddinHost
{
    public class SpreadsheetApplication : Excel.Application
    {
        private readonly SpreadsheetWorkbook m_Workbook;
        private readonly SpreadsheetWindow m_Window;
        private bool m_DisplayAlerts = true;
        private bool m_ScreenUpdating = true;
        private Excel.XlCalculation m_Calculation = Excel.XlCalculation.xlCalculationAutomatic;

        /// <summary>
        /// A new application holds one workbook with one sheet, "Sheet1".
        /// </summary>
        public SpreadsheetApplication()
        {
            m_Workbook = new SpreadsheetWorkbook(this);
            m_Window = new SpreadsheetWindow(this);
        }

        public SpreadsheetWorkbook Workbook
        {
            get { return m_Workbook; }
        }

        public Excel.Range ActiveCell
        {
            get { return m_Workbook.ActiveWorksheet.ActiveCell; }
        }

        public object ActiveSheet
        {
            get { return m_Workbook.ActiveWorksheet; }
        }

        public Excel.Window ActiveWindow
        {
            get { return m_Window; }
        }

        public Excel.Workbook ActiveWorkbook
        {
            get { return m_Workbook; }
        }

        public Excel.XlCalculation Calculation
        {
            get { return m_Calculation; }
            set { m_Calculation = value; }
        }

        public string _Default
        {
            get { return "Spreadsheet"; }
        }

        public bool DisplayAlerts
        {
            get { return m_DisplayAlerts; }
            set { m_DisplayAlerts = value; }
        }

        /// <summary>
        /// The stand-in has no keyboard of its own, so it is never interactive.
        /// </summary>
        public bool Interactive
        {
            get { return false; }
            set { }
        }

        public bool ScreenUpdating
        {
            get { return m_ScreenUpdating; }
            set { m_ScreenUpdating = value; }
        }

        public string Version
        {
            get { return "16.0"; }
        }

        public int Hwnd
        {
            get { return 0; }
        }
    }

    public class SpreadsheetWorkbook : Excel.Workbook
    {
        private readonly SpreadsheetApplication m_Application;
        private readonly List<SpreadsheetWorksheet> m_Sheets = new List<SpreadsheetWorksheet>();
        private readonly SpreadsheetSheets m_Worksheets;
        private SpreadsheetWorksheet m_ActiveSheet;
        private int m_SheetCounter;

        public event Excel.WorkbookEvents_SheetActivateEventHandler SheetActivate;

        internal SpreadsheetWorkbook(SpreadsheetApplication application)
        {
            m_Application = application;
            m_Worksheets = new SpreadsheetSheets(this);
            m_ActiveSheet = CreateSheet(0);
        }

        public SpreadsheetApplication Application
        {
            get { return m_Application; }
        }

        public dynamic ActiveSheet
        {
            get { return m_ActiveSheet; }
        }

        public SpreadsheetWorksheet ActiveWorksheet
        {
            get { return m_ActiveSheet; }
        }

        public Excel.Sheets Worksheets
        {
            get { return m_Worksheets; }
        }

        /// <summary>
        /// The sheets in their order, as a copy.
        /// </summary>
        public IList<SpreadsheetWorksheet> SheetList
        {
            get { return m_Sheets.ToList(); }
        }

        /// <summary>
        /// The sheet of this name (case-insensitive, as the spreadsheet compares names), or null.
        /// </summary>
        public SpreadsheetWorksheet FindSheet(string name)
        {
            return m_Sheets.FirstOrDefault(s => string.Equals(s.Name, name, StringComparison.OrdinalIgnoreCase));
        }

        internal bool Contains(SpreadsheetWorksheet sheet)
        {
            return m_Sheets.Contains(sheet);
        }

        internal int IndexOf(SpreadsheetWorksheet sheet)
        {
            return m_Sheets.IndexOf(sheet);
        }

        internal int Count
        {
            get { return m_Sheets.Count; }
        }

        internal SpreadsheetWorksheet CreateSheet(int position)
        {
            string name;
            do
            {
                m_SheetCounter++;
                name = "Sheet" + m_SheetCounter;
            }
            while (FindSheet(name) != null);
            SpreadsheetWorksheet sheet = new SpreadsheetWorksheet(this, name);
            m_Sheets.Insert(position, sheet);
            return sheet;
        }

        /// <summary>
        /// Makes the sheet the active one; SheetActivate is raised only when the active sheet
        /// changes, as the spreadsheet does.
        /// </summary>
        internal void ActivateSheet(SpreadsheetWorksheet sheet)
        {
            if (!m_Sheets.Contains(sheet))
            {
                throw new COMException("The sheet has been deleted.");
            }
            if (m_ActiveSheet == sheet)
            {
                return;
            }
            m_ActiveSheet = sheet;
            if (SheetActivate != null)
            {
                SheetActivate(sheet);
            }
        }

        internal void RemoveSheet(SpreadsheetWorksheet sheet)
        {
            if (!m_Sheets.Contains(sheet))
            {
                throw new COMException("The sheet has been deleted.");
            }
            if (m_Sheets.Count == 1)
            {
                throw new COMException("A workbook must contain at least one visible worksheet.");
            }
            int index = m_Sheets.IndexOf(sheet);
            m_Sheets.RemoveAt(index);
            if (m_ActiveSheet == sheet)
            {
                // The sheet after the deleted one becomes active, or the one before it at the end.
                SpreadsheetWorksheet next = m_Sheets[Math.Min(index, m_Sheets.Count - 1)];
                m_ActiveSheet = null;
                ActivateSheet(next);
            }
        }
    }

    public class SpreadsheetSheets : Excel.Sheets
    {
        private readonly SpreadsheetWorkbook m_Workbook;

        internal SpreadsheetSheets(SpreadsheetWorkbook workbook)
        {
            m_Workbook = workbook;
        }

        public int Count
        {
            get { return m_Workbook.Count; }
        }

        /// <summary>
        /// Adds Count sheets ("SheetN") before Before, after After, or before the active sheet when
        /// neither is given; the last one added becomes active and is returned.
        /// </summary>
        public dynamic Add([Optional] object Before, [Optional] object After, [Optional] object Count, [Optional] object Type)
        {
            int count = 1;
            if (Count != null && !(Count is System.Reflection.Missing))
            {
                count = Convert.ToInt32(Count);
            }
            SpreadsheetWorksheet before = Before as SpreadsheetWorksheet;
            SpreadsheetWorksheet after = After as SpreadsheetWorksheet;
            int position;
            if (before != null)
            {
                position = m_Workbook.IndexOf(before);
            }
            else if (after != null)
            {
                position = m_Workbook.IndexOf(after) + 1;
            }
            else
            {
                position = m_Workbook.IndexOf(m_Workbook.ActiveWorksheet);
            }
            if (position < 0)
            {
                throw new COMException("The sheet to place the new sheet by is not in the workbook.");
            }
            SpreadsheetWorksheet added = null;
            for (int i = 0; i < count; i++)
            {
                added = m_Workbook.CreateSheet(position + i);
            }
            m_Workbook.ActivateSheet(added);
            return added;
        }

        /// <summary>
        /// A sheet by its 1-based position or by its name.
        /// </summary>
        public SpreadsheetWorksheet this[object index]
        {
            get
            {
                IList<SpreadsheetWorksheet> sheets = m_Workbook.SheetList;
                if (index is string)
                {
                    SpreadsheetWorksheet sheet = m_Workbook.FindSheet((string)index);
                    if (sheet == null)
                    {
                        throw new COMException("No sheet named " + index);
                    }
                    return sheet;
                }
                int position = Convert.ToInt32(index);
                if (position < 1 || position > sheets.Count)
                {
                    throw new COMException("No sheet at position " + position);
                }
                return sheets[position - 1];
            }
        }

        /// <summary>
        /// Walks a copy, so that sheets can be added or deleted while enumerating.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            return m_Workbook.SheetList.GetEnumerator();
        }
    }

    /// <summary>
    /// The application's window; split and freeze settings belong to the active sheet.
    /// </summary>
    public class SpreadsheetWindow : Excel.Window
    {
        private readonly SpreadsheetApplication m_Application;

        internal SpreadsheetWindow(SpreadsheetApplication application)
        {
            m_Application = application;
        }

        private SpreadsheetWorksheet Sheet
        {
            get { return m_Application.Workbook.ActiveWorksheet; }
        }

        public int SplitRow
        {
            get { return Sheet.SplitRow; }
            set { Sheet.SplitRow = value; }
        }

        public int SplitColumn
        {
            get { return Sheet.SplitColumn; }
            set { Sheet.SplitColumn = value; }
        }

        public bool FreezePanes
        {
            get { return Sheet.FreezePanes; }
            set { Sheet.FreezePanes = value; }
        }

        public object Activate()
        {
            return true;
        }
    }

    public class SpreadsheetCustomProperties : Excel.CustomProperties
    {
        private readonly List<SpreadsheetCustomProperty> m_Properties = new List<SpreadsheetCustomProperty>();

        public int Count
        {
            get { return m_Properties.Count; }
        }

        public Excel.CustomProperty Add(string Name, object Value)
        {
            SpreadsheetCustomProperty property = new SpreadsheetCustomProperty(this, Name, Value);
            m_Properties.Add(property);
            return property;
        }

        /// <summary>
        /// The value of the first property of this name, or null.
        /// </summary>
        public object ValueOf(string name)
        {
            SpreadsheetCustomProperty property = m_Properties.FirstOrDefault(p => p.Name == name);
            return property == null ? null : property.Value;
        }

        internal void Remove(SpreadsheetCustomProperty property)
        {
            m_Properties.Remove(property);
        }

        /// <summary>
        /// Walks a copy, so that properties can be deleted while enumerating.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            return m_Properties.ToList().GetEnumerator();
        }
    }

    public class SpreadsheetCustomProperty : Excel.CustomProperty
    {
        private readonly SpreadsheetCustomProperties m_Owner;

        internal SpreadsheetCustomProperty(SpreadsheetCustomProperties owner, string name, object value)
        {
            m_Owner = owner;
            Name = name;
            Value = value;
        }

        public string Name { get; set; }

        public dynamic Value { get; set; }

        public void Delete()
        {
            m_Owner.Remove(this);
        }
    }
}
