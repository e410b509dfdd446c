// Journal server replacement (stand-in for the real journal server): the journals in memory and
// the rules every request is answered by. Seeded from the data file; every reply is computed
// from the state held here.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using Oracle.SmartView.SDMExtension.Utils;
using Oracle.SmartView.SDMExtension.XmlClasses;

namespace EJStubs
{
    /// <summary>
    /// A request the server cannot serve; answered with the exception reply carrying the message.
    /// </summary>
    public class JournalServerException : Exception
    {
        public JournalServerException(string message)
            : base(message)
        {
        }
    }

    /// <summary>
    /// Holds the forms, dimensions and journals and answers the extension's requests.
    /// Thread-safe: every request runs under one lock.
    /// </summary>
    public class JournalStore
    {
        public const string STATUS_OPEN = "Open";
        public const string STATUS_SUBMITTED = "Submitted";
        public const string STATUS_APPROVED = "Approved";
        public const string STATUS_POSTED = "Posted";
        public const string STATUS_CLOSED = "Closed";

        /// <summary>Job status code of a save that ended without errors.</summary>
        public const int JOB_STATUS_COMPLETED = 12;
        public const int JOB_STATUS_ERROR = SDMConstants.JOB_STATUS_ERROR;

        private const string DEFAULT_DATE_FORMAT = "yyyy-MM-dd";
        private const string DATE_TIME_FORMAT = "yyyy-MM-dd HH:mm:ss";
        private const string SUMMARY_DELIMITER = "|";

        /// <summary>The one user the replacement serves: the owner of the worklist.</summary>
        public const string USER = "Pat Preparer";

        private static readonly string[] StatusNames = { STATUS_OPEN, STATUS_SUBMITTED, STATUS_APPROVED, STATUS_POSTED, STATUS_CLOSED };

        private readonly object m_Lock = new object();
        private readonly Dictionary<long, SeedForm> m_Forms = new Dictionary<long, SeedForm>();
        private readonly Dictionary<long, SeedDimension> m_Dimensions = new Dictionary<long, SeedDimension>();
        private readonly SortedDictionary<long, Journal> m_Journals = new SortedDictionary<long, Journal>();
        private readonly Dictionary<long, Job> m_Jobs = new Dictionary<long, Job>();
        private long m_NextRecordId;
        private int m_NextPostBatch;
        private long m_NextJobId = 1;

        #region State

        private class Record
        {
            public long Id;
            public Dictionary<string, string> Values = new Dictionary<string, string>();

            public string Get(string label)
            {
                string value;
                return Values.TryGetValue(label, out value) && value != null ? value : "";
            }
        }

        private class Journal
        {
            public long Id;
            public SeedForm Form;
            public string Name;
            public string Description;
            public string Status;
            public bool Adhoc;
            // Who claimed the journal; null when unclaimed
            public string ClaimedBy;
            public string Preparer;
            public string Year;
            public string Period;
            public long IntervalId;
            public string ControlTotal;
            public string PostBatch;
            public Record Header;
            // Records of each data section, by section id, in sheet order
            public Dictionary<long, List<Record>> Rows = new Dictionary<long, List<Record>>();
        }

        private class Job
        {
            public long Id;
            public long JournalId;
            public int Code;
            public string Desc;
            public string Message;
        }

        #endregion

        #region Loading

        /// <summary>
        /// Reads the seed file (see journals.xml) and builds the state from it.
        /// </summary>
        public static JournalStore Load(string dataFile)
        {
            SeedData seed;
            using (var stream = File.OpenRead(dataFile))
            {
                seed = (SeedData)new XmlSerializer(typeof(SeedData)).Deserialize(stream);
            }
            return new JournalStore(seed);
        }

        public JournalStore(SeedData seed)
        {
            m_NextRecordId = seed.NextRecordId;
            m_NextPostBatch = seed.NextPostBatch;
            foreach (SeedDimension dimension in seed.Dimensions)
            {
                m_Dimensions.Add(dimension.Id, dimension);
            }
            foreach (SeedForm form in seed.Forms)
            {
                if (form.Sections.Count == 0)
                {
                    throw new InvalidDataException("Form " + form.Id + " has no data section.");
                }
                if (form.Header != null)
                {
                    CheckIdColumnFirst(form.Header);
                }
                foreach (SeedSection section in form.Sections)
                {
                    CheckIdColumnFirst(section);
                }
                m_Forms.Add(form.Id, form);
            }
            foreach (SeedJournal seedJournal in seed.Journals)
            {
                m_Journals.Add(seedJournal.Id, LoadJournal(seedJournal));
            }
        }

