// Stand-in for DevExpress XtraEditors.Repository, .Controls and .Mask: the editor settings shared by stand-alone editors and grid cells.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;

namespace DevExpress.Utils
{
    // A collection that tells its owner when it changes (the DevExpress collections below build on it).
    public class NotifyingCollection<T> : Collection<T>
    {
        internal event EventHandler CollectionChanged;
        public void AddRange(T[] aItems) { foreach (T lItem in aItems) Items.Add(lItem); OnChanged(); }
        protected override void InsertItem(int index, T item) { base.InsertItem(index, item); OnChanged(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); OnChanged(); }
        protected override void SetItem(int index, T item) { base.SetItem(index, item); OnChanged(); }
        protected override void ClearItems() { base.ClearItems(); OnChanged(); }
        private void OnChanged() { if (CollectionChanged != null) CollectionChanged(this, EventArgs.Empty); }
    }
}

namespace DevExpress.XtraEditors.Mask
{
    public enum MaskType { None, DateTime, DateTimeAdvancingCaret, Numeric, RegEx, Regular, Simple, Custom }

    public class MaskProperties
    {
        public string EditMask { get; set; } = "";
        public MaskType MaskType { get; set; }
        public bool UseMaskAsDisplayFormat { get; set; }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum BorderStyles { Default, NoBorder, Simple, Flat, HotFlat, UltraFlat, Style3D, Office2003 }
    public enum ButtonPredefines { Glyph, Close, Right, Left, Up, Down, Ellipsis, Combo, SpinUp, SpinDown, OK, Delete, Undo, Redo, Plus, Minus, DropDown, Clear, Search }
    public enum CheckStyles { Standard, Radio, UserDefined }
    public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }

    public class ChangingEventArgs : CancelEventArgs
    {
        public ChangingEventArgs(object oldValue, object newValue) { OldValue = oldValue; NewValue = newValue; }
        public object OldValue { get; private set; }
        public object NewValue { get; set; }
    }
    public delegate void ChangingEventHandler(object sender, ChangingEventArgs e);

    public class OpenLinkEventArgs : EventArgs
    {
        public OpenLinkEventArgs(object editValue) { EditValue = editValue; }
        public object EditValue { get; set; }
        public bool Handled { get; set; }
    }
    public delegate void OpenLinkEventHandler(object sender, OpenLinkEventArgs e);

    public class EditorButton
    {
        public EditorButton() : this(ButtonPredefines.Combo) { }
        public EditorButton(ButtonPredefines kind) { Kind = kind; }
        public ButtonPredefines Kind { get; set; }
    }
    public class EditorButtonCollection : NotifyingCollection<EditorButton> { }

    public class ComboBoxItemCollection : NotifyingCollection<object> { }

    public class ImageComboBoxItem
    {
        public ImageComboBoxItem(string description, object value, int imageIndex) { Description = description; Value = value; ImageIndex = imageIndex; }
        public string Description { get; set; }
        public object Value { get; set; }
        public int ImageIndex { get; set; }
        public override string ToString() { return Description; }
    }
    public class ImageComboBoxItemCollection : NotifyingCollection<ImageComboBoxItem>
    {
        public new int Add(ImageComboBoxItem item) { base.Add(item); return Count - 1; }

        // The item whose value equals the cell value (compared as text when the types differ).
        public ImageComboBoxItem GetItem(object aValue)
        {
            foreach (ImageComboBoxItem lItem in this)
                if (Equals(lItem.Value, aValue) || (lItem.Value != null && aValue != null && lItem.Value.ToString() == aValue.ToString())) return lItem;
            return null;
        }
    }

    public class LookUpColumnInfo
    {
        public LookUpColumnInfo(string fieldName, string caption) { FieldName = fieldName; Caption = caption; }
        public string FieldName { get; set; }
        public string Caption { get; set; }
    }
    public class LookUpColumnInfoCollection : NotifyingCollection<LookUpColumnInfo> { }

