// Stand-in for the native inspection engine QTInspLib.dll: running a job and what follows from its SQL.
// RunJob collects SQL from the database (stubs/oracle) by the job's criteria and replies as it goes: the
// job with its InspStatus and Processed, the group with the connection's Container, the job at its end
// (Complete; Aborted once UpdateAbortedJob has marked it; Error when it cannot run). Each SQL is kept as
// the module's InspSQL reads it: SQLStat columns, SQLText, SQLPlan with the plan of V$SQL_PLAN as
//   <ExplainPlan><PlanElement id="0" operation=".." ..><PlanElement id="1" ../></PlanElement></ExplainPlan>
// (each step inside its parent, the V$SQL_PLAN columns that have a value as lower-case attributes) and
// DBMSXPlan as <Plan><Line>..</Line></Plan>, the text of DBMS_XPLAN.DISPLAY_CURSOR.
// CreateBMFScript writes the job's SQL to the job's Filename:
//   <BMFScript Job=".." ConnectionProfile=".."><Statement SQLID=".." ParsingSchema="..">text</Statement></BMFScript>
// SendToUIAorAIM answers with the statements (of the group's Container, when it names one):
//   <STATEMENTS><STATEMENT SQLID=".." PARSING_SCHEMA=".."><SQL_TEXT>text</SQL_TEXT></STATEMENT></STATEMENTS>
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Text;
using System.Threading;
using System.Xml;
using Quest.Tuning.Common;
using Quest.Tuning.Common.Business.DebugLog;
using Quest.Tuning.Common.DebugLog;
using Quest.Tuning.Oracle.Common;

namespace QTInspLib
{
    internal class TInspRun
    {
        /// <summary>V$SQLAREA.COMMAND_TYPE of the wizard's SQL type letters S, I, U, D, M.</summary>
        private static readonly int[] cCommandTypes = { 3, 2, 6, 7, 189 };

        private readonly XmlElement FPayload;
        private readonly XmlElement FAsked;
        private readonly string FJobID;
        private readonly Func<string, string> FReply;
        private readonly Dictionary<string, DataTable> FPlans = new Dictionary<string, DataTable>();

        /// <summary>A run of the first job of aPayload's group.</summary>
        internal TInspRun(XmlElement aPayload, Func<string, string> aReply)
        {
            FPayload = aPayload;
            FAsked = (XmlElement)aPayload.SelectSingleNode("Jobs/Job");
            FJobID = TInspLib.Value(FAsked, "JobID");
            FReply = aReply;
        }

        /// <summary>The queries of a run, on a connection of the group's profile.</summary>
        private sealed class TRunDB : TDBAccessHelper
        {
            internal TRunDB(string aConnProfile) : base(aConnProfile)
            {
            }

            internal DataTable Query(string aSQL, List<object> aParameters)
            {
                return GetDataTable(aSQL, aParameters.ToArray());
            }
        }

