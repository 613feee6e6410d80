// Stand-in for the program's framework (Quest.Tuning.Common): layouts kept in files. TEMPORARY (branch wiz): only
// what the add-job wizard calls, until branch ui's SaveLoadLayout is merged; then delete this file.
using System.IO;
using System.Resources;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace Quest.Tuning.Common
{
    public static class SaveLoadLayout
    {
        private static string LayoutFile(string aFileName)
        {
            return Path.Combine(TStandInSettings.Folder, aFileName);
        }

        /// <summary>The columns' order and widths as saved; the designed layout when no file was saved.</summary>
        public static void LoadGridView(ResourceManager aResources, GridView aView, string aFileName)
        {
            if (!File.Exists(LayoutFile(aFileName)))
                return;
            foreach (string lLine in File.ReadAllLines(LayoutFile(aFileName)))
            {
                string[] lParts = lLine.Split('\t');
                GridColumn lColumn = lParts.Length == 3 ? aView.Columns[lParts[0]] : null;
                if (lColumn == null)
                    continue;
                lColumn.VisibleIndex = int.Parse(lParts[1]);
                lColumn.Width = int.Parse(lParts[2]);
            }
        }

        public static void SaveGridView(GridView aView, string aFileName)
        {
            using (StreamWriter lWriter = new StreamWriter(LayoutFile(aFileName)))
                foreach (GridColumn lColumn in aView.Columns)
                    lWriter.WriteLine(lColumn.FieldName + "\t" + lColumn.VisibleIndex + "\t" + lColumn.Width);
        }

        public static bool DeleteLookUpEditLayoutInCommon(string aFileName)
        {
            if (!File.Exists(LayoutFile(aFileName)))
                return false;
            File.Delete(LayoutFile(aFileName));
            return true;
        }
    }
}
