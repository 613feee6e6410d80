// Stand-in for DevExpress XtraBars: bars as ToolStrips in the manager's dock controls, popup menus as ContextMenuStrips,
// items shown through their links, ItemClick raised on click, and a small XML layout of the bars.
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
    public enum BarItemPaintStyle { Standard, Caption, CaptionInMenu, CaptionGlyph }
    public enum BarDockStyle { None, Left, Top, Right, Bottom, Standalone }
    public enum BarItemVisibility { Always, Never, OnlyInCustomizing, OnlyInRuntime }
    public enum BarLinkUserDefines { None, PaintStyle }

    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item, BarItemLink link) { Item = item; Link = link; }
        public BarItem Item { get; private set; }
        public BarItemLink Link { get; private set; }
    }
    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class ShowToolbarsContextMenuEventArgs : EventArgs
    {
        public ShowToolbarsContextMenuEventArgs(BarItemLinkCollection itemLinks) { ItemLinks = itemLinks; }
        public BarItemLinkCollection ItemLinks { get; private set; }
    }
    public delegate void ShowToolbarsContextMenuEventHandler(object sender, ShowToolbarsContextMenuEventArgs e);

    // A placement of an item on a bar, a menu or a sub-item; it owns the ToolStripItem that shows it.
    public class BarItemLink
    {
        private BarItemPaintStyle FUserPaintStyle;
        private bool FBeginGroup;
        internal BarItemLinkCollection FOwner;
        internal ToolStripItem FStripItem;

        internal BarItemLink(BarItem aItem) { Item = aItem; }
        public BarItem Item { get; private set; }
        public int ImageIndex { get { return Item.ImageIndex; } }
        public BarItemPaintStyle UserPaintStyle { get { return FUserPaintStyle; } set { FUserPaintStyle = value; Update(); } }
        public bool BeginGroup { get { return FBeginGroup; } set { FBeginGroup = value; if (FOwner != null) FOwner.Changed(); } }

        internal ToolStripItem CreateStripItem(bool aInMenu)
        {
            FStripItem = Item.CreateStripItem(this, aInMenu);
            Update();
            return FStripItem;
        }

        internal void Update()
        {
            if (FStripItem == null) return;
            BarItem lItem = Item;
            FStripItem.Text = lItem.Caption;
            FStripItem.ToolTipText = lItem.Hint != "" ? lItem.Hint : lItem.Caption;
            FStripItem.Enabled = lItem.Enabled;
            FStripItem.Visible = lItem.Visibility != BarItemVisibility.Never && lItem.Visibility != BarItemVisibility.OnlyInCustomizing;
            ImageList lImages = lItem.Manager == null ? null : lItem.Manager.Images as ImageList;
            FStripItem.Image = lImages != null && lItem.ImageIndex >= 0 && lItem.ImageIndex < lImages.Images.Count ? lImages.Images[lItem.ImageIndex] : null;
            if (!(FStripItem is ToolStripMenuItem) && !(FStripItem is ToolStripControlHost))
                FStripItem.DisplayStyle = FUserPaintStyle == BarItemPaintStyle.CaptionGlyph || FStripItem.Image == null ? ToolStripItemDisplayStyle.ImageAndText
                    : FUserPaintStyle == BarItemPaintStyle.Caption ? ToolStripItemDisplayStyle.Text : ToolStripItemDisplayStyle.Image;
            lItem.UpdateStripItem(FStripItem);
        }
    }

    public class BarItemLinkCollection : System.Collections.ObjectModel.Collection<BarItemLink>
    {
        private readonly Action FChanged;
        internal BarItemLinkCollection(Action aChanged) { FChanged = aChanged; }

        public BarItemLink Add(BarItem item)
        {
            BarItemLink lLink = new BarItemLink(item);
            base.Add(lLink);
            return lLink;
        }

        protected override void InsertItem(int index, BarItemLink item)
        {
            base.InsertItem(index, item);
            if (FChanged == null) return;
            item.FOwner = this;
            item.Item.Links.Items.Add(item);
            Changed();
        }

        protected override void RemoveItem(int index)
        {
            BarItemLink lLink = this[index];
            base.RemoveItem(index);
            if (FChanged == null) return;
            lLink.Item.Links.Items.Remove(lLink);
            Changed();
        }

        protected override void ClearItems()
        {
            if (FChanged != null) foreach (BarItemLink lLink in this) lLink.Item.Links.Items.Remove(lLink);
            base.ClearItems();
            Changed();
        }

        internal void Changed() { if (FChanged != null) FChanged(); }
        internal void AddOwnLink(BarItemLink aLink) { Items.Add(aLink); }
        internal void RemoveOwnLink(BarItemLink aLink) { Items.Remove(aLink); }

        // The links as ToolStripItems, a separator before each link that begins a group.
        internal void Fill(ToolStripItemCollection aItems, bool aInMenu)
        {
            aItems.Clear();
            foreach (BarItemLink lLink in this)
            {
                if (lLink.BeginGroup && aItems.Count > 0) aItems.Add(new ToolStripSeparator());
                aItems.Add(lLink.CreateStripItem(aInMenu));
            }
        }
    }

    public class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem item) : this(item, false) { }
        public LinkPersistInfo(BarItem item, bool beginGroup) { Item = item; BeginGroup = beginGroup; }
        /// <summary>
        /// The userDefine argument is ignored here, and paintStyle is always stored. In DevExpress
        /// the paint style only applies to the link when userDefine includes PaintStyle.
        /// </summary>
        public LinkPersistInfo(BarLinkUserDefines userDefine, BarItem item, BarItemPaintStyle paintStyle) { Item = item; PaintStyle = paintStyle; }
        public BarItem Item { get; private set; }
        public bool BeginGroup { get; set; }
        public BarItemPaintStyle PaintStyle { get; set; }
    }

    // Adds a link per entry to the owner's ItemLinks (the designer's way of placing items).
    public class LinksInfo : System.Collections.ObjectModel.Collection<LinkPersistInfo>
    {
        private readonly BarItemLinkCollection FLinks;
        internal LinksInfo(BarItemLinkCollection aLinks) { FLinks = aLinks; }
        public void AddRange(LinkPersistInfo[] links) { foreach (LinkPersistInfo lInfo in links) Add(lInfo); }
        protected override void InsertItem(int index, LinkPersistInfo item)
        {
            base.InsertItem(index, item);
            BarItemLink lLink = FLinks.Add(item.Item);
            lLink.BeginGroup = item.BeginGroup;
            lLink.UserPaintStyle = item.PaintStyle;
        }
    }

    public class BarItem : Component
    {
        private string FCaption = "", FHint = "";
        private bool FEnabled = true;
        private int FImageIndex = -1;
        private BarItemVisibility FVisibility;
        public event ItemClickEventHandler ItemClick;

        public BarItem() { Links = new BarItemLinkCollection(null); }
        public string Name { get; set; } = "";
        public int Id { get; set; }
        public BarManager Manager { get; set; }
        public BarItemLinkCollection Links { get; private set; }
        public string Caption { get { return FCaption; } set { FCaption = value ?? ""; UpdateLinks(); } }
        public string Hint { get { return FHint; } set { FHint = value ?? ""; UpdateLinks(); } }
        public bool Enabled { get { return FEnabled; } set { FEnabled = value; UpdateLinks(); } }
        public int ImageIndex { get { return FImageIndex; } set { FImageIndex = value; UpdateLinks(); } }
        public BarItemVisibility Visibility { get { return FVisibility; } set { FVisibility = value; UpdateLinks(); } }

        protected void UpdateLinks() { foreach (BarItemLink lLink in Links) lLink.Update(); }

        public void PerformClick() { OnClick(Links.Count > 0 ? Links[0] : null); }

        protected virtual void OnClick(BarItemLink aLink)
        {
            if (!FEnabled) return;
            ItemClickEventArgs lArgs = new ItemClickEventArgs(this, aLink);
            if (ItemClick != null) ItemClick((object)Manager ?? this, lArgs);
            if (Manager != null) Manager.RaiseItemClick(lArgs);
        }

        internal virtual ToolStripItem CreateStripItem(BarItemLink aLink, bool aInMenu)
        {
            ToolStripItem lItem = aInMenu ? (ToolStripItem)new ToolStripMenuItem() : new ToolStripButton();
            lItem.Click += (s, e) => OnClick(aLink);
            return lItem;
        }

        internal virtual void UpdateStripItem(ToolStripItem aItem) { }
    }

    public class BarButtonItem : BarItem
    {
        public BarButtonItem() { }
        public BarButtonItem(BarManager manager, string caption) { Caption = caption; manager.Items.Add(this); }
    }

    public class BarCheckItem : BarItem
    {
        private bool FChecked;
        public event ItemClickEventHandler CheckedChanged;
        public BarCheckItem() { }
        public BarCheckItem(BarManager manager, bool check) { FChecked = check; manager.Items.Add(this); }

        public bool Checked
        {
            get { return FChecked; }
            set
            {
                if (FChecked == value) return;
                FChecked = value;
                UpdateLinks();
                if (CheckedChanged != null) CheckedChanged((object)Manager ?? this, new ItemClickEventArgs(this, Links.Count > 0 ? Links[0] : null));
            }
        }

        protected override void OnClick(BarItemLink aLink)
        {
            if (!Enabled) return;
            Checked = !Checked;
            base.OnClick(aLink);
        }

        internal override void UpdateStripItem(ToolStripItem aItem)
        {
            if (aItem is ToolStripButton) ((ToolStripButton)aItem).Checked = FChecked;
            if (aItem is ToolStripMenuItem) ((ToolStripMenuItem)aItem).Checked = FChecked;
        }
    }

    // An item holding an editor on the bar: a progress bar for RepositoryItemProgressBar, a text box otherwise.
    public class BarEditItem : BarItem
    {
        private object FEditValue;
        private int FWidth = 100;
        public event EventHandler EditValueChanged;

        public RepositoryItem Edit { get; set; }
        public int Width { get { return FWidth; } set { FWidth = value; UpdateLinks(); } }
        public object EditValue
        {
            get { return FEditValue; }
            set { FEditValue = value; UpdateLinks(); if (EditValueChanged != null) EditValueChanged(this, EventArgs.Empty); }
        }

        internal override ToolStripItem CreateStripItem(BarItemLink aLink, bool aInMenu)
        {
            if (Edit is RepositoryItemProgressBar) return new ToolStripControlHost(new ProgressBar());
            ToolStripTextBox lBox = new ToolStripTextBox();
            lBox.TextChanged += (s, e) => { if (lBox.Text != Convert.ToString(FEditValue)) EditValue = lBox.Text; };
            return lBox;
        }

        internal override void UpdateStripItem(ToolStripItem aItem)
        {
            aItem.AutoSize = false;
            aItem.Width = FWidth;
            ToolStripControlHost lHost = aItem as ToolStripControlHost;
            ProgressBar lBar = lHost == null ? null : lHost.Control as ProgressBar;
            RepositoryItemProgressBar lEdit = Edit as RepositoryItemProgressBar;
            if (lBar != null && lEdit != null)
            {
                lBar.Minimum = lEdit.Minimum;
                lBar.Maximum = lEdit.Maximum;
                int lValue;
                lBar.Value = FEditValue != null && int.TryParse(FEditValue.ToString(), out lValue) ? Math.Max(lEdit.Minimum, Math.Min(lEdit.Maximum, lValue)) : lEdit.Minimum;
            }
            else if (aItem is ToolStripTextBox && aItem.Text != Convert.ToString(FEditValue)) aItem.Text = Convert.ToString(FEditValue);
        }
    }

    // A drop-down on a bar (a sub-menu in menus) showing its own links.
    public class BarSubItem : BarItem
    {
        public BarSubItem()
        {
            ItemLinks = new BarItemLinkCollection(() => { });
            LinksPersistInfo = new LinksInfo(ItemLinks);
        }
        public BarSubItem(BarManager manager, string caption) : this() { Caption = caption; manager.Items.Add(this); }
        public BarItemLinkCollection ItemLinks { get; private set; }
        public LinksInfo LinksPersistInfo { get; private set; }
        public BarItemLink AddItem(BarItem item) { return ItemLinks.Add(item); }

        internal override ToolStripItem CreateStripItem(BarItemLink aLink, bool aInMenu)
        {
            ToolStripDropDownItem lItem = aInMenu ? (ToolStripDropDownItem)new ToolStripMenuItem() : new ToolStripDropDownButton();
            lItem.DropDownItems.Add(new ToolStripSeparator());
            lItem.DropDownOpening += (s, e) => ItemLinks.Fill(lItem.DropDownItems, true);
            return lItem;
        }
    }

    // Lists the MDI children of the manager's form; a click activates one.
    public class BarMdiChildrenListItem : BarItem
    {
        internal override ToolStripItem CreateStripItem(BarItemLink aLink, bool aInMenu)
        {
            ToolStripDropDownItem lItem = aInMenu ? (ToolStripDropDownItem)new ToolStripMenuItem() : new ToolStripDropDownButton();
            lItem.DropDownItems.Add(new ToolStripSeparator());
            lItem.DropDownOpening += (s, e) =>
            {
                lItem.DropDownItems.Clear();
                Form lForm = Manager == null ? null : Manager.Form as Form;
                if (lForm != null)
                    foreach (Form lChild in lForm.MdiChildren)
                    {
                        Form lTarget = lChild;
                        lItem.DropDownItems.Add(lChild.Text, null, (s2, e2) => lTarget.Activate());
                    }
            };
            return lItem;
        }
    }

    public class BarDockControl : Control
    {
        public BarDockControl() { TabStop = false; }
    }

    public class BarDockControls : System.Collections.ObjectModel.Collection<BarDockControl> { }

    // A toolbar: a ToolStrip in the manager's dock control on its DockStyle side.
    public class Bar
    {
        private bool FVisible = true;
        private BarDockStyle FDockStyle = BarDockStyle.Top;
        internal ToolStrip FStrip;

        public Bar()
        {
            ItemLinks = new BarItemLinkCollection(() => Rebuild());
            LinksPersistInfo = new LinksInfo(ItemLinks);
        }
        public Bar(BarManager manager) : this(manager, "") { }
        public Bar(BarManager manager, string name) : this() { BarName = name; manager.Bars.Add(this); }

        public BarManager Manager { get; internal set; }
        public string BarName { get; set; } = "";
        public string Text { get; set; } = "";
        /// <summary>
        /// DockCol and DockRow are only stored in this stub, and Rebuild never reads them.
        /// DevExpress uses them to order bars within a dock.
        /// </summary>
        public int DockCol { get; set; }
        public int DockRow { get; set; }
        public BarItemLinkCollection ItemLinks { get; private set; }
        public LinksInfo LinksPersistInfo { get; private set; }
        public BarItemLink AddItem(BarItem item) { return ItemLinks.Add(item); }

        public BarDockStyle DockStyle { get { return FDockStyle; } set { FDockStyle = value; Rebuild(); } }
        public bool Visible
        {
            get { return FVisible; }
            set { FVisible = value; if (FStrip != null) { FStrip.Visible = value; FitDockControl(); } }
        }

        internal void Rebuild()
        {
            if (Manager == null || Manager.Form == null || Manager.IsInitializing) return;
            // BarDockStyle.None and Standalone both fall through to Top here, so such a bar is
            // docked at the top. In DevExpress, None makes the bar float and Standalone places it
            // in a standalone dock control.
            DockStyle lSide = FDockStyle == BarDockStyle.Left ? System.Windows.Forms.DockStyle.Left : FDockStyle == BarDockStyle.Right ? System.Windows.Forms.DockStyle.Right
                : FDockStyle == BarDockStyle.Bottom ? System.Windows.Forms.DockStyle.Bottom : System.Windows.Forms.DockStyle.Top;
            Control lParent = (Control)Manager.DockControls.FirstOrDefault(d => d.Dock == lSide) ?? Manager.Form;
            if (FStrip == null)
            {
                FStrip = new ToolStrip { GripStyle = ToolStripGripStyle.Hidden, CanOverflow = true };
                FStrip.MouseUp += (s, e) => { if (e.Button == MouseButtons.Right) Manager.ShowToolbarsMenu(FStrip.PointToScreen(e.Location)); };
                FStrip.SizeChanged += (s, e) => FitDockControl();
            }
            FStrip.Dock = lSide == System.Windows.Forms.DockStyle.Left || lSide == System.Windows.Forms.DockStyle.Right ? lSide : System.Windows.Forms.DockStyle.Top;
            FStrip.LayoutStyle = FStrip.Dock == System.Windows.Forms.DockStyle.Top ? ToolStripLayoutStyle.HorizontalStackWithOverflow : ToolStripLayoutStyle.VerticalStackWithOverflow;
            FStrip.Text = Text;
            FStrip.Visible = FVisible;
            if (FStrip.Parent != lParent) lParent.Controls.Add(FStrip);
            ItemLinks.Fill(FStrip.Items, false);
            FitDockControl();
        }

        private void FitDockControl()
        {
            BarDockControl lDock = FStrip == null ? null : FStrip.Parent as BarDockControl;
            if (lDock == null) return;
            bool lHorizontal = lDock.Dock == System.Windows.Forms.DockStyle.Top || lDock.Dock == System.Windows.Forms.DockStyle.Bottom;
            int lSize = Manager.Bars.Where(b => b.FStrip != null && b.FStrip.Parent == lDock && b.FVisible).Sum(b => lHorizontal ? b.FStrip.Height : b.FStrip.Width);
            if (lHorizontal) lDock.Height = lSize; else lDock.Width = lSize;
        }
    }

    public class Bars : System.Collections.ObjectModel.Collection<Bar>
    {
        private readonly BarManager FManager;
        internal Bars(BarManager aManager) { FManager = aManager; }
        public void AddRange(Bar[] bars) { foreach (Bar lBar in bars) Add(lBar); }
        public Bar this[string barName] { get { return this.FirstOrDefault(b => b.BarName == barName); } }
        protected override void InsertItem(int index, Bar item) { base.InsertItem(index, item); item.Manager = FManager; item.Rebuild(); }
    }

    public class BarItems : System.Collections.ObjectModel.Collection<BarItem>
    {
        private readonly BarManager FManager;
        internal BarItems(BarManager aManager) { FManager = aManager; }
        public void AddRange(BarItem[] items) { foreach (BarItem lItem in items) Add(lItem); }
        public BarItem this[string name] { get { return this.FirstOrDefault(i => i.Name == name); } }
        protected override void InsertItem(int index, BarItem item)
        {
            base.InsertItem(index, item);
            item.Manager = FManager;
            if (item.Id == 0) item.Id = FManager.MaxItemId++;
        }
    }

    public class BarAndDockingController : Component
    {
        public BarAndDockingController() { }
        public BarAndDockingController(IContainer container) { container.Add(this); }
    }

    public class BarManager : Component, ISupportInitialize
    {
        private Control FForm;
        private int FInitCount;
        public event ItemClickEventHandler ItemClick;
        public event ShowToolbarsContextMenuEventHandler ShowToolbarsContextMenu;

        public BarManager()
        {
            Items = new BarItems(this);
            Bars = new Bars(this);
            DockControls = new BarDockControls();
            RepositoryItems = new RepositoryItemCollection();
        }
        public BarManager(IContainer container) : this() { container.Add(this); }

        public BarItems Items { get; private set; }
        public Bars Bars { get; private set; }
        public BarDockControls DockControls { get; private set; }
        public RepositoryItemCollection RepositoryItems { get; private set; }
        public int MaxItemId { get; set; }
        public object Images { get; set; }
        public BarAndDockingController Controller { get; set; }
        public Control Form { get { return FForm; } set { FForm = value; RebuildBars(); } }
        internal bool IsInitializing { get { return FInitCount > 0; } }

        public void BeginInit() { FInitCount++; }
        public void EndInit() { if (--FInitCount <= 0) { FInitCount = 0; RebuildBars(); } }
        private void RebuildBars() { foreach (Bar lBar in Bars) lBar.Rebuild(); }

        internal void RaiseItemClick(ItemClickEventArgs aArgs) { if (ItemClick != null) ItemClick(this, aArgs); }

        // The toolbar context menu: a check item per bar to show or hide it, then the links ShowToolbarsContextMenu adds.
        internal void ShowToolbarsMenu(Point aScreenPoint)
        {
            ContextMenuStrip lMenu = new ContextMenuStrip();
            foreach (Bar lBar in Bars)
            {
                Bar lTarget = lBar;
                lMenu.Items.Add(new ToolStripMenuItem(lBar.Text != "" ? lBar.Text : lBar.BarName, null, (s, e) => lTarget.Visible = !lTarget.Visible) { Checked = lBar.Visible });
            }
            BarItemLinkCollection lLinks = new BarItemLinkCollection(null);
            if (ShowToolbarsContextMenu != null) ShowToolbarsContextMenu(this, new ShowToolbarsContextMenuEventArgs(lLinks));
            foreach (BarItemLink lLink in lLinks)
            {
                if (lLink.BeginGroup) lMenu.Items.Add(new ToolStripSeparator());
                lMenu.Items.Add(lLink.CreateStripItem(true));
            }
            lMenu.Closed += (s, e) => { foreach (BarItemLink lLink in lLinks) lLink.Item.Links.RemoveOwnLink(lLink); };
            foreach (BarItemLink lLink in lLinks) lLink.Item.Links.AddOwnLink(lLink);
            lMenu.Show(aScreenPoint);
        }

        #region layout
        public void SaveLayoutToXml(string xmlFile) { using (FileStream lStream = File.Create(xmlFile)) SaveLayoutToStream(lStream); }
        public void RestoreLayoutFromXml(string xmlFile) { using (FileStream lStream = File.OpenRead(xmlFile)) RestoreLayoutFromStream(lStream); }

        // Each bar's visibility and dock side, and each of its links' item, paint style and group start.
        public void SaveLayoutToStream(Stream stream)
        {
            XmlDocument lDoc = new XmlDocument();
            XmlElement lRoot = lDoc.CreateElement("BarLayout");
            lDoc.AppendChild(lRoot);
            foreach (Bar lBar in Bars)
            {
                XmlElement lNode = lDoc.CreateElement("Bar");
                lNode.SetAttribute("Name", lBar.BarName);
                lNode.SetAttribute("Visible", lBar.Visible.ToString());
                lNode.SetAttribute("DockStyle", lBar.DockStyle.ToString());
                foreach (BarItemLink lLink in lBar.ItemLinks)
                {
                    XmlElement lLinkNode = lDoc.CreateElement("Link");
                    lLinkNode.SetAttribute("Item", lLink.Item.Name);
                    lLinkNode.SetAttribute("PaintStyle", lLink.UserPaintStyle.ToString());
                    lLinkNode.SetAttribute("BeginGroup", lLink.BeginGroup.ToString());
                    lNode.AppendChild(lLinkNode);
                }
                lRoot.AppendChild(lNode);
            }
            lDoc.Save(stream);
        }

        /// <summary>
        /// Restores onto existing links only, matched by position and then item name. A link whose
        /// name differs at that index is skipped, and no link is added, removed or reordered.
        /// DevExpress restores the saved link arrangement itself.
        /// </summary>
        public void RestoreLayoutFromStream(Stream stream)
        {
            XmlDocument lDoc = new XmlDocument();
            lDoc.Load(stream);
            foreach (XmlElement lNode in lDoc.DocumentElement.SelectNodes("Bar"))
            {
                Bar lBar = Bars[lNode.GetAttribute("Name")];
                if (lBar == null) continue;
                XmlNodeList lLinks = lNode.SelectNodes("Link");
                for (int i = 0; i < lLinks.Count && i < lBar.ItemLinks.Count; i++)
                {
                    XmlElement lLinkNode = (XmlElement)lLinks[i];
                    BarItemLink lLink = lBar.ItemLinks[i];
                    if (lLink.Item.Name != lLinkNode.GetAttribute("Item")) continue;
                    lLink.UserPaintStyle = (BarItemPaintStyle)Enum.Parse(typeof(BarItemPaintStyle), lLinkNode.GetAttribute("PaintStyle"));
                    lLink.BeginGroup = bool.Parse(lLinkNode.GetAttribute("BeginGroup"));
                }
                lBar.DockStyle = (BarDockStyle)Enum.Parse(typeof(BarDockStyle), lNode.GetAttribute("DockStyle"));
                lBar.Visible = bool.Parse(lNode.GetAttribute("Visible"));
            }
        }
        #endregion
    }

    // A context menu of links, shown with ShowPopup.
    public class PopupMenu : Component, ISupportInitialize
    {
        private ContextMenuStrip FMenu;
        public event EventHandler Popup, CloseUp;

        public PopupMenu()
        {
            ItemLinks = new BarItemLinkCollection(() => { });
            LinksPersistInfo = new LinksInfo(ItemLinks);
        }
        public PopupMenu(IContainer container) : this() { container.Add(this); }

        public BarManager Manager { get; set; }
        public string Name { get; set; } = "";
        public BarItemLinkCollection ItemLinks { get; private set; }
        public LinksInfo LinksPersistInfo { get; private set; }
        public BarItemLink AddItem(BarItem item) { return ItemLinks.Add(item); }
        public void BeginInit() { }
        public void EndInit() { }

        public void ShowPopup(Point p)
        {
            if (FMenu == null)
            {
                FMenu = new ContextMenuStrip();
                FMenu.Closed += (s, e) => { if (CloseUp != null) CloseUp(this, EventArgs.Empty); };
            }
            if (Popup != null) Popup(this, EventArgs.Empty);
            ItemLinks.Fill(FMenu.Items, true);
            if (FMenu.Items.Count > 0) FMenu.Show(p);
        }

        public void HidePopup() { if (FMenu != null) FMenu.Close(); }

        protected override void Dispose(bool disposing)
        {
            if (disposing && FMenu != null) FMenu.Dispose();
            base.Dispose(disposing);
        }
    }
}