        internal void RunJob()
        {
            InspJob lJob;
            string lProfile;
            XmlElement lStart;
            lock (TInspStore.Lock)
            {
                XmlDocument lStore = TInspStore.LoadGroups();
                XmlElement lKept = TInspLib.FindJob(lStore, FPayload, FAsked);
                lProfile = TInspLib.Value(FPayload, "ConnectionProfile") ?? TInspLib.Value(TInspLib.FindGroup(lStore, FPayload), "ConnectionProfile");
                // "Inspect now" runs the job at once.
                if (TInspLib.Value(FAsked, "AdHocSnapshot") == "1")
                    TInspLib.SetValue(lKept, "AdHocSnapshot", "1");
                lJob = new InspJob(lKept.OuterXml);
                if (lJob.InspType == TInspJobType.Monitor && lJob.AdHocSnapshot == 1)
                {
                    TimeSpan lLength = lJob.Duration > 0 ? TimeSpan.FromMilliseconds(lJob.Duration) : lJob.EndAt - lJob.StartAt;
                    lJob.StartAt = DateTime.Now;
                    lJob.EndAt = lJob.StartAt + lLength;
                    TInspLib.SetValue(lKept, "StartAt", XmlConvert.ToString(lJob.StartAt, XmlDateTimeSerializationMode.Unspecified));
                    TInspLib.SetValue(lKept, "EndAt", XmlConvert.ToString(lJob.EndAt, XmlDateTimeSerializationMode.Unspecified));
                }
                // A new run replaces the SQL of the last one.
                TInspStore.DeleteSQLs(FJobID);
                TInspLib.SetValue(lKept, "SQLInspected", "0");
                TInspLib.SetValue(lKept, "Processed", "0");
                TInspLib.SetValue(lKept, "InspStatus", TInspLib.Status(TInspJobStatus.WaitingForInspect));
                TInspStore.SaveGroups(lStore);
                lStart = TInspLib.Strip(lKept, "SQLs");
            }
            FReply(TInspLib.Out(lStart));

            TInspJobStatus lEnd = TInspJobStatus.Complete;
            try
            {
                using (TRunDB lDB = new TRunDB(lProfile))
                {
                    string lContainer = Text(lDB.Query("SELECT SYS_CONTEXT('USERENV', 'CON_ID') FROM DUAL", new List<object>()).Rows[0][0]);
                    XmlElement lGroup;
                    lock (TInspStore.Lock)
                    {
                        XmlDocument lStore = TInspStore.LoadGroups();
                        lGroup = TInspLib.FindGroup(lStore, FPayload);
                        TInspLib.SetValue(lGroup, "Container", lContainer);
                        TInspStore.SaveGroups(lStore);
                        lGroup = TInspLib.Strip(lGroup, "Jobs");
                    }
                    FReply(TInspLib.Out(lGroup));
                    if (lJob.InspType == TInspJobType.Monitor)
                        Monitor(lDB, lJob);
                    else
                        Snapshot(lDB, lJob);
                }
            }
            catch (Exception lEx)
            {
                TLogMessage.SendException(LogCategory.Inspector, lEx);
                lEnd = TInspJobStatus.Error;
            }
            Report(lEnd, lEnd == TInspJobStatus.Complete ? 100 : -1);
        }

        /// <summary>The SQL area by the job's criteria, its top N (or N %) by the order-by columns, at
        /// SnapshotTime unless it is ad hoc or past.</summary>
        private void Snapshot(TRunDB aDB, InspJob aJob)
        {
            if ((aJob.AdHocSnapshot != 1 && !WaitUntil(aJob.SnapshotTime)) || !Report(TInspJobStatus.Inspecting, 0))
                return;
            if (aJob.AdHocSnapshot == 1)
                lock (TInspStore.Lock)
                {
                    // An ad hoc snapshot is taken now: that is its time.
                    XmlDocument lStore = TInspStore.LoadGroups();
                    TInspLib.SetValue(TInspLib.FindJob(lStore, FPayload, FAsked), "SnapshotTime", XmlConvert.ToString(DateTime.Now, XmlDateTimeSerializationMode.Unspecified));
                    TInspStore.SaveGroups(lStore);
                }
            List<object> lParameters = new List<object>();
            DataView lArea = WithRatios(aDB.Query(Select(aJob, lParameters), lParameters), aJob).DefaultView;
            List<string> lOrder = new List<string>();
            for (int i = 0; i < aJob.OrderByColName.Count; i++)
                lOrder.Add("[" + aJob.OrderByColName[i] + "]" + (aJob.OrderByColOrder[i] == "D" ? " DESC" : " ASC"));
            lArea.Sort = string.Join(", ", lOrder);
            int lCount = aJob.TopSQL <= 0 ? lArea.Count
                : aJob.TopSQL < 1 ? (int)Math.Ceiling(lArea.Count * aJob.TopSQL) : Math.Min(lArea.Count, (int)aJob.TopSQL);
            List<string> lSQLs = new List<string>();
            for (int i = 0; i < lCount && Report(TInspJobStatus.Inspecting, 10 + 90 * i / lCount); i++)
                lSQLs.Add(SQLXML(aDB, i + 1, lArea[i].Row, aJob));
            TInspStore.AddJobSQLs(FJobID, lSQLs);
        }

