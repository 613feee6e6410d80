// Stand-in for the program's framework (Quest.Tuning.Common): the forms in which a report shows an execution
// plan (a drawn tree, plain or in colour; an indented text; the DBMS_XPLAN text), made from the plan XML
// (<ExplainPlan> with one <PlanElement> a step, nested, or carrying a depth or a parent_id, with the step's
// V$SQL_PLAN columns as attributes) and the DBMS_XPLAN XML (<Plan> with one element a line).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Xml;
using DevExpress.XtraEditors;

namespace Quest.Tuning.Common
{
    public static class PlanImageArrayHelper
    {
        private const int cRowHeight = 18;
        private const int cRowsPerImage = 40;
        private const int cIndent = 16;

        private static readonly TPlanImageMode[] FModes =
        {
            TPlanImageMode.ExecutionFromDmPl, TPlanImageMode.ColorHTML, TPlanImageMode.Text, TPlanImageMode.DBMSXPlan,
            TPlanImageMode.DBMSXPlanVertical, TPlanImageMode.DBMSXPlanTransposed, TPlanImageMode.DBMSXPlanHorizontal,
            TPlanImageMode.DBMSXPlanStatistic, TPlanImageMode.DBMSXPlanOptimizeResult
        };

        private static readonly string[] FModeTexts =
        {
            "Plan tree", "Plan tree in colour", "Plan as text", "DBMS_XPLAN",
            "DBMS_XPLAN (vertical)", "DBMS_XPLAN (transposed)", "DBMS_XPLAN (horizontal)",
            "DBMS_XPLAN with statistics", "DBMS_XPLAN with optimization result"
        };

        /// <summary>One step of a plan.</summary>
        private class TPlanStep
        {
            public int Depth;
            public string Id, Operation, Object, Cost, Rows, Bytes, Access, Filter, Error;
        }

        public static void FillImageModes(ComboBoxEdit aCombo)
        {
            aCombo.Properties.Items.Clear();
            foreach (string lText in FModeTexts)
                aCombo.Properties.Items.Add(lText);
        }

        public static string SetImageModeDisplayText(TPlanImageMode aMode)
        {
            return FModeTexts[Array.IndexOf(FModes, aMode)];
        }

        /// <summary>The mode shown by aText; the plain tree for a text that names none.</summary>
        public static TPlanImageMode GetImageMode(string aText)
        {
            int lIndex = Array.IndexOf(FModeTexts, aText);
            return lIndex < 0 ? TPlanImageMode.ExecutionFromDmPl : FModes[lIndex];
        }

        /// <summary>One line a step, indented by aIndent spaces a level.</summary>
        public static string GetTextPlan(string aPlanXML, Font aFont, int aIndent, string aLanguage)
        {
            StringBuilder lText = new StringBuilder();
            foreach (TPlanStep lStep in ReadPlan(aPlanXML))
            {
                if (lStep.Operation == null)
                    continue;
                lText.Append(new string(' ', lStep.Depth * aIndent)).Append(StepText(lStep));
                string lFigures = Figures(lStep);
                if (lFigures != "")
                    lText.Append("   (").Append(lFigures).Append(")");
                lText.AppendLine();
            }
            return lText.ToString();
        }

        /// <summary>The lines of the DBMS_XPLAN output, as the database wrote them (every DBMS_XPLAN form).</summary>
        public static string GetDBMSXPlanText(TPlanImageMode aMode, string aDBMSXPlan, Font aFont, string aLanguage)
        {
            if (string.IsNullOrEmpty(aDBMSXPlan))
                return string.Empty;
            XmlDocument lDoc = new XmlDocument();
            try
            {
                lDoc.LoadXml(aDBMSXPlan);
            }
            catch (XmlException)
            {
                return aDBMSXPlan;
            }
            StringBuilder lText = new StringBuilder();
            foreach (XmlNode lLine in lDoc.DocumentElement.ChildNodes)
                lText.AppendLine(lLine.InnerText);
            return lText.ToString();
        }

