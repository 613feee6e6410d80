// Stand-in for the program's framework (Quest.Tuning.Oracle.Common): an inspection job with its criteria,
// its state and the SQL it collected. A value that is unset (null, -1, DateTime.MinValue, an empty list,
// false) is left out of the XML, and LoadFromXML sets only what the XML holds, so a request that carries a
// few fields changes only those. The SQLs are written but not read: their readers (InspSQL) belong to the
// module, which fills SQLs itself.
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;

namespace Quest.Tuning.Oracle.Common
{
    public class InspJob : Job
    {
        public string InspName { get; set; }
        public string InspDesc { get; set; }
        public TInspJobStatus InspStatus { get; set; } = TInspJobStatus.NOTAssigned;
        public TInspJobType InspType { get; set; } = TInspJobType.NOTAssigned;
        public DateTime StartAt { get; set; } = DateTime.MinValue;
        public DateTime EndAt { get; set; } = DateTime.MinValue;
        public DateTime SnapshotTime { get; set; } = DateTime.MinValue;
        public DateTime LastModified { get; set; } = DateTime.MinValue;
        public int SQLInspected { get; set; } = -1;
        public int Processed { get; set; } = -1;
        public int AdHocSnapshot { get; set; } = -1;
        public int AutoSendToOptimizer { get; set; } = -1;
        public bool ActivateByUser { get; set; }
        public long CommandTime { get; set; } = -1;
        public JobSQLs SQLs { get; set; } = new JobSQLs();
        public List<string> OrderByColName { get; set; } = new List<string>();
        public List<string> OrderByColOrder { get; set; } = new List<string>();
        public List<string> DisplayColName { get; set; } = new List<string>();
        public List<string> DisplayColType { get; set; } = new List<string>();
        public string Filename { get; set; }
        public double TopSQL { get; set; } = -1;
        public int IgnoreInternalSQL { get; set; } = -1;
        public int AllSQL { get; set; } = -1;
        public string SQLType { get; set; }
        public string ConnSchema { get; set; }
        public string ConnUser { get; set; }
        public string ConnModule { get; set; }
        public int Duration { get; set; } = -1;
        public int Interval { get; set; } = -1;
        public int WholeServer { get; set; } = -1;
        public int BySessionID { get; set; } = -1;
        public int ConnectionIdentity { get; set; } = -1;
        public string SessionID { get; set; }
        public string SchemaName { get; set; }
        public string OraUserName { get; set; }
        public string OSUser { get; set; }
        public string Terminal { get; set; }
        public string ProgramName { get; set; }
        public string Module { get; set; }
        public string Action { get; set; }

        public InspJob()
        {
        }

        public InspJob(string aXML) : this()
        {
            LoadFromXML(aXML);
        }

        public string NumColSymbol
        {
            get { return "N"; }
        }

        public string StrColSymbol
        {
            get { return "S"; }
        }

        public static int BoolToInt(bool aValue)
        {
            return aValue ? 1 : 0;
        }

        public static bool IntToBool(int aValue)
        {
            return IntToBool(aValue, false);
        }

        /// <summary>1 is true, 0 false, anything else (unset) aDefault.</summary>
        public static bool IntToBool(int aValue, bool aDefault)
        {
            if (aValue == 1)
                return true;
            if (aValue == 0)
                return false;
            return aDefault;
        }

        public override string ToXML()
        {
            StringBuilder lOut = new StringBuilder();
            using (XmlWriter lWriter = TBusinessXML.CreateWriter(lOut))
            {
                lWriter.WriteStartElement("Job");
                TBusinessXML.Write(lWriter, "JobID", FJobID);
                TBusinessXML.Write(lWriter, "InspName", InspName);
                TBusinessXML.Write(lWriter, "InspDesc", InspDesc);
                TBusinessXML.Write(lWriter, "InspStatus", (int)InspStatus, 0);
                TBusinessXML.Write(lWriter, "InspType", (int)InspType, 0);
                TBusinessXML.Write(lWriter, "StartAt", StartAt);
                TBusinessXML.Write(lWriter, "EndAt", EndAt);
                TBusinessXML.Write(lWriter, "SnapshotTime", SnapshotTime);
                TBusinessXML.Write(lWriter, "LastModified", LastModified);
                TBusinessXML.Write(lWriter, "SQLInspected", SQLInspected, -1);
                TBusinessXML.Write(lWriter, "Processed", Processed, -1);
                TBusinessXML.Write(lWriter, "AdHocSnapshot", AdHocSnapshot, -1);
                TBusinessXML.Write(lWriter, "AutoSendToOptimizer", AutoSendToOptimizer, -1);
                TBusinessXML.Write(lWriter, "ActivateByUser", BoolToInt(ActivateByUser), 0);
                TBusinessXML.Write(lWriter, "OrderByColName", OrderByColName);
                TBusinessXML.Write(lWriter, "OrderByColOrder", OrderByColOrder);
                TBusinessXML.Write(lWriter, "DisplayColName", DisplayColName);
                TBusinessXML.Write(lWriter, "DisplayColType", DisplayColType);
                TBusinessXML.Write(lWriter, "Filename", Filename);
                TBusinessXML.Write(lWriter, "TopSQL", TopSQL);
                TBusinessXML.Write(lWriter, "IgnoreInternalSQL", IgnoreInternalSQL, -1);
                TBusinessXML.Write(lWriter, "AllSQL", AllSQL, -1);
                TBusinessXML.Write(lWriter, "SQLType", SQLType);
                TBusinessXML.Write(lWriter, "ConnSchema", ConnSchema);
                TBusinessXML.Write(lWriter, "ConnUser", ConnUser);
                TBusinessXML.Write(lWriter, "ConnModule", ConnModule);
                TBusinessXML.Write(lWriter, "Duration", Duration, -1);
                TBusinessXML.Write(lWriter, "Interval", Interval, -1);
                TBusinessXML.Write(lWriter, "WholeServer", WholeServer, -1);
                TBusinessXML.Write(lWriter, "BySessionID", BySessionID, -1);
                TBusinessXML.Write(lWriter, "ConnectionIdentity", ConnectionIdentity, -1);
                TBusinessXML.Write(lWriter, "SessionID", SessionID);
                TBusinessXML.Write(lWriter, "SchemaName", SchemaName);
                TBusinessXML.Write(lWriter, "OraUserName", OraUserName);
                TBusinessXML.Write(lWriter, "OSUser", OSUser);
                TBusinessXML.Write(lWriter, "Terminal", Terminal);
                TBusinessXML.Write(lWriter, "ProgramName", ProgramName);
                TBusinessXML.Write(lWriter, "Module", Module);
                TBusinessXML.Write(lWriter, "Action", Action);
                if (SQLs != null && SQLs.Count > 0)
                {
                    lWriter.WriteStartElement("SQLs");
                    foreach (JobSQL lSQL in SQLs.JobSQLCollection.Values)
                        TBusinessXML.WriteXML(lWriter, lSQL.ToXML());
                    lWriter.WriteEndElement();
                }
                lWriter.WriteEndElement();
            }
            return lOut.ToString();
        }

