// Stand-in for the program's framework (Quest.Tuning.Common): the user's layouts of dock windows, toolbars and grid
// views, kept as files in the settings folder; without a file, the default layout that the resources hold, if any.
using System;
using System.IO;
using System.Resources;
using System.Text;
using ActiproSoftware.UIStudio.Dock;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Grid;

namespace Quest.Tuning.Common
{
    public static class SaveLoadLayout
    {
        private static string FilePath(string aFileName)
        {
            return Path.Combine(TStandInSettings.Folder, aFileName);
        }

        /// <summary>The user's layout, else the resource named like the file, else null (the layout stays as designed).</summary>
        private static Stream OpenLayout(ResourceManager aResources, string aFileName)
        {
            if (File.Exists(FilePath(aFileName)))
                return File.OpenRead(FilePath(aFileName));
            try
            {
                string lDefault = aResources.GetString(Path.GetFileNameWithoutExtension(aFileName));
                return lDefault == null ? null : new MemoryStream(Encoding.UTF8.GetBytes(lDefault));
            }
            catch (MissingManifestResourceException)
            {
                return null;
            }
        }

        private static void Load(ResourceManager aResources, string aFileName, Action<Stream> aRestore)
        {
            using (Stream lLayout = OpenLayout(aResources, aFileName))
                if (lLayout != null)
                    aRestore(lLayout);
        }

        public static void LoadDockManager(ResourceManager aResources, DockManager aManager, string aFileName)
        {
            Load(aResources, aFileName, s => aManager.LoadToolWindowLayoutFromString(new StreamReader(s).ReadToEnd()));
        }

        public static void LoadBarManager(ResourceManager aResources, BarManager aManager, string aFileName)
        {
            Load(aResources, aFileName, aManager.RestoreLayoutFromStream);
        }

        public static void LoadGridView(ResourceManager aResources, GridView aView, string aFileName)
        {
            Load(aResources, aFileName, aView.RestoreLayoutFromStream);
        }

        public static void SaveDockManager(DockManager aManager, string aFileName)
        {
            aManager.SaveToolWindowLayoutToFile(FilePath(aFileName));
        }

        public static void SaveBarManager(BarManager aManager, string aFileName)
        {
            aManager.SaveLayoutToXml(FilePath(aFileName));
        }

        public static void SaveGridView(GridView aView, string aFileName)
        {
            aView.SaveLayoutToXml(FilePath(aFileName));
        }

        /// <summary>Forgets the user's layout of a look-up editor; true when there was one.</summary>
        public static bool DeleteLookUpEditLayoutInCommon(string aFileName)
        {
            if (!File.Exists(FilePath(aFileName)))
                return false;
            File.Delete(FilePath(aFileName));
            return true;
        }
    }
}
