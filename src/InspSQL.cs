/*
 * Holds one statement's inspection data (an ID, statistic column name/value pairs, the statement
 * text with a formatting flag, plan text with status and message, a DBMSXPlan markup fragment and
 * a user comment) and converts it to and from XML. LoadFromXML walks the document and fills each
 * field from the element of the same name. It passes the SQLStat subtree as a string to
 * LoadStatColFromXML, which parses it with a reader of its own. ToXML writes the fields back under
 * an SQL root and leaves out each part that is null or empty, and Clear restores what the
 * parameterless constructor sets up.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using Quest.Tuning.Oracle.Common;
using Quest.Tuning.Common;
namespace Quest.Tuning.Oracle.Inspector
{
    public class InspSQL : JobSQL
    {
        /// <summary>
        /// Element and attribute names shared by ToXML and LoadFromXML; ColName, ColValue,
        /// Formatted, PlanStatus and PlanMsg are attributes and the rest are elements, so renaming
        /// one changes the stored format in both directions.
        /// </summary>
        private const string cTagSQL = "SQL";
        private const string cTagSQLStat = "SQLStat";
        private const string cTagColumns = "Columns";
        private const string cTagColumn = "Column";
        private const string cTagColName = "ColName";
        private const string cTagColValue = "ColValue";

        private const string cTagSQLText = "SQLText";
        private const string cTagFormatted = "Formatted";

        private const string cTagSQLPlan = "SQLPlan";
        private const string cTagDBMSXPlan = "DBMSXPlan";
        private const string cTagPlan = "Plan";
        private const string cTagPlanStatus = "PlanStatus";
        private const string cTagPlanMsg = "PlanMsg";

        private const string cTagUserComment = "UserComment";

        /// <summary>
        /// Kept as given to the XML constructor; a later LoadFromXML call does not replace it and
        /// ToXML does not read it.
        /// </summary>
        private string FOrgXML;

        /// <summary>
        /// Parallel lists: the value at index i belongs to the name at index i, and ToXML indexes
        /// FStatColValue over FStatColName's count, so both must stay the same length.
        /// </summary>
        private List<string> FStatColName;
        private List<string> FStatColValue;

        // SQL Text material
        private string FSQLText;
        private TInspSQLTextFormatted FFormatted;

        // Execution Plan material
        private string FSQLPlan;
        /// <summary>
        /// Stores the Plan subtree as markup text, which ToXML writes back through WriteRaw without
        /// escaping.
        /// </summary>
        private string FDBMSXPlan;
        /// <summary>
        /// Persisted only as an attribute of SQLPlan, so a status set while FSQLPlan is null does
        /// not appear in ToXML output.
        /// </summary>
        private TInspExecutionPlanStatus FPlanStatus;
        private string FPlanMsg;

        // User Comment
        private string FUserComment;
        #region Constructor

        /// <summary>
        /// Runs the parameterless constructor first so the lists exist before LoadFromXML adds to
        /// them.
        /// </summary>
        public InspSQL(String aXML) : this()
        {
            FOrgXML = aXML;
            LoadFromXML(aXML);
        }

        public InspSQL()
        {
            FOrgXML = null;
            FSQLID = null;
            FStatColName = new List<string>();
            FStatColValue = new List<string>();

            FSQLText = null;

            FSQLPlan = null;
            FDBMSXPlan = null;
            FFormatted = TInspSQLTextFormatted.Unknown;
            FPlanStatus = TInspExecutionPlanStatus.NotFound;
            FUserComment = null;
        }
        #endregion

        #region Private methodss

        /// <summary>
        /// Merges Column entries into the lists without clearing them: a new ColName is appended
        /// with its value, and a name already present keeps its index and takes the new value.
        /// Example: EXECUTIONS=5 followed by EXECUTIONS=7 leaves one EXECUTIONS entry, value 7,
        /// where the first one stood.
        /// </summary>
        private void LoadStatColFromXML(string aXML)
        {
            string lColName;
            string lColValue;
            int lIdx;

            XmlReader lXmlReader = XmlReader.Create(new System.IO.StringReader(aXML));
            try
            {
                if (TXMLOperator.gotoNode(lXmlReader, cTagColumns))
                {
                    while (!lXmlReader.EOF || ((lXmlReader.NodeType == XmlNodeType.EndElement) && (lXmlReader.Name == cTagColumns)))
                    {
                        lXmlReader.MoveToContent();
                        if (lXmlReader.NodeType == XmlNodeType.Element)
                        {
                            if (lXmlReader.Name == cTagColumn)
                            {
                                lColName = lXmlReader.GetAttribute(cTagColName);
                                lColValue = lXmlReader.GetAttribute(cTagColValue);
                                lIdx = FStatColName.IndexOf(lColName);
                                if (lIdx == -1)
                                {
                                    FStatColName.Add(lColName);
                                    FStatColValue.Add(lColValue);
                                }
                                else
                                {
                                    FStatColName[lIdx] = lColName;
                                    FStatColValue[lIdx] = lColValue;
                                }
                            }
                        }
                        lXmlReader.Read();
                    }
                }
            }
            finally
            {
                lXmlReader?.Dispose();
            }
        }

        /// <summary>
        /// Matches case-insensitively; Enum.Parse throws ArgumentNullException for a missing
        /// attribute and ArgumentException for a name that is not a member, so an SQLText or
        /// SQLPlan element without a valid attribute aborts LoadFromXML.
        /// </summary>
        private TInspSQLTextFormatted ToInspSQLTextFormatted(string aFormatted)
        {
            return (TInspSQLTextFormatted)Enum.Parse(typeof(TInspSQLTextFormatted), aFormatted, true);
        }

        private TInspExecutionPlanStatus ToInspExecutionPlanStatus(string aStatus)
        {
            return (TInspExecutionPlanStatus)Enum.Parse(typeof(TInspExecutionPlanStatus), aStatus, true);
        }
        #endregion

        #region Public methods
        public string OrgXML
        {
            get { return FOrgXML; }
        }

        /// <summary>
        /// Returns the live list rather than a copy, so edits through it change what ToXML writes;
        /// keep it as long as StatColValue.
        /// </summary>
        public List<string> StatColName
        {
            get { return FStatColName; }
        }

        public List<string> StatColValue
        {
            get { return FStatColValue; }
        }

        public string SQLText
        {
            get { return FSQLText; }
        }

        public TInspSQLTextFormatted Formatted
        {
            get { return FFormatted; }
        }

        public string SQLPlan
        {
            get { return FSQLPlan; }
        }

        public string DBMSXPlan
        {
            get { return FDBMSXPlan; }
        }

        public TInspExecutionPlanStatus PlanStatus
        {
            get { return FPlanStatus; }
            set { FPlanStatus = value; }
        }

        public String PlanMsg
        {
            get { return FPlanMsg; }
            set { FPlanMsg = value; }
        }

        public string UserComment
        {
            get { return FUserComment; }
            set { FUserComment = value; }
        }

        /// <summary>
        /// Empties the lists in place, so references taken earlier from StatColName and
        /// StatColValue see the cleared state.
        /// </summary>
        public void Clear()
        {
            FOrgXML = null;
            FSQLID = null;
            FStatColName.Clear();
            FStatColValue.Clear();

            FSQLText = null;

            FSQLPlan = null;
            FDBMSXPlan = null;

            FFormatted = TInspSQLTextFormatted.Unknown;
            FPlanStatus = TInspExecutionPlanStatus.NotFound;
            FPlanMsg = null;
            FUserComment = null;
        }


        /// <summary>
        /// Writes SQLID, SQLStat, SQLText, SQLPlan, DBMSXPlan and UserComment in that order, each
        /// only when it holds data; LoadFromXML matches by name and does not rely on the order.
        /// </summary>
        public override String ToXML()
        {
            StringBuilder lXmlStr = new StringBuilder();

            using (XmlWriter lXmlWriter = XmlWriter.Create(lXmlStr, TXMLOperator.InterWriteSettings))
            {
                lXmlWriter.WriteStartDocument();
                lXmlWriter.WriteStartElement(cTagSQL);
                if (FSQLID != null)
                    TXMLOperator.WriteNode(lXmlWriter, "SQLID", FSQLID, false);
                // An empty list writes no SQLStat element at all, so a reload yields empty lists
                // as well.
                if ((FStatColName != null) && (FStatColName.Count > 0))
                {
                    lXmlWriter.WriteStartElement(cTagSQLStat);
                    lXmlWriter.WriteStartElement(cTagColumns);
                    for (int i = 0; i <= FStatColName.Count - 1; i++)
                    {
                        lXmlWriter.WriteStartElement(cTagColumn);
                        lXmlWriter.WriteAttributeString(cTagColName, FStatColName[i]);
                        lXmlWriter.WriteAttributeString(cTagColValue, FStatColValue[i]);
                        lXmlWriter.WriteEndElement();   //Column
                    }
                    lXmlWriter.WriteEndElement();   //Columns
                    lXmlWriter.WriteEndElement();   //SQLStat
                }
                // SQLText and SQLPlan carry the attributes that LoadFromXML reads with them, and
                // DBMSXPlan holds its Plan subtree as elements, so the object's own XML loads back.
                if (FSQLText != null)
                {
                    lXmlWriter.WriteStartElement(cTagSQLText);
                    lXmlWriter.WriteAttributeString(cTagFormatted, FFormatted.ToString());
                    lXmlWriter.WriteCData(FSQLText);
                    lXmlWriter.WriteEndElement();   //SQLText
                }
                if (FSQLPlan != null)
                {
                    lXmlWriter.WriteStartElement(cTagSQLPlan);
                    lXmlWriter.WriteAttributeString(cTagPlanStatus, FPlanStatus.ToString());
                    // Omitted when null, and LoadFromXML then gets null back from GetAttribute, so
                    // a missing message round-trips as null.
                    if (FPlanMsg != null)
                        lXmlWriter.WriteAttributeString(cTagPlanMsg, FPlanMsg);
                    lXmlWriter.WriteCData(FSQLPlan);
                    lXmlWriter.WriteEndElement();   //SQLPlan
                }
                if (FDBMSXPlan != null)
                {
                    lXmlWriter.WriteStartElement(cTagDBMSXPlan);
                    lXmlWriter.WriteRaw(FDBMSXPlan);
                    lXmlWriter.WriteEndElement();   //DBMSXPlan
                }
                if (FUserComment != null)
                    TXMLOperator.WriteNode(lXmlWriter, cTagUserComment, FUserComment, true);
                lXmlWriter.WriteEndDocument();
            }

            // Read only after the using block, because disposing the writer flushes its buffered
            // output into lXmlStr.
            return lXmlStr.ToString();
        }


        /// <summary>
        /// Overlays the XML on the current state without clearing it: fields whose elements are
        /// absent keep their old values and statistics merge by name, so calling Clear beforehand
        /// is what limits the object to the new content.
        /// </summary>
        public override void LoadFromXML(string aXML)
        {
            using (XmlReader lXmlReader = XmlReader.Create(new System.IO.StringReader(aXML)))
            {
                // The do-while tests the root before the first Read, so a root that is itself a
                // handled element is still read.
                lXmlReader.MoveToContent();
                do
                {
                    if (lXmlReader.NodeType == XmlNodeType.Element)
                    {
                        switch (lXmlReader.Name)
                        {
                            case "SQLID": FSQLID = TXMLOperator.readNodeValue(lXmlReader); break;
                            case cTagSQLStat: LoadStatColFromXML(TXMLOperator.readNodeTreeString(lXmlReader)); break;
                            // GetAttribute reads the node the reader is on, so Formatted is taken
                            // on the SQLText start tag before readNodeValue reads the content.
                            case cTagSQLText: FFormatted = ToInspSQLTextFormatted(lXmlReader.GetAttribute(cTagFormatted));
                                              FSQLText = TXMLOperator.readNodeValue(lXmlReader);
                                              break;
                            case cTagSQLPlan: FPlanStatus = ToInspExecutionPlanStatus(lXmlReader.GetAttribute(cTagPlanStatus));
                                              FPlanMsg = lXmlReader.GetAttribute(cTagPlanMsg);
                                              FSQLPlan = TXMLOperator.readNodeValue(lXmlReader);
                                              break;
                            // Steps down from DBMSXPlan to its Plan child so only that subtree is
                            // kept, and ToXML later wraps it in a new DBMSXPlan element.
                            case cTagDBMSXPlan: TXMLOperator.gotoNode(lXmlReader, cTagPlan);   // goto PLAN node
                                                FDBMSXPlan = TXMLOperator.readNodeTreeString(lXmlReader);
                                                break;
                            case cTagUserComment: FUserComment = TXMLOperator.readNodeValue(lXmlReader); break;
                        }
                    }
                } while (lXmlReader.Read());
            }
        }
        #endregion

    }
}
