// Stand-in for the program's framework (Quest.Tuning.Oracle.Common): the dialog that asks, before SQL goes to
// another module, for the container (pluggable database) the SQL ran in, the connection profile and the schema
// to use there.
using System.Collections.Generic;
using System.Windows.Forms;
using Quest.Tuning.Common.Business;
using Quest.Tuning.Oracle.ConnectionPoolWrapper;

namespace Quest.Tuning.Oracle.Common
{
    public class frmGetContainerConnectionSchema : Form
    {
        private readonly Dictionary<string, List<string>> FSchemas;
        private readonly ComboBox cboContainer = new ComboBox();
        private readonly ComboBox cboConnection = new ComboBox();
        private readonly ComboBox cboSchema = new ComboBox();

        /// <summary>
        /// aContainers: container ID to name; aSchemas: container ID to the schemas its SQL was parsed in.
        /// The container can be chosen only when the SQL comes from several (aHasDiffContainer).
        /// </summary>
        public frmGetContainerConnectionSchema(bool aHasDiffContainer, string aConID, string aDBUName, string aConn,
            Dictionary<string, string> aContainers, Dictionary<string, List<string>> aSchemas, TMessageLocation aSource, TMessageLocation aTarget)
        {
            FSchemas = aSchemas;
            Text = "Send to " + aTarget + " - " + aDBUName;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            ClientSize = new System.Drawing.Size(360, 150);

            foreach (KeyValuePair<string, string> lContainer in aContainers)
                cboContainer.Items.Add(new KeyValuePair<string, string>(lContainer.Key, lContainer.Value + " (" + lContainer.Key + ")"));
            cboContainer.DisplayMember = "Value";
            cboContainer.Enabled = aHasDiffContainer;
            cboConnection.Items.AddRange(TConnectionManager.GetProfileNames().ToArray());
            cboConnection.SelectedItem = aConn;
            cboSchema.DropDownStyle = cboContainer.DropDownStyle = cboConnection.DropDownStyle = ComboBoxStyle.DropDownList;
            cboContainer.SelectedIndexChanged += (s, e) => FillSchemas();
            foreach (KeyValuePair<string, string> lItem in cboContainer.Items)
                if (lItem.Key == aConID)
                    cboContainer.SelectedItem = lItem;
            if (cboContainer.SelectedIndex < 0)
                FillSchemas();

            string[] lLabels = { "Container:", "Connection:", "Schema:" };
            ComboBox[] lCombos = { cboContainer, cboConnection, cboSchema };
            for (int i = 0; i < lCombos.Length; i++)
            {
                Controls.Add(new Label { Text = lLabels[i], Left = 12, Top = 15 + i * 30, AutoSize = true });
                lCombos[i].SetBounds(100, 12 + i * 30, 248, 21);
                Controls.Add(lCombos[i]);
            }
            Button btnOK = new Button { Text = "OK", DialogResult = DialogResult.OK, Left = 192, Top = 115 };
            Button btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Left = 273, Top = 115 };
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }

        /// <summary>The schemas of the chosen container, or of all containers when none is chosen.</summary>
        private void FillSchemas()
        {
            cboSchema.Items.Clear();
            foreach (KeyValuePair<string, List<string>> lSchemas in FSchemas)
                if (SelectedContainer == null || lSchemas.Key == SelectedContainer)
                    foreach (string lSchema in lSchemas.Value)
                        if (lSchema != null && !cboSchema.Items.Contains(lSchema))
                            cboSchema.Items.Add(lSchema);
            if (cboSchema.Items.Count > 0)
                cboSchema.SelectedIndex = 0;
        }

        public string SelectedConProfile
        {
            get { return (string)cboConnection.SelectedItem; }
        }

        public string SelectedSchema
        {
            get { return (string)cboSchema.SelectedItem; }
        }

        public string SelectedContainer
        {
            get { return cboContainer.SelectedItem == null ? null : ((KeyValuePair<string, string>)cboContainer.SelectedItem).Key; }
        }
    }
}