        /// <summary>The SQL of the chosen sessions, sampled every Interval (ms) from StartAt to EndAt; a
        /// statement seen again in a session keeps its SQLID and takes the latest statistics.</summary>
        private void Monitor(TRunDB aDB, InspJob aJob)
        {
            if (aJob.EndAt <= DateTime.Now)
                throw new Exception("QTInspLib: the time to monitor job " + FJobID + " has passed");
            List<object> lParameters = new List<object>();
            string lSelect = Select(aJob, lParameters);
            Dictionary<string, int> lSQLIDs = new Dictionary<string, int>();
            double lLength = (aJob.EndAt - aJob.StartAt).TotalMilliseconds;
            for (DateTime lNext = aJob.StartAt > DateTime.Now ? aJob.StartAt : DateTime.Now; lNext <= aJob.EndAt; lNext = lNext.AddMilliseconds(Math.Max(aJob.Interval, 1)))
            {
                if (!WaitUntil(lNext) || !Report(TInspJobStatus.Inspecting, (int)(99 * (lNext - aJob.StartAt).TotalMilliseconds / lLength)))
                    return;
                List<string> lSQLs = new List<string>();
                foreach (DataRow lRow in WithRatios(aDB.Query(lSelect, lParameters), aJob).Rows)
                {
                    string lKey = Text(lRow["SID"]) + "/" + Text(lRow["SQL_ID"]);
                    if (!lSQLIDs.ContainsKey(lKey))
                        lSQLIDs[lKey] = lSQLIDs.Count + 1;
                    lSQLs.Add(SQLXML(aDB, lSQLIDs[lKey], lRow, aJob));
                }
                TInspStore.AddJobSQLs(FJobID, lSQLs);
            }
        }

        /// <summary>aTable with the derived statistics that the job shows or orders by, such as
        /// DISK_READS/EXECUTIONS: the first column divided by the second (0 where the second is 0).</summary>
        private static DataTable WithRatios(DataTable aTable, InspJob aJob)
        {
            List<string> lNames = new List<string>(aJob.DisplayColName);
            lNames.AddRange(aJob.OrderByColName);
            foreach (string lName in lNames)
            {
                string[] lParts = lName.Split('/');
                if (lParts.Length == 2 && !aTable.Columns.Contains(lName))
                    aTable.Columns.Add(lName, typeof(double), string.Format(
                        "IIF(Convert([{1}], 'System.Double') = 0, 0, Convert([{0}], 'System.Double') / Convert([{1}], 'System.Double'))", lParts[0], lParts[1]));
            }
            return aTable;
        }

