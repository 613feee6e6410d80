// Stand-in for the program's other modules that receive work from the Inspector (the batch optimizer
// queue, the workflow that opens the SQL lab, the index and advisor modules): a controller registered
// at the module's TMessageLocation that keeps and shows in a window of its own what it was handed. Handed
// an Inspector job (the queue: a scan job with FromGroupID and FromJobID), its window can ask the
// Inspector to open that job, as the queue does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Quest.Tuning.Common;
using Quest.Tuning.Common.Business;
using Quest.Tuning.Oracle.Common;
using Quest.Tuning.Oracle.Queue;

namespace Quest.Tuning.Modules
{
    public class TReceivingModule : TWinBaseController
    {
        private readonly string FTitle;
        // A control of the UI thread the module was made on, to show there what it receives (Mono's
        // WindowsFormsSynchronizationContext posts to the first UI thread of the process, not to this one).
        private readonly Control FUIThread;
        private readonly List<string> FReceived = new List<string>();
        private Form FWindow;
        private TextBox FText;
        private Button FOpen;
        private WFSOpenJobInInsp? FJobToOpen;

        /// <summary>Made on the UI thread, the module shows what it receives there; elsewhere it only keeps it.</summary>
        public TReceivingModule(TMessageLocation aLocation, string aTitle)
            : base(aLocation, null, 0)
        {
            FTitle = aTitle;
            if (SynchronizationContext.Current != null)
            {
                FUIThread = new Control();
                FUIThread.CreateControl();
            }
        }

        /// <summary>What the module was handed, one text each: the command and the message's values.</summary>
        public List<string> Received
        {
            get { lock (FReceived) return new List<string>(FReceived); }
        }

        public override object ProcessControllerRequest(object aCommand, object aMessage)
        {
            StringBuilder lText = new StringBuilder();
            lText.AppendLine(aCommand.ToString());
            Describe(aMessage, "  ", lText);
            string lReceived = lText.ToString();
            lock (FReceived)
                FReceived.Add(lReceived);
            List<JobInfo> lJobs = aMessage as List<JobInfo>;
            if (lJobs != null && lJobs.Count > 0)
            {
                XmlDocument lScan = new XmlDocument();
                lScan.LoadXml(lJobs[0].ScanBuffer);
                XmlElement lJob = (XmlElement)lScan.SelectSingleNode("//ScanJob");
                FJobToOpen = new WFSOpenJobInInsp { GroupID = lJob.GetAttribute("FromGroupID"), JobID = lJob.GetAttribute("FromJobID") };
            }
            if (FUIThread != null)
                FUIThread.BeginInvoke(new Action(() => Show(lReceived)));
            return null;
        }

        private static void Describe(object aValue, string aIndent, StringBuilder aText)
        {
            if (aValue == null || aValue is string || aValue.GetType().IsPrimitive || aValue is Enum)
            {
                aText.AppendLine(aIndent + aValue);
                return;
            }
            if (aValue is IEnumerable)
            {
                foreach (object lItem in (IEnumerable)aValue)
                    Describe(lItem, aIndent, aText);
                return;
            }
            foreach (PropertyInfo lProperty in aValue.GetType().GetProperties())
                if (lProperty.GetIndexParameters().Length == 0)
                    aText.AppendLine(aIndent + lProperty.Name + ": " + lProperty.GetValue(aValue, null));
            foreach (FieldInfo lField in aValue.GetType().GetFields())
                aText.AppendLine(aIndent + lField.Name + ": " + lField.GetValue(aValue));
        }

        private void Show(string aReceived)
        {
            if (FWindow == null || FWindow.IsDisposed)
            {
                FWindow = new Form { Text = FTitle + " (stand-in)", Width = 640, Height = 400, ShowInTaskbar = false };
                FText = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, Dock = DockStyle.Fill, WordWrap = false };
                FWindow.Controls.Add(FText);
                FOpen = new Button { Text = "Open the job in Inspect SGA", Dock = DockStyle.Bottom };
                FOpen.Click += (s, e) => GetController(TMessageLocation.Inspector).ProcessControllerRequest(WorkflowControllerCommandType.WFSObtainJobIDAndSubmitSGAOptimization, FJobToOpen.Value);
                FWindow.Controls.Add(FOpen);
            }
            FOpen.Visible = FJobToOpen.HasValue;
            FText.AppendText(aReceived + Environment.NewLine);
            FWindow.Show();
            FWindow.BringToFront();
        }
    }
}