    public class RadioGroupItem
    {
        public RadioGroupItem(object value, string description) { Value = value; Description = description; }
        public object Value { get; set; }
        public string Description { get; set; }
    }
    public class RadioGroupItemCollection : NotifyingCollection<RadioGroupItem> { }
}

namespace DevExpress.XtraEditors.Repository
{
    public enum CalendarSelectionMode { Single, Multiple }

    // Settings of an editor; stand-alone editors re-apply them on PropertiesChanged, grid cells read them when painting.
    public class RepositoryItem : Component, ISupportInitialize
    {
        private bool FReadOnly;
        private BorderStyles FBorderStyle;
        internal event EventHandler PropertiesChanged;
        public event ChangingEventHandler EditValueChanging;
        public event EventHandler EditValueChanged;

        public RepositoryItem()
        {
            Appearance = new AppearanceObject();
            AppearanceDisabled = new AppearanceObject();
            Appearance.Changed += (s, e) => OnPropertiesChanged();
        }

        public AppearanceObject Appearance { get; private set; }
        public AppearanceObject AppearanceDisabled { get; private set; }
        public string Name { get; set; }
        public BorderStyles BorderStyle { get { return FBorderStyle; } set { FBorderStyle = value; OnPropertiesChanged(); } }
        public bool ReadOnly { get { return FReadOnly; } set { FReadOnly = value; OnPropertiesChanged(); } }
        /// <summary>
        /// BeginInit does nothing in this stub, so every property set during initialization still
        /// raises PropertiesChanged right away. In DevExpress, BeginInit holds change notifications
        /// back until EndInit.
        /// </summary>
        public void BeginInit() { }
        public void EndInit() { OnPropertiesChanged(); }

        protected void OnPropertiesChanged() { if (PropertiesChanged != null) PropertiesChanged(this, EventArgs.Empty); }
        protected void Watch<T>(NotifyingCollection<T> aCollection) { aCollection.CollectionChanged += (s, e) => OnPropertiesChanged(); }

        internal bool RaiseEditValueChanging(object aSender, ChangingEventArgs aArgs)
        {
            if (EditValueChanging != null) EditValueChanging(aSender, aArgs);
            return !aArgs.Cancel;
        }
        internal void RaiseEditValueChanged(object aSender) { if (EditValueChanged != null) EditValueChanged(aSender, EventArgs.Empty); }

