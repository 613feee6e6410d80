// Stand-in for the native inspection engine QTInspLib.dll: answers the commands that the Inspector's
// controller sends, <Command Name=".." Type="Oracle">payload</Command>, with the XML the controller parses:
// one reply per group, job list, job or SQL, then the end of the command, <Message
// MessageType="ActionCompleted"/>, or an error document (TNonDispatchCOMError) followed by <Message
// MessageType="ActionError"/>. Groups, jobs and their SQL are kept in TInspStore. Running a job, writing its
// BMF script and handing its SQL on (RunJob, CreateBMFScript, SendToUIAorAIM) are TInspRun's.
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using Quest.Tuning.Common;
using Quest.Tuning.Common.Business;
using Quest.Tuning.Oracle.Common;

namespace QTInspLib
{
    public class TInspLib : IEngineStandIn
    {
        public void Execute(string aCommandXML, Func<string, string> aReply)
        {
            List<string> lReplies = new List<string>();
            string lEnd = TXMLOperator.getMessageXML(TMessageType.ActionCompleted);
            try
            {
                SecurityXmlDocument lCommand = new SecurityXmlDocument();
                lCommand.LoadXml(aCommandXML);
                if (lCommand.DocumentElement.Name != "Command")
                    throw new Exception("QTInspLib: not a command: " + lCommand.DocumentElement.Name);
                string lName = lCommand.DocumentElement.GetAttribute("Name");
                XmlElement lPayload = FirstElement(lCommand.DocumentElement);
                switch (lName)
                {
                    // These reply as they go, each holding TInspStore.Lock only between replies.
                    case "RunJob":
                        new TInspRun(lPayload, aReply).RunJob();
                        break;
                    case "CreateBMFScript":
                        new TInspRun(lPayload, aReply).CreateBMFScript();
                        break;
                    case "SendToUIAorAIM":
                        new TInspRun(lPayload, aReply).SendToUIAorAIM();
                        break;
                    default:
                        // The store is not held while the replies go out: a reply may wait for the UI
                        // thread, which may itself be waiting for the engine.
                        lock (TInspStore.Lock)
                        {
                            XmlDocument lStore = TInspStore.LoadGroups();
                            Run(lName, lPayload, lStore, lReplies);
                        }
                        break;
                }
            }
            catch (Exception lEx)
            {
                lReplies.Add(TNonDispatchCOMError.ToXML(lEx.Message));
                lEnd = TXMLOperator.getMessageXML(TMessageType.ActionError);
            }
            foreach (string lReply in lReplies)
                aReply(lReply);
            aReply(lEnd);
        }

