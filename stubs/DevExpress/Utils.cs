// Stand-in for DevExpress Utils, LookAndFeel and Data: appearances drawn with GDI+, a hint window, the shared enums.
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils.Drawing;

namespace DevExpress.Data
{
    public enum ColumnSortOrder { None, Ascending, Descending }
    public enum UnboundColumnType { Bound, Integer, Decimal, DateTime, String, Boolean, Object }

    // Resolves what the DevExpress controls are bound to (DataTable, DataView, DataSet + member) to a table.
    internal static class DataSourceHelper
    {
        public static DataTable Table(object aSource, string aMember, string aField)
        {
            if (aSource is DataView) return ((DataView)aSource).Table;
            if (aSource is DataTable) return (DataTable)aSource;
            DataSet lSet = aSource as DataSet;
            if (lSet == null || lSet.Tables.Count == 0) return null;
            if (!string.IsNullOrEmpty(aMember) && lSet.Tables.Contains(aMember)) return lSet.Tables[aMember];
            foreach (DataTable lTable in lSet.Tables)
                if (!string.IsNullOrEmpty(aField) && lTable.Columns.Contains(aField)) return lTable;
            return lSet.Tables[0];
        }
    }
}

namespace DevExpress.LookAndFeel
{
    public enum LookAndFeelStyle { Flat, UltraFlat, Style3D, Office2003, Skin }

    /// <summary>
    /// UserLookAndFeel in this stub only stores these values, and nothing in the stub reads them,
    /// so changing Style or UseDefaultLookAndFeel leaves painting as it was. In DevExpress these
    /// settings change how the owning control is drawn.
    /// </summary>
    public class UserLookAndFeel
    {
        public LookAndFeelStyle Style { get; set; } = LookAndFeelStyle.Skin;
        public bool UseDefaultLookAndFeel { get; set; } = true;
        public bool UseWindowsXPTheme { get; set; }
    }
}

namespace DevExpress.Utils
{
    public enum DefaultBoolean { True, False, Default }
    public enum FormatType { None, Numeric, DateTime, Custom }
    public enum HorzAlignment { Default, Near, Center, Far }
    public enum VertAlignment { Default, Top, Center, Bottom }
    public enum WordWrap { Default, Wrap, NoWrap }

    public class FormatInfo
    {
        public FormatType FormatType { get; set; }
        public string FormatString { get; set; } = "";

        internal string Format(object aValue)
        {
            if (aValue == null || aValue is DBNull) return "";
            IFormattable lValue = aValue as IFormattable;
            if (FormatType != FormatType.None && FormatString != "" && lValue != null) return lValue.ToString(FormatString, null);
            return aValue.ToString();
        }
    }

    public class KeyShortcut
    {
        public KeyShortcut(Keys aKey) { Key = aKey; }
        public Keys Key { get; private set; }
    }

    public class AppearanceOptions
    {
        public bool UseBackColor { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseFont { get; set; }
        public bool UseTextOptions { get; set; }
    }

    public class TextOptions
    {
        public HorzAlignment HAlignment { get; set; }
        public VertAlignment VAlignment { get; set; }
        public WordWrap WordWrap { get; set; }
    }

    // Colours, font and text layout of a DevExpress element; setting a colour or font turns its Use* option on,
    // and owners re-apply it on Changed.
    public class AppearanceObject
    {
        private Color FBackColor = Color.Empty, FForeColor = Color.Empty;
        private Font FFont;
        public event EventHandler Changed;

        public AppearanceObject() { Options = new AppearanceOptions(); TextOptions = new TextOptions(); }
        public AppearanceOptions Options { get; private set; }
        public TextOptions TextOptions { get; private set; }
        public Color BackColor { get { return FBackColor; } set { FBackColor = value; Options.UseBackColor = true; OnChanged(); } }
        public Color ForeColor { get { return FForeColor; } set { FForeColor = value; Options.UseForeColor = true; OnChanged(); } }
        public Font Font { get { return FFont ?? Control.DefaultFont; } set { FFont = value; Options.UseFont = true; OnChanged(); } }

        private void OnChanged() { if (Changed != null) Changed(this, EventArgs.Empty); }

