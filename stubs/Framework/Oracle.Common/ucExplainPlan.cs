// Stand-in for the program's framework (Quest.Tuning.Oracle.Common): the execution plan view. Above, the plan's
// steps as a tree (<ExplainPlan> with a <PlanElement> per step, nested or joined by parent_id; a step with an
// error_h attribute shows that message instead); below, the DBMS_XPLAN text, or a message when there is none.
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Quest.Tuning.Common;

namespace Quest.Tuning.Oracle.Common
{
    public delegate void TPlanTopicEventHandler(int aTopicId);

    public class ucExplainPlan : UserControl
    {
        private readonly SplitContainer FSplit = new SplitContainer();
        private readonly TreeView FTree = new TreeView();
        private readonly TextBox FText = new TextBox();
        private string FXml;
        private string FActualDBMSXPlan;

        /// <summary>F1 on a step: the help of the plan view.</summary>
        public event TPlanTopicEventHandler ShowPlanHelp;
        /// <summary>Double click on a step: the help of its operation (the step's id).</summary>
        public event TPlanTopicEventHandler ShowPlanStep;

        public ucExplainPlan()
        {
            FSplit.Dock = DockStyle.Fill;
            FSplit.Orientation = Orientation.Horizontal;
            FTree.Dock = DockStyle.Fill;
            FTree.HideSelection = false;
            FTree.NodeMouseDoubleClick += (s, e) => RaiseTopic(ShowPlanStep, e.Node);
            FTree.KeyDown += (s, e) => { if (e.KeyCode == Keys.F1) RaiseTopic(ShowPlanHelp, FTree.SelectedNode); };
            FText.Dock = DockStyle.Fill;
            FText.Multiline = true;
            FText.ReadOnly = true;
            FText.WordWrap = false;
            FText.ScrollBars = ScrollBars.Both;
            FText.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericMonospace, 9f);
            FSplit.Panel1.Controls.Add(FTree);
            FSplit.Panel2.Controls.Add(FText);
            Controls.Add(FSplit);
        }

        /// <summary>The plan as XML; setting it shows its steps.</summary>
        public string Xml
        {
            get { return FXml; }
            set
            {
                FXml = value;
                FTree.BeginUpdate();
                FTree.Nodes.Clear();
                if (!string.IsNullOrEmpty(value))
                {
                    XmlDocument lDocument = new XmlDocument();
                    lDocument.LoadXml(value);
                    foreach (XmlElement lStep in lDocument.GetElementsByTagName("PlanElement"))
                    {
                        TreeNode lNode = new TreeNode(StepText(lStep));
                        lNode.Name = lStep.GetAttribute("id");
                        lNode.Tag = lNode.Name;
                        string lParentID = ParentID(lStep);
                        TreeNode[] lParent = lParentID == "" ? new TreeNode[0] : FTree.Nodes.Find(lParentID, true);
                        (lParent.Length > 0 ? lParent[0].Nodes : FTree.Nodes).Add(lNode);
                    }
                    FTree.ExpandAll();
                }
                FTree.EndUpdate();
            }
        }

        private static string ParentID(XmlElement aStep)
        {
            XmlElement lOuter = aStep.ParentNode as XmlElement;
            if (lOuter != null && lOuter.Name == "PlanElement")
                return lOuter.GetAttribute("id");
            return aStep.GetAttribute("parent_id");
        }

        /// <summary>"OPERATION OPTIONS OWNER.OBJECT  (cost=.., rows=..)", or the step's message.</summary>
        private static string StepText(XmlElement aStep)
        {
            if (aStep.HasAttribute("error_h"))
                return aStep.GetAttribute("error_h");
            StringBuilder lText = new StringBuilder();
            foreach (string lName in new[] { "operation", "options" })
                lText.Append(aStep.GetAttribute(lName)).Append(' ');
            if (aStep.HasAttribute("object_name"))
                lText.Append(aStep.HasAttribute("object_owner") ? aStep.GetAttribute("object_owner") + "." : "").Append(aStep.GetAttribute("object_name"));
            string lFigures = "";
            foreach (string lName in new[] { "cost", "cardinality", "bytes" })
                if (aStep.GetAttribute(lName) != "")
                    lFigures += (lFigures == "" ? "" : ", ") + lName + "=" + aStep.GetAttribute(lName);
            return lText.ToString().Trim() + (lFigures == "" ? "" : "  (" + lFigures + ")");
        }

        private void RaiseTopic(TPlanTopicEventHandler aEvent, TreeNode aNode)
        {
            int lTopic;
            if (aEvent != null && aNode != null && int.TryParse((string)aNode.Tag, out lTopic))
                aEvent(lTopic);
        }

        /// <summary>The DBMS_XPLAN output, as the <Plan> element that carries it (a line per child element) or as text.</summary>
        public string ActualDBMSXPlan
        {
            get { return FActualDBMSXPlan; }
            set
            {
                FActualDBMSXPlan = value;
                RefreshPlanPanel();
            }
        }

        /// <summary>Shown in place of the DBMS_XPLAN text when there is none.</summary>
        public string CustomNoDBMSXPlanMsg { get; set; }

        public void RefreshPlanPanel()
        {
            FText.Text = string.IsNullOrEmpty(FActualDBMSXPlan) ? CustomNoDBMSXPlanMsg : PlanText(FActualDBMSXPlan);
        }

        private static string PlanText(string aPlan)
        {
            if (!aPlan.TrimStart().StartsWith("<"))
                return aPlan;
            XmlDocument lDocument = new XmlDocument();
            lDocument.LoadXml(aPlan);
            StringBuilder lText = new StringBuilder();
            foreach (XmlNode lLine in lDocument.DocumentElement.ChildNodes)
                lText.Append(lLine.InnerText).Append(lLine is XmlElement ? Environment.NewLine : "");
            return lText.ToString();
        }

        public void Clear()
        {
            Xml = null;
        }

        public void ClearDBMSXPlan()
        {
            CustomNoDBMSXPlanMsg = null;
            ActualDBMSXPlan = null;
        }

        /// <summary>The user's share of the height for the plan tree, kept in aFileName of the settings folder.</summary>
        public void LoadPlanUserPreference(string aFileName)
        {
            string lPath = Path.Combine(TStandInSettings.Folder, aFileName);
            if (File.Exists(lPath))
            {
                XmlDocument lDocument = new XmlDocument();
                lDocument.Load(lPath);
                FSplit.SplitterDistance = int.Parse(lDocument.DocumentElement.GetAttribute("SplitterDistance"));
            }
        }

        public void SavePlanUserPreference(string aFileName, object aValue)
        {
            XmlDocument lDocument = new XmlDocument();
            lDocument.AppendChild(lDocument.CreateElement("PlanPreference")).Attributes.Append(lDocument.CreateAttribute("SplitterDistance")).Value = FSplit.SplitterDistance.ToString();
            lDocument.Save(Path.Combine(TStandInSettings.Folder, aFileName));
        }
    }
}
