/*
 * Checks TUIActionTime, which keeps one timestamp per UI action. AddAction stamps an action, and a
 * later stamp replaces an earlier one. RemoveAction removes the action only when given its current
 * stamp, while ClearAction removes it whatever its stamp. Once an action is removed, its timestamp
 * reads as -1.
 */
using Quest.Tuning.Oracle.Inspector;
using Xunit;

namespace Quest.Tuning.Oracle.Inspector.Tests
{
    public class TUIActionTimeTests
    {
        [Fact]
        public void OnlyTheLatestCommandTimeRemovesAnAction()
        {
            TUIActionTime lTimes = new TUIActionTime();
            long lFirst = lTimes.AddAction(TInspectorUIAction.GetGroupJobs);
            // The pause lets the clock move, so the second stamp is strictly greater than the
            // first.
            System.Threading.Thread.Sleep(2);
            long lSecond = lTimes.AddAction(TInspectorUIAction.GetGroupJobs);

            Assert.True(lSecond > lFirst);
            Assert.Equal(lSecond, lTimes.GetActionTimeStamp(TInspectorUIAction.GetGroupJobs));
            // A stale stamp is refused, and the action stays.
            Assert.False(lTimes.RemoveAction(TInspectorUIAction.GetGroupJobs, lFirst));
            Assert.True(lTimes.RemoveAction(TInspectorUIAction.GetGroupJobs, lSecond));
            Assert.Equal(-1, lTimes.GetActionTimeStamp(TInspectorUIAction.GetGroupJobs));
        }

        [Fact]
        public void ClearActionDropsItWhateverItsTime()
        {
            TUIActionTime lTimes = new TUIActionTime();
            long lTime = lTimes.AddAction(TInspectorUIAction.GetJobSQLs);
            lTimes.ClearAction(TInspectorUIAction.GetJobSQLs);

            Assert.Equal(-1, lTimes.GetActionTimeStamp(TInspectorUIAction.GetJobSQLs));
            // After ClearAction, even the stamp that AddAction returned no longer removes
            // anything.
            Assert.False(lTimes.RemoveAction(TInspectorUIAction.GetJobSQLs, lTime));
        }
    }
}