        internal virtual string GetDisplayText(object aValue) { return aValue == null || aValue is DBNull ? "" : aValue.ToString(); }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        private string FNullText = "";
        public RepositoryItemTextEdit() { Mask = new MaskProperties(); DisplayFormat = new FormatInfo(); }
        public MaskProperties Mask { get; private set; }
        public FormatInfo DisplayFormat { get; private set; }
        public string NullText { get { return FNullText; } set { FNullText = value; OnPropertiesChanged(); } }
        /// <summary>
        /// Only DisplayFormat shapes the text here; Mask.UseMaskAsDisplayFormat is ignored.
        /// DevExpress formats the display text with the edit mask when that flag is set.
        /// </summary>
        internal override string GetDisplayText(object aValue) { return aValue == null || aValue is DBNull ? FNullText : DisplayFormat.Format(aValue); }
    }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        private TextEditStyles FTextEditStyle;
        public RepositoryItemButtonEdit() { Buttons = new EditorButtonCollection(); }
        public EditorButtonCollection Buttons { get; private set; }
        public TextEditStyles TextEditStyle { get { return FTextEditStyle; } set { FTextEditStyle = value; OnPropertiesChanged(); } }
    }

    public class RepositoryItemPopupBase : RepositoryItemButtonEdit
    {
        public RepositoryItemPopupBase() { AppearanceDropDown = new AppearanceObject(); AppearanceDropDown.Changed += (s, e) => OnPropertiesChanged(); }
        public KeyShortcut CloseUpKey { get; set; }
        public AppearanceObject AppearanceDropDown { get; private set; }
    }

    public class RepositoryItemComboBox : RepositoryItemPopupBase
    {
        public RepositoryItemComboBox() { Items = new ComboBoxItemCollection(); Watch(Items); }
        public ComboBoxItemCollection Items { get; private set; }
    }

    public class RepositoryItemImageComboBox : RepositoryItemComboBox
    {
        public RepositoryItemImageComboBox() { Items = new ImageComboBoxItemCollection(); Watch(Items); }
        public new ImageComboBoxItemCollection Items { get; private set; }
        public object SmallImages { get; set; }

        internal override string GetDisplayText(object aValue)
        {
            ImageComboBoxItem lItem = Items.GetItem(aValue);
            return lItem != null ? lItem.Description : base.GetDisplayText(aValue);
        }
    }

    /// <summary>
    /// GetDisplayText is not overridden here, so a grid cell shows the raw key value. A DevExpress
    /// lookup editor shows the DisplayMember field of the DataSource row whose ValueMember matches
    /// that key.
    /// </summary>
    public class RepositoryItemLookUpEdit : RepositoryItemPopupBase
    {
        private object FDataSource;
        private string FDisplayMember = "", FValueMember = "";
        public RepositoryItemLookUpEdit() { Columns = new LookUpColumnInfoCollection(); }
        public object DataSource { get { return FDataSource; } set { FDataSource = value; OnPropertiesChanged(); } }
        public LookUpColumnInfoCollection Columns { get; private set; }
        public string DisplayMember { get { return FDisplayMember; } set { FDisplayMember = value ?? ""; OnPropertiesChanged(); } }
        public string ValueMember { get { return FValueMember; } set { FValueMember = value ?? ""; OnPropertiesChanged(); } }
        public bool ShowHeader { get; set; } = true;
    }

    public class RepositoryItemMemoEdit : RepositoryItemTextEdit { }
    public class RepositoryItemMemoExEdit : RepositoryItemPopupBase { }
    public class RepositoryItemTimeEdit : RepositoryItemButtonEdit { }

    public class RepositoryItemHyperLinkEdit : RepositoryItemButtonEdit
    {
        public KeyShortcut StartKey { get; set; }
    }

    public class RepositoryItemSpinEdit : RepositoryItemButtonEdit
    {
        private decimal FIncrement = 1, FMaxValue, FMinValue;
        private bool FIsFloatValue = true;
        public decimal Increment { get { return FIncrement; } set { FIncrement = value; OnPropertiesChanged(); } }
        public bool IsFloatValue { get { return FIsFloatValue; } set { FIsFloatValue = value; OnPropertiesChanged(); } }
        public decimal MaxValue { get { return FMaxValue; } set { FMaxValue = value; OnPropertiesChanged(); } }
        public decimal MinValue { get { return FMinValue; } set { FMinValue = value; OnPropertiesChanged(); } }
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        private string FCaption = "";
        private CheckStyles FCheckStyle;
        public string Caption { get { return FCaption; } set { FCaption = value ?? ""; OnPropertiesChanged(); } }
        public CheckStyles CheckStyle { get { return FCheckStyle; } set { FCheckStyle = value; OnPropertiesChanged(); } }
        public int RadioGroupIndex { get; set; } = -1;
        public bool AutoWidth { get; set; }
    }

    public class RepositoryItemPictureEdit : RepositoryItem
    {
        public double ZoomAccelerationFactor { get; set; } = 1;
    }

    public class RepositoryItemProgressBar : RepositoryItem
    {
        public int Minimum { get; set; }
        public int Maximum { get; set; } = 100;
    }

    public class RepositoryItemRadioGroup : RepositoryItem
    {
        public RepositoryItemRadioGroup() { Items = new RadioGroupItemCollection(); Watch(Items); }
        public RadioGroupItemCollection Items { get; private set; }
    }

    public class RepositoryItemCollection : NotifyingCollection<RepositoryItem> { }
}
