// Stand-in for the program's framework (Quest.Tuning.Common.Business): a group of jobs as the group list sees it.
namespace Quest.Tuning.Common.Business
{
    public interface IGroup
    {
        string GroupID { get; }
        string GroupName { get; }
        string ConnectionProfile { get; }
        IGroup CloneWithoutJobs();
    }
}
