// Stand-in for the program's framework (Quest.Tuning.Oracle.Common): the list of groups, as <Groups>.
using System.Collections.Generic;
using System.Text;
using System.Xml;
using Quest.Tuning.Common.Business;

namespace Quest.Tuning.Oracle.Common
{
    public class JobGroups
    {
        private readonly List<JobGroup> FGroups = new List<JobGroup>();

        public JobGroups()
        {
        }

        public JobGroups(string aXML) : this()
        {
            LoadFromXML(aXML);
        }

        public int Count
        {
            get { return FGroups.Count; }
        }

        public IGroup GetGroup(int aIndex)
        {
            return FGroups[aIndex];
        }

        public IGroup GetaCloneGroupWithoutJobs(int aIndex)
        {
            return FGroups[aIndex].CloneWithoutJobs();
        }

        public void Clear()
        {
            FGroups.Clear();
        }

        /// <summary>Adds a group for every Group element of aXML.</summary>
        public void LoadFromXML(string aXML)
        {
            TBusinessXML.ForEach(aXML, "Group", lGroup => FGroups.Add(new JobGroup(lGroup.OuterXml)));
        }

        public string ToXML()
        {
            StringBuilder lOut = new StringBuilder();
            using (XmlWriter lWriter = TBusinessXML.CreateWriter(lOut))
            {
                lWriter.WriteStartElement("Groups");
                foreach (JobGroup lGroup in FGroups)
                    TBusinessXML.WriteXML(lWriter, lGroup.ToXML());
                lWriter.WriteEndElement();
            }
            return lOut.ToString();
        }
    }
}