        private static void CheckIdColumnFirst(SeedSection section)
        {
            if (section.Columns.Count == 0 || !IsIdColumn(section.Columns[0]))
            {
                throw new InvalidDataException("Section " + section.Id + " must start with its DynamicDataId column.");
            }
            foreach (SeedColumn column in section.Columns)
            {
                Parse<ColumnType>(column.Type, "column type");
                Parse<ColumnDataType>(column.DataType, "data type");
                Parse<TotalMethod>(column.Total, "totaling method");
            }
            Parse<FormSectionOrientation>(section.Display, "display option");
        }

        private Journal LoadJournal(SeedJournal seed)
        {
            SeedForm form;
            if (!m_Forms.TryGetValue(seed.FormId, out form))
            {
                throw new InvalidDataException("Journal " + seed.Id + " names the unknown form " + seed.FormId + ".");
            }
            if (!StatusNames.Contains(seed.Status))
            {
                throw new InvalidDataException("Journal " + seed.Id + " has the unknown status " + seed.Status + ".");
            }
            var journal = new Journal
            {
                Id = seed.Id,
                Form = form,
                Name = seed.Name ?? ("JE-" + seed.Id),
                Description = seed.Description,
                Status = seed.Status,
                Adhoc = seed.Adhoc,
                ClaimedBy = seed.ClaimedBy,
                Preparer = seed.Preparer,
                Year = seed.Year,
                Period = seed.Period,
                IntervalId = seed.IntervalId,
                ControlTotal = seed.ControlTotal,
                PostBatch = seed.PostBatch,
            };
            if (form.Header != null)
            {
                journal.Header = seed.Header != null ? ToRecord(seed.Header) : new Record { Id = m_NextRecordId++ };
            }
            foreach (SeedSection section in form.Sections)
            {
                journal.Rows.Add(section.Id, new List<Record>());
            }
            foreach (SeedRecord row in seed.Rows)
            {
                long sectionId = row.Section != 0 ? row.Section : form.Sections[0].Id;
                if (!journal.Rows.ContainsKey(sectionId))
                {
                    throw new InvalidDataException("Journal " + seed.Id + " has a row in the unknown section " + sectionId + ".");
                }
                journal.Rows[sectionId].Add(ToRecord(row));
            }
            return journal;
        }

        private static Record ToRecord(SeedRecord seed)
        {
            var record = new Record { Id = seed.Id };
            foreach (SeedValue value in seed.Values)
            {
                record.Values[value.Column] = value.Value ?? "";
            }
            return record;
        }

        private static T Parse<T>(string text, string what) where T : struct
        {
            T value;
            if (!Enum.TryParse(text, false, out value))
            {
                throw new InvalidDataException("Unknown " + what + " '" + text + "'.");
            }
            return value;
        }

        #endregion

        #region Dispatch

        /// <summary>
        /// Answers one request object of the extension with its response object. Throws
        /// JournalServerException for what cannot be served.
        /// </summary>
        public BaseResponse Handle(object request)
        {
            lock (m_Lock)
            {
                if (request is GetUserWorkListReq)
                {
                    return GetUserWorkList();
                }
                if (request is ListFormSectionReq)
                {
                    return ListFormSection((ListFormSectionReq)request);
                }
                if (request is GetFormInstanceReq)
                {
                    return GetFormInstance((GetFormInstanceReq)request);
                }
                if (request is FAPSubmitDataReq)
                {
                    return SubmitData((FAPSubmitDataReq)request);
                }
                if (request is JobStatusReq)
                {
                    return JobStatus((JobStatusReq)request);
                }
                if (request is FAPWorkflowActionReq)
                {
                    return WorkflowActionRequest((FAPWorkflowActionReq)request);
                }
                if (request is GetSSOTokenReq)
                {
                    return new GetSSOTokenRes { assertionToken = NewToken() };
                }
                if (request is GetDimensionMembersReq)
                {
                    return GetDimensionMembers((GetDimensionMembersReq)request);
                }
                throw new JournalServerException("The request " + (request == null ? "(none)" : request.GetType().Name) + " is not served.");
            }
        }

        #endregion

        #region Worklist, sections, form instance

        private GetUserWorkListRes GetUserWorkList()
        {
            var list = new List<WorkList>();
            foreach (Journal journal in m_Journals.Values)
            {
                if (!IsAccessible(journal) || journal.Status == STATUS_POSTED)
                {
                    continue;
                }
                list.Add(new WorkList
                {
                    formInstanceId = journal.Id.ToString(CultureInfo.InvariantCulture),
                    formId = journal.Form.Id.ToString(CultureInfo.InvariantCulture),
                    description = journal.Description,
                    toolTip = journal.Name + ", " + journal.Status + (journal.Adhoc ? ", ad hoc" : "") +
                        (journal.ClaimedBy != null ? ", claimed" : "") + ", prepared by " + journal.Preparer,
                });
            }
            return new GetUserWorkListRes { userWorkList = list.ToArray() };
        }