        /// <summary>V$SQLAREA with the parsing user's and the container's names (for a monitor, the current
        /// and previous SQL of the chosen sessions, with the session's SID, SCHEMANAME, OSUSER, TERMINAL and
        /// PROGRAM), filtered by the job's SQL types, internal SQL, schema, user and module.</summary>
        private static string Select(InspJob aJob, List<object> aParameters)
        {
            bool lMonitor = aJob.InspType == TInspJobType.Monitor;
            StringBuilder lSQL = new StringBuilder("SELECT ");
            if (lMonitor)
                lSQL.Append("S.SID, S.SCHEMANAME, S.OSUSER, S.TERMINAL, S.PROGRAM, ");
            lSQL.Append("A.*, U.USERNAME AS \"PARSING USER\", C.NAME AS CONTAINER FROM ");
            lSQL.Append(lMonitor ? "V$SESSION S JOIN V$SQLAREA A ON A.SQL_ID IN (S.SQL_ID, S.PREV_SQL_ID)" : "V$SQLAREA A");
            lSQL.Append(" LEFT JOIN CDB_USERS U ON U.USER_ID = A.PARSING_USER_ID AND U.CON_ID = A.CON_ID");
            lSQL.Append(" LEFT JOIN V$CONTAINERS C ON C.CON_ID = A.CON_ID WHERE 1 = 1");
            if (aJob.AllSQL != 1)
            {
                List<string> lTypes = new List<string>();
                foreach (char lLetter in aJob.SQLType ?? "")
                    lTypes.Add(Bind(aParameters, cCommandTypes["SIUDM".IndexOf(lLetter)]));
                lSQL.Append(" AND A.COMMAND_TYPE IN (").Append(string.Join(", ", lTypes)).Append(")");
            }
            // Oracle's own SQL is parsed by SYS.
            if (aJob.IgnoreInternalSQL == 1)
                lSQL.Append(" AND A.PARSING_USER_ID <> 0");
            Equal(lSQL, aParameters, "A.PARSING_SCHEMA_NAME", aJob.ConnSchema);
            Equal(lSQL, aParameters, "U.USERNAME", aJob.ConnUser);
            Equal(lSQL, aParameters, "A.MODULE", aJob.ConnModule);
            if (lMonitor && aJob.BySessionID == 1)
            {
                List<string> lSIDs = new List<string>();
                foreach (string lSID in aJob.SessionID.Split(','))
                    lSIDs.Add(Bind(aParameters, int.Parse(lSID)));
                lSQL.Append(" AND S.SID IN (").Append(string.Join(", ", lSIDs)).Append(")");
            }
            else if (lMonitor && aJob.ConnectionIdentity == 1)
            {
                Equal(lSQL, aParameters, "S.SCHEMANAME", aJob.SchemaName);
                Equal(lSQL, aParameters, "S.USERNAME", aJob.OraUserName);
                Equal(lSQL, aParameters, "S.OSUSER", aJob.OSUser);
                Equal(lSQL, aParameters, "S.TERMINAL", aJob.Terminal);
                Equal(lSQL, aParameters, "S.PROGRAM", aJob.ProgramName);
                Equal(lSQL, aParameters, "S.MODULE", aJob.Module);
                Equal(lSQL, aParameters, "S.ACTION", aJob.Action);
            }
            return lSQL.ToString();
        }

        private static void Equal(StringBuilder aSQL, List<object> aParameters, string aColumn, string aValue)
        {
            if (!string.IsNullOrEmpty(aValue))
                aSQL.Append(" AND ").Append(aColumn).Append(" = ").Append(Bind(aParameters, aValue));
        }

        /// <summary>A new parameter of aValue (name and value pairs in aParameters); its placeholder.</summary>
        private static string Bind(List<object> aParameters, object aValue)
        {
            string lName = "p" + aParameters.Count / 2;
            aParameters.Add(lName);
            aParameters.Add(aValue);
            return ":" + lName;
        }

