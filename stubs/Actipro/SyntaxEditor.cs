// Stand-in for Actipro SyntaxEditor: a plain-text code editor over a multi-line TextBox (no highlighting).
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ActiproSoftware.SyntaxEditor
{
    public enum WordWrapType { None, Character, Token, Word }

    // The editor's text and whether the user may change it.
    public class Document
    {
        private readonly TextBox FBox;
        internal Document(TextBox aBox) { FBox = aBox; }
        public string Text { get { return FBox.Text; } set { FBox.Text = value ?? ""; } }
        public bool ReadOnly { get { return FBox.ReadOnly; } set { FBox.ReadOnly = value; } }
    }

    public class EditorView
    {
        private readonly TextBox FBox;
        internal EditorView(TextBox aBox) { FBox = aBox; }
        public string SelectedText { get { return FBox.SelectedText; } set { FBox.SelectedText = value ?? ""; } }
    }

    public class SyntaxEditor : Control
    {
        private readonly TextBox FBox;
        private WordWrapType FWordWrap;

        public SyntaxEditor()
        {
            FBox = new TextBox { Multiline = true, Dock = DockStyle.Fill, ScrollBars = ScrollBars.Both, WordWrap = false, AcceptsReturn = true, AcceptsTab = true, Font = new Font(FontFamily.GenericMonospace, 9f), HideSelection = false };
            FBox.TextChanged += (s, e) => OnTextChanged(e);
            FBox.KeyDown += (s, e) => OnKeyDown(e);
            FBox.MouseDown += (s, e) => OnMouseDown(e);
            FBox.MouseUp += (s, e) => OnMouseUp(e);
            Controls.Add(FBox);
            Document = new Document(FBox);
            SelectedView = new EditorView(FBox);
        }

        protected override Size DefaultSize { get { return new Size(300, 200); } }
        public Document Document { get; private set; }
        public EditorView SelectedView { get; private set; }
        public override string Text { get { return FBox.Text; } set { FBox.Text = value ?? ""; } }
        public override ContextMenuStrip ContextMenuStrip { get { return FBox.ContextMenuStrip; } set { FBox.ContextMenuStrip = value; } }

        public WordWrapType WordWrap
        {
            get { return FWordWrap; }
            set
            {
                FWordWrap = value;
                // The Character, Token and Word modes all turn on the same TextBox wrapping here,
                // so they behave alike, whereas SyntaxEditor breaks lines at characters, tokens or
                // words depending on the mode.
                FBox.WordWrap = value != WordWrapType.None;
                FBox.ScrollBars = value == WordWrapType.None ? ScrollBars.Both : ScrollBars.Vertical;
            }
        }
    }
}
