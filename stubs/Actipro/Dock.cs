// Stand-in for Actipro UIStudio Dock: tool windows with a caption bar inside docked containers (tabs when several
// share one), and a small XML of which windows show and how large their containers are.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using DevExpress.Utils;

namespace ActiproSoftware.UIStudio.Dock
{
    public class DockManager : Component
    {
        public DockManager() { ToolWindows = new List<ToolWindow>(); }
        public DockManager(IContainer container) : this() { container.Add(this); }

        public ContainerControl HostContainerControl { get; set; }
        public ImageList ImageList { get; set; }
        public List<ToolWindow> ToolWindows { get; private set; }

        public void SaveToolWindowLayoutToFile(string path) { File.WriteAllText(path, SaveToolWindowLayoutToString()); }
        public void LoadToolWindowLayoutFromFile(string path) { LoadToolWindowLayoutFromString(File.ReadAllText(path)); }

        // <ToolWindowLayout><ToolWindow Key=".." Visible=".." Width=".." Height=".."/></ToolWindowLayout>, sizes of the window's container.
        public string SaveToolWindowLayoutToString()
        {
            XmlDocument lDoc = new XmlDocument();
            XmlElement lRoot = lDoc.CreateElement("ToolWindowLayout");
            lDoc.AppendChild(lRoot);
            foreach (ToolWindow lWindow in ToolWindows)
            {
                XmlElement lNode = lDoc.CreateElement("ToolWindow");
                Control lContainer = lWindow.Parent ?? lWindow;
                lNode.SetAttribute("Key", lWindow.Key);
                lNode.SetAttribute("Visible", (!lWindow.IsClosed).ToString());
                lNode.SetAttribute("Width", lContainer.Width.ToString());
                lNode.SetAttribute("Height", lContainer.Height.ToString());
                lRoot.AppendChild(lNode);
            }
            return lDoc.OuterXml;
        }

        /// <summary>
        /// Only each window's open or closed state is restored, plus the width or height of a
        /// container docked to a side. The real DockManager layout also records and restores where
        /// each window is docked, and any floating windows; this stub neither writes nor reads
        /// those.
        /// </summary>
        public void LoadToolWindowLayoutFromString(string layout)
        {
            XmlDocument lDoc = new XmlDocument();
            lDoc.LoadXml(layout);
            foreach (XmlElement lNode in lDoc.DocumentElement.SelectNodes("ToolWindow"))
            {
                ToolWindow lWindow = ToolWindows.FirstOrDefault(w => w.Key == lNode.GetAttribute("Key"));
                if (lWindow == null) continue;
                if (bool.Parse(lNode.GetAttribute("Visible"))) lWindow.Open(); else lWindow.Close();
                Control lContainer = lWindow.Parent;
                if (lContainer == null || lContainer.Dock == DockStyle.Fill) continue;
                if (lContainer.Dock == DockStyle.Left || lContainer.Dock == DockStyle.Right) lContainer.Width = int.Parse(lNode.GetAttribute("Width"));
                if (lContainer.Dock == DockStyle.Top || lContainer.Dock == DockStyle.Bottom) lContainer.Height = int.Parse(lNode.GetAttribute("Height"));
            }
        }
    }

    // A docked panel: a caption bar with the Text above its child controls.
    public class ToolWindow : Control
    {
        private const int CaptionHeight = 20;
        public ToolWindow()
        {
            Padding = new Padding(1, CaptionHeight + 1, 1, 1);
            Dock = DockStyle.Fill;
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
        }

        public ToolWindow(DockManager dockManager, string key, string text, int imageIndex, Control childControl) : this()
        {
            Key = key;
            Text = text;
            ImageIndex = imageIndex;
            DockManager = dockManager;
            if (childControl != null) { childControl.Dock = DockStyle.Fill; Controls.Add(childControl); }
        }

