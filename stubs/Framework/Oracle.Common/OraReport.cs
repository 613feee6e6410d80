// Stand-in for the program's report base (Quest.Tuning.Oracle.Common): an XtraReport shown in the program's
// preview, printed in the culture of the program's language and telling its owner when it has been printed.
using System.Globalization;
using System.Threading;
using DevExpress.XtraReports.UI;

namespace Quest.Tuning.Oracle.Common
{
    public class OraReport : XtraReport
    {
        public delegate void TAfterPrintEventHandler();

        private readonly CultureInfo FSystemCurrentUICulture = Thread.CurrentThread.CurrentUICulture;

        /// <summary>Raised once the document has been built (the report's own AfterPrint).</summary>
        public event TAfterPrintEventHandler OnAfterPrint;

        public OraReport()
        {
            AfterPrint += (s, e) => { if (OnAfterPrint != null) OnAfterPrint(); };
        }

        /// <summary>The interface culture when the report was made.</summary>
        public CultureInfo SystemCurrentUICulture
        {
            get { return FSystemCurrentUICulture; }
        }

        /// <summary>The culture of the program's language (TParaComm.LanguageName, an English language
        /// name such as "English"); the interface culture when no culture has that name.</summary>
        public CultureInfo ReportCurrentUICulture
        {
            get
            {
                foreach (CultureInfo lCulture in CultureInfo.GetCultures(CultureTypes.NeutralCultures))
                    if (lCulture.EnglishName == TParaComm.Instance.LanguageName)
                        return lCulture;
                return FSystemCurrentUICulture;
            }
        }

        /// <summary>Builds the document and shows it in the print preview, from which it can be printed.</summary>
        public void ShowPreviewDialogCustom()
        {
            CreateDocument();
            ShowPreviewDialog();
        }
    }
}
