using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Oracle.SmartView.SDMExtension.UIControls.EventsArgs;
using Oracle.SmartView.SDMExtension.Utils;
using Oracle.SmartView.SDMExtension.XmlClasses;

namespace Oracle.SmartView.SDMExtension.UIControls.DimensionRef
{
    /// <summary>
    /// Lists the members of a referenced dimension, one row per member and one column per
    /// attribute, for the sheet cell at rowIndex, colIndex. OK with a row selected raises
    /// DimRefSelected with that row's attribute names and values, then closes.
    /// </summary>
    public partial class DimensionRefDialog : Form
    {
        public delegate void OnDimensionRefSelect(DimensionRefEventArgs e);

        public event OnDimensionRefSelect DimRefSelected;

        private ResourceBundle m_ResourceBundle;
        private FAPDimensionRef m_DimensionRef;
        private string m_SectionId;
        private int m_RowIndex;
        private int m_ColIndex;
        private string[] m_AttributeNames = new string[0];

        public DimensionRefDialog()
        {
            InitializeComponent();
        }

        public DimensionRefDialog(BaseExtension extension, FAPDimensionRef dimRef, string sectionId, int rowIndex, int colIndex)
        {
            InitializeComponent();

            m_ResourceBundle = ResourceBundle.GetInstance();
            m_DimensionRef = dimRef;
            m_SectionId = sectionId;
            m_RowIndex = rowIndex;
            m_ColIndex = colIndex;

            this.Text = m_ResourceBundle.GetString(SDMConstants.DIM_REF_DILOG_TITLE);
            DimRefGridLabel.Text = m_ResourceBundle.GetString(SDMConstants.DIM_REF_GRID_NAME);
            DimRefGrid.AccessibleName = DimRefGridLabel.Text;
            DimRefOKButton.Text = m_ResourceBundle.GetString(SDMConstants.BUTTON_OK);
            DimRefCancelButton.Text = m_ResourceBundle.GetString(SDMConstants.BUTTON_CANCEL);

            GetDimensionMembersReq dimMembersReq = new GetDimensionMembersReq();
            dimMembersReq.dimensionId = dimRef.dimensionId;
            dimMembersReq.sectionId = sectionId;
            GetDataSetDataRes dimMembersRes = (GetDataSetDataRes)SmartViewRequestHelper.SendXMLRequest(extension.GetConnection(), dimMembersReq, typeof(GetDataSetDataRes));

            FillGrid(dimMembersRes);
        }

        /// <summary>
        /// One grid column per attribute, named and headed by the attribute name; each data record
        /// is split on the response's delimiter into one row. A record with fewer values than
        /// attributes leaves the remaining cells empty; extra values are dropped.
        /// </summary>
        private void FillGrid(GetDataSetDataRes dimMembersRes)
        {
            List<string> attributeNames = new List<string>();
            if (dimMembersRes.attribute != null)
            {
                foreach (DatasetAttribute attribute in dimMembersRes.attribute)
                {
                    attributeNames.Add(attribute.name);
                }
            }
            m_AttributeNames = attributeNames.ToArray();

            DimRefGrid.Columns.Clear();
            foreach (string attributeName in m_AttributeNames)
            {
                DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn();
                column.Name = attributeName;
                column.HeaderText = attributeName;
                column.ReadOnly = true;
                DimRefGrid.Columns.Add(column);
            }

            if (dimMembersRes.data == null || m_AttributeNames.Length == 0)
            {
                return;
            }
            string delimeter = dimMembersRes.delimeter;
            foreach (string record in dimMembersRes.data)
            {
                string[] values;
                if (string.IsNullOrEmpty(delimeter))
                {
                    values = new string[] { record };
                }
                else
                {
                    values = (record ?? string.Empty).Split(new string[] { delimeter }, StringSplitOptions.None);
                }
                object[] rowValues = new object[m_AttributeNames.Length];
                for (int i = 0; i < rowValues.Length; i++)
                {
                    rowValues[i] = i < values.Length ? values[i] : string.Empty;
                }
                DimRefGrid.Rows.Add(rowValues);
            }
            DimRefGrid.ClearSelection();
        }

        private void DimensionRefDialog_Shown(object sender, EventArgs e)
        {
            // The grid selects its first row when it is first shown; that selection is dropped so
            // OK picks only a row the user chose.
            DimRefGrid.ClearSelection();
            DimRefGrid.CurrentCell = null;
        }

        private void DimRefOKButton_Click(object sender, EventArgs e)
        {
            SelectDimensionMember();
        }

        private void DimRefCancelButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void DimRefGrid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A double-click on a member row (not the header) counts as selecting it and OK.
            if (e.RowIndex >= 0)
            {
                SelectDimensionMember();
            }
        }

        /// <summary>
        /// Raises DimRefSelected for the selected row and closes; with no row selected the user is
        /// told so and the dialog stays open.
        /// </summary>
        private void SelectDimensionMember()
        {
            if (DimRefGrid.SelectedRows.Count == 0)
            {
                MessageBox.Show(this, m_ResourceBundle.GetString(SDMConstants.NO_ROW_SELECTED), this.Text);
                return;
            }

            DataGridViewRow selectedRow = DimRefGrid.SelectedRows[0];
            string[] colValues = new string[m_AttributeNames.Length];
            for (int i = 0; i < colValues.Length; i++)
            {
                object value = selectedRow.Cells[i].Value;
                colValues[i] = value == null ? string.Empty : value.ToString();
            }

            // The names array is copied because the event arguments keep the arrays they are given.
            string[] colNames = (string[])m_AttributeNames.Clone();
            if (DimRefSelected != null)
            {
                DimRefSelected(new DimensionRefEventArgs(m_RowIndex, m_ColIndex, colNames, colValues, m_DimensionRef.dimensionId));
            }
            this.Close();
        }
    }
}