        /// <summary>One collected SQL: its statistics (COLLECTION ORDER, SQLID, a monitor's session columns,
        /// the job's display columns, PARSING USER, PARSING SCHEMA, COMMAND TYPE, CONTAINER, USER COMMENTS),
        /// text and plan.</summary>
        private string SQLXML(TRunDB aDB, int aSQLID, DataRow aRow, InspJob aJob)
        {
            List<string> lNames = new List<string> { "COLLECTION ORDER", "SQLID" };
            List<string> lValues = new List<string> { aSQLID.ToString(), aSQLID.ToString() };
            List<string> lColumns = new List<string>();
            if (aJob.InspType == TInspJobType.Monitor)
                lColumns.AddRange(new[] { "SID", "SCHEMANAME", "OSUSER", "TERMINAL", "PROGRAM" });
            lColumns.AddRange(aJob.DisplayColName);
            foreach (string lColumn in lColumns)
            {
                lNames.Add(lColumn);
                lValues.Add(Text(aRow[lColumn]));
            }
            lNames.AddRange(new[] { "PARSING USER", "PARSING SCHEMA", "COMMAND TYPE", "CONTAINER", "USER COMMENTS" });
            lValues.AddRange(new[] { Text(aRow["PARSING USER"]), Text(aRow["PARSING_SCHEMA_NAME"]), Text(aRow["COMMAND_TYPE"]), Text(aRow["CONTAINER"]), "" });

            string lSQLID = Text(aRow["SQL_ID"]);
            if (!FPlans.ContainsKey(lSQLID))
            {
                List<object> lParameters = new List<object>();
                FPlans[lSQLID] = aDB.Query("SELECT * FROM V$SQL_PLAN WHERE SQL_ID = " + Bind(lParameters, lSQLID) + " AND CHILD_NUMBER = 0 ORDER BY ID", lParameters);
            }
            DataTable lPlan = FPlans[lSQLID];

            StringBuilder lOut = new StringBuilder();
            using (XmlWriter lWriter = XmlWriter.Create(lOut, TXMLOperator.InterWriteSettings))
            {
                lWriter.WriteStartElement("SQL");
                lWriter.WriteElementString("SQLID", aSQLID.ToString());
                lWriter.WriteStartElement("SQLStat");
                lWriter.WriteStartElement("Columns");
                for (int i = 0; i < lNames.Count; i++)
                {
                    lWriter.WriteStartElement("Column");
                    lWriter.WriteAttributeString("ColName", lNames[i]);
                    lWriter.WriteAttributeString("ColValue", lValues[i]);
                    lWriter.WriteEndElement();
                }
                lWriter.WriteEndElement();
                lWriter.WriteEndElement();
                lWriter.WriteStartElement("SQLText");
                lWriter.WriteAttributeString("Formatted", "False");
                lWriter.WriteCData(Text(aRow["SQL_FULLTEXT"] == DBNull.Value ? aRow["SQL_TEXT"] : aRow["SQL_FULLTEXT"]));
                lWriter.WriteEndElement();
                lWriter.WriteStartElement("SQLPlan");
                lWriter.WriteAttributeString("PlanStatus", lPlan.Rows.Count > 0 ? "Available" : "NotFound");
                if (lPlan.Rows.Count > 0)
                    lWriter.WriteCData(PlanXML(lPlan));
                lWriter.WriteEndElement();
                if (lPlan.Rows.Count > 0)
                {
                    lWriter.WriteStartElement("DBMSXPlan");
                    lWriter.WriteStartElement("Plan");
                    foreach (string lLine in DBMSXPlan(lPlan))
                        lWriter.WriteElementString("Line", lLine);
                    lWriter.WriteEndElement();
                    lWriter.WriteEndElement();
                }
                lWriter.WriteElementString("UserComment", "");
                lWriter.WriteEndElement();
            }
            return lOut.ToString();
        }

        private static string PlanXML(DataTable aPlan)
        {
            XmlElement lRoot = TInspLib.NewDocument("ExplainPlan");
            Dictionary<string, XmlElement> lSteps = new Dictionary<string, XmlElement>();
            foreach (DataRow lRow in aPlan.Rows)
            {
                XmlElement lStep = lRoot.OwnerDocument.CreateElement("PlanElement");
                foreach (DataColumn lColumn in aPlan.Columns)
                    if (lRow[lColumn] != DBNull.Value)
                        lStep.SetAttribute(lColumn.ColumnName.ToLowerInvariant(), Text(lRow[lColumn]));
                string lParent = Text(lRow["PARENT_ID"]);
                (lParent == "" ? lRoot : lSteps[lParent]).AppendChild(lStep);
                lSteps[Text(lRow["ID"])] = lStep;
            }
            return lRoot.OuterXml;
        }

