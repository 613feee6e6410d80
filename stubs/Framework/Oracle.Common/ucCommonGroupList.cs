// Stand-in for the program's framework (Quest.Tuning.Oracle.Common): the list of a module's groups, each tied to a
// connection profile, with the buttons and the dialog to add a group, rename it, change its connection and delete
// it. The module decides each change through the events and keeps the groups (the engine holds them).
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Quest.Tuning.Common;
using Quest.Tuning.Common.Business;
using Quest.Tuning.MessageBox;
using Quest.Tuning.Oracle.ConnectionPoolWrapper;

namespace Quest.Tuning.Oracle.Common
{
    public delegate void TSelectedGroupChangedEventHandler(IGroup aGroup);
    /// <summary>Return true to accept the change; aReturnObject is the group as the module keeps it.</summary>
    public delegate bool TGroupChangeEventHandler(IGroup aGroup, ref object aReturnObject);
    public delegate bool TCheckAllowChangeGroupEventHandler();

    public class ucCommonGroupList : UserControl
    {
        public JobGroups FGroups;
        public LookUpEdit lkpGroupList = new LookUpEdit();
        private readonly HelpProvider FHelp = new HelpProvider();

        public event TSelectedGroupChangedEventHandler OnSelectedGroupChanged;
        public event TGroupChangeEventHandler OnAddGroup;
        public event TGroupChangeEventHandler OnDeleteGroup;
        /// <summary>A group with ConnectionProfile null is renamed; otherwise its connection changes.</summary>
        public event TGroupChangeEventHandler OnModifyGroup;
        public event TCheckAllowChangeGroupEventHandler OnCheckAllowChangeGroup;

        public ucCommonGroupList()
        {
            lkpGroupList.Name = "lkpGroupList";
            lkpGroupList.Dock = DockStyle.Fill;
            lkpGroupList.Properties.DisplayMember = "Display";
            lkpGroupList.Properties.ValueMember = "GroupID";
            lkpGroupList.EditValueChanging += (s, e) => e.Cancel = OnCheckAllowChangeGroup != null && !OnCheckAllowChangeGroup();
            lkpGroupList.EditValueChanged += (s, e) => { if (OnSelectedGroupChanged != null) OnSelectedGroupChanged(SelectedGroup); };
            Controls.Add(lkpGroupList);
            AddButton("Add...", AddGroup);
            AddButton("Rename...", RenameGroup);
            AddButton("Connection...", ChangeConnection);
            AddButton("Delete", DeleteGroup);
            Height = 26;
        }

        private void AddButton(string aText, Action aAction)
        {
            Button lButton = new Button { Text = aText, Name = "btn" + aText.TrimEnd('.'), Dock = DockStyle.Right, AutoSize = true };
            lButton.Click += (s, e) => aAction();
            Controls.Add(lButton);
        }

        /// <summary>The groups; setting them (from any thread) lists them and keeps the selected group when it is still there.</summary>
        public JobGroups Groups
        {
            get { return FGroups; }
            set
            {
                if (InvokeRequired)
                {
                    Invoke(new Action(() => Groups = value));
                    return;
                }
                FGroups = value;
                ShowGroups(lkpGroupList.EditValue as string);
            }
        }

        public void AddGroups(JobGroups aGroups)
        {
            if (InvokeRequired)
            {
                Invoke(new Action(() => AddGroups(aGroups)));
                return;
            }
            if (FGroups == null)
                FGroups = new JobGroups();
            FGroups.LoadFromXML(aGroups.ToXML());
            ShowGroups(lkpGroupList.EditValue as string);
        }

        public IGroup SelectedGroup
        {
            get { return FindGroup(lkpGroupList.EditValue as string); }
        }

        private IGroup FindGroup(string aGroupID)
        {
            for (int i = 0; FGroups != null && i < FGroups.Count; i++)
                if (FGroups.GetGroup(i).GroupID == aGroupID)
                    return FGroups.GetGroup(i);
            return null;
        }

        /// <summary>Lists the groups and selects aGroupID, or else the first group.</summary>
        private void ShowGroups(string aGroupID)
        {
            DataTable lTable = new DataTable("Groups");
            lTable.Columns.Add("GroupID");
            lTable.Columns.Add("Display");
            for (int i = 0; FGroups != null && i < FGroups.Count; i++)
                lTable.Rows.Add(FGroups.GetGroup(i).GroupID, FGroups.GetGroup(i).GroupName + "   [" + FGroups.GetGroup(i).ConnectionProfile + "]");
            lkpGroupList.Properties.DataSource = lTable;
            if (FindGroup(aGroupID) == null)
                aGroupID = lTable.Rows.Count > 0 ? (string)lTable.Rows[0]["GroupID"] : null;
            lkpGroupList.EditValue = aGroupID;
        }

        private void AddGroup()
        {
            string lName = "", lProfile = null;
            if (!TGroupDialog.Ask(this, "Add a group", true, true, ref lName, ref lProfile))
                return;
            object lResult = null;
            if (OnAddGroup != null && OnAddGroup(new JobGroup { GroupName = lName, ConnectionProfile = lProfile }, ref lResult) && lResult is JobGroup)
            {
                AddGroups(new JobGroups(((JobGroup)lResult).ToXML()));
                if (OnCheckAllowChangeGroup == null || OnCheckAllowChangeGroup())
                    ShowGroups(((JobGroup)lResult).GroupID);
            }
        }

