// Stand-in for the program's thin DevExpress wrappers (Quest.Tuning.Common and Quest.Tuning.Common.DevExpressCtrls).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Resources;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;

namespace Quest.Tuning.Common
{
    public class DevExpressGridControl : GridControl { }

    public class DevExpressGridView : GridView
    {
        // Rows and headers follow the font the user chose for this kind of grid.
        public void UseCustomFont(CustomFontUserType type, Font font)
        {
            Appearance.Row.Font = font;
            Appearance.HeaderPanel.Font = font;
        }
    }

    public class DevExpressHyperLinkEdit : HyperLinkEdit
    {
        private bool FUseParentColorIfTransparent;

        // A transparent link takes its parent's background colour.
        public bool UseParentColorIfTransparent
        {
            get { return FUseParentColorIfTransparent; }
            set { FUseParentColorIfTransparent = value; TakeParentColor(); }
        }

        private void TakeParentColor()
        {
            if (FUseParentColorIfTransparent && Parent != null && (BackColor == Color.Transparent || BackColor == Color.Empty || BackColor == DefaultBackColor))
                FInner.BackColor = Parent.BackColor;
        }

        protected override void OnParentChanged(EventArgs e) { base.OnParentChanged(e); TakeParentColor(); }
        protected override void OnParentBackColorChanged(EventArgs e) { base.OnParentBackColorChanged(e); TakeParentColor(); }
    }

    // The lookup's popup layout settings (file name, resources holding the default) kept for the layout helpers.
    public class DevExpressLookUpEdit : LookUpEdit
    {
        public string LayoutFileName { get; set; } = "";
        public bool UseLayout { get; set; }
        public ResourceManager LayoutResourceManager { get; set; }
    }
}

namespace Quest.Tuning.Common.DevExpressCtrls
{
    public class DevExpressComboBoxEdit : ComboBoxEdit { }
    public class DevExpressGroupControl : GroupControl { }
    public class DevExpressXtraScrollableControl : XtraScrollableControl { }

    // Items stacked (Vertical) or side by side (Horizontal) Spacing apart, the control sized to them; Default keeps the base layout.
    public class DevExpressRadioGroup : RadioGroup
    {
        private LabelAutoSizeMode FAutoSizeMode;
        private Point FSpacing;

        public LabelAutoSizeMode AutoSizeMode { get { return FAutoSizeMode; } set { FAutoSizeMode = value; LayoutItems(); } }
        public Point Spacing { get { return FSpacing; } set { FSpacing = value; LayoutItems(); } }

        protected override void LayoutItems()
        {
            if (FAutoSizeMode != LabelAutoSizeMode.Vertical && FAutoSizeMode != LabelAutoSizeMode.Horizontal) { base.LayoutItems(); return; }
            int lX = 2, lY = 2;
            foreach (Control lButton in FInner.Controls)
            {
                lButton.Location = new Point(lX, lY);
                if (FAutoSizeMode == LabelAutoSizeMode.Vertical) lY += lButton.Height + FSpacing.Y;
                else lX += lButton.Width + FSpacing.X;
            }
            if (FInner.Controls.Count == 0) return;
            // Filling a plain parent, the parent sets the size (sizing it here too would loop with the parent's
            // layout); a table's cell sizes to its control.
            if (Dock == DockStyle.Fill && !(Parent is TableLayoutPanel)) return;
            Control lLast = FInner.Controls[FInner.Controls.Count - 1];
            if (FAutoSizeMode == LabelAutoSizeMode.Vertical) Height = lLast.Bottom + 2;
            else Width = lLast.Right + 2;
        }
    }

    // Buttons sharing an AutosizeGroupID take the width of the widest caption in the group.
    public class DevExpressSimpleButton : SimpleButton
    {
        private static readonly List<DevExpressSimpleButton> FButtons = new List<DevExpressSimpleButton>();
        private string FAutosizeGroupID = "";

        public string AutosizeGroupID
        {
            get { return FAutosizeGroupID; }
            set
            {
                FAutosizeGroupID = value ?? "";
                lock (FButtons) { if (!FButtons.Contains(this)) FButtons.Add(this); }
                FitGroup();
            }
        }

        private void FitGroup()
        {
            if (FAutosizeGroupID == "") return;
            List<DevExpressSimpleButton> lGroup;
            lock (FButtons) lGroup = FButtons.Where(b => b.FAutosizeGroupID == FAutosizeGroupID && !b.IsDisposed).ToList();
            int lWidth = lGroup.Max(b => TextRenderer.MeasureText(b.Text, b.Font).Width + 24);
            foreach (DevExpressSimpleButton lButton in lGroup) if (lButton.Width < lWidth) lButton.Width = lWidth;
        }

        protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); FitGroup(); }

        protected override void Dispose(bool disposing)
        {
            lock (FButtons) FButtons.Remove(this);
            base.Dispose(disposing);
        }
    }
}