        private ListFormSectionRes ListFormSection(ListFormSectionReq request)
        {
            SeedForm form = FindForm(request.formID);
            return new ListFormSectionRes
            {
                section = form.Sections.Select(s => new Section
                {
                    id = s.Id.ToString(CultureInfo.InvariantCulture),
                    name = s.Name,
                }).ToArray(),
            };
        }

        private FormInstanceRes GetFormInstance(GetFormInstanceReq request)
        {
            Journal journal = FindJournal(request.formInstanceId);
            SeedSection section = FindDataSection(journal, request.sectionId);
            bool editable = CanSave(journal);

            var res = new FormInstanceRes();
            res.formInstanceId = journal.Id;
            res.intervalId = journal.IntervalId;
            res.dciDimList = new[]
            {
                new DCIDimMemArtifact { dimType = "Year", member = journal.Year },
                new DCIDimMemArtifact { dimType = "Period", member = journal.Period },
                new DCIDimMemArtifact { dimType = "Journal", member = journal.Name },
            };
            res.preparerName = journal.Preparer;
            res.postStatus = journal.Status == STATUS_POSTED ? "Posted" : "Unposted";
            res.postBatch = journal.PostBatch;
            res.isAdhoc = journal.Adhoc;

            res.preparer = journal.Status == STATUS_OPEN;
            res.preparerSpecified = true;
            res.approver = journal.Status == STATUS_SUBMITTED || journal.Status == STATUS_APPROVED;
            res.approverSpecified = true;
            res.integrator = journal.Status == STATUS_APPROVED;
            res.integratorSpecified = true;
            res.isReadOnlyForm = !editable;
            res.isReadOnlyFormSpecified = true;
            res.canSave = editable;
            res.canSaveSpecified = true;
            res.canRevert = false;
            res.canRevertSpecified = true;
            res.canSubmit = journal.Status == STATUS_OPEN;
            res.canSubmitSpecified = true;
            res.canApprove = journal.Status == STATUS_SUBMITTED;
            res.canApproveSpecified = true;
            res.canReject = journal.Status == STATUS_SUBMITTED || journal.Status == STATUS_APPROVED;
            res.canRejectSpecified = true;
            res.canPost = journal.Status == STATUS_APPROVED;
            res.canPostSpecified = true;
            res.canUnPost = false;
            res.canUnPostSpecified = true;
            res.canInsert = editable;
            res.canInsertSpecified = true;
            res.canDelete = editable;
            res.canDeleteSpecified = true;
            res.canClaim = journal.Status == STATUS_SUBMITTED && journal.ClaimedBy != USER;
            res.canClaimSpecified = true;
            res.canRelease = journal.Status == STATUS_SUBMITTED && journal.ClaimedBy == USER;
            res.canReleaseSpecified = true;
            res.isClaimed = journal.ClaimedBy != null;
            res.isClaimedSpecified = true;
            res.canPerformAction = res.canSave || res.canSubmit || res.canApprove || res.canReject || res.canPost || res.canClaim || res.canRelease;
            res.canPerformActionSpecified = true;

            FAPSectionData data = BuildSection(journal, section, journal.Rows[section.Id], editable);
            if (journal.Form.Header != null)
            {
                FAPSectionData header = BuildSection(journal, journal.Form.Header, new List<Record> { journal.Header }, editable);
                header.displayColumnCount = journal.Form.Header.Columns.Max(c => c.DisplayColumn);
                header.childSectionData = new[] { data };
                res.fapSectionData = new[] { header };
            }
            else
            {
                res.fapSectionData = new[] { data };
            }
            return res;
        }

        private FAPSectionData BuildSection(Journal journal, SeedSection section, List<Record> records, bool editable)
        {
            var data = new FAPSectionData();
            data.secId = section.Id;
            data.sectionName = section.Name;
            data.displayOption = Parse<FormSectionOrientation>(section.Display, "display option");
            data.viewOnlySection = section.ViewOnly || !editable;
            data.viewOnlySectionSpecified = true;
            data.rowCount = records.Count;
            data.rowCountSpecified = true;
            data.displayColumnCount = data.displayOption == FormSectionOrientation.NonTabular ? records.Count : section.Columns.Count;

            var columns = new List<FAPSectionColumn>();
            foreach (SeedColumn seedColumn in section.Columns)
            {
                FAPSectionColumn column = BuildColumn(journal, seedColumn);
                column.colValues = records.Select(r => IsIdColumn(seedColumn)
                    ? r.Id.ToString(CultureInfo.InvariantCulture)
                    : ColumnValue(section, seedColumn, r)).ToArray();
                columns.Add(column);
            }
            data.fapSectionColumn = columns.ToArray();

            var references = section.Columns.Where(c => c.DimensionId != 0).Select(c => c.DimensionId).Distinct().ToList();
            if (references.Count > 0)
            {
                data.fapDimensionRefList = references.Select(id => new FAPDimensionRef
                {
                    dimensionId = id,
                    dimensionName = FindDimension(id).Name,
                }).ToArray();
            }

            if (!string.IsNullOrEmpty(section.SummaryBy))
            {
                data.summaryTable = BuildSummary(section, records);
                data.summaryTablePresent = true;
                data.summaryTablePresentSpecified = true;
            }
            return data;
        }

