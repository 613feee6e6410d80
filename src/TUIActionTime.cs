/*
 * Remembers, per action, the tick count of its latest AddAction call, in two index-aligned lists.
 * The returned stamp acts as a token: RemoveAction drops the action only while the token still
 * matches, whereas ClearAction drops it unconditionally.
 */
using System;
using System.Collections.Generic;
namespace Quest.Tuning.Oracle.Inspector
{
    public class TUIActionTime
    {
        private List<TInspectorUIAction> FUIActions;
        private List<Int64> FTimeStamp;

        public TUIActionTime()
        {
            FUIActions = new List<TInspectorUIAction>();
            FTimeStamp = new List<long>();
        }

        /// <summary>
        /// Restamps an existing action in place, keeping its index; a new one is appended to both
        /// lists. Either way the stored stamp is returned.
        /// </summary>
        public Int64 AddAction(TInspectorUIAction aAction)
        {
            int lIdx = FUIActions.IndexOf(aAction);
            if (lIdx >= 0)
            {
                FTimeStamp[lIdx] = DateTime.Now.Ticks;
            }
            else
            {
                FUIActions.Add(aAction);
                FTimeStamp.Add(DateTime.Now.Ticks);
                lIdx = FUIActions.IndexOf(aAction);
            }
            return FTimeStamp[lIdx];
        }

        public bool RemoveAction(TInspectorUIAction aAction, Int64 aTimestamp)
        {
            int lUIActionIdx;
            int lTimeStampIdx;

            lUIActionIdx = FUIActions.IndexOf(aAction);
            if (lUIActionIdx >= 0)
            {
                // Searched from the action's own index, so another action stamped in the same tick
                // is not taken for it.
                lTimeStampIdx = FTimeStamp.IndexOf(aTimestamp, lUIActionIdx);

                // Example: AddAction(A) returns t1, then a later AddAction(A) stores t2 at the
                // same index; RemoveAction(A, t1) cannot find t1 there and returns false.
                if (lTimeStampIdx == lUIActionIdx)
                {
                    FUIActions.RemoveAt(lUIActionIdx);
                    FTimeStamp.RemoveAt(lTimeStampIdx);
                    return true;
                }
            }
            return false;
        }

        public void ClearAction(TInspectorUIAction aAction)
        {
            int lUIActionIdx;

            lUIActionIdx = FUIActions.IndexOf(aAction);
            if (lUIActionIdx >= 0)
            {
                FUIActions.RemoveAt(lUIActionIdx);
                FTimeStamp.RemoveAt(lUIActionIdx);
            }
        }

        public long GetActionTimeStamp(TInspectorUIAction aAction)
        {
            int lUIActionIdx;

            lUIActionIdx = FUIActions.IndexOf(aAction);
            if (lUIActionIdx >= 0)
                return FTimeStamp[lUIActionIdx];
            // -1 marks an absent action, since DateTime ticks are never negative.
            return -1;
        }

    }
}
