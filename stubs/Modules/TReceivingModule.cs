// Stand-in for the program's other modules that receive work from the Inspector (the batch optimizer
// queue, the workflow that opens the SQL lab, the index and advisor modules): a controller registered
// at the module's TMessageLocation that keeps and shows in a window of its own what it was handed.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Quest.Tuning.Common;
using Quest.Tuning.Common.Business;

namespace Quest.Tuning.Modules
{
    public class TReceivingModule : TWinBaseController
    {
        private readonly string FTitle;
        private readonly SynchronizationContext FUIContext;
        private readonly List<string> FReceived = new List<string>();
        private Form FWindow;
        private TextBox FText;

        /// <summary>Made on the UI thread, the module shows what it receives there; elsewhere it only keeps it.</summary>
        public TReceivingModule(TMessageLocation aLocation, string aTitle)
            : base(aLocation, null, 0)
        {
            FTitle = aTitle;
            FUIContext = SynchronizationContext.Current;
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
            if (FUIContext != null)
                FUIContext.Post(s => Show(lReceived), null);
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
            }
            FText.AppendText(aReceived + Environment.NewLine);
            FWindow.Show();
            FWindow.BringToFront();
        }
    }
}