        // Applies the used colours and font to a WinForms control.
        internal void ApplyTo(Control aControl)
        {
            if (Options.UseBackColor && !FBackColor.IsEmpty) aControl.BackColor = FBackColor;
            if (Options.UseForeColor && !FForeColor.IsEmpty) aControl.ForeColor = FForeColor;
            if (Options.UseFont && FFont != null) aControl.Font = FFont;
        }

        internal StringFormat CreateFormat()
        {
            StringFormat lFormat = new StringFormat();
            lFormat.Alignment = TextOptions.HAlignment == HorzAlignment.Center ? StringAlignment.Center
                : TextOptions.HAlignment == HorzAlignment.Far ? StringAlignment.Far : StringAlignment.Near;
            lFormat.LineAlignment = TextOptions.VAlignment == VertAlignment.Top ? StringAlignment.Near
                : TextOptions.VAlignment == VertAlignment.Bottom ? StringAlignment.Far : StringAlignment.Center;
            if (TextOptions.WordWrap != WordWrap.Wrap) lFormat.FormatFlags |= StringFormatFlags.NoWrap;
            lFormat.Trimming = StringTrimming.EllipsisCharacter;
            return lFormat;
        }

        public void DrawString(GraphicsCache cache, string text, Rectangle bounds)
        {
            using (StringFormat lFormat = CreateFormat()) DrawString(cache, text, bounds, lFormat);
        }

        public void DrawString(GraphicsCache cache, string text, Rectangle bounds, StringFormat format)
        {
            using (Brush lBrush = new SolidBrush(FForeColor.IsEmpty ? SystemColors.WindowText : FForeColor))
                cache.Graphics.DrawString(text ?? "", Font, lBrush, bounds, format);
        }
    }

    // Shows a hint next to the mouse pointer in a small borderless window.
    public class ToolTipController : System.ComponentModel.Component
    {
        private class THintWindow : Form { protected override bool ShowWithoutActivation { get { return true; } } }
        public ToolTipController() { }
        public ToolTipController(System.ComponentModel.IContainer container) { container.Add(this); }
        private Form FWindow;
        private Label FLabel;
        // A hint goes away by itself a few seconds after it was last shown, as the callers never hide it.
        private System.Windows.Forms.Timer FHideTimer;

        public void ShowHint(string toolTip)
        {
            if (FWindow == null)
            {
                FLabel = new Label { AutoSize = true, BackColor = SystemColors.Info, ForeColor = SystemColors.InfoText, BorderStyle = BorderStyle.FixedSingle, Padding = new Padding(2) };
                FWindow = new THintWindow { FormBorderStyle = FormBorderStyle.None, ShowInTaskbar = false, TopMost = true, StartPosition = FormStartPosition.Manual, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, BackColor = SystemColors.Info };
                FWindow.Controls.Add(FLabel);
            }
            FLabel.Text = toolTip;
            FWindow.Location = new Point(Cursor.Position.X + 12, Cursor.Position.Y + 18);
            if (!FWindow.Visible) FWindow.Show();
            if (FHideTimer == null)
            {
                FHideTimer = new System.Windows.Forms.Timer { Interval = 5000 };
                FHideTimer.Tick += (s, e) => HideHint();
            }
            FHideTimer.Stop();
            FHideTimer.Start();
        }

        public void HideHint()
        {
            if (FHideTimer != null) FHideTimer.Stop();
            if (FWindow != null) FWindow.Hide();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && FWindow != null) FWindow.Dispose();
            base.Dispose(disposing);
        }
    }
}

namespace DevExpress.Utils
{
    // Mono lays out docked children of a plain Control without its Padding; the containers below take it off their DisplayRectangle there.
    internal static class PaddingLayout
    {
        private static readonly bool FOnMono = Type.GetType("Mono.Runtime") != null;
        public static Rectangle Apply(Rectangle aRect, Padding aPadding)
        {
            return FOnMono ? new Rectangle(aRect.X + aPadding.Left, aRect.Y + aPadding.Top, aRect.Width - aPadding.Horizontal, aRect.Height - aPadding.Vertical) : aRect;
        }
    }
}

namespace DevExpress.Utils.Drawing
{
    public class GraphicsCache
    {
        public GraphicsCache(Graphics aGraphics) { Graphics = aGraphics; }
        public Graphics Graphics { get; private set; }
    }
}
