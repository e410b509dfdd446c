using System;

namespace Oracle.SmartView.SDMExtension.UIControls.EventsArgs
{
    /// <summary>
    /// Carries the grid cell and row contents of a dimension reference event to its handlers.
    /// </summary>
    public class DimensionRefEventArgs : EventArgs 
    {
        private int rowIndex;
        private int colIndex;
        private string[] colNames;
        private string[] colValues;
        private long referDimId;

        /// <summary>
        /// The arrays are kept as given, so later changes by the caller show through ColNames and
        /// ColValues.
        /// </summary>
        public DimensionRefEventArgs(int rowIndex, int colIndex, string[] colNames, string[] colValues, long refId)
        {
            this.rowIndex = rowIndex;
            this.colIndex = colIndex;
            this.colNames = colNames;
            this.colValues = colValues;
            this.referDimId = refId;
        }

        /// <summary>
        /// The row index where the event fires
        /// </summary>
        public int RowIndex
        {
            get { return rowIndex; }
            set { rowIndex = value; }
        }

        /// <summary>
        /// The column index where the event fires
        /// </summary>
        public int ColIndex
        {
            get { return colIndex; }
            set { colIndex = value; }
        }

        /// <summary>
        /// The column names of the row where the event fires
        /// </summary>
        public string[] ColNames
        {
            get { return colNames; }
            set { colNames = value; }
        }

        /// <summary>
        /// The column values of the row where the event fires
        /// </summary>
        public string[] ColValues
        {
            get { return colValues; }
            set { colValues = value; }
        }

        /// <summary>
        /// Id of the referenced dimension, passed in as refId.
        /// </summary>
        public long ReferDimId
        {
            get { return referDimId; }
            set { referDimId = value; }
        }
    }
}
