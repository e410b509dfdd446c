// Journal server replacement (stand-in for the real journal server): the classes the seed data
// file (journals.xml) is read into with XmlSerializer.
using System.Collections.Generic;
using System.Xml.Serialization;

namespace EJStubs
{
    /// <summary>
    /// Root of the seed file: dimensions, forms (their header and data sections) and journals.
    /// </summary>
    [XmlRoot("journalServerData")]
    public class SeedData
    {
        /// <summary>First id given to a record (header or line) that the server creates.</summary>
        [XmlAttribute("nextRecordId")]
        public long NextRecordId = 10000;

        /// <summary>Number of the next post batch.</summary>
        [XmlAttribute("nextPostBatch")]
        public int NextPostBatch = 1;

        [XmlElement("dimension")]
        public List<SeedDimension> Dimensions = new List<SeedDimension>();

        [XmlElement("form")]
        public List<SeedForm> Forms = new List<SeedForm>();

        [XmlElement("journal")]
        public List<SeedJournal> Journals = new List<SeedJournal>();
    }

    /// <summary>
    /// A dimension whose members a dimension-reference column picks from. Each member is one
    /// delimited row holding a value per attribute; the first attribute is the member's key.
    /// </summary>
    public class SeedDimension
    {
        [XmlAttribute("id")]
        public long Id;

        [XmlAttribute("name")]
        public string Name;

        [XmlAttribute("delimiter")]
        public string Delimiter = "|";

        [XmlElement("attribute")]
        public List<SeedAttribute> Attributes = new List<SeedAttribute>();

        [XmlElement("member")]
        public List<string> Members = new List<string>();
    }

    public class SeedAttribute
    {
        /// <summary>Named like the section column the attribute fills.</summary>
        [XmlAttribute("name")]
        public string Name;

        [XmlAttribute("dataType")]
        public string DataType = "Text";
    }

    /// <summary>
    /// A journal form: an optional header section (one record) and the data sections; each data
    /// section is shown as the header's child.
    /// </summary>
    public class SeedForm
    {
        [XmlAttribute("id")]
        public long Id;

        [XmlAttribute("name")]
        public string Name;

        [XmlElement("header")]
        public SeedSection Header;

        [XmlElement("section")]
        public List<SeedSection> Sections = new List<SeedSection>();
    }

    public class SeedSection
    {
        [XmlAttribute("id")]
        public long Id;

        [XmlAttribute("name")]
        public string Name;

        /// <summary>Tabular or NonTabular.</summary>
        [XmlAttribute("display")]
        public string Display = "Tabular";

        [XmlAttribute("viewOnly")]
        public bool ViewOnly;

        /// <summary>Label of the column the summary table groups the lines by; none when empty.</summary>
        [XmlAttribute("summaryBy")]
        public string SummaryBy;

        [XmlElement("column")]
        public List<SeedColumn> Columns = new List<SeedColumn>();
    }

    public class SeedColumn
    {
        [XmlAttribute("label")]
        public string Label;

        /// <summary>Text shown beside a header or non-tabular field; the label when empty.</summary>
        [XmlAttribute("desc")]
        public string Desc;

        /// <summary>DataSet or DynamicDataId.</summary>
        [XmlAttribute("type")]
        public string Type = "DataSet";

        /// <summary>Text, Integer, Number, Date, DateTime, YesNo, TrueFalse or List.</summary>
        [XmlAttribute("dataType")]
        public string DataType = "Text";

        /// <summary>Header fields: the display column (1, 2, ...) the field is placed in.</summary>
        [XmlAttribute("displayColumn")]
        public int DisplayColumn;

        [XmlAttribute("viewOnly")]
        public bool ViewOnly;

        /// <summary>Labels joined by + and -, e.g. "Debit-Credit"; the column is then calculated.</summary>
        [XmlAttribute("calculated")]
        public string Calculated;

        /// <summary>Value a new record gets; the column uses a default when this is set.</summary>
        [XmlAttribute("defaultValue")]
        public string DefaultValue;

        [XmlAttribute("decimalPlaces")]
        public int DecimalPlaces = -1;

        [XmlAttribute("thousandSeparator")]
        public bool ThousandSeparator;

        /// <summary>Sum, Average, Count or None.</summary>
        [XmlAttribute("total")]
        public string Total = "None";

        /// <summary>When true the column shows the journal's control total (validatationTotal).</summary>
        [XmlAttribute("controlTotal")]
        public bool ControlTotal;

        /// <summary>Allowed values of a List column, joined by '|'.</summary>
        [XmlAttribute("allowed")]
        public string Allowed;

        /// <summary>Id of the dimension the column references; 0 when it is no reference.</summary>
        [XmlAttribute("dimensionId")]
        public long DimensionId;

        [XmlAttribute("width")]
        public int Width;

        [XmlAttribute("format")]
        public string Format;
    }

    public class SeedJournal
    {
        [XmlAttribute("id")]
        public long Id;

        [XmlAttribute("formId")]
        public long FormId;

        /// <summary>Journal member of the point of view, e.g. "JE-1001".</summary>
        [XmlAttribute("name")]
        public string Name;

        [XmlAttribute("description")]
        public string Description;

        /// <summary>Open, Submitted, Approved, Posted or Closed.</summary>
        [XmlAttribute("status")]
        public string Status = "Open";

        [XmlAttribute("adhoc")]
        public bool Adhoc;

        /// <summary>Who has claimed the journal; unclaimed when absent.</summary>
        [XmlAttribute("claimedBy")]
        public string ClaimedBy;

        [XmlAttribute("preparer")]
        public string Preparer;

        [XmlAttribute("year")]
        public string Year;

        [XmlAttribute("period")]
        public string Period;

        [XmlAttribute("intervalId")]
        public long IntervalId;

        /// <summary>Control total shown under the control-total columns; none when empty.</summary>
        [XmlAttribute("controlTotal")]
        public string ControlTotal;

        [XmlAttribute("postBatch")]
        public string PostBatch;

        /// <summary>The header record (forms with a header only).</summary>
        [XmlElement("header")]
        public SeedRecord Header;

        /// <summary>Records of the data sections; section names the section by id.</summary>
        [XmlElement("row")]
        public List<SeedRecord> Rows = new List<SeedRecord>();
    }

    public class SeedRecord
    {
        [XmlAttribute("id")]
        public long Id;

        /// <summary>Data section the record belongs to; the form's first when 0.</summary>
        [XmlAttribute("section")]
        public long Section;

        [XmlElement("value")]
        public List<SeedValue> Values = new List<SeedValue>();
    }

    public class SeedValue
    {
        [XmlAttribute("col")]
        public string Column;

        [XmlText]
        public string Value;
    }
}
