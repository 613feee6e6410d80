// Stand-in for the program's framework (Quest.Tuning.Oracle.Common): a group of scan jobs handed to the
// batch optimizer queue, as the XML the queue reads.
using System.Collections.Generic;
using System.Text;
using System.Xml;

namespace Quest.Tuning.Oracle.Common
{
    public enum TGroupSource
    {
        groupSource_Local,
        ExplorerInspector
    }

    public enum TCommonScanJobType
    {
        cstcsjtOptimizerViaInspector,
        ExplorerInspector
    }

    public class CommonScanJob
    {
        public int JobID { get; set; }
        public TCommonScanJobType JobType { get; set; }
        public string FromGroupID { get; set; }
        public string FromJobID { get; set; }
        public string Name { get; set; }
        public string ParsingSchema { get; set; }
        public int EliminSQL { get; set; }
        public string PathORSchema { get; set; }
    }

    public class CommonScanGroup
    {
        private readonly List<CommonScanJob> FCommonScanJobs = new List<CommonScanJob>();

        public TGroupSource GroupSource { get; set; }
        public string GroupPath { get; set; }
        public string JobDefFileExt { get; set; }
        public string SpoolFileExt { get; set; }

        public List<CommonScanJob> CommonScanJobs
        {
            get { return FCommonScanJobs; }
        }

        public string toXML()
        {
            StringBuilder lXml = new StringBuilder();
            using (XmlWriter lWriter = XmlWriter.Create(lXml, new XmlWriterSettings { OmitXmlDeclaration = true }))
            {
                lWriter.WriteStartElement("ScanGroup");
                lWriter.WriteAttributeString("GroupSource", GroupSource.ToString());
                lWriter.WriteAttributeString("GroupPath", GroupPath ?? "");
                lWriter.WriteAttributeString("JobDefFileExt", JobDefFileExt ?? "");
                lWriter.WriteAttributeString("SpoolFileExt", SpoolFileExt ?? "");
                foreach (CommonScanJob lJob in FCommonScanJobs)
                {
                    lWriter.WriteStartElement("ScanJob");
                    lWriter.WriteAttributeString("JobID", lJob.JobID.ToString());
                    lWriter.WriteAttributeString("JobType", lJob.JobType.ToString());
                    lWriter.WriteAttributeString("FromGroupID", lJob.FromGroupID ?? "");
                    lWriter.WriteAttributeString("FromJobID", lJob.FromJobID ?? "");
                    lWriter.WriteAttributeString("Name", lJob.Name ?? "");
                    lWriter.WriteAttributeString("ParsingSchema", lJob.ParsingSchema ?? "");
                    lWriter.WriteAttributeString("EliminSQL", lJob.EliminSQL.ToString());
                    lWriter.WriteAttributeString("PathORSchema", lJob.PathORSchema ?? "");
                    lWriter.WriteEndElement();
                }
                lWriter.WriteEndElement();
            }
            return lXml.ToString();
        }
    }
}