        private FAPSectionColumn BuildColumn(Journal journal, SeedColumn seed)
        {
            var column = new FAPSectionColumn();
            column.colLabel = seed.Label;
            column.colDesc = string.IsNullOrEmpty(seed.Desc) ? seed.Label : seed.Desc;
            column.colType = Parse<ColumnType>(seed.Type, "column type");
            column.colTypeSpecified = true;
            column.colDataType = Parse<ColumnDataType>(seed.DataType, "data type");
            column.colDataTypeSpecified = true;
            column.viewOnlyCol = seed.ViewOnly || IsIdColumn(seed);
            column.viewOnlyColSpecified = true;
            column.calculated = !string.IsNullOrEmpty(seed.Calculated);
            column.calculatedSpecified = true;
            column.displayColumnNumber = seed.DisplayColumn;
            column.useDefaultValue = seed.DefaultValue != null;
            column.defaultValue = seed.DefaultValue;
            column.format = seed.Format;
            if (column.colDataType == ColumnDataType.Date && column.format == null)
            {
                column.format = DEFAULT_DATE_FORMAT;
            }
            if (seed.DecimalPlaces >= 0)
            {
                column.decimalPlaces = seed.DecimalPlaces;
                column.decimalPlacesSpecified = true;
            }
            column.thousandSeparator = seed.ThousandSeparator;
            column.allowedValues = AllowedValues(seed);
            column.dimensionRef = seed.DimensionId != 0;
            column.dimensionRefSpecified = true;
            if (seed.DimensionId != 0)
            {
                column.dimensionId = seed.DimensionId;
                column.dimensionIdSpecified = true;
            }
            // TotalMethod's first value is Sum, so None must be set where no total is wanted.
            column.totalingMethod = Parse<TotalMethod>(seed.Total, "totaling method");
            if (seed.ControlTotal && !string.IsNullOrEmpty(journal.ControlTotal))
            {
                column.validatationTotal = journal.ControlTotal;
            }
            if (seed.Width > 0)
            {
                column.colWidth = seed.Width;
                column.colWidthSpecified = true;
            }
            return column;
        }

        /// <summary>
        /// The stored value, or for a calculated column the value computed from the record.
        /// </summary>
        private static string ColumnValue(SeedSection section, SeedColumn column, Record record)
        {
            if (string.IsNullOrEmpty(column.Calculated))
            {
                return record.Get(column.Label);
            }
            decimal result = 0;
            int sign = 1;
            var term = new StringBuilder();
            foreach (char c in column.Calculated + "+")
            {
                if (c == '+' || c == '-')
                {
                    string label = term.ToString().Trim();
                    if (label.Length > 0)
                    {
                        result += sign * ToDecimal(record.Get(label));
                    }
                    sign = c == '+' ? 1 : -1;
                    term.Clear();
                }
                else
                {
                    term.Append(c);
                }
            }
            return FormatNumber(result, column.DecimalPlaces);
        }

        /// <summary>
        /// Sums of the section's summed number columns per value of the summaryBy column, then a
        /// Total row; data holds the cells row by row, joined by '|'.
        /// </summary>
        private static SummaryTable BuildSummary(SeedSection section, List<Record> records)
        {
            SeedColumn by = section.Columns.First(c => c.Label == section.SummaryBy);
            List<SeedColumn> summed = section.Columns.Where(c => c.Total == "Sum" &&
                (c.DataType == "Number" || c.DataType == "Integer")).ToList();

            var table = new SummaryTable();
            table.rowHeader = new[] { new FAPSummaryColumn { colLabel = by.Label, dataType = "TEXT" } };
            table.colHeader = summed.Select(c => new FAPSummaryColumn
            {
                colLabel = c.Label,
                dataType = "NUMBER",
                decimalPlaces = Math.Max(c.DecimalPlaces, 0),
                thousandSeparator = c.ThousandSeparator,
            }).ToArray();

            var cells = new List<string>();
            var groups = records.GroupBy(r => r.Get(by.Label)).OrderBy(g => g.Key, StringComparer.Ordinal);
            foreach (var group in groups)
            {
                cells.Add(group.Key.Length > 0 ? group.Key : "(none)");
                foreach (SeedColumn column in summed)
                {
                    cells.Add(FormatNumber(group.Sum(r => ToDecimal(r.Get(column.Label))), column.DecimalPlaces));
                }
            }
            cells.Add("Total");
            foreach (SeedColumn column in summed)
            {
                cells.Add(FormatNumber(records.Sum(r => ToDecimal(r.Get(column.Label))), column.DecimalPlaces));
            }
            table.data = string.Join(SUMMARY_DELIMITER, cells);
            return table;
        }