        private DockManager FDockManager;
        public DockManager DockManager
        {
            get { return FDockManager; }
            set { if (FDockManager != null) FDockManager.ToolWindows.Remove(this); FDockManager = value; if (value != null) value.ToolWindows.Add(this); }
        }
        public override Rectangle DisplayRectangle { get { return PaddingLayout.Apply(base.DisplayRectangle, Padding); } }
        public string Key { get; set; } = "";
        public int ImageIndex { get; set; } = -1;
        internal bool IsClosed { get; private set; }

        public void Activate()
        {
            if (IsClosed) Open();
            BringToFront();
            if (Parent != null) Parent.Invalidate();
            SelectNextControl(this, true, true, true, true);
        }

        public void Open() { IsClosed = false; Visible = true; UpdateContainer(); }
        public void Close() { IsClosed = true; Visible = false; UpdateContainer(); }

        private void UpdateContainer()
        {
            ToolWindowContainer lContainer = Parent as ToolWindowContainer;
            if (lContainer != null) lContainer.UpdateWindows();
        }

        protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); Invalidate(); if (Parent != null) Parent.Invalidate(); }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle lCaption = new Rectangle(0, 0, Width, CaptionHeight);
            bool lActive = ContainsFocus;
            e.Graphics.FillRectangle(lActive ? SystemBrushes.ActiveCaption : SystemBrushes.InactiveCaption, lCaption);
            TextRenderer.DrawText(e.Graphics, Text, Font, new Rectangle(4, 0, Width - 6, CaptionHeight), lActive ? SystemColors.ActiveCaptionText : SystemColors.InactiveCaptionText, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            ControlPaint.DrawBorder(e.Graphics, ClientRectangle, SystemColors.ControlDark, ButtonBorderStyle.Solid);
        }

        protected override void OnEnter(EventArgs e) { base.OnEnter(e); Invalidate(); }
        protected override void OnLeave(EventArgs e) { base.OnLeave(e); Invalidate(); }
    }

    // Holds tool windows on top of each other; with several open, a tab per window along the bottom selects one.
    public class ToolWindowContainer : Control
    {
        private const int TabHeight = 20;
        private readonly List<ToolWindow> FWindows = new List<ToolWindow>();
        public ToolWindowContainer() { SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true); }

        public override Rectangle DisplayRectangle { get { return PaddingLayout.Apply(base.DisplayRectangle, Padding); } }
        private List<ToolWindow> OpenWindows { get { return FWindows.Where(w => !w.IsClosed).ToList(); } }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            e.Control.Dock = DockStyle.Fill;
            if (e.Control is ToolWindow) FWindows.Add((ToolWindow)e.Control);
            UpdateWindows();
        }
        protected override void OnControlRemoved(ControlEventArgs e) { base.OnControlRemoved(e); FWindows.Remove(e.Control as ToolWindow); UpdateWindows(); }

        internal void UpdateWindows()
        {
            Padding = new Padding(0, 0, 0, OpenWindows.Count > 1 ? TabHeight : 0);
            Invalidate();
        }

        private Rectangle TabBounds(int aIndex, int aCount) { return new Rectangle(aIndex * Width / aCount, Height - TabHeight, Width / aCount, TabHeight); }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            List<ToolWindow> lWindows = OpenWindows;
            if (lWindows.Count < 2) return;
            ToolWindow lFront = Controls.OfType<ToolWindow>().FirstOrDefault(w => !w.IsClosed);
            for (int i = 0; i < lWindows.Count; i++)
            {
                Rectangle lTab = TabBounds(i, lWindows.Count);
                e.Graphics.FillRectangle(lWindows[i] == lFront ? SystemBrushes.Window : SystemBrushes.Control, lTab);
                e.Graphics.DrawRectangle(SystemPens.ControlDark, lTab.X, lTab.Y, lTab.Width - 1, lTab.Height - 1);
                TextRenderer.DrawText(e.Graphics, lWindows[i].Text, Font, lTab, ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            List<ToolWindow> lWindows = OpenWindows;
            for (int i = 0; i < lWindows.Count && lWindows.Count > 1; i++)
                if (TabBounds(i, lWindows.Count).Contains(e.Location)) lWindows[i].Activate();
        }
    }
}
