// Stand-in for the program's framework (Quest.Tuning.Oracle.Common): one collected SQL of a job, keyed by its SQL id.
namespace Quest.Tuning.Oracle.Common
{
    public class JobSQL
    {
        protected string FSQLID;

        public string SQLID
        {
            get { return FSQLID; }
            set { FSQLID = value; }
        }

        public virtual string ToXML()
        {
            return "";
        }

        public virtual void LoadFromXML(string aXML)
        {
        }
    }
}