        private void Run(string aName, XmlElement aPayload, XmlDocument aStore, List<string> aReplies)
        {
            switch (aName)
            {
                case "GetGroups":
                    XmlElement lGroups = NewDocument("Groups");
                    foreach (XmlElement lGroup in aStore.DocumentElement.SelectNodes("Group"))
                        Append(lGroups, Strip(lGroup, "Jobs"));
                    aReplies.Add(Out(lGroups));
                    break;
                case "AddGroup":
                    {
                        XmlElement lGroup = (XmlElement)aStore.ImportNode(Strip(aPayload, "GroupID", "Jobs"), true);
                        CheckName(aStore, lGroup, null);
                        SetValue(lGroup, "GroupID", NextID(aStore, "NextGroupID"));
                        aStore.DocumentElement.AppendChild(lGroup);
                        TInspStore.SaveGroups(aStore);
                        aReplies.Add(Out(lGroup));
                    }
                    break;
                case "ModifyGroup":
                    foreach (XmlElement lChange in Elements(aPayload, "Group"))
                    {
                        XmlElement lGroup = FindGroup(aStore, lChange);
                        CheckName(aStore, lChange, lGroup);
                        string lProfile = Value(lChange, "ConnectionProfile");
                        // Another database: the SQL collected from the old one goes.
                        if (lProfile != null && lProfile != Value(lGroup, "ConnectionProfile"))
                            foreach (XmlElement lJob in lGroup.SelectNodes("Jobs/Job"))
                                ClearSQLs(lJob);
                        Overlay(lGroup, lChange, "GroupID", "Jobs");
                        aReplies.Add(Out(Strip(lGroup, "Jobs")));
                    }
                    TInspStore.SaveGroups(aStore);
                    break;
                case "DeleteGroup":
                    {
                        XmlElement lGroup = FindGroup(aStore, aPayload);
                        foreach (XmlElement lJob in lGroup.SelectNodes("Jobs/Job"))
                            TInspStore.DeleteSQLs(Value(lJob, "JobID"));
                        aStore.DocumentElement.RemoveChild(lGroup);
                        TInspStore.SaveGroups(aStore);
                        aReplies.Add(Out(Strip(lGroup, "Jobs")));
                    }
                    break;
                case "UpdateAbortedJob":
                    // A run going on (another engine's) sees the mark at its next step and stops there.
                    foreach (XmlElement lAsked in aPayload.SelectNodes("Jobs/Job"))
                    {
                        XmlElement lJob = FindJob(aStore, aPayload, lAsked);
                        string lStatus = Value(lJob, "InspStatus");
                        if (lStatus == Status(TInspJobStatus.WaitingForInspect) || lStatus == Status(TInspJobStatus.Inspecting))
                            SetValue(lJob, "InspStatus", Status(TInspJobStatus.Aborted));
                        aReplies.Add(Out(Strip(lJob, "SQLs")));
                    }
                    TInspStore.SaveGroups(aStore);
                    break;
                case "GetGroupJobs":
                    aReplies.Add(Out(JobList(FindGroup(aStore, aPayload).SelectNodes("Jobs/Job"))));
                    break;
                case "CheckSQLs":
                    {
                        List<XmlElement> lWithSQL = new List<XmlElement>();
                        foreach (XmlElement lJob in FindGroup(aStore, aPayload).SelectNodes("Jobs/Job"))
                            if (TInspStore.LoadSQLs(Value(lJob, "JobID")).DocumentElement.SelectNodes("SQL").Count > 0)
                                lWithSQL.Add(lJob);
                        aReplies.Add(Out(JobList(lWithSQL)));
                    }
                    break;
                case "AddJob":
                    {
                        XmlElement lGroup = FindGroup(aStore, aPayload);
                        XmlElement lJobs = (XmlElement)lGroup.SelectSingleNode("Jobs") ?? (XmlElement)lGroup.AppendChild(aStore.CreateElement("Jobs"));
                        List<XmlElement> lAdded = new List<XmlElement>();
                        foreach (XmlElement lNew in aPayload.SelectNodes("Jobs/Job"))
                        {
                            XmlElement lJob = (XmlElement)aStore.ImportNode(Strip(lNew, "JobID", "SQLs"), true);
                            SetValue(lJob, "JobID", NextID(aStore, "NextJobID"));
                            SetValue(lJob, "InspStatus", Status(TInspJobStatus.New));
                            SetValue(lJob, "SQLInspected", "0");
                            SetValue(lJob, "LastModified", XmlConvert.ToString(DateTime.Now, XmlDateTimeSerializationMode.Unspecified));
                            lJobs.AppendChild(lJob);
                            lAdded.Add(lJob);
                        }
                        TInspStore.SaveGroups(aStore);
                        aReplies.Add(Out(JobList(lAdded)));
                    }
                    break;
                case "ModifyJobs":
                    {
                        List<XmlElement> lModified = new List<XmlElement>();
                        foreach (XmlElement lChange in aPayload.SelectNodes("Jobs/Job"))
                        {
                            XmlElement lJob = FindJob(aStore, aPayload, lChange);
                            Overlay(lJob, lChange, "JobID", "SQLs");
                            SetValue(lJob, "LastModified", XmlConvert.ToString(DateTime.Now, XmlDateTimeSerializationMode.Unspecified));
                            lModified.Add(lJob);
                        }
                        TInspStore.SaveGroups(aStore);
                        aReplies.Add(Out(JobList(lModified)));
                    }
                    break;
                case "DeleteJobs":
                    {
                        XmlElement lGroup = FindGroup(aStore, aPayload);
                        List<XmlElement> lDeleted = new List<XmlElement>();
                        foreach (XmlElement lGone in aPayload.SelectNodes("Jobs/Job"))
                            foreach (XmlElement lJob in lGroup.SelectNodes("Jobs/Job"))
                                if (Value(lJob, "JobID") == Value(lGone, "JobID"))
                                {
                                    lJob.ParentNode.RemoveChild(lJob);
                                    TInspStore.DeleteSQLs(Value(lJob, "JobID"));
                                    lDeleted.Add(lJob);
                                }
                        TInspStore.SaveGroups(aStore);
                        aReplies.Add(Out(JobList(lDeleted)));
                    }
                    break;
                case "GetJobSQLs":
                    // One reply per job: the job with the list form of its SQL (no text, no plan), or,
                    // for a job that is not there, the job in the Error state.
                    foreach (XmlElement lAsked in aPayload.SelectNodes("Jobs/Job"))
                    {
                        XmlElement lJob = FindJob(aStore, aPayload, lAsked, false);
                        XmlElement lReply = lJob == null ? ErrorJob(lAsked) : Strip(lJob, "SQLs");
                        if (lJob != null)
                        {
                            XmlElement lSQLs = Append(lReply, lReply.OwnerDocument.CreateElement("SQLs"));
                            foreach (XmlElement lSQL in TInspStore.LoadSQLs(Value(lJob, "JobID")).DocumentElement.SelectNodes("SQL"))
                                Append(lSQLs, ListForm(lSQL));
                        }
                        aReplies.Add(Out(lReply));
                    }
                    break;
                case "GetSQLDetail":
                    {
                        // The group with each job asked and the whole of each SQL asked.
                        XmlElement lReply = Strip(FindGroup(aStore, aPayload), "Jobs");
                        XmlElement lJobs = Append(lReply, lReply.OwnerDocument.CreateElement("Jobs"));
                        foreach (XmlElement lAsked in aPayload.SelectNodes("Jobs/Job"))
                        {
                            XmlElement lJob = FindJob(aStore, aPayload, lAsked, false);
                            XmlElement lOut = Append(lJobs, lJob == null ? ErrorJob(lAsked) : Strip(lJob, "SQLs"));
                            if (lJob == null)
                                continue;
                            XmlElement lSQLs = Append(lOut, lReply.OwnerDocument.CreateElement("SQLs"));
                            XmlDocument lKept = TInspStore.LoadSQLs(Value(lJob, "JobID"));
                            foreach (XmlElement lSQLAsked in lAsked.SelectNodes("SQLs/SQL"))
                            {
                                XmlElement lSQL = FindSQL(lKept, Value(lSQLAsked, "SQLID"));
                                if (lSQL != null)
                                    Append(lSQLs, lSQL);
                            }
                        }
                        aReplies.Add(Out(lReply));
                    }
                    break;
                case "ModifyJobSQL":
                    foreach (XmlElement lAsked in aPayload.SelectNodes("Jobs/Job"))
                    {
                        string lJobID = Value(FindJob(aStore, aPayload, lAsked), "JobID");
                        XmlDocument lKept = TInspStore.LoadSQLs(lJobID);
                        foreach (XmlElement lChange in lAsked.SelectNodes("SQLs/SQL"))
                        {
                            XmlElement lSQL = FindSQL(lKept, Value(lChange, "SQLID"));
                            if (lSQL == null)
                                throw new Exception(string.Format("QTInspLib: job {0} has no SQL {1}", lJobID, Value(lChange, "SQLID")));
                            string lComment = Value(lChange, "UserComment") ?? "";
                            SetValue(lSQL, "UserComment", lComment);
                            XmlElement lColumns = (XmlElement)lSQL.SelectSingleNode("SQLStat/Columns");
                            XmlElement lColumn = lColumns == null ? null : (XmlElement)lColumns.SelectSingleNode("Column[@ColName='USER COMMENTS']");
                            if (lColumn != null)
                                lColumn.SetAttribute("ColValue", lComment);
                            aReplies.Add(Out(ListForm(lSQL)));
                        }
                        TInspStore.SaveSQLs(lJobID, lKept);
                    }
                    break;
                case "ChangeGroup":
                case "ChangeJob":
                case "ChangeSQL":
                    {
                        // The group, job or SQL asked for, as kept.
                        XmlElement lGroup = FindGroup(aStore, aPayload);
                        XmlElement lAsked = (XmlElement)aPayload.SelectSingleNode("Jobs/Job");
                        if (aName == "ChangeGroup" || lAsked == null)
                            aReplies.Add(Out(Strip(lGroup, "Jobs")));
                        else if (aName == "ChangeJob")
                            aReplies.Add(Out(FindJob(aStore, aPayload, lAsked)));
                        else
                        {
                            string lSQLID = Value((XmlElement)lAsked.SelectSingleNode("SQLs/SQL"), "SQLID");
                            XmlElement lSQL = FindSQL(TInspStore.LoadSQLs(Value(FindJob(aStore, aPayload, lAsked), "JobID")), lSQLID);
                            if (lSQL == null)
                                throw new Exception("QTInspLib: no SQL " + lSQLID);
                            aReplies.Add(Out(ListForm(lSQL)));
                        }
                    }
                    break;
                default:
                    throw new Exception("QTInspLib: no command " + aName);
            }
        }