        #endregion

        #region Save and job status

        private FAPSubmitDataRes SubmitData(FAPSubmitDataReq request)
        {
            Journal journal = FindJournal(request.formInstanceId);
            if (!CanSave(journal))
            {
                throw new JournalServerException("Journal " + journal.Name + " is " + journal.Status + "; only an open journal can be saved.");
            }
            FormSectionDataReq top = request.formSectionData;
            if (top == null)
            {
                throw new JournalServerException("The save request for journal " + journal.Name + " holds no section data.");
            }

            var errors = new List<string>();
            Record header = null;
            var sections = new Dictionary<long, List<Record>>();
            SeedForm form = journal.Form;
            if (form.Header != null && top.secId == form.Header.Id)
            {
                List<Record> headerRecords = ReadSection(form.Header, top, new List<Record> { journal.Header }, true, errors);
                if (headerRecords.Count > 1)
                {
                    errors.Add("Header: one record expected, " + headerRecords.Count + " sent.");
                }
                else if (headerRecords.Count == 1)
                {
                    header = headerRecords[0];
                }
                foreach (FormSectionDataReq child in top.childFormSectionData ?? new FormSectionDataReq[0])
                {
                    ReadDataSection(journal, child, sections, errors);
                }
            }
            else
            {
                ReadDataSection(journal, top, sections, errors);
            }

            var job = new Job { Id = m_NextJobId++, JournalId = journal.Id };
            m_Jobs.Add(job.Id, job);
            if (errors.Count > 0)
            {
                job.Code = JOB_STATUS_ERROR;
                job.Desc = "Completed with errors";
                job.Message = "Journal " + journal.Name + " was not saved:\n" + string.Join("\n", errors);
                return new FAPSubmitDataRes { jobId = job.Id, status = job.Desc, errorMsgs = job.Message };
            }

            if (header != null)
            {
                journal.Header = AssignId(header);
            }
            foreach (KeyValuePair<long, List<Record>> entry in sections)
            {
                journal.Rows[entry.Key] = entry.Value.Select(AssignId).ToList();
            }
            job.Code = JOB_STATUS_COMPLETED;
            job.Desc = "Completed";
            job.Message = "Journal " + journal.Name + " saved: " + sections.Sum(s => s.Value.Count) + " record(s).";
            if (!request.saveOnly)
            {
                FAPWorkflowActionRes submit = Submit(journal);
                job.Message += submit.status ? " Submitted." : " Not submitted: " + submit.message;
            }
            return new FAPSubmitDataRes { jobId = job.Id, status = job.Desc };
        }

        private void ReadDataSection(Journal journal, FormSectionDataReq data, Dictionary<long, List<Record>> sections, List<string> errors)
        {
            SeedSection section = journal.Form.Sections.FirstOrDefault(s => s.Id == data.secId);
            if (section == null)
            {
                errors.Add("Section " + data.secId + " is not a section of journal " + journal.Name + ".");
                return;
            }
            if (sections.ContainsKey(section.Id))
            {
                errors.Add("Section " + section.Name + " was sent twice.");
                return;
            }
            sections.Add(section.Id, ReadSection(section, data, journal.Rows[section.Id], false, errors));
        }

