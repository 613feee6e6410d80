// Stand-in for DevExpress XtraEditors: the editors over the WinForms controls (TextBox, CheckBox, NumericUpDown, ComboBox, ...).
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.FilterEditor;

namespace DevExpress.XtraEditors
{
    public enum LabelAutoSizeMode { Default, None, Horizontal, Vertical }

    public class BaseControl : Control
    {
        private static readonly ToolTip FToolTips = new ToolTip();
        private string FToolTip = "";
        public BaseControl() { LookAndFeel = new UserLookAndFeel(); }
        public UserLookAndFeel LookAndFeel { get; private set; }
        public string ToolTip { get { return FToolTip; } set { FToolTip = value ?? ""; FToolTips.SetToolTip(this, FToolTip); } }
    }

    public class BaseStyleControl : BaseControl
    {
        private BorderStyles FBorderStyle;
        public BaseStyleControl()
        {
            Appearance = new AppearanceObject();
            Appearance.Changed += (s, e) => { Appearance.ApplyTo(this); Invalidate(); };
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
        }
        public AppearanceObject Appearance { get; private set; }
        public BorderStyles BorderStyle { get { return FBorderStyle; } set { FBorderStyle = value; Invalidate(); } }
        public override Rectangle DisplayRectangle { get { return PaddingLayout.Apply(base.DisplayRectangle, Padding); } }
        protected override Size DefaultSize { get { return new Size(200, 100); } }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (FBorderStyle != BorderStyles.NoBorder && !(this is LabelControl))
                ControlPaint.DrawBorder(e.Graphics, ClientRectangle, SystemColors.ControlDark, ButtonBorderStyle.Solid);
        }
    }

    // An editor: EditValue with EditValueChanging (user changes, may be cancelled) and EditValueChanged; Properties
    // hold its settings. Most editors host one WinForms control (FInner) and forward its mouse and key events.
    public class BaseEdit : BaseControl
    {
        private RepositoryItem FProperties;
        private object FEditValue;
        protected Control FInner;
        protected bool FUpdating;
        public event EventHandler EditValueChanged;
        public event ChangingEventHandler EditValueChanging;

        public BaseEdit()
        {
            FProperties = CreateProperties();
            FProperties.PropertiesChanged += (s, e) => ApplyProperties();
            FInner = CreateInner();
            if (FInner != null)
            {
                FInner.Dock = DockStyle.Fill;
                FInner.Click += (s, e) => OnClick(e);
                FInner.MouseClick += (s, e) => OnMouseClick(e);
                FInner.MouseDown += (s, e) => OnMouseDown(e);
                FInner.MouseUp += (s, e) => OnMouseUp(e);
                FInner.KeyDown += (s, e) => OnKeyDown(e);
                FInner.KeyUp += (s, e) => OnKeyUp(e);
                Controls.Add(FInner);
            }
        }

        public RepositoryItem Properties { get { return FProperties; } }
        protected override Size DefaultSize { get { return new Size(100, 20); } }
        public bool AutoSizeInLayoutControl { get; set; }
        protected virtual RepositoryItem CreateProperties() { return new RepositoryItem(); }
        protected virtual Control CreateInner() { return null; }

        public virtual object EditValue
        {
            get { return FEditValue; }
            set
            {
                if (Equals(FEditValue, value)) return;
                FEditValue = value;
                FUpdating = true;
                try { ShowValue(); } finally { FUpdating = false; }
                RaiseChanged();
            }
        }

        // Shows EditValue in the hosted control.
        protected virtual void ShowValue() { }

        // A change made by the user in the hosted control: asks EditValueChanging, then stores it or shows the old value again.
        protected bool ChangeValue(object aNewValue)
        {
            if (FUpdating) return true;
            ChangingEventArgs lArgs = new ChangingEventArgs(FEditValue, aNewValue);
            if (EditValueChanging != null) EditValueChanging(this, lArgs);
            if (lArgs.Cancel || !FProperties.RaiseEditValueChanging(this, lArgs))
            {
                FUpdating = true;
                try { ShowValue(); } finally { FUpdating = false; }
                return false;
            }
            FEditValue = lArgs.NewValue;
            RaiseChanged();
            return true;
        }

        protected virtual void RaiseChanged()
        {
            if (EditValueChanged != null) EditValueChanged(this, EventArgs.Empty);
            FProperties.RaiseEditValueChanged(this);
        }

        protected virtual void ApplyProperties()
        {
            FProperties.Appearance.ApplyTo(this);
            if (FInner != null) FProperties.Appearance.ApplyTo(FInner);
        }

        protected override void OnCreateControl() { base.OnCreateControl(); ApplyProperties(); }
    }

    public class TextEdit : BaseEdit
    {
        public new RepositoryItemTextEdit Properties { get { return (RepositoryItemTextEdit)base.Properties; } }
        protected override RepositoryItem CreateProperties() { return new RepositoryItemTextEdit(); }
        protected TextBox Box { get { return (TextBox)FInner; } }

        protected override Control CreateInner()
        {
            TextBox lBox = new TextBox();
            lBox.TextChanged += (s, e) => { if (!FUpdating) ChangeValue(lBox.Text); };
            return lBox;
        }

        public override string Text
        {
            get { return FInner is TextBox ? Box.Text : base.Text; }
            set { if (FInner is TextBox) Box.Text = value; else base.Text = value; }
        }

        protected override void ShowValue()
        {
            if (FInner is TextBox) Box.Text = Properties.GetDisplayText(EditValue);
        }

        protected override void ApplyProperties()
        {
            base.ApplyProperties();
            if (FInner is TextBox)
            {
                Box.ReadOnly = Properties.ReadOnly;
                Box.BorderStyle = Properties.BorderStyle == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.Fixed3D;
            }
        }
    }

    public class MemoEdit : TextEdit
    {
        public new RepositoryItemMemoEdit Properties { get { return (RepositoryItemMemoEdit)base.Properties; } }
        protected override RepositoryItem CreateProperties() { return new RepositoryItemMemoEdit(); }
        protected override Control CreateInner()
        {
            TextBox lBox = (TextBox)base.CreateInner();
            lBox.Multiline = true;
            lBox.ScrollBars = ScrollBars.Vertical;
            lBox.AcceptsReturn = true;
            return lBox;
        }
    }

    public class ButtonEdit : TextEdit
    {
        public new RepositoryItemButtonEdit Properties { get { return (RepositoryItemButtonEdit)base.Properties; } }
        protected override RepositoryItem CreateProperties() { return new RepositoryItemButtonEdit(); }
    }

    public class PopupBaseEdit : ButtonEdit
    {
        private static readonly bool FOnMono = Type.GetType("Mono.Runtime") != null;
        private bool FQuerying;
        public event CancelEventHandler QueryPopUp;
        public new RepositoryItemPopupBase Properties { get { return (RepositoryItemPopupBase)base.Properties; } }
        protected override RepositoryItem CreateProperties() { return new RepositoryItemPopupBase(); }

        protected ComboBox Combo { get { return (ComboBox)FInner; } }

        protected override Control CreateInner()
        {
            ComboBox lCombo = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
            lCombo.DropDown += (s, e) =>
            {
                if (QueryPopUp == null || FQuerying) return;
                int lCount = lCombo.Items.Count;
                FQuerying = true;
                try
                {
                    // Setting Cancel in the handler does not stop the list from opening in this
                    // stub. In DevExpress, a cancelled QueryPopUp keeps the popup closed.
                    QueryPopUp(this, new CancelEventArgs());
                    // Mono sizes the list before it raises DropDown: a list that QueryPopUp filled is opened again at its size.
                    if (lCombo.Items.Count != lCount && FOnMono) { lCombo.DroppedDown = false; lCombo.DroppedDown = true; }
                }
                finally { FQuerying = false; }
            };
            lCombo.SelectedIndexChanged += (s, e) => { if (!FUpdating) ChangeValue(SelectedValue()); };
            // Ctrl+Delete clears the editor to no value, which shows its NullText.
            lCombo.KeyDown += (s, e) =>
            {
                if (e.KeyData != (Keys.Control | Keys.Delete) || Properties.ReadOnly) return;
                e.Handled = true;
                if (!ChangeValue(null)) return;
                FUpdating = true;
                try { ShowValue(); } finally { FUpdating = false; }
            };
            return lCombo;
        }

        // Esc with the list open closes the list only, not the form.
        protected override bool ProcessDialogKey(Keys keyData)
        {
            if (keyData != Keys.Escape || !Combo.DroppedDown) return base.ProcessDialogKey(keyData);
            Combo.DroppedDown = false;
            return true;
        }

        protected virtual object SelectedValue() { return Combo.SelectedItem; }

        public override string Text
        {
            get { return Combo.Text; }
            set
            {
                int lIndex = Combo.FindStringExact(value);
                if (lIndex >= 0 || Combo.DropDownStyle == ComboBoxStyle.DropDownList) Combo.SelectedIndex = lIndex;
                else Combo.Text = value;
            }
        }

        protected override void ApplyProperties()
        {
            base.ApplyProperties();
            Combo.Enabled = !Properties.ReadOnly;
            Combo.FlatStyle = Properties.BorderStyle == BorderStyles.NoBorder ? FlatStyle.Flat : FlatStyle.Standard;
        }
    }

    public class ComboBoxEdit : PopupBaseEdit
    {
        public new RepositoryItemComboBox Properties { get { return (RepositoryItemComboBox)base.Properties; } }
        protected override RepositoryItem CreateProperties() { return new RepositoryItemComboBox(); }

        protected override void ApplyProperties()
        {
            base.ApplyProperties();
            object lSelected = Combo.SelectedItem;
            FUpdating = true;
            try
            {
                Combo.DropDownStyle = Properties.TextEditStyle == TextEditStyles.Standard ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
                Combo.Items.Clear();
                foreach (object lItem in Properties.Items) Combo.Items.Add(lItem);
                Combo.SelectedItem = lSelected;
            }
            finally { FUpdating = false; }
        }

        protected override void ShowValue() { Combo.SelectedItem = EditValue; }
    }

    // A drop-down list over Properties.DataSource showing DisplayMember; EditValue is the ValueMember of the chosen row.
    public class LookUpEdit : PopupBaseEdit
    {
        private class TEntry
        {
            public object Value; public string Text;
            public override string ToString() { return Text; }
        }

        public new RepositoryItemLookUpEdit Properties { get { return (RepositoryItemLookUpEdit)base.Properties; } }
        protected override RepositoryItem CreateProperties() { return new RepositoryItemLookUpEdit(); }
        protected override object SelectedValue() { TEntry lEntry = Combo.SelectedItem as TEntry; return lEntry == null ? null : lEntry.Value; }

        protected override void ApplyProperties()
        {
            base.ApplyProperties();
            RepositoryItemLookUpEdit lProps = Properties;
            DataTable lTable = DataSourceHelper.Table(lProps.DataSource, null, lProps.DisplayMember);
            FUpdating = true;
            try
            {
                Combo.Items.Clear();
                if (lTable != null)
                    foreach (DataRow lRow in lTable.Rows)
                    {
                        if (lRow.RowState == DataRowState.Deleted) continue;
                        string lDisplay = lTable.Columns.Contains(lProps.DisplayMember) ? lProps.DisplayMember : lProps.ValueMember;
                        // Each row gives one line of text in a plain combo list here. The
                        // DevExpress LookUpEdit shows the rows in a popup with columns.
                        Combo.Items.Add(new TEntry
                        {
                            Value = lTable.Columns.Contains(lProps.ValueMember) ? lRow[lProps.ValueMember] : lRow,
                            Text = lTable.Columns.Contains(lDisplay) ? Convert.ToString(lRow[lDisplay]) : ""
                        });
                    }
                ShowValue();
            }
            finally { FUpdating = false; }
        }

        protected override void ShowValue()
        {
            for (int i = 0; i < Combo.Items.Count; i++)
                if (Equals(((TEntry)Combo.Items[i]).Value, EditValue)) { Combo.SelectedIndex = i; return; }
            Combo.SelectedIndex = -1;
        }
    }

    public class SpinEdit : ButtonEdit
    {
        public new RepositoryItemSpinEdit Properties { get { return (RepositoryItemSpinEdit)base.Properties; } }
        protected override RepositoryItem CreateProperties() { return new RepositoryItemSpinEdit(); }
        private NumericUpDown Spin { get { return (NumericUpDown)FInner; } }

        protected override Control CreateInner()
        {
            NumericUpDown lSpin = new NumericUpDown { Minimum = decimal.MinValue, Maximum = decimal.MaxValue };
            lSpin.ValueChanged += (s, e) => { if (!FUpdating) ChangeValue(lSpin.Value); };
            // What the user types is the value at once, kept within the limits, as in the real editor.
            foreach (TextBox lBox in lSpin.Controls.OfType<TextBox>())
                lBox.TextChanged += (s, e) => { if (!FUpdating && decimal.TryParse(lBox.Text, out decimal lTyped)) ChangeValue(Math.Max(lSpin.Minimum, Math.Min(lSpin.Maximum, lTyped))); };
            return lSpin;
        }

        public decimal Value
        {
            get { return EditValue == null ? 0 : Convert.ToDecimal(EditValue); }
            set { EditValue = value; }
        }

        public override string Text { get { return Spin.Text; } set { Spin.Text = value; } }

        protected override void ShowValue() { Spin.Value = Math.Max(Spin.Minimum, Math.Min(Spin.Maximum, Value)); }

        protected override void ApplyProperties()
        {
            base.ApplyProperties();
            RepositoryItemSpinEdit lProps = Properties;
            FUpdating = true;
            try
            {
                // Equal MinValue and MaxValue mean no limits, as in the real editor.
                bool lLimited = lProps.MinValue != lProps.MaxValue;
                Spin.Minimum = lLimited ? lProps.MinValue : decimal.MinValue;
                Spin.Maximum = lLimited ? lProps.MaxValue : decimal.MaxValue;
                Spin.Increment = lProps.Increment;
                Spin.DecimalPlaces = lProps.IsFloatValue ? 2 : 0;
                Spin.ReadOnly = lProps.ReadOnly;
                ShowValue();
            }
            finally { FUpdating = false; }
        }
    }

    public class TimeEdit : ButtonEdit
    {
        public new RepositoryItemTimeEdit Properties { get { return (RepositoryItemTimeEdit)base.Properties; } }
        protected override RepositoryItem CreateProperties() { return new RepositoryItemTimeEdit(); }
        private TTimeUpDown Picker { get { return (TTimeUpDown)FInner; } }

        protected override Control CreateInner()
        {
            TTimeUpDown lPicker = new TTimeUpDown();
            lPicker.ValueChanged += (s, e) => { if (!FUpdating) ChangeValue(lPicker.Value); };
            return lPicker;
        }

        public DateTime Time
        {
            get { return EditValue is DateTime ? (DateTime)EditValue : DateTime.MinValue; }
            set { EditValue = value; }
        }

        public override string Text { get { return Picker.Text; } set { Picker.Text = value; } }

        protected override void ShowValue() { Picker.Value = Time; }

        protected override void ApplyProperties()
        {
            base.ApplyProperties();
            // A date-time mask is a .NET date format, so it serves as the editor's format.
            if (Properties.Mask.EditMask != "") Picker.Format = Properties.Mask.EditMask;
            Picker.Enabled = !Properties.ReadOnly;
        }

        // The time as text with spin buttons, masked: a digit typed goes into the part (hours, minutes, seconds) where
        // the caret is, two digits fill it and the caret goes on to the next part; a separator goes on too, other keys
        // change nothing. A text set that reads in the format is the time. The arrow keys and the spin buttons step
        // the part where the caret is. On leaving, the editor shows its value.
        private class TTimeUpDown : UpDownBase
        {
            private DateTime FValue = DateTime.Today;
            private string FFormat = "HH:mm:ss";
            private int FEntryCaret = -1;
            public event EventHandler ValueChanged;

            public TTimeUpDown()
            {
                Box.TextChanged += (s, e) => Typed();
                Box.KeyPress += (s, e) => { e.Handled = true; if (!Box.ReadOnly) KeyTyped(e.KeyChar); };
                Box.KeyDown += (s, e) => e.Handled = e.KeyCode == Keys.Delete;
                Box.Leave += (s, e) => { FEntryCaret = -1; UpdateEditText(); };
                UpdateEditText();
            }

            private TextBox Box { get { return Controls.OfType<TextBox>().First(); } }
            public string Format { get { return FFormat; } set { FFormat = value; UpdateEditText(); } }

            public DateTime Value
            {
                get { return FValue; }
                set { FValue = value; FEntryCaret = -1; UpdateEditText(); if (ValueChanged != null) ValueChanged(this, EventArgs.Empty); }
            }

            private void Typed()
            {
                DateTime lTime;
                if (!DateTime.TryParseExact(Box.Text, FFormat, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out lTime)
                    || lTime.ToString(FFormat) == FValue.ToString(FFormat)) return;
                FValue = FValue.Date + lTime.TimeOfDay;
                if (ValueChanged != null) ValueChanged(this, EventArgs.Empty);
            }

            private void KeyTyped(char aKey)
            {
                int lCaret = Math.Min(Box.SelectionStart, Box.Text.Length);
                int lPart = Box.Text.Substring(0, lCaret).Count(c => c == ':');
                int lParts = Box.Text.Count(c => c == ':') + 1;
                int lStart = PartStart(lPart);
                if (aKey == ':')
                {
                    if (lCaret > lStart && lPart + 1 < lParts) Box.SelectionStart = PartStart(lPart + 1);
                    FEntryCaret = -1;
                    return;
                }
                if (!char.IsDigit(aKey)) return;
                int lDigit = aKey - '0';
                TimeSpan lTime = FValue.TimeOfDay;
                int[] lValues = { lTime.Hours, lTime.Minutes, lTime.Seconds };
                // The second digit of this part, where the caret stands just after the first one typed.
                int lTyped = lCaret == FEntryCaret ? lValues[lPart] * 10 + lDigit : -1;
                bool lFull = lTyped >= 0 && lTyped <= (lPart == 0 ? 23 : 59);
                Add(lPart, (lFull ? lTyped : lDigit) - lValues[lPart]);
                FEntryCaret = !lFull ? lStart + 1 : -1;
                Box.SelectionStart = !lFull ? lStart + 1 : lPart + 1 < lParts ? PartStart(lPart + 1) : Box.Text.Length;
            }

            private int PartStart(int aPart)
            {
                int lStart = 0;
                for (int i = 0; i < aPart; i++) lStart = Box.Text.IndexOf(':', lStart) + 1;
                return lStart;
            }

            private void Step(int aBy)
            {
                int lCaret = Math.Min(Box.SelectionStart, Box.Text.Length);
                int lPart = Box.Text.Substring(0, lCaret).Count(c => c == ':');
                Add(lPart, aBy);
                Box.SelectionStart = lCaret;
            }

            private void Add(int aPart, int aBy) { Value = aPart == 0 ? FValue.AddHours(aBy) : aPart == 1 ? FValue.AddMinutes(aBy) : FValue.AddSeconds(aBy); }

            public override void UpButton() { Step(1); }
            public override void DownButton() { Step(-1); }
            protected override void UpdateEditText() { Text = FValue.ToString(FFormat); }
        }
    }

    public class HyperLinkEdit : ButtonEdit
    {
        public event OpenLinkEventHandler OpenLink;
        public new RepositoryItemHyperLinkEdit Properties { get { return (RepositoryItemHyperLinkEdit)base.Properties; } }
        protected override RepositoryItem CreateProperties() { return new RepositoryItemHyperLinkEdit(); }

        protected override Control CreateInner()
        {
            LinkLabel lLink = new LinkLabel { AutoSize = false, TextAlign = ContentAlignment.MiddleLeft };
            lLink.LinkClicked += (s, e) => OnOpenLink();
            lLink.KeyDown += (s, e) => { if (Properties.StartKey != null && e.KeyCode == Properties.StartKey.Key) OnOpenLink(); };
            return lLink;
        }

        public override string Text { get { return FInner.Text; } set { FInner.Text = value; } }
        protected override void ShowValue() { FInner.Text = Properties.GetDisplayText(EditValue); }

        /// <summary>
        /// This stub only raises OpenLink. The DevExpress editor also opens the link itself unless
        /// a handler sets Handled.
        /// </summary>
        protected virtual void OnOpenLink()
        {
            OpenLinkEventArgs lArgs = new OpenLinkEventArgs(EditValue ?? Text);
            if (OpenLink != null) OpenLink(this, lArgs);
        }
    }

    // A check box, or a radio button when Properties.CheckStyle is Radio (radio edits with the same RadioGroupIndex
    // under one parent uncheck each other).
    public class CheckEdit : BaseEdit
    {
        public event EventHandler CheckedChanged;
        public event EventHandler CheckStateChanged;
        private ButtonBase FBox;

        public CheckEdit() { base.EditValue = false; }
        public new RepositoryItemCheckEdit Properties { get { return (RepositoryItemCheckEdit)base.Properties; } }
        protected override RepositoryItem CreateProperties() { return new RepositoryItemCheckEdit(); }

        protected override Control CreateInner()
        {
            Panel lHost = new Panel();
            lHost.BackColor = Color.Transparent;
            return lHost;
        }

        private bool IsRadio { get { return Properties.CheckStyle == CheckStyles.Radio; } }

        public bool Checked
        {
            get { return EditValue is bool && (bool)EditValue; }
            set { EditValue = value; }
        }

        public override object EditValue
        {
            get { return base.EditValue; }
            // Any value is turned into true or false here, and a string that does not read as a
            // Boolean throws. The DevExpress CheckEdit keeps EditValue as set and compares it with
            // ValueChecked, ValueUnchecked and ValueGrayed, which also gives it a grayed third
            // state.
            set { base.EditValue = value is bool ? value : (object)(value != null && !(value is DBNull) && Convert.ToBoolean(value)); }
        }

        private void BoxClicked()
        {
            if (Properties.ReadOnly || (IsRadio && Checked)) return;
            ChangeValue(!Checked);
        }

        protected override void ShowValue()
        {
            if (FBox is CheckBox) ((CheckBox)FBox).Checked = Checked;
            else if (FBox is RadioButton) ((RadioButton)FBox).Checked = Checked;
        }

        protected override void RaiseChanged()
        {
            ShowValue();
            if (IsRadio && Checked && Parent != null && Properties.RadioGroupIndex >= 0)
                foreach (Control lSibling in Parent.Controls)
                {
                    CheckEdit lOther = lSibling as CheckEdit;
                    if (lOther != null && lOther != this && lOther.IsRadio && lOther.Properties.RadioGroupIndex == Properties.RadioGroupIndex) lOther.Checked = false;
                }
            base.RaiseChanged();
            if (CheckedChanged != null) CheckedChanged(this, EventArgs.Empty);
            if (CheckStateChanged != null) CheckStateChanged(this, EventArgs.Empty);
        }

        protected override void ApplyProperties()
        {
            base.ApplyProperties();
            if (FBox == null || IsRadio != (FBox is RadioButton))
            {
                if (FBox != null) FBox.Dispose();
                if (IsRadio) FBox = new RadioButton { AutoCheck = false };
                else FBox = new CheckBox { AutoCheck = false };
                FBox.Dock = DockStyle.Fill;
                FBox.Click += (s, e) => { BoxClicked(); OnClick(e); };
                FBox.MouseDown += (s, e) => OnMouseDown(e);
                FInner.Controls.Add(FBox);
            }
            FBox.Text = Properties.Caption;
            Properties.Appearance.ApplyTo(FBox);
            FUpdating = true;
            try { ShowValue(); } finally { FUpdating = false; }
        }

        public override string Text { get { return Properties.Caption; } set { Properties.Caption = value; } }
        protected override void OnHandleCreated(EventArgs e) { base.OnHandleCreated(e); ApplyProperties(); }
    }

    // Radio buttons for Properties.Items; EditValue is the value of the selected item.
    public class RadioGroup : BaseEdit
    {
        private int FSelectedIndex = -1;
        public event EventHandler SelectedIndexChanged;

        public new RepositoryItemRadioGroup Properties { get { return (RepositoryItemRadioGroup)base.Properties; } }
        protected override RepositoryItem CreateProperties() { return new RepositoryItemRadioGroup(); }
        protected override Control CreateInner() { return new Panel { BackColor = Color.Transparent }; }

        public int SelectedIndex
        {
            get { return FSelectedIndex; }
            set
            {
                if (value < -1 || value >= Properties.Items.Count) value = -1;
                EditValue = value < 0 ? null : Properties.Items[value].Value;
            }
        }

        private int IndexOf(object aValue)
        {
            for (int i = 0; i < Properties.Items.Count; i++)
                if (Equals(Properties.Items[i].Value, aValue)) return i;
            return -1;
        }

        protected override void ShowValue()
        {
            for (int i = 0; i < FInner.Controls.Count; i++) ((RadioButton)FInner.Controls[i]).Checked = i == IndexOf(EditValue);
        }

        protected override void RaiseChanged()
        {
            int lOld = FSelectedIndex;
            FSelectedIndex = IndexOf(EditValue);
            ShowValue();
            base.RaiseChanged();
            if (lOld != FSelectedIndex && SelectedIndexChanged != null) SelectedIndexChanged(this, EventArgs.Empty);
        }

        protected override void ApplyProperties()
        {
            base.ApplyProperties();
            FInner.Controls.Clear();
            for (int i = 0; i < Properties.Items.Count; i++)
            {
                int lIndex = i;
                RadioButton lButton = new RadioButton { Text = Properties.Items[i].Description, AutoCheck = false, AutoSize = true, Enabled = !Properties.ReadOnly };
                lButton.Click += (s, e) => { if (lIndex != FSelectedIndex) ChangeValue(Properties.Items[lIndex].Value); };
                Properties.Appearance.ApplyTo(lButton);
                FInner.Controls.Add(lButton);
            }
            FSelectedIndex = IndexOf(EditValue);
            FUpdating = true;
            try { ShowValue(); } finally { FUpdating = false; }
            LayoutItems();
        }

        // Items stacked when the height allows one line per item, otherwise side by side.
        protected virtual void LayoutItems()
        {
            int lCount = FInner.Controls.Count;
            if (lCount == 0) return;
            bool lVertical = Height >= lCount * 20;
            for (int i = 0; i < lCount; i++)
            {
                Control lButton = FInner.Controls[i];
                lButton.Location = lVertical ? new Point(2, i * Height / lCount + (Height / lCount - lButton.Height) / 2)
                                             : new Point(2 + i * Width / lCount, (Height - lButton.Height) / 2);
            }
        }

        protected override void OnResize(EventArgs e) { base.OnResize(e); LayoutItems(); }
        protected override void OnHandleCreated(EventArgs e) { base.OnHandleCreated(e); ApplyProperties(); }
    }

    public class PictureEdit : BaseEdit
    {
        public new RepositoryItemPictureEdit Properties { get { return (RepositoryItemPictureEdit)base.Properties; } }
        protected override RepositoryItem CreateProperties() { return new RepositoryItemPictureEdit(); }
        public PictureEdit() { SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true); }

        public Image Image { get { return EditValue as Image; } set { EditValue = value; } }
        protected override void ShowValue() { Invalidate(); }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Image lImage = Image;
            if (lImage != null) e.Graphics.DrawImage(lImage, (Width - lImage.Width) / 2, (Height - lImage.Height) / 2, lImage.Width, lImage.Height);
        }
    }

    public class LabelControl : BaseStyleControl
    {
        private LabelAutoSizeMode FAutoSizeMode;
        private bool FSizing;
        public LabelControl() { BackColor = Color.Transparent; }
        protected override Size DefaultSize { get { return new Size(63, 13); } }

        public LabelAutoSizeMode AutoSizeMode { get { return FAutoSizeMode; } set { FAutoSizeMode = value; SizeToText(); } }
        private bool Wraps { get { return FAutoSizeMode == LabelAutoSizeMode.Vertical || Appearance.TextOptions.WordWrap == WordWrap.Wrap; } }

        // Default and Horizontal fit the text on one line, Vertical keeps the width and fits the height.
        private void SizeToText()
        {
            if (FSizing || FAutoSizeMode == LabelAutoSizeMode.None || Dock == DockStyle.Fill) return;
            FSizing = true;
            try
            {
                Size lText = TextRenderer.MeasureText(Text.Length == 0 ? " " : Text, Font, new Size(Wraps ? Math.Max(Width, 1) : int.MaxValue, int.MaxValue), Wraps ? TextFormatFlags.WordBreak : TextFormatFlags.SingleLine);
                Size = FAutoSizeMode == LabelAutoSizeMode.Vertical ? new Size(Width, lText.Height + 2) : new Size(lText.Width + 2, lText.Height + 2);
            }
            finally { FSizing = false; }
        }

        protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); SizeToText(); Invalidate(); }
        protected override void OnFontChanged(EventArgs e) { base.OnFontChanged(e); SizeToText(); }
        protected override void OnResize(EventArgs e) { base.OnResize(e); if (FAutoSizeMode == LabelAutoSizeMode.Vertical) SizeToText(); }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            TextFormatFlags lFlags = Wraps ? TextFormatFlags.WordBreak : TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis;
            if (Appearance.TextOptions.HAlignment == HorzAlignment.Center) lFlags |= TextFormatFlags.HorizontalCenter;
            if (Appearance.TextOptions.HAlignment == HorzAlignment.Far) lFlags |= TextFormatFlags.Right;
            TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, Enabled ? ForeColor : SystemColors.GrayText, lFlags);
        }
    }

    public class PanelControl : BaseStyleControl, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
    }

    // A panel with its caption (Text) drawn in a header band.
    public class GroupControl : PanelControl
    {
        public GroupControl() { Padding = new Padding(2, 22, 2, 2); }
        protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); Invalidate(); }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle lHeader = new Rectangle(0, 0, Width, 20);
            e.Graphics.FillRectangle(SystemBrushes.ControlLight, lHeader);
            ControlPaint.DrawBorder(e.Graphics, ClientRectangle, SystemColors.ControlDark, ButtonBorderStyle.Solid);
            TextRenderer.DrawText(e.Graphics, Text, Font, new Rectangle(6, 0, Width - 8, 20), ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
        }
    }

    public class SimpleButton : BaseStyleControl, IButtonControl
    {
        private readonly Button FButton;
        public SimpleButton()
        {
            FButton = new Button { Dock = DockStyle.Fill, UseVisualStyleBackColor = true };
            FButton.Click += (s, e) => OnClick(e);
            Controls.Add(FButton);
        }

        protected override Size DefaultSize { get { return new Size(75, 23); } }
        public DialogResult DialogResult { get; set; }
        public override string Text { get { return FButton.Text; } set { FButton.Text = value; base.Text = value; } }
        public Image Image { get { return FButton.Image; } set { FButton.Image = value; FButton.ImageAlign = ContentAlignment.MiddleLeft; } }

        public void NotifyDefault(bool value) { FButton.NotifyDefault(value); }
        public void PerformClick() { if (CanSelect || Enabled) OnClick(EventArgs.Empty); }

        protected override void OnClick(EventArgs e)
        {
            Form lForm = FindForm();
            if (lForm != null && DialogResult != DialogResult.None) lForm.DialogResult = DialogResult;
            base.OnClick(e);
        }
    }

    // A filter editor: the filter text of the grid's criteria language, with a list that inserts a column reference.
    public class FilterControl : Control
    {
        private readonly TextBox FText;
        private readonly ComboBox FColumns;
        private BorderStyles FBorderStyle;

        public FilterControl()
        {
            Appearance = new AppearanceObject();
            Appearance.Changed += (s, e) => { Appearance.ApplyTo(this); Appearance.ApplyTo(FText); };
            // The filter is edited here as free text in a text box. The DevExpress FilterControl
            // edits it as a tree of conditions.
            FText = new TextBox { Multiline = true, Dock = DockStyle.Fill, ScrollBars = ScrollBars.Vertical };
            FColumns = new ComboBox { Dock = DockStyle.Top, DropDownStyle = ComboBoxStyle.DropDownList };
            FColumns.SelectedIndexChanged += (s, e) =>
            {
                GridColumn lColumn = FColumns.SelectedItem is TColumnEntry ? ((TColumnEntry)FColumns.SelectedItem).Column : null;
                if (lColumn != null) FText.SelectedText = "[" + lColumn.FieldName + "]";
            };
            Controls.Add(FText);
            Controls.Add(FColumns);
        }

        private class TColumnEntry
        {
            public GridColumn Column;
            public override string ToString() { return Column.Caption; }
        }

        protected override Size DefaultSize { get { return new Size(300, 150); } }
        public AppearanceObject Appearance { get; private set; }
        public BorderStyles BorderStyle { get { return FBorderStyle; } set { FBorderStyle = value; FText.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.Fixed3D; } }
        public string FilterString { get { return FText.Text; } set { FText.Text = value ?? ""; } }

        public void SetFilterColumnsCollection(ViewFilterColumnCollection columns)
        {
            FColumns.Items.Clear();
            foreach (GridColumn lColumn in columns) FColumns.Items.Add(new TColumnEntry { Column = lColumn });
        }
    }

    public class XtraForm : Form
    {
        public XtraForm()
        {
            Appearance = new AppearanceObject();
            Appearance.Changed += (s, e) => Appearance.ApplyTo(this);
            LookAndFeel = new UserLookAndFeel();
        }
        public AppearanceObject Appearance { get; private set; }
        public UserLookAndFeel LookAndFeel { get; private set; }

        // A form cannot be see-through (under Mono or .NET): a transparent Appearance.BackColor keeps the form's own.
        public override Color BackColor { get { return base.BackColor; } set { if (value.A == 255 || value.IsEmpty) base.BackColor = value; } }
    }

    public class XtraUserControl : UserControl
    {
        public XtraUserControl()
        {
            Appearance = new AppearanceObject();
            Appearance.Changed += (s, e) => Appearance.ApplyTo(this);
            LookAndFeel = new UserLookAndFeel();
        }
        public AppearanceObject Appearance { get; private set; }
        public UserLookAndFeel LookAndFeel { get; private set; }
    }

    public class XtraScrollableControl : ScrollableControl
    {
        public XtraScrollableControl() { AutoScroll = true; }
    }
}