        private static void CheckName(XmlDocument aStore, XmlElement aGroup, XmlElement aSelf)
        {
            string lName = Value(aGroup, "GroupName");
            if (aSelf == null && string.IsNullOrEmpty(lName))
                throw new Exception("QTInspLib: a group needs a name");
            foreach (XmlElement lGroup in aStore.DocumentElement.SelectNodes("Group"))
                if (lGroup != aSelf && lName != null && string.Equals(Value(lGroup, "GroupName"), lName, StringComparison.OrdinalIgnoreCase))
                    throw new Exception(string.Format("QTInspLib: a group named {0} exists already", lName));
        }

        private static string NextID(XmlDocument aStore, string aCounter)
        {
            string lID = aStore.DocumentElement.GetAttribute(aCounter);
            aStore.DocumentElement.SetAttribute(aCounter, (int.Parse(lID) + 1).ToString());
            return lID;
        }

        private static void ClearSQLs(XmlElement aJob)
        {
            TInspStore.DeleteSQLs(Value(aJob, "JobID"));
            SetValue(aJob, "SQLInspected", "0");
            SetValue(aJob, "InspStatus", Status(TInspJobStatus.New));
            XmlNode lProcessed = aJob.SelectSingleNode("Processed");
            if (lProcessed != null)
                aJob.RemoveChild(lProcessed);
        }