        /// <summary>
        /// Checks the sent rows of one section against its columns and returns them as records
        /// (ids of new records are 0 or negative until stored). Tabular rows carry a value for
        /// every column, the id column's slot empty; header and non-tabular rows carry one for
        /// every column but the id column.
        /// </summary>
        private List<Record> ReadSection(SeedSection section, FormSectionDataReq data, List<Record> existing, bool isHeader, List<string> errors)
        {
            var result = new List<Record>();
            List<SeedColumn> all = section.Columns;
            List<SeedColumn> fields = all.Where(c => !IsIdColumn(c)).ToList();
            bool tabular = Parse<FormSectionOrientation>(section.Display, "display option") == FormSectionOrientation.Tabular && !isHeader;
            var seenIds = new HashSet<long>();
            int recordNumber = 0;
            foreach (FormRow row in data.formRow ?? new FormRow[0])
            {
                recordNumber++;
                string where = isHeader ? "Header" : tabular ? "Row " + row.rowIndex : "Record " + recordNumber;
                string[] values = row.dataValue ?? new string[0];
                List<SeedColumn> slots;
                if (values.Length == all.Count)
                {
                    slots = all;
                }
                else if (values.Length == fields.Count)
                {
                    slots = fields;
                }
                else
                {
                    errors.Add(where + ": " + values.Length + " values sent for the " + fields.Count + " columns of " + section.Name + ".");
                    continue;
                }

                var sent = new Dictionary<string, string>();
                for (int i = 0; i < slots.Count; i++)
                {
                    if (!IsIdColumn(slots[i]))
                    {
                        sent[slots[i].Label] = values[i] == null ? "" : values[i].Trim();
                    }
                }
                if (!isHeader && sent.Values.All(v => v.Length == 0))
                {
                    continue;
                }

                Record old = null;
                if (row.dynamicDataId > 0)
                {
                    old = existing.FirstOrDefault(r => r != null && r.Id == row.dynamicDataId);
                    if (old == null)
                    {
                        errors.Add(where + ": record " + row.dynamicDataId + " is not a record of " + section.Name + ".");
                        continue;
                    }
                    if (!seenIds.Add(row.dynamicDataId))
                    {
                        errors.Add(where + ": record " + row.dynamicDataId + " was sent twice.");
                        continue;
                    }
                }

                var record = new Record { Id = old != null ? old.Id : 0 };
                foreach (SeedColumn column in fields)
                {
                    if (!string.IsNullOrEmpty(column.Calculated))
                    {
                        continue;
                    }
                    string value;
                    if (column.ViewOnly)
                    {
                        // View-only values are the server's; what the sheet sent is ignored.
                        value = old != null ? old.Get(column.Label) : (column.DefaultValue ?? "");
                    }
                    else
                    {
                        sent.TryGetValue(column.Label, out value);
                        value = value ?? "";
                        if (value.Length == 0 && old == null && column.DefaultValue != null)
                        {
                            value = column.DefaultValue;
                        }
                        string error;
                        value = CheckValue(column, value, out error);
                        if (error != null)
                        {
                            errors.Add(where + ", " + (string.IsNullOrEmpty(column.Desc) ? column.Label : column.Desc) + ": " + error);
                        }
                    }
                    record.Values[column.Label] = value;
                }
                result.Add(record);
            }
            return result;
        }

        /// <summary>
        /// Checks one value against its column's data type, allowed values and dimension; returns
        /// the value as stored, error set when it does not fit. An empty value always fits.
        /// </summary>
        private string CheckValue(SeedColumn column, string value, out string error)
        {
            error = null;
            if (value.Length == 0)
            {
                return value;
            }
            ColumnDataType dataType = Parse<ColumnDataType>(column.DataType, "data type");
            switch (dataType)
            {
                case ColumnDataType.Integer:
                    {
                        decimal number;
                        if (!TryParseNumber(value, out number) || number != decimal.Truncate(number))
                        {
                            error = "'" + value + "' is not a whole number.";
                            return value;
                        }
                        value = decimal.Truncate(number).ToString(CultureInfo.InvariantCulture);
                        break;
                    }
                case ColumnDataType.Number:
                    {
                        decimal number;
                        if (!TryParseNumber(value, out number))
                        {
                            error = "'" + value + "' is not a number.";
                            return value;
                        }
                        value = number.ToString(CultureInfo.InvariantCulture);
                        break;
                    }
                case ColumnDataType.Date:
                    {
                        string format = column.Format ?? DEFAULT_DATE_FORMAT;
                        DateTime date;
                        if (!TryParseDate(value, format, out date))
                        {
                            error = "'" + value + "' is not a date (" + format + ").";
                            return value;
                        }
                        value = date.ToString(format, CultureInfo.InvariantCulture);
                        break;
                    }
                case ColumnDataType.DateTime:
                    {
                        DateTime date;
                        if (!TryParseDate(value, DATE_TIME_FORMAT, out date))
                        {
                            error = "'" + value + "' is not a date and time.";
                            return value;
                        }
                        value = date.ToString(DATE_TIME_FORMAT, CultureInfo.InvariantCulture);
                        break;
                    }
                case ColumnDataType.YesNo:
                case ColumnDataType.TrueFalse:
                case ColumnDataType.List:
                    {
                        string[] allowed = AllowedValues(column);
                        if (allowed != null)
                        {
                            string match = allowed.FirstOrDefault(a => string.Equals(a, value, StringComparison.OrdinalIgnoreCase));
                            if (match == null)
                            {
                                error = "'" + value + "' is not one of " + string.Join(", ", allowed) + ".";
                                return value;
                            }
                            value = match;
                        }
                        break;
                    }
            }
            if (column.DimensionId != 0)
            {
                SeedDimension dimension = FindDimension(column.DimensionId);
                string[] delimiter = { dimension.Delimiter };
                if (!dimension.Members.Any(m => m.Split(delimiter, StringSplitOptions.None)[0] == value))
                {
                    error = "'" + value + "' is not a member of " + dimension.Name + ".";
                }
            }
            return value;
        }

        private Record AssignId(Record record)
        {
            if (record.Id <= 0)
            {
                record.Id = m_NextRecordId++;
            }
            return record;
        }