        private void RenameGroup()
        {
            JobGroup lGroup = (JobGroup)SelectedGroup;
            string lName = lGroup == null ? null : lGroup.GroupName, lProfile = lGroup == null ? null : lGroup.ConnectionProfile;
            if (lGroup == null || !TGroupDialog.Ask(this, "Rename the group", true, false, ref lName, ref lProfile))
                return;
            JobGroup lChange = (JobGroup)lGroup.CloneWithoutJobs();
            lChange.GroupName = lName;
            lChange.ConnectionProfile = null;
            object lResult = null;
            if (OnModifyGroup != null && OnModifyGroup(lChange, ref lResult))
            {
                lGroup.GroupName = lName;
                ShowGroups(lGroup.GroupID);
            }
        }

        private void ChangeConnection()
        {
            JobGroup lGroup = (JobGroup)SelectedGroup;
            string lName = lGroup == null ? null : lGroup.GroupName, lProfile = lGroup == null ? null : lGroup.ConnectionProfile;
            if (lGroup == null || !TGroupDialog.Ask(this, "Change the connection of " + lGroup.GroupName, false, true, ref lName, ref lProfile))
                return;
            JobGroup lChange = (JobGroup)lGroup.CloneWithoutJobs();
            lChange.ConnectionProfile = lProfile;
            object lResult = null;
            if (OnModifyGroup != null && OnModifyGroup(lChange, ref lResult))
            {
                lGroup.ConnectionProfile = lProfile;
                ShowGroups(lGroup.GroupID);
            }
        }

        private void DeleteGroup()
        {
            IGroup lGroup = SelectedGroup;
            if (lGroup == null || ShowMessage.Question("Delete the group \"" + lGroup.GroupName + "\" and its jobs?", MessageBoxButtons.YesNo) != DialogResult.Yes)
                return;
            object lResult = null;
            if (OnDeleteGroup != null && OnDeleteGroup(lGroup, ref lResult))
            {
                JobGroups lGroups = new JobGroups();
                for (int i = 0; i < FGroups.Count; i++)
                    if (FGroups.GetGroup(i) != lGroup)
                        lGroups.LoadFromXML(((JobGroup)FGroups.GetGroup(i)).ToXML());
                FGroups = lGroups;
                ShowGroups(null);
            }
        }

        public void initHelp(HelpTopics aTopic)
        {
            FHelp.HelpNamespace = TOracleCommon.GetOracleHelpFile();
            THelpFile.AssignHelpTopicCascade(FHelp, this, aTopic);
        }

        /// <summary>Asks for a group's name, its connection profile or both.</summary>
        private class TGroupDialog : Form
        {
            private readonly TextBox txtName = new TextBox { Name = "txtName" };
            private readonly ComboBox cboProfile = new ComboBox { Name = "cboProfile", DropDownStyle = ComboBoxStyle.DropDownList };

            /// <summary>False when the user cancels.</summary>
            public static bool Ask(IWin32Window aOwner, string aTitle, bool aAskName, bool aAskProfile, ref string aName, ref string aProfile)
            {
                using (TGroupDialog lDialog = new TGroupDialog(aTitle, aAskName, aAskProfile))
                {
                    lDialog.txtName.Text = aName;
                    lDialog.cboProfile.SelectedItem = aProfile;
                    if (lDialog.ShowDialog(aOwner) != DialogResult.OK)
                        return false;
                    aName = lDialog.txtName.Text.Trim();
                    aProfile = (string)lDialog.cboProfile.SelectedItem;
                    return true;
                }
            }

            private TGroupDialog(string aTitle, bool aAskName, bool aAskProfile)
            {
                Text = aTitle;
                FormBorderStyle = FormBorderStyle.FixedDialog;
                StartPosition = FormStartPosition.CenterParent;
                MinimizeBox = MaximizeBox = ShowInTaskbar = false;
                ClientSize = new Size(340, 110);
                cboProfile.Items.AddRange(TConnectionManager.GetProfileNames().ToArray());
                Controls.Add(new Label { Text = "Name:", Left = 12, Top = 15, AutoSize = true, Enabled = aAskName });
                txtName.SetBounds(110, 12, 218, 21);
                txtName.Enabled = aAskName;
                Controls.Add(new Label { Text = "Connection:", Left = 12, Top = 45, AutoSize = true, Enabled = aAskProfile });
                cboProfile.SetBounds(110, 42, 218, 21);
                cboProfile.Enabled = aAskProfile;
                Button btnOK = new Button { Text = "OK", Name = "btnOK", DialogResult = DialogResult.OK, Left = 172, Top = 76 };
                Button btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Left = 253, Top = 76 };
                EventHandler lCheck = (s, e) => btnOK.Enabled = (!aAskName || txtName.Text.Trim() != "") && (!aAskProfile || cboProfile.SelectedItem != null);
                txtName.TextChanged += lCheck;
                cboProfile.SelectedIndexChanged += lCheck;
                Shown += lCheck;
                Controls.AddRange(new Control[] { txtName, cboProfile, btnOK, btnCancel });
                AcceptButton = btnOK;
                CancelButton = btnCancel;
            }
        }
    }
}
