/*
 * Event data that pairs a selected value with its DCPDataSet.
 */
using System;

namespace Oracle.SmartView.SDMExtension.UIControls.EventsArgs
{
    public class DataSetSelectItemEventArg :EventArgs
    {
        public object Value;
        public XmlClasses.DCPDataSet Dataset;
    }
}
