// Stand-in for the spreadsheet's interop assembly (Microsoft.Office.Interop.Excel), which is not
// on this machine. Declarations only, of the members this add-in calls; the running spreadsheet
// (stubs/AddinHost) implements them. Where the real interop hands back a variant, the member is
// dynamic or object here, so the add-in's code compiles as written.
using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Excel
{
    public interface Application : _Application
    {
    }

    public interface Worksheet : _Worksheet, DocEvents_Event
    {
        // _Worksheet's indexer "Range" is reachable from C# only as ws[a, b]; this property lets
        // the add-in write ws.Range[a, b].
        new Range Range { get; }
    }

    public interface _Workbook
    {
        dynamic ActiveSheet { get; }
        Sheets Worksheets { get; }
    }

    public interface Workbook : _Workbook, WorkbookEvents_Event
    {
    }

    public interface Sheets : IEnumerable
    {
        int Count { get; }
        dynamic Add([Optional] object Before, [Optional] object After, [Optional] object Count, [Optional] object Type);
    }

    public interface Range : IEnumerable
    {
        [System.Runtime.CompilerServices.IndexerName("_Default")]
        dynamic this[object RowIndex, [Optional] object ColumnIndex] { get; set; }
        /// <summary>
        /// Item here takes no arguments and gives a Range, unlike the interop's Item, which takes a
        /// row index and an optional column index just as the indexer above does.
        /// </summary>
        Range Item { get; }
        dynamic Value { get; set; }
        object FormulaLocal { get; set; }
        object NumberFormat { get; set; }
        object WrapText { get; set; }
        object Hidden { get; set; }
        object ColumnWidth { get; set; }
        object HorizontalAlignment { get; set; }
        object VerticalAlignment { get; set; }
        int Count { get; }
        int Row { get; }
        int Column { get; }
        Range EntireRow { get; }
        Range EntireColumn { get; }
        Font Font { get; }
        Interior Interior { get; }
        Validation Validation { get; }
        FormatConditions FormatConditions { get; }
        string get_Address([Optional] object RowAbsolute, [Optional] object ColumnAbsolute, [Optional] XlReferenceStyle ReferenceStyle, [Optional] object External, [Optional] object RelativeTo);
        object AutoFit();
        object Activate();
        object Select();
        object Clear();
        object ClearFormats();
        object AutoFilter([Optional] object Field, [Optional] object Criteria1, [Optional] XlAutoFilterOperator Operator, [Optional] object Criteria2, [Optional] object VisibleDropDown);
    }

    public interface Window
    {
        int SplitRow { get; set; }
        int SplitColumn { get; set; }
        bool FreezePanes { get; set; }
        object Activate();
    }

    public interface CustomProperties : IEnumerable
    {
        int Count { get; }
        CustomProperty Add(string Name, object Value);
    }

    public interface CustomProperty
    {
        string Name { get; set; }
        dynamic Value { get; set; }
        void Delete();
    }

    public interface Font
    {
        object Bold { get; set; }
        object Size { get; set; }
        object Color { get; set; }
    }

    public interface Interior
    {
        object Color { get; set; }
    }

    public interface Validation
    {
        void Add(XlDVType Type, [Optional] object AlertStyle, [Optional] object Operator, [Optional] object Formula1, [Optional] object Formula2);
        void Delete();
    }

    public interface FormatConditions
    {
        int Count { get; }
        FormatCondition Add(XlFormatConditionType Type, [Optional] object Operator, [Optional] object Formula1, [Optional] object Formula2);
    }

    public interface FormatCondition
    {
        Interior Interior { get; }
    }

    public delegate void DocEvents_SelectionChangeEventHandler(Range Target);
    public delegate void DocEvents_ChangeEventHandler(Range Target);
    public delegate void DocEvents_BeforeDoubleClickEventHandler(Range Target, ref bool Cancel);
    public delegate void WorkbookEvents_SheetActivateEventHandler(object Sh);

    public interface DocEvents_Event
    {
        event DocEvents_SelectionChangeEventHandler SelectionChange;
        event DocEvents_ChangeEventHandler Change;
        event DocEvents_BeforeDoubleClickEventHandler BeforeDoubleClick;
    }

    public interface WorkbookEvents_Event
    {
        event WorkbookEvents_SheetActivateEventHandler SheetActivate;
    }

    /// <summary>
    /// Each enum declares only a few of the interop's members, with the same values; a member left
    /// out, such as xlHAlignGeneral, will not compile against this stub.
    /// </summary>
    public enum XlReferenceStyle { xlA1 = 1, xlR1C1 = -4150 }
    public enum XlCalculation { xlCalculationAutomatic = -4105, xlCalculationManual = -4135 }
    public enum XlDVType { xlValidateWholeNumber = 1, xlValidateDecimal = 2, xlValidateList = 3 }
    public enum XlDVAlertStyle { xlValidAlertStop = 1, xlValidAlertWarning = 2, xlValidAlertInformation = 3 }
    public enum XlFormatConditionOperator { xlBetween = 1, xlEqual = 3 }
    public enum XlFormatConditionType { xlCellValue = 1, xlExpression = 2 }
    public enum XlHAlign { xlHAlignCenter = -4108, xlHAlignLeft = -4131, xlHAlignRight = -4152 }
    public enum XlVAlign { xlVAlignCenter = -4108, xlVAlignTop = -4160, xlVAlignBottom = -4107 }
    public enum XlAutoFilterOperator { xlAnd = 1, xlOr = 2 }
}
