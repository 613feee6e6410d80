// Stand-in for the program's framework (Quest.Tuning.Common): what every grid's popup menu and every toolbar offer
// besides a module's own items: copying the selected rows, and showing or hiding the captions of toolbar buttons.
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace Quest.Tuning.Common
{
    public static class TCommonPopupActions
    {
        public static class GridView
        {
            // The view each menu was last shown for (a module may give a grid a new view).
            private static readonly Dictionary<PopupMenu, DevExpress.XtraGrid.Views.Grid.GridView> FViews = new Dictionary<PopupMenu, DevExpress.XtraGrid.Views.Grid.GridView>();

            /// <summary>Adds "Copy" (the selected rows, or the focused one, as tab separated text with the captions) to aMenu.</summary>
            public static void AttachMenu(BarManager aManager, PopupMenu aMenu, DevExpress.XtraGrid.Views.Grid.GridView aView)
            {
                FViews[aMenu] = aView;
                BarButtonItem lCopy = new BarButtonItem(aManager, "Copy");
                lCopy.Name = aMenu.Name + "_Copy";
                lCopy.ItemClick += (s, e) => Copy(FViews[aMenu]);
                aMenu.ItemLinks.Add(lCopy).BeginGroup = true;
            }

            private static void Copy(DevExpress.XtraGrid.Views.Grid.GridView aView)
            {
                List<GridColumn> lColumns = aView.VisibleColumns.Cast<GridColumn>().ToList();
                StringBuilder lText = new StringBuilder(string.Join("\t", lColumns.Select(c => c.Caption))).AppendLine();
                int[] lRows = aView.GetSelectedRows();
                foreach (int lRow in lRows.Length > 0 ? lRows : new[] { aView.FocusedRowHandle })
                    lText.AppendLine(string.Join("\t", lColumns.Select(c => aView.GetRowCellDisplayText(lRow, c))));
                Clipboard.SetText(lText.ToString());
            }

            /// <summary>Shows aMenu at aPosition (screen) for a click on a row, or anywhere in the rows' area when
            /// aAnywhere; aFocusRow first focuses the row under the mouse. Not for column headers.</summary>
            public static void ShowGridMenu(object sender, System.EventArgs e, PopupMenu aMenu, Point aPosition, bool aAnywhere, bool aFocusRow)
            {
                PopupMenuShowingEventArgs lArgs = (PopupMenuShowingEventArgs)e;
                DevExpress.XtraGrid.Views.Grid.GridView lView = (DevExpress.XtraGrid.Views.Grid.GridView)sender;
                if (lArgs.MenuType == GridMenuType.Column || (!aAnywhere && !lArgs.HitInfo.InRow))
                    return;
                if (aFocusRow && lArgs.HitInfo.InRow)
                    lView.FocusedRowHandle = lArgs.HitInfo.RowHandle;
                FViews[aMenu] = lView;
                aMenu.ShowPopup(aPosition);
            }
        }

        public static class ToolBar
        {
            public static void SetShowCaptionItemInfo(BarCheckItem aItem, bool aChecked)
            {
                aItem.Caption = "Show Button Captions";
                aItem.Hint = aChecked ? "Hide the captions of the toolbar buttons" : "Show the captions of the toolbar buttons";
                aItem.Checked = aChecked;
            }

            /// <summary>Checks aItem when a link of its manager shows its caption, and makes aHandler its one handler of a change.</summary>
            public static void DecideShowCaptionCheckState(BarCheckItem aItem, ItemClickEventHandler aHandler)
            {
                aItem.CheckedChanged -= aHandler;
                aItem.Checked = aItem.Manager.Items.Where(i => i != aItem).SelectMany(i => i.Links).Any(l => l.UserPaintStyle == BarItemPaintStyle.CaptionGlyph);
                aItem.CheckedChanged += aHandler;
            }
        }
    }
}
