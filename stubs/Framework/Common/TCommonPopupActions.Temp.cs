// Stand-in for the program's framework (Quest.Tuning.Common): the shared grid popup menu. TEMPORARY (branch wiz):
// only what the add-job wizard calls, until branch ui's TCommonPopupActions is merged; then delete this file.
using System;
using System.Drawing;
using DevExpress.XtraBars;

namespace Quest.Tuning.Common
{
    public static class TCommonPopupActions
    {
        public static class GridView
        {
            public static void AttachMenu(BarManager aManager, PopupMenu aMenu, DevExpress.XtraGrid.Views.Grid.GridView aView)
            {
                aMenu.Manager = aManager;
            }

            public static void ShowGridMenu(object sender, EventArgs e, PopupMenu aMenu, Point aPosition, bool aValue1, bool aValue2)
            {
                aMenu.ShowPopup(aPosition);
            }
        }
    }
}