        internal static XmlElement FindGroup(XmlDocument aStore, XmlElement aAsked)
        {
            XmlElement lAsked = aAsked.Name == "Group" ? aAsked : (XmlElement)aAsked.SelectSingleNode("Group");
            string lID = lAsked == null ? null : Value(lAsked, "GroupID");
            foreach (XmlElement lGroup in aStore.DocumentElement.SelectNodes("Group"))
                if (Value(lGroup, "GroupID") == lID)
                    return lGroup;
            throw new Exception("QTInspLib: no group " + lID);
        }

        internal static XmlElement FindJob(XmlDocument aStore, XmlElement aGroup, XmlElement aAsked, bool aMustExist = true)
        {
            foreach (XmlElement lJob in FindGroup(aStore, aGroup).SelectNodes("Jobs/Job"))
                if (Value(lJob, "JobID") == Value(aAsked, "JobID"))
                    return lJob;
            if (aMustExist)
                throw new Exception("QTInspLib: no job " + Value(aAsked, "JobID"));
            return null;
        }

        internal static XmlElement FindSQL(XmlDocument aSQLs, string aSQLID)
        {
            foreach (XmlElement lSQL in aSQLs.DocumentElement.SelectNodes("SQL"))
                if (Value(lSQL, "SQLID") == aSQLID)
                    return lSQL;
            return null;
        }