        private JobStatusRes JobStatus(JobStatusReq request)
        {
            Job job;
            if (!m_Jobs.TryGetValue(request.jobId, out job))
            {
                throw new JournalServerException("Job " + request.jobId + " is not known.");
            }
            return new JobStatusRes
            {
                isCompleted = true,
                perComplete = 100,
                jobStatusCode = job.Code,
                jobStatusDesc = job.Desc,
                message = job.Message,
            };
        }

        #endregion

        #region Workflow

        private FAPWorkflowActionRes WorkflowActionRequest(FAPWorkflowActionReq request)
        {
            if (!request.workflowActionSpecified)
            {
                throw new JournalServerException("The workflow request names no workflow action.");
            }
            Journal journal = FindJournal(request.formInstanceId);
            switch (request.workflowAction)
            {
                case WorkflowAction.Submit:
                    return Submit(journal);
                case WorkflowAction.Approve:
                    if (journal.Status != STATUS_SUBMITTED)
                    {
                        return Refuse(journal, "only a submitted journal can be approved.");
                    }
                    journal.Status = STATUS_APPROVED;
                    journal.ClaimedBy = null;
                    return Done(journal);
                case WorkflowAction.Reject:
                    if (journal.Status != STATUS_SUBMITTED && journal.Status != STATUS_APPROVED)
                    {
                        return Refuse(journal, "only a submitted or approved journal can be rejected.");
                    }
                    journal.Status = STATUS_OPEN;
                    journal.ClaimedBy = null;
                    return Done(journal);
                case WorkflowAction.Post:
                    if (journal.Status != STATUS_APPROVED)
                    {
                        return Refuse(journal, "only an approved journal can be posted.");
                    }
                    journal.Status = STATUS_POSTED;
                    journal.PostBatch = "PB-" + (m_NextPostBatch++).ToString("D4", CultureInfo.InvariantCulture);
                    return Done(journal);
                case WorkflowAction.Claim:
                    if (journal.Status != STATUS_SUBMITTED)
                    {
                        return Refuse(journal, "only a submitted journal can be claimed.");
                    }
                    journal.ClaimedBy = USER;
                    return Done(journal);
                case WorkflowAction.Release:
                    if (journal.Status != STATUS_SUBMITTED || journal.ClaimedBy != USER)
                    {
                        return Refuse(journal, "only a journal you claimed can be released.");
                    }
                    journal.ClaimedBy = null;
                    return Done(journal);
                case WorkflowAction.ForceClose:
                    if (journal.Status == STATUS_CLOSED)
                    {
                        return Refuse(journal, "it is closed already.");
                    }
                    journal.Status = STATUS_CLOSED;
                    journal.ClaimedBy = null;
                    return Done(journal);
                case WorkflowAction.DeleteInstance:
                    if (!journal.Adhoc)
                    {
                        return Refuse(journal, "only an ad hoc journal can be deleted.");
                    }
                    m_Journals.Remove(journal.Id);
                    return new FAPWorkflowActionRes { status = true, accessible = false, statusCode = "Success", message = "" };
                default:
                    throw new JournalServerException("The workflow action " + request.workflowAction + " is not served.");
            }
        }

        /// <summary>
        /// Open -> Submitted when the lines balance: at least one line, total debit equal to total
        /// credit; otherwise statusCode "Failed".
        /// </summary>
        private FAPWorkflowActionRes Submit(Journal journal)
        {
            if (journal.Status != STATUS_OPEN)
            {
                return Refuse(journal, "only an open journal can be submitted.");
            }
            int lines = 0;
            decimal debit = 0;
            decimal credit = 0;
            foreach (SeedSection section in journal.Form.Sections)
            {
                SeedColumn debitColumn = section.Columns.FirstOrDefault(c => string.Equals(c.Label, "Debit", StringComparison.OrdinalIgnoreCase));
                SeedColumn creditColumn = section.Columns.FirstOrDefault(c => string.Equals(c.Label, "Credit", StringComparison.OrdinalIgnoreCase));
                foreach (Record record in journal.Rows[section.Id])
                {
                    lines++;
                    debit += debitColumn != null ? ToDecimal(record.Get(debitColumn.Label)) : 0;
                    credit += creditColumn != null ? ToDecimal(record.Get(creditColumn.Label)) : 0;
                }
            }
            if (lines == 0 || debit != credit)
            {
                string reason = lines == 0
                    ? "it has no lines."
                    : "total debit " + debit.ToString(CultureInfo.InvariantCulture) + " does not equal total credit " + credit.ToString(CultureInfo.InvariantCulture) + ".";
                return new FAPWorkflowActionRes
                {
                    status = false,
                    accessible = true,
                    statusCode = "Failed",
                    message = "Journal " + journal.Name + " cannot be submitted: " + reason,
                };
            }
            journal.Status = STATUS_SUBMITTED;
            journal.ClaimedBy = null;
            return Done(journal);
        }

        private FAPWorkflowActionRes Done(Journal journal)
        {
            return new FAPWorkflowActionRes { status = true, accessible = IsAccessible(journal), statusCode = "Success", message = "" };
        }

