/*
 * Tests the handler's static number-format builder, its private sheet-name helper, and the submit
 * data read back from journals opened in a live session. The sheet-name helper is reached through
 * reflection. The submit checks open a journal first, because the fetch methods read the sheet
 * that the open laid out, and they run through Runner.Invoke.
 */
using System.Reflection;
using AddinHost;
using Oracle.SmartView.SDMExtension.Handler;
using Oracle.SmartView.SDMExtension.XmlClasses;
using Xunit;

namespace EJExtension.Tests
{
    public class RuleTests
    {
        /// <summary>
        /// Formats B2 of a new workbook's active sheet and returns the pattern the handler set on
        /// it, so formats are checked without a session.
        /// </summary>
        private static string NumberFormat(int decimals, bool thousands, bool percentage, string currency, string negative)
        {
            var range = new SpreadsheetApplication().Workbook.ActiveWorksheet.GetRange("B2");
            FormActionPlanHandler.formatNumberFormat(range, decimals, thousands, percentage, currency, negative);
            return (string)range.NumberFormat;
        }

        [Fact]
        public void NumberFormatPatternHasCurrencyPercentNegativeAndZeroSections()
        {
            // Two decimals with thousands and USD give the positive section, the same pattern in
            // brackets for the bracket negative style, and a zero section with the symbol but no
            // decimals.
            Assert.Equal("\"$\"###,#.00;(\"$\"###,#.00);\"$\"0", NumberFormat(2, true, false, "USD", "(1,234.00)"));
            // With a percentage and no currency the percent sign is escaped, the -1234 style puts
            // a minus in the negative section, and zero stays a plain 0.
            Assert.Equal("#\\%; -#\\%;0", NumberFormat(0, false, true, null, "-1234"));
        }

        [Fact]
        public void LongSectionNamesAreCutToASheetName()
        {
            // CreateSheetName is a private instance method, so it is invoked on the singleton
            // through reflection.
            MethodInfo createSheetName = typeof(FormActionPlanHandler).GetMethod("CreateSheetName", BindingFlags.NonPublic | BindingFlags.Instance);
            object handler = FormActionPlanHandler.GetInstance();
            // A short name comes back unchanged.
            Assert.Equal("Journal Lines", createSheetName.Invoke(handler, new object[] { "Journal Lines", 1 }));
            // The expected result is the first 27 characters of the name followed by an underscore
            // and the index, 29 characters in all.
            string cut = (string)createSheetName.Invoke(handler, new object[] { "Intercompany accrual journal lines for Q4", 3 });
            Assert.Equal("Intercompany accrual journa_3", cut);
        }

        [Fact]
        public void SubmitDataOfTheHeaderAndTabularLayoutsLinesUpWithTheColumns()
        {
            using (var session = new HostSession())
            {
                session.Run("open 1001");
                var handler = FormActionPlanHandler.GetInstance();
                // The fetch reads the active sheet and runs through Runner.Invoke like the other
                // sheet reads here.
                FormSectionDataReq header = session.Runner.Invoke(() => handler.FetchHeaderSubmitData(session.Host.ActiveSheet));
                FormRow headerRow = Assert.Single(header.formRow);
                // The header yields a single row, with one value per header column.
                Assert.Equal(5001, headerRow.dynamicDataId);
                Assert.Equal(header.formSectionColumn.Length, headerRow.dataValue.Length);
                Assert.Equal("January payroll accrual", headerRow.dataValue[0]);

                FormSectionDataReq lines = session.Runner.Invoke(() => handler.FetchTabularSubmitData(session.Host.ActiveSheet));
                Assert.Equal(3, lines.formRow.Length);
                Assert.Equal(6001, lines.formRow[0].dynamicDataId);
                // The first line comes from sheet row 11, and its fifth value is the 1500 shown in
                // E11.
                Assert.Equal(11, lines.formRow[0].rowIndex);
                Assert.Null(lines.formRow[0].dataValue[0]);
                Assert.Equal("1500", lines.formRow[0].dataValue[4]);
            }
        }

        [Fact]
        public void SubmitDataOfTheNonTabularLayoutTakesARecordPerColumn()
        {
            using (var session = new HostSession())
            {
                session.Run("open 1002");
                // In this layout each record is a column, so each column gives one row of submit
                // data. The second record is column D, whose row 2 holds 2100.
                FormSectionDataReq records = session.Runner.Invoke(() => FormActionPlanHandler.GetInstance().FetchNonTabularSubmitData(session.Host.ActiveSheet));
                Assert.Equal(2, records.formRow.Length);
                Assert.Equal(6102, records.formRow[1].dynamicDataId);
                Assert.Equal("2100", records.formRow[1].dataValue[0]);
                Assert.Equal("2024-04-01", records.formRow[1].dataValue[5]);
            }
        }
    }
}