        private static List<string> DBMSXPlan(DataTable aPlan)
        {
            // The table has six columns: Id, Operation, Name, Rows, Bytes and Cost. Rows, Bytes
            // and Cost are written as the raw V$SQL_PLAN numbers. DBMS_XPLAN.DISPLAY_CURSOR in its
            // default TYPICAL format also shows a Time column and writes Cost as "Cost (%CPU)". It
            // also shortens large Rows and Bytes values with K, M or G suffixes.
            List<string[]> lRows = new List<string[]> { new[] { "Id", "Operation", "Name", "Rows", "Bytes", "Cost" } };
            List<string> lPredicates = new List<string>();
            foreach (DataRow lRow in aPlan.Rows)
            {
                string lID = Text(lRow["ID"]);
                int lCount = lPredicates.Count;
                foreach (string lKind in new[] { "ACCESS", "FILTER" })
                    if (lRow[lKind + "_PREDICATES"] != DBNull.Value)
                        lPredicates.Add(string.Format("{0,4} - {1}({2})", lID, lKind.ToLowerInvariant(), lRow[lKind + "_PREDICATES"]));
                lRows.Add(new[] { (lPredicates.Count > lCount ? "*" : " ") + lID.PadLeft(3),
                    new string(' ', Convert.ToInt32(lRow["DEPTH"])) + (Text(lRow["OPERATION"]) + " " + Text(lRow["OPTIONS"])).Trim(),
                    Text(lRow["OBJECT_NAME"]), Text(lRow["CARDINALITY"]), Text(lRow["BYTES"]), Text(lRow["COST"]) });
            }
            int[] lWidths = new int[6];
            foreach (string[] lRow in lRows)
                for (int i = 0; i < 6; i++)
                    lWidths[i] = Math.Max(lWidths[i], lRow[i].Length);
            string lRule = new string('-', 1 + 6 * 3 + lWidths[0] + lWidths[1] + lWidths[2] + lWidths[3] + lWidths[4] + lWidths[5]);
            // The lines start at "Plan hash value". DBMS_XPLAN.DISPLAY_CURSOR first prints the
            // SQL_ID with its child number and the statement's text, then the plan hash value.
            List<string> lLines = new List<string> { "Plan hash value: " + Text(aPlan.Rows[0]["PLAN_HASH_VALUE"]), "", lRule };
            foreach (string[] lRow in lRows)
            {
                StringBuilder lLine = new StringBuilder("|");
                for (int i = 0; i < 6; i++)
                    lLine.Append(' ').Append(i == 1 || i == 2 ? lRow[i].PadRight(lWidths[i]) : lRow[i].PadLeft(lWidths[i])).Append(" |");
                lLines.Add(lLine.ToString());
                if (lRow == lRows[0])
                    lLines.Add(lRule);
            }
            lLines.Add(lRule);
            if (lPredicates.Count > 0)
            {
                lLines.AddRange(new[] { "", "Predicate Information (identified by operation id):", "---------------------------------------------------" });
                lLines.AddRange(lPredicates);
            }
            return lLines;
        }

        private static string Text(object aValue)
        {
            return aValue is DateTime ? ((DateTime)aValue).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) : Convert.ToString(aValue, CultureInfo.InvariantCulture);
        }

        /// <summary>Sets the kept job's InspStatus and Processed (unless aProcessed is -1) and replies the job;
        /// false, and no change, once UpdateAbortedJob has marked the job aborted.</summary>
        private bool Report(TInspJobStatus aStatus, int aProcessed)
        {
            XmlElement lJob;
            bool lGoOn;
            lock (TInspStore.Lock)
            {
                XmlDocument lStore = TInspStore.LoadGroups();
                XmlElement lKept = TInspLib.FindJob(lStore, FPayload, FAsked);
                lGoOn = TInspLib.Value(lKept, "InspStatus") != TInspLib.Status(TInspJobStatus.Aborted);
                if (lGoOn)
                {
                    TInspLib.SetValue(lKept, "InspStatus", TInspLib.Status(aStatus));
                    if (aProcessed != -1)
                        TInspLib.SetValue(lKept, "Processed", aProcessed.ToString());
                    TInspStore.SaveGroups(lStore);
                }
                lJob = TInspLib.Strip(lKept, "SQLs");
            }
            FReply(TInspLib.Out(lJob));
            return lGoOn;
        }

        /// <summary>Waits until aTime; false as soon as the job is marked aborted.</summary>
        private bool WaitUntil(DateTime aTime)
        {
            while (true)
            {
                lock (TInspStore.Lock)
                    if (TInspLib.Value(TInspLib.FindJob(TInspStore.LoadGroups(), FPayload, FAsked), "InspStatus") == TInspLib.Status(TInspJobStatus.Aborted))
                        return false;
                TimeSpan lLeft = aTime - DateTime.Now;
                if (lLeft <= TimeSpan.Zero)
                    return true;
                Thread.Sleep(lLeft < TimeSpan.FromMilliseconds(200) ? lLeft : TimeSpan.FromMilliseconds(200));
            }
        }