        /// <summary>The plan drawn as a tree, aWidth wide (1/100 inch, the images' resolution), cut into
        /// images of at most cRowsPerImage steps so that they go onto pages; an empty array for no plan.</summary>
        public static Image[] GetPlanImageArray(int aWidth, string aPlanXML, bool aColor, string aLanguage)
        {
            List<TPlanStep> lSteps = ReadPlan(aPlanXML).FindAll(s => s.Operation != null);
            List<Image> lImages = new List<Image>();
            int lWidth = Math.Max(aWidth, 200);
            int lFiguresLeft = lWidth - 210;
            using (Font lFont = new Font(FontFamily.GenericSansSerif, 7.5f))
            using (Font lBold = new Font(lFont, FontStyle.Bold))
                for (int lFirst = 0; lFirst < lSteps.Count; lFirst += cRowsPerImage)
                {
                    int lCount = Math.Min(cRowsPerImage, lSteps.Count - lFirst);
                    Bitmap lImage = new Bitmap(lWidth, (lFirst == 0 ? lCount + 1 : lCount) * cRowHeight + 2);
                    lImage.SetResolution(100, 100);
                    using (Graphics lGraphics = Graphics.FromImage(lImage))
                    {
                        lGraphics.Clear(Color.White);
                        int lY = 0;
                        if (lFirst == 0)
                        {
                            lGraphics.DrawString("Operation", lBold, Brushes.Black, 2, lY + 2);
                            lGraphics.DrawString("Cost", lBold, Brushes.Black, lFiguresLeft, lY + 2);
                            lGraphics.DrawString("Rows", lBold, Brushes.Black, lFiguresLeft + 70, lY + 2);
                            lGraphics.DrawString("Bytes", lBold, Brushes.Black, lFiguresLeft + 140, lY + 2);
                            lGraphics.DrawLine(Pens.Gray, 0, cRowHeight - 1, lWidth, cRowHeight - 1);
                            lY += cRowHeight;
                        }
                        for (int i = lFirst; i < lFirst + lCount; i++, lY += cRowHeight)
                        {
                            TPlanStep lStep = lSteps[i];
                            int lX = 4 + lStep.Depth * cIndent;
                            // A line from the parent's box down to this step's box.
                            if (lStep.Depth > 0)
                            {
                                int lParentX = 4 + (lStep.Depth - 1) * cIndent + 5;
                                lGraphics.DrawLine(Pens.Gray, lParentX, lY - cRowHeight / 2, lParentX, lY + cRowHeight / 2);
                                lGraphics.DrawLine(Pens.Gray, lParentX, lY + cRowHeight / 2, lX, lY + cRowHeight / 2);
                            }
                            Rectangle lBox = new Rectangle(lX, lY + 4, 10, 10);
                            using (Brush lBrush = new SolidBrush(aColor ? StepColor(lStep) : Color.LightGray))
                                lGraphics.FillRectangle(lBrush, lBox);
                            lGraphics.DrawRectangle(Pens.Black, lBox);
                            lGraphics.DrawString(StepText(lStep), lFont, Brushes.Black, new RectangleF(lX + 14, lY + 2, Math.Max(10, lFiguresLeft - lX - 18), cRowHeight));
                            lGraphics.DrawString(lStep.Cost, lFont, Brushes.Black, lFiguresLeft, lY + 2);
                            lGraphics.DrawString(lStep.Rows, lFont, Brushes.Black, lFiguresLeft + 70, lY + 2);
                            lGraphics.DrawString(lStep.Bytes, lFont, Brushes.Black, lFiguresLeft + 140, lY + 2);
                        }
                    }
                    lImages.Add(lImage);
                }
            return lImages.ToArray();
        }

        /// <summary>The predicates of the steps and the plan's error, one line each; empty when there are none.</summary>
        public static string GetPlanNotes(string aPlanXML, string aLanguage)
        {
            StringBuilder lNotes = new StringBuilder();
            foreach (TPlanStep lStep in ReadPlan(aPlanXML))
            {
                if (!string.IsNullOrEmpty(lStep.Access))
                    lNotes.AppendLine(string.Format("{0} - access({1})", lStep.Id, lStep.Access));
                if (!string.IsNullOrEmpty(lStep.Filter))
                    lNotes.AppendLine(string.Format("{0} - filter({1})", lStep.Id, lStep.Filter));
                if (!string.IsNullOrEmpty(lStep.Error))
                    lNotes.AppendLine(lStep.Error);
            }
            return lNotes.Length == 0 ? String.Empty : "Predicate Information:" + Environment.NewLine + lNotes.ToString();
        }

