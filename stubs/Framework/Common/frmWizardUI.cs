// Stand-in for the program's framework (Quest.Tuning.Common): the base of the program's wizards. The page links
// are on the left, the page on show under its header, Back, Next, Finish and Cancel at the bottom.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Quest.Tuning.Common
{
    /// <summary>One page of a wizard: its link text, its header and the control shown for it.</summary>
    public struct WizardMenuItem
    {
        public string HeaderCaption;
        public string HeaderDesc;
        public string ItemName;
        public Control UserControl;
    }

    public class frmWizardUI : BaseXtraForm
    {
        protected WizardMenuItem[] FWizardMenuItems = new WizardMenuItem[10];
        protected ucWizardMenuItem[] FWizardItemLinkArray = new ucWizardMenuItem[0];
        public ucWizardCommonBtnControl ucWizardCommonBtnControl1;
        private Panel pnlMenu;
        private Panel pnlHeader;
        private Label lblHeaderCaption;
        private Label lblHeaderDesc;
        private Panel pnlPage;
        private int FCurrentItem = -1;
        private bool FIsInitializing;

        /// <summary>
        /// The hooks run in this order: BeforeInitializeComponent, InitializeComponent, AfterInitializeComponent,
        /// CreateWizardMenuItem; then the links and pages are built and the first page is shown.
        /// </summary>
        public frmWizardUI()
        {
            FIsInitializing = true;
            IsShowFirstPage = true;
            BeforeInitializeComponent();
            InitializeComponent();
            AfterInitializeComponent();
            CreateWizardMenuItem();
            BuildWizardMenuLink();
            AddWizardControl();
            OnClickMenuItem(FirstItem, true);
            FIsInitializing = false;
        }

        public int MenuItemCount { get; set; }

        /// <summary>False hides the first page (a description) and its link.</summary>
        public bool IsShowFirstPage { get; set; }

        public bool IsInitializing
        {
            get { return FIsInitializing; }
        }

        private int FirstItem
        {
            get { return IsShowFirstPage || MenuItemCount < 2 ? 0 : 1; }
        }

        protected virtual void BeforeInitializeComponent()
        {
        }

        /// <summary>Builds the frame of the wizard: link column, page header, page area, buttons.</summary>
        protected virtual void InitializeComponent()
        {
            pnlPage = new Panel { Dock = DockStyle.Fill, AutoScroll = true };
            pnlHeader = new Panel { Dock = DockStyle.Top, Height = 56, BackColor = SystemColors.Window };
            lblHeaderCaption = new Label { Location = new Point(12, 8), AutoSize = true, UseMnemonic = false };
            lblHeaderCaption.Font = new Font(lblHeaderCaption.Font, FontStyle.Bold);
            lblHeaderDesc = new Label { Location = new Point(24, 30), AutoSize = true, UseMnemonic = false };
            pnlHeader.Controls.Add(lblHeaderCaption);
            pnlHeader.Controls.Add(lblHeaderDesc);
            pnlMenu = new Panel { Dock = DockStyle.Left, Width = 150, BackColor = SystemColors.ControlLight };
            ucWizardCommonBtnControl1 = new ucWizardCommonBtnControl { Dock = DockStyle.Bottom };
            ucWizardCommonBtnControl1.btnBack.Click += (s, e) => OnClickMenuItem(FCurrentItem - 1, false);
            ucWizardCommonBtnControl1.btnNext.Click += (s, e) => OnClickMenuItem(FCurrentItem + 1, false);
            ucWizardCommonBtnControl1.btnFinish.Click += (s, e) =>
            {
                if (BeforeClickFinish())
                    DialogResult = DialogResult.OK;
            };
            ucWizardCommonBtnControl1.btnCancel.Click += (s, e) => DialogResult = DialogResult.Cancel;
            Controls.Add(pnlPage);
            Controls.Add(pnlHeader);
            Controls.Add(pnlMenu);
            Controls.Add(ucWizardCommonBtnControl1);
            ClientSize = new Size(760, 560);
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
        }

        protected virtual void AfterInitializeComponent()
        {
        }

        /// <summary>Starts an empty page list; a wizard adds its pages with AddWizardMenuItem.</summary>
        protected virtual void CreateWizardMenuItem()
        {
            FWizardMenuItems = new WizardMenuItem[10];
            MenuItemCount = 0;
        }

        public void AddWizardMenuItem(WizardMenuItem aItem)
        {
            FWizardMenuItems[MenuItemCount] = aItem;
            MenuItemCount++;
        }

        /// <summary>One link per page, in page order; the first page's link is hidden with the first page.</summary>
        public void BuildWizardMenuLink()
        {
            pnlMenu.Controls.Clear();
            FWizardItemLinkArray = new ucWizardMenuItem[MenuItemCount];
            int lTop = 12;
            for (int i = 0; i < MenuItemCount; i++)
            {
                int lItem = i;
                ucWizardMenuItem lLink = new ucWizardMenuItem(FWizardMenuItems[i].ItemName);
                lLink.Bounds = new Rectangle(8, lTop, pnlMenu.Width - 12, lLink.Height);
                lLink.Visible = i >= FirstItem;
                lLink.Click += (s, e) => OnClickMenuItem(lItem, false);
                if (lLink.Visible)
                    lTop += lLink.Height;
                pnlMenu.Controls.Add(lLink);
                FWizardItemLinkArray[i] = lLink;
            }
        }

        /// <summary>
        /// Puts the pages of the list in the page area, all hidden. Pages of an earlier list stay there hidden
        /// (and are disposed with the wizard).
        /// </summary>
        public void AddWizardControl()
        {
            foreach (Control lPage in pnlPage.Controls)
                lPage.Visible = false;
            for (int i = 0; i < MenuItemCount; i++)
            {
                Control lPage = FWizardMenuItems[i].UserControl;
                lPage.Visible = false;
                lPage.Dock = DockStyle.Fill;
                if (!pnlPage.Controls.Contains(lPage))
                    pnlPage.Controls.Add(lPage);
            }
            FCurrentItem = -1;
        }

        /// <summary>
        /// Loads every page of the list (a page's Load runs when it is first shown), so that all of them hold
        /// their values before the user visits them; aKeepVisible false hides them again.
        /// </summary>
        public void ForceLoadAllAddedControls(bool aKeepVisible)
        {
            if (!IsHandleCreated)
                return;
            for (int i = 0; i < MenuItemCount; i++)
            {
                Control lPage = FWizardMenuItems[i].UserControl;
                lPage.Visible = true;
                lPage.Visible = aKeepVisible;
            }
        }

        /// <summary>
        /// Shows the page at slot aItemNumber. Unless aForce, BeforeClickMenuItem may refuse the move first.
        /// </summary>
        public void OnClickMenuItem(int aItemNumber, bool aForce)
        {
            if (aItemNumber < FirstItem || aItemNumber >= MenuItemCount)
                return;
            if (!aForce && !BeforeClickMenuItem(aItemNumber))
                return;
            WizardMenuItem lItem = FWizardMenuItems[aItemNumber];
            lItem.UserControl.Visible = true;
            for (int i = 0; i < MenuItemCount; i++)
            {
                if (i != aItemNumber)
                    FWizardMenuItems[i].UserControl.Visible = false;
                FWizardItemLinkArray[i].Selected = i == aItemNumber;
            }
            FCurrentItem = aItemNumber;
            lblHeaderCaption.Text = lItem.HeaderCaption;
            lblHeaderDesc.Text = lItem.HeaderDesc;
            ucWizardCommonBtnControl1.btnBack.Enabled = aItemNumber > FirstItem;
            ucWizardCommonBtnControl1.btnNext.Enabled = aItemNumber < MenuItemCount - 1;
        }

        /// <summary>Called before the page changes (not when forced); false keeps the current page.</summary>
        public virtual bool BeforeClickMenuItem(int aItemNumber)
        {
            return true;
        }

        /// <summary>Called on Finish; the wizard closes with OK only when this returns true.</summary>
        public virtual bool BeforeClickFinish()
        {
            return true;
        }

        /// <summary>Widens the wizard where a page needs more room than the page area has.</summary>
        protected override void OnLoad(EventArgs e)
        {
            Size lNeed = Size.Empty;
            for (int i = 0; i < MenuItemCount; i++)
            {
                Size lMin = FWizardMenuItems[i].UserControl.MinimumSize;
                lNeed = new Size(Math.Max(lNeed.Width, lMin.Width), Math.Max(lNeed.Height, lMin.Height));
            }
            ClientSize = new Size(Math.Max(ClientSize.Width, pnlMenu.Width + lNeed.Width),
                Math.Max(ClientSize.Height, pnlHeader.Height + ucWizardCommonBtnControl1.Height + lNeed.Height));
            base.OnLoad(e);
        }
    }
}