        public override void LoadFromXML(string aXML)
        {
            XmlElement lJob = TBusinessXML.Find(aXML, "Job");
            if (lJob == null)
                return;
            foreach (XmlNode lNode in lJob.ChildNodes)
            {
                if (!(lNode is XmlElement))
                    continue;
                string lText = lNode.InnerText;
                switch (lNode.Name)
                {
                    case "JobID": FJobID = lText; break;
                    case "InspName": InspName = lText; break;
                    case "InspDesc": InspDesc = lText; break;
                    case "InspStatus": InspStatus = (TInspJobStatus)XmlConvert.ToInt32(lText); break;
                    case "InspType": InspType = (TInspJobType)XmlConvert.ToInt32(lText); break;
                    case "StartAt": StartAt = TBusinessXML.ReadDate(lText); break;
                    case "EndAt": EndAt = TBusinessXML.ReadDate(lText); break;
                    case "SnapshotTime": SnapshotTime = TBusinessXML.ReadDate(lText); break;
                    case "LastModified": LastModified = TBusinessXML.ReadDate(lText); break;
                    case "SQLInspected": SQLInspected = XmlConvert.ToInt32(lText); break;
                    case "Processed": Processed = XmlConvert.ToInt32(lText); break;
                    case "AdHocSnapshot": AdHocSnapshot = XmlConvert.ToInt32(lText); break;
                    case "AutoSendToOptimizer": AutoSendToOptimizer = XmlConvert.ToInt32(lText); break;
                    case "ActivateByUser": ActivateByUser = IntToBool(XmlConvert.ToInt32(lText)); break;
                    case "OrderByColName": OrderByColName = TBusinessXML.ReadList((XmlElement)lNode); break;
                    case "OrderByColOrder": OrderByColOrder = TBusinessXML.ReadList((XmlElement)lNode); break;
                    case "DisplayColName": DisplayColName = TBusinessXML.ReadList((XmlElement)lNode); break;
                    case "DisplayColType": DisplayColType = TBusinessXML.ReadList((XmlElement)lNode); break;
                    case "Filename": Filename = lText; break;
                    case "TopSQL": TopSQL = XmlConvert.ToDouble(lText); break;
                    case "IgnoreInternalSQL": IgnoreInternalSQL = XmlConvert.ToInt32(lText); break;
                    case "AllSQL": AllSQL = XmlConvert.ToInt32(lText); break;
                    case "SQLType": SQLType = lText; break;
                    case "ConnSchema": ConnSchema = lText; break;
                    case "ConnUser": ConnUser = lText; break;
                    case "ConnModule": ConnModule = lText; break;
                    case "Duration": Duration = XmlConvert.ToInt32(lText); break;
                    case "Interval": Interval = XmlConvert.ToInt32(lText); break;
                    case "WholeServer": WholeServer = XmlConvert.ToInt32(lText); break;
                    case "BySessionID": BySessionID = XmlConvert.ToInt32(lText); break;
                    case "ConnectionIdentity": ConnectionIdentity = XmlConvert.ToInt32(lText); break;
                    case "SessionID": SessionID = lText; break;
                    case "SchemaName": SchemaName = lText; break;
                    case "OraUserName": OraUserName = lText; break;
                    case "OSUser": OSUser = lText; break;
                    case "Terminal": Terminal = lText; break;
                    case "ProgramName": ProgramName = lText; break;
                    case "Module": Module = lText; break;
                    case "Action": Action = lText; break;
                }
            }
        }
    }
}