        private static List<TPlanStep> ReadPlan(string aPlanXML)
        {
            List<TPlanStep> lSteps = new List<TPlanStep>();
            if (string.IsNullOrEmpty(aPlanXML))
                return lSteps;
            XmlDocument lDoc = new XmlDocument();
            try
            {
                lDoc.LoadXml(aPlanXML);
            }
            catch (XmlException)
            {
                return lSteps;
            }
            foreach (XmlElement lElement in lDoc.GetElementsByTagName("PlanElement"))
            {
                TPlanStep lStep = new TPlanStep();
                lStep.Id = Attribute(lElement, "id");
                // The depth given, else one below the step it is nested in, else one below its parent_id.
                string lDepth = Attribute(lElement, "depth");
                TPlanStep lParentStep = lSteps.Find(s => s.Id != null && s.Id == Attribute(lElement, "parent_id"));
                if (lDepth == null || !int.TryParse(lDepth, out lStep.Depth))
                    if (lElement.ParentNode.Name == "PlanElement")
                        for (XmlNode lParent = lElement.ParentNode; lParent != null && lParent.Name == "PlanElement"; lParent = lParent.ParentNode)
                            lStep.Depth++;
                    else if (lParentStep != null)
                        lStep.Depth = lParentStep.Depth + 1;
                string lOperation = Attribute(lElement, "operation");
                if (lOperation != null)
                    lStep.Operation = (lOperation + " " + Attribute(lElement, "options")).Trim();
                string lOwner = Attribute(lElement, "object_owner");
                lStep.Object = Attribute(lElement, "object_name");
                if (!string.IsNullOrEmpty(lOwner) && !string.IsNullOrEmpty(lStep.Object))
                    lStep.Object = lOwner + "." + lStep.Object;
                lStep.Cost = Attribute(lElement, "cost");
                lStep.Rows = Attribute(lElement, "cardinality");
                lStep.Bytes = Attribute(lElement, "bytes");
                lStep.Access = Attribute(lElement, "access_predicates");
                lStep.Filter = Attribute(lElement, "filter_predicates");
                lStep.Error = Attribute(lElement, "error_h");
                lSteps.Add(lStep);
            }
            return lSteps;
        }

        /// <summary>The attribute's value whatever the case of its name; null when absent.</summary>
        private static string Attribute(XmlElement aElement, string aName)
        {
            foreach (XmlAttribute lAttribute in aElement.Attributes)
                if (string.Equals(lAttribute.Name, aName, StringComparison.OrdinalIgnoreCase))
                    return lAttribute.Value;
            return null;
        }

        private static string StepText(TPlanStep aStep)
        {
            return string.IsNullOrEmpty(aStep.Object) ? aStep.Operation : aStep.Operation + "  " + aStep.Object;
        }

        private static string Figures(TPlanStep aStep)
        {
            List<string> lFigures = new List<string>();
            if (!string.IsNullOrEmpty(aStep.Cost)) lFigures.Add("Cost=" + aStep.Cost);
            if (!string.IsNullOrEmpty(aStep.Rows)) lFigures.Add("Rows=" + aStep.Rows);
            if (!string.IsNullOrEmpty(aStep.Bytes)) lFigures.Add("Bytes=" + aStep.Bytes);
            return string.Join(" ", lFigures);
        }

        /// <summary>Full scans red, index steps green, joins blue, the rest yellow.</summary>
        private static Color StepColor(TPlanStep aStep)
        {
            if (aStep.Operation.Contains("FULL"))
                return Color.IndianRed;
            if (aStep.Operation.StartsWith("INDEX") || aStep.Operation.Contains("ROWID"))
                return Color.MediumSeaGreen;
            if (aStep.Operation.Contains("JOIN") || aStep.Operation.Contains("NESTED LOOPS"))
                return Color.SteelBlue;
            return Color.Khaki;
        }
    }
}