        private static XmlElement ErrorJob(XmlElement aAsked)
        {
            XmlElement lJob = NewDocument("Job");
            SetValue(lJob, "JobID", Value(aAsked, "JobID"));
            SetValue(lJob, "InspStatus", Status(TInspJobStatus.Error));
            return lJob;
        }

        private static XmlElement JobList(System.Collections.IEnumerable aJobs)
        {
            XmlElement lJobs = NewDocument("Jobs");
            foreach (XmlElement lJob in aJobs)
                Append(lJobs, lJob);
            return lJobs;
        }

        /// <summary>A SQL as the SQL list shows it: its id, statistics and comment.</summary>
        private static XmlElement ListForm(XmlElement aSQL)
        {
            return Strip(aSQL, "SQLText", "SQLPlan", "DBMSXPlan");
        }

        /// <summary>A copy of aElement, in a document of its own, without the children named.</summary>
        internal static XmlElement Strip(XmlElement aElement, params string[] aNames)
        {
            XmlElement lCopy = NewDocument(aElement.Name);
            foreach (XmlNode lChild in aElement.ChildNodes)
                if (!(lChild is XmlElement) || Array.IndexOf(aNames, lChild.Name) < 0)
                    lCopy.AppendChild(lCopy.OwnerDocument.ImportNode(lChild, true));
            return lCopy;
        }

        /// <summary>Each element child of aChange, but those named, replaces aTarget's child of its name.</summary>
        private static void Overlay(XmlElement aTarget, XmlElement aChange, params string[] aKeep)
        {
            foreach (XmlNode lChild in aChange.ChildNodes)
            {
                if (!(lChild is XmlElement) || Array.IndexOf(aKeep, lChild.Name) >= 0)
                    continue;
                XmlNode lOld = aTarget.SelectSingleNode(lChild.Name);
                if (lOld != null)
                    aTarget.RemoveChild(lOld);
                aTarget.AppendChild(aTarget.OwnerDocument.ImportNode(lChild, true));
            }
        }

        /// <summary>Indented: the module's readers read a whole element and then step on with Read, which
        /// must land on whitespace, not on the next element.</summary>
        internal static string Out(XmlElement aElement)
        {
            StringBuilder lOut = new StringBuilder();
            using (XmlWriter lWriter = XmlWriter.Create(lOut, TXMLOperator.InterWriteSettings))
                aElement.WriteTo(lWriter);
            return lOut.ToString();
        }

        internal static XmlElement NewDocument(string aRoot)
        {
            SecurityXmlDocument lDoc = new SecurityXmlDocument();
            return (XmlElement)lDoc.AppendChild(lDoc.CreateElement(aRoot));
        }

        private static XmlElement Append(XmlElement aParent, XmlElement aChild)
        {
            return (XmlElement)aParent.AppendChild(aParent.OwnerDocument.ImportNode(aChild, true));
        }

        private static XmlElement FirstElement(XmlElement aParent)
        {
            foreach (XmlNode lChild in aParent.ChildNodes)
                if (lChild is XmlElement)
                    return (XmlElement)lChild;
            return null;
        }

        private static IEnumerable<XmlElement> Elements(XmlElement aPayload, string aName)
        {
            if (aPayload.Name == aName)
                return new[] { aPayload };
            List<XmlElement> lElements = new List<XmlElement>();
            foreach (XmlElement lElement in aPayload.SelectNodes(aName))
                lElements.Add(lElement);
            return lElements;
        }

        internal static string Status(TInspJobStatus aStatus)
        {
            return ((int)aStatus).ToString();
        }

        internal static string Value(XmlElement aParent, string aName)
        {
            XmlNode lNode = aParent == null ? null : aParent.SelectSingleNode(aName);
            return lNode == null ? null : lNode.InnerText;
        }

        internal static void SetValue(XmlElement aParent, string aName, string aValue)
        {
            XmlNode lNode = aParent.SelectSingleNode(aName) ?? aParent.AppendChild(aParent.OwnerDocument.CreateElement(aName));
            lNode.InnerText = aValue;
        }
    }
}
