// Stand-in for the program's framework (Quest.Tuning.Oracle.Common): a job, known by its id.
using System.Text;
using System.Xml;

namespace Quest.Tuning.Oracle.Common
{
    public class Job
    {
        protected string FJobID;

        public string JobID
        {
            get { return FJobID; }
            set { FJobID = value; }
        }

        public virtual string ToXML()
        {
            StringBuilder lOut = new StringBuilder();
            using (XmlWriter lWriter = TBusinessXML.CreateWriter(lOut))
            {
                lWriter.WriteStartElement("Job");
                TBusinessXML.Write(lWriter, "JobID", FJobID);
                lWriter.WriteEndElement();
            }
            return lOut.ToString();
        }

        /// <summary>Reads the first Job element of aXML; elements it does not hold leave their values.</summary>
        public virtual void LoadFromXML(string aXML)
        {
            XmlElement lJob = TBusinessXML.Find(aXML, "Job");
            XmlNode lID = lJob == null ? null : lJob["JobID"];
            if (lID != null)
                FJobID = lID.InnerText;
        }
    }
}