        internal void CreateBMFScript()
        {
            XmlDocument lSQLs;
            XmlElement lJob = KeptJob(out lSQLs);
            XmlNodeList lAll = lSQLs.DocumentElement.SelectNodes("SQL");
            Progress(lJob, 0);
            try
            {
                using (XmlWriter lWriter = XmlWriter.Create(TInspLib.Value(FAsked, "Filename"), new XmlWriterSettings { Indent = true }))
                {
                    lWriter.WriteStartElement("BMFScript");
                    lWriter.WriteAttributeString("Job", TInspLib.Value(lJob, "InspName"));
                    lock (TInspStore.Lock)
                        lWriter.WriteAttributeString("ConnectionProfile", TInspLib.Value(FPayload, "ConnectionProfile") ?? TInspLib.Value(TInspLib.FindGroup(TInspStore.LoadGroups(), FPayload), "ConnectionProfile") ?? "");
                    for (int i = 0; i < lAll.Count; i++)
                    {
                        XmlElement lSQL = (XmlElement)lAll[i];
                        lWriter.WriteStartElement("Statement");
                        lWriter.WriteAttributeString("SQLID", TInspLib.Value(lSQL, "SQLID"));
                        lWriter.WriteAttributeString("ParsingSchema", Stat(lSQL, "PARSING SCHEMA"));
                        lWriter.WriteCData(TInspLib.Value(lSQL, "SQLText"));
                        lWriter.WriteEndElement();
                        if (100 * (i + 1) / lAll.Count != 100 * i / lAll.Count)
                            Progress(lJob, 100 * (i + 1) / lAll.Count);
                    }
                    lWriter.WriteEndElement();
                }
            }
            finally
            {
                // The job as kept, not Processing: the UI ends the step.
                FReply(TInspLib.Out(lJob));
            }
        }

        internal void SendToUIAorAIM()
        {
            XmlDocument lSQLs;
            XmlElement lJob = KeptJob(out lSQLs);
            Progress(lJob, 0);
            string lContainer = TInspLib.Value(FPayload, "Container");
            XmlElement lStatements = TInspLib.NewDocument("STATEMENTS");
            foreach (XmlElement lSQL in lSQLs.DocumentElement.SelectNodes("SQL"))
            {
                if (!string.IsNullOrEmpty(lContainer) && Stat(lSQL, "CON_ID") != null && Stat(lSQL, "CON_ID") != lContainer)
                    continue;
                XmlElement lStatement = (XmlElement)lStatements.AppendChild(lStatements.OwnerDocument.CreateElement("STATEMENT"));
                lStatement.SetAttribute("SQLID", TInspLib.Value(lSQL, "SQLID"));
                lStatement.SetAttribute("PARSING_SCHEMA", Stat(lSQL, "PARSING SCHEMA"));
                lStatement.AppendChild(lStatements.OwnerDocument.CreateElement("SQL_TEXT")).AppendChild(lStatements.OwnerDocument.CreateCDataSection(TInspLib.Value(lSQL, "SQLText")));
            }
            FReply(TInspLib.Out(lStatements));
            FReply(TInspLib.Out(lJob));
        }

        /// <summary>The kept job, and its SQL in aSQLs.</summary>
        private XmlElement KeptJob(out XmlDocument aSQLs)
        {
            lock (TInspStore.Lock)
            {
                aSQLs = TInspStore.LoadSQLs(FJobID);
                return TInspLib.Strip(TInspLib.FindJob(TInspStore.LoadGroups(), FPayload, FAsked), "SQLs");
            }
        }

        /// <summary>Replies aJob in process (Processing) with aProcessed % done.</summary>
        private void Progress(XmlElement aJob, int aProcessed)
        {
            XmlElement lJob = TInspLib.Strip(aJob);
            TInspLib.SetValue(lJob, "InspStatus", TInspLib.Status(TInspJobStatus.Processing));
            TInspLib.SetValue(lJob, "Processed", aProcessed.ToString());
            FReply(TInspLib.Out(lJob));
        }

        private static string Stat(XmlElement aSQL, string aName)
        {
            XmlElement lColumn = (XmlElement)aSQL.SelectSingleNode("SQLStat/Columns/Column[@ColName='" + aName + "']");
            return lColumn == null ? null : lColumn.GetAttribute("ColValue");
        }
    }
}
