// Stand-in for the program's framework (Quest.Tuning.Oracle.Common): a group of inspection jobs tied to a
// connection profile. Unset values (null, Unknown) are left out of the XML; CommandTime is the UI's stamp of
// a request and stays out of it.
using System.Text;
using System.Xml;
using Quest.Tuning.Common.Business;

namespace Quest.Tuning.Oracle.Common
{
    public class JobGroup : IGroup
    {
        private Jobs FJobs = new Jobs();

        public string GroupID { get; set; }
        public string GroupName { get; set; }
        public string ConnectionProfile { get; set; }
        public string Container { get; set; }
        public string SchemaForWorkflow { get; set; }
        public TMessageLocation WorkflowDestination { get; set; } = TMessageLocation.Unknown;
        public long CommandTime { get; set; } = -1;

        public Jobs Jobs
        {
            get { return FJobs; }
        }

        public JobGroup()
        {
        }

        public JobGroup(string aXML) : this()
        {
            LoadFromXML(aXML);
        }

        public IGroup CloneWithoutJobs()
        {
            JobGroup lClone = (JobGroup)MemberwiseClone();
            lClone.FJobs = new Jobs();
            return lClone;
        }

        public string ToXML()
        {
            StringBuilder lOut = new StringBuilder();
            using (XmlWriter lWriter = TBusinessXML.CreateWriter(lOut))
            {
                lWriter.WriteStartElement("Group");
                TBusinessXML.Write(lWriter, "GroupID", GroupID);
                TBusinessXML.Write(lWriter, "GroupName", GroupName);
                TBusinessXML.Write(lWriter, "ConnectionProfile", ConnectionProfile);
                TBusinessXML.Write(lWriter, "Container", Container);
                TBusinessXML.Write(lWriter, "SchemaForWorkflow", SchemaForWorkflow);
                TBusinessXML.Write(lWriter, "WorkflowDestination", (int)WorkflowDestination, (int)TMessageLocation.Unknown);
                if (FJobs.Count > 0)
                {
                    lWriter.WriteStartElement("Jobs");
                    foreach (Job lJob in FJobs.JobCollection.Values)
                        TBusinessXML.WriteXML(lWriter, lJob.ToXML());
                    lWriter.WriteEndElement();
                }
                lWriter.WriteEndElement();
            }
            return lOut.ToString();
        }

        /// <summary>Reads the first Group element of aXML: its values, and an InspJob for each of its jobs.</summary>
        public void LoadFromXML(string aXML)
        {
            XmlElement lGroup = TBusinessXML.Find(aXML, "Group");
            if (lGroup == null)
                return;
            foreach (XmlNode lNode in lGroup.ChildNodes)
            {
                if (!(lNode is XmlElement))
                    continue;
                switch (lNode.Name)
                {
                    case "GroupID": GroupID = lNode.InnerText; break;
                    case "GroupName": GroupName = lNode.InnerText; break;
                    case "ConnectionProfile": ConnectionProfile = lNode.InnerText; break;
                    case "Container": Container = lNode.InnerText; break;
                    case "SchemaForWorkflow": SchemaForWorkflow = lNode.InnerText; break;
                    case "WorkflowDestination": WorkflowDestination = (TMessageLocation)XmlConvert.ToInt32(lNode.InnerText); break;
                    case "Jobs":
                        foreach (XmlNode lJob in lNode.SelectNodes("Job"))
                            FJobs.AddJob(new InspJob(lJob.OuterXml));
                        break;
                }
            }
        }
    }
}