        private FAPWorkflowActionRes Refuse(Journal journal, string reason)
        {
            return new FAPWorkflowActionRes
            {
                status = false,
                accessible = IsAccessible(journal),
                statusCode = "Refused",
                message = "Journal " + journal.Name + " is " + journal.Status + (journal.ClaimedBy != null ? " (claimed)" : "") + "; " + reason,
            };
        }

        #endregion

        #region Dimension members

        private GetDataSetDataRes GetDimensionMembers(GetDimensionMembersReq request)
        {
            SeedDimension dimension = FindDimension(request.dimensionId);
            return new GetDataSetDataRes
            {
                datasetId = dimension.Id,
                noRows = dimension.Members.Count.ToString(CultureInfo.InvariantCulture),
                noColumns = dimension.Attributes.Count.ToString(CultureInfo.InvariantCulture),
                delimeter = dimension.Delimiter,
                attribute = dimension.Attributes.Select(a => new DatasetAttribute
                {
                    name = a.Name,
                    dataType = Parse<ColumnDataType>(a.DataType, "data type"),
                }).ToArray(),
                data = dimension.Members.ToArray(),
            };
        }

        #endregion

        #region Helpers

        private Journal FindJournal(long id)
        {
            Journal journal;
            if (!m_Journals.TryGetValue(id, out journal))
            {
                throw new JournalServerException("Journal " + id + " does not exist.");
            }
            return journal;
        }

        private SeedForm FindForm(long id)
        {
            SeedForm form;
            if (!m_Forms.TryGetValue(id, out form))
            {
                throw new JournalServerException("Form " + id + " does not exist.");
            }
            return form;
        }

        private SeedDimension FindDimension(long id)
        {
            SeedDimension dimension;
            if (!m_Dimensions.TryGetValue(id, out dimension))
            {
                throw new JournalServerException("Dimension " + id + " does not exist.");
            }
            return dimension;
        }

        /// <summary>The data section named by sectionId; the form's first when none is named.</summary>
        private static SeedSection FindDataSection(Journal journal, string sectionId)
        {
            if (string.IsNullOrEmpty(sectionId))
            {
                return journal.Form.Sections[0];
            }
            SeedSection section = journal.Form.Sections.FirstOrDefault(s => s.Id.ToString(CultureInfo.InvariantCulture) == sectionId.Trim());
            if (section == null)
            {
                throw new JournalServerException("Section " + sectionId + " is not a section of journal " + journal.Name + ".");
            }
            return section;
        }

        private static bool IsAccessible(Journal journal)
        {
            // A posted journal can still be opened (read only); it only leaves the worklist.
            return journal.Status != STATUS_CLOSED;
        }

        private static bool CanSave(Journal journal)
        {
            return journal.Status == STATUS_OPEN;
        }

        private static bool IsIdColumn(SeedColumn column)
        {
            return column.Type == "DynamicDataId";
        }

        private static string[] AllowedValues(SeedColumn column)
        {
            if (!string.IsNullOrEmpty(column.Allowed))
            {
                return column.Allowed.Split('|');
            }
            if (column.DataType == "YesNo")
            {
                return new[] { "Yes", "No" };
            }
            if (column.DataType == "TrueFalse")
            {
                return new[] { "True", "False" };
            }
            return null;
        }

        private static bool TryParseNumber(string text, out decimal number)
        {
            const NumberStyles styles = NumberStyles.Number | NumberStyles.AllowExponent;
            return decimal.TryParse(text, styles, CultureInfo.InvariantCulture, out number) ||
                decimal.TryParse(text, styles, CultureInfo.CurrentCulture, out number);
        }

        private static bool TryParseDate(string text, string format, out DateTime date)
        {
            string[] formats = { format, DEFAULT_DATE_FORMAT, DATE_TIME_FORMAT, "yyyy-MM-dd'T'HH:mm:ss", "M/d/yyyy", "M/d/yyyy h:mm:ss tt" };
            return DateTime.TryParseExact(text, formats, CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces, out date) ||
                DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces, out date);
        }

        private static decimal ToDecimal(string text)
        {
            decimal number;
            return TryParseNumber(text, out number) ? number : 0;
        }

        private static string FormatNumber(decimal number, int decimalPlaces)
        {
            return decimalPlaces >= 0
                ? number.ToString("F" + decimalPlaces, CultureInfo.InvariantCulture)
                : number.ToString(CultureInfo.InvariantCulture);
        }

        private static string NewToken()
        {
            byte[] bytes = new byte[24];
            using (var random = System.Security.Cryptography.RandomNumberGenerator.Create())
            {
                random.GetBytes(bytes);
            }
            // URL-safe, since the web dialogs post it in a form
            return Convert.ToBase64String(bytes).Replace('+', '-').Replace('/', '_');
        }

        #endregion
    }
}
