/*
 * Gives the extensions shared static helpers. They load ribbon images from embedded resources or
 * from files beside the assembly, and convert between Excel column letters, indexes and addresses.
 * They also test whether a selected address falls inside a range, map an ISO currency code to its
 * symbol, and turn pixel widths into Excel column widths.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Office.Interop.Excel;
using Microsoft.Win32;
using Microsoft.VisualBasic.Compatibility.VB6;
using Oracle.SmartView.Interop.SVRC;
using Oracle.SmartView.SDMExtension.Handler;
using Oracle.SmartView.SDMExtension.Utils;
using stdole;

namespace Oracle.SmartView.SDMExtension
{
    public static class SDMUtils
    {
        /// <summary>
        /// The icon name is appended to the resource namespace prefix, so "a.png" becomes
        /// "Oracle.SmartView.SDMExtension.Images.a.png".
        /// </summary>
        public static IPictureDisp GetImage(string icon)
        {
            Bitmap bmp = null;
            string name = "Oracle.SmartView.SDMExtension.Images.";
            name += icon;
            return GetImageNative(ref bmp, name);
        }

        public static IPictureDisp GetImage(string sImageFile, Color rgbMask)
        {
            var sPath = Assembly.GetExecutingAssembly().Location;
            // Keeps the assembly path up to and including its last backslash, so the image is read
            // from the assembly's folder.
            return GetPictureDispFromFile(sPath.Substring(0, sPath.LastIndexOf('\\') + 1) + sImageFile, rgbMask);
        }

        public static IPictureDisp GetImageNative(ref Bitmap bmp, string filename)
        {
            Native.GetBitmapFromFile(ref bmp, filename);
            return Native.ImageToPictureDisp(bmp);
        }

        public static IPictureDisp GetPictureDispFromFile(string filename, Color rgbMask)
        {
            var myBitmap = new Bitmap(filename);
            // Pixels of the mask colour become transparent before conversion.
            myBitmap.MakeTransparent(rgbMask);

            try
            {
                return (IPictureDisp)Support.ImageToIPictureDisp(myBitmap);
            }
            catch (Exception ex)
            {
                // A conversion failure is shown to the user and the caller receives null.
                MessageBox.Show(ResourceBundle.GetInstance().GetString("EXCEPTION_GET_CONNECTION_HOOK") + ex.Message);
            }
            return null;
        }
        //Convert Row and Column Index to Cell address
        public static string GetCellPositionFormIndex(int row, int column)
        {
            var result = string.Empty;
            // Bijective base-26: for row 5, column 28 the first pass gives modulo 1, 'B', and
            // column (28-1)/26 = 1; the second gives 'A' and 0, so the result is "AB5".
            while (column > 0)
            {
                var modulo = (column - 1) % 26;
                result = Convert.ToChar(65 + modulo) + result;
                column = (column - modulo) / 26;
            }
            return result + row;
        }

        //Get entire column range from column index
        public static string GetEntireColumnFromColumnIndex(int column)
        {
            var result = string.Empty;
            while (column > 0)
            {
                var modulo = (column - 1) % 26;
                result = Convert.ToChar(65 + modulo) + result;
                column = (column - modulo) / 26;
            }
            // Column 2 gives "B:B", the address of the whole column.
            return result + ":" + result;
        }

        //  Convert Column Name to Index
        public static int GetColumnNumberFromName(string name)
        {
            int sum = 0;
            int mul = 1;
            // Expects uppercase letters only: "AB" gives 2*1 + 1*26 = 28.
            for (int i = name.Length - 1; i >= 0; i--)
            {
                sum += (name[i] - 65 + 1) * mul;
                mul *= 26;
            }
            return sum;
        }

        //Checks the cell address falls inside the range
        public static bool IsCellClickedWithInAddress(string rangeAddress, string cellAddress, out int cellColIndex, out int cellRowIndex, out int endRowIndex, out int endColIndex)
        {
            // Addresses are expected in absolute form such as "$B$3:$D$10", where splitting on '$'
            // puts the column at index 1 and the row at index 2.
            var rangeColAndRows = rangeAddress.Split(':');
            var cellAddresses = cellAddress.Split(':');
            int rangeStartCol = 0;
            int rangeStartRow = 0;
            endColIndex = 0;
            endRowIndex = 0;
            cellColIndex = 0;
            
            int cellRowIndex2 = 0;
            int cellColIndex2 = 0;

            bool isInColumnRange = false;
            rangeStartCol = GetColumnNumberFromName(rangeColAndRows[0].Split('$')[1]);
            rangeStartRow = Convert.ToInt32(rangeColAndRows[0].Split('$')[2]);
            if (rangeColAndRows.Length == 2)
            {
                var endCol = rangeColAndRows[1].Split('$')[1];
                endColIndex = GetColumnNumberFromName(endCol);
                endRowIndex = Convert.ToInt32(rangeColAndRows[1].Split('$')[2]);
            }
            else
            {
                endColIndex = rangeStartCol;
                endRowIndex = rangeStartRow;
            }

            var cellCol = cellAddresses[0].Split('$')[1];

            cellColIndex = GetColumnNumberFromName(cellCol);
            // A part with a single '$', such as the "$C" of a whole-column address, has no row, so
            // the row is taken as 0.
            if (cellAddresses[0].IndexOf('$') != cellAddresses[0].LastIndexOf('$'))
            {
                cellRowIndex = Convert.ToInt32(cellAddresses[0].Split('$')[2]);
            }
            else
            {
                cellRowIndex = 0;
            }

            if (cellAddresses.Length == 2)
            {
                //Check its not a single cell address
                if (cellAddresses[0].Equals(cellAddresses[1]))
                {
                    cellColIndex = 0;
                    if (cellAddresses[0].IndexOf('$') != cellAddresses[0].LastIndexOf('$'))
                    {
                        cellRowIndex = Convert.ToInt32(cellAddresses[0].Split('$')[2]);
                    }
                }
                else
                {
                    cellCol = cellAddresses[1].Split('$')[1];
                    cellColIndex2 = GetColumnNumberFromName(cellCol);
                    if (cellAddresses[1].IndexOf('$') != cellAddresses[1].LastIndexOf('$'))
                    {
                        cellRowIndex2 = Convert.ToInt32(cellAddresses[1].Split('$')[2]);
                    }
                    else
                    {
                        cellRowIndex2 = 0;
                    }

                    // For a two-part selection, whichever column lies inside the range is used,
                    // the second winning if both do, and the larger row is kept. For example, with
                    // range "$B$3:$D$10" and selection "$A$4:$C$6", column 3 and row 6 are used,
                    // and the test returns true.
                    if (rangeStartCol <= cellColIndex && endColIndex >= cellColIndex)
                    {
                        isInColumnRange = true;
                    }

                    if (rangeStartCol <= cellColIndex2 && endColIndex >= cellColIndex2)
                    {
                        cellColIndex = cellColIndex2;
                        isInColumnRange = true;
                    }

                    if (isInColumnRange)
                    {
                        cellRowIndex = (cellRowIndex > cellRowIndex2) ? cellRowIndex : cellRowIndex2;
                    }
                }
            }

            // Inclusive on all four sides: for range "$B$3:$D$10", cell "$D$10" is inside while
            // "$E$10" is not.
            if (
                (rangeStartCol <= cellColIndex && rangeStartRow <= cellRowIndex) &&
                (endColIndex >= cellColIndex && endRowIndex >= cellRowIndex))
            {
                return true;
            }
            return false;
        }

        public static string GetCurrencySymbol(string ISOCurrencySymbol)
        {
            // Checks every specific culture's region and returns the first one whose ISO code
            // matches. Cultures whose LCID cannot build a RegionInfo are skipped instead of
            // failing the search.
            var currencySymbol = CultureInfo.GetCultures(CultureTypes.AllCultures)
                .Where(c => !c.IsNeutralCulture)
                .Select(culture =>
                {
                    try
                    {
                        return new RegionInfo(culture.LCID);
                    }
                    catch
                    {
                        return null;
                    }
                })
                .Where(ri => ri != null && ri.ISOCurrencySymbol == ISOCurrencySymbol)
                .Select(ri => ri.CurrencySymbol)
                .FirstOrDefault();

            if (currencySymbol == null)
            {
                // With no matching region the ISO code itself is returned.
                return ISOCurrencySymbol;
            }
            return currencySymbol;
        }


        //Converting Pixels to Excel cell width
        //Up to 5 pixels the width is 0.08 per pixel
        //Above that it is (Number of Pixels - 5) / 7
        public static float ConvertPixelsToExcelWidth(int pixels)
        {
            float excelWidth = 0;
            if (pixels <= 5)
            {
                // At 5 pixels this gives 0.4.
                excelWidth = ((float)(0.08) * pixels);
            }
            else
            {
                // At 12 pixels this gives (12-5)/7 = 1.0.
                excelWidth = (float)(pixels - 5) / 7;
            }
            return excelWidth;
        }
    }
}
