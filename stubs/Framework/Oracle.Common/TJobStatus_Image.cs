// Stand-in for the program's framework (Quest.Tuning.Oracle.Common): the small status icons of a job
// list, as PNG bytes.
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace Quest.Tuning.Oracle.Common
{
    public static class TJobStatus_Image
    {
        public enum StatusImageIdx
        {
            Completed_OK,
            Running,
            Scheduled,
            InspectStopped
        }

        private static readonly Color[] FColors = { Color.ForestGreen, Color.DodgerBlue, Color.Goldenrod, Color.Firebrick };

        /// <summary>A filled circle in the status's colour; null for an index that names no status.</summary>
        public static byte[] GetStatusImageByteArray(StatusImageIdx aIndex)
        {
            if (aIndex < StatusImageIdx.Completed_OK || aIndex > StatusImageIdx.InspectStopped)
                return null;
            using (Bitmap lImage = new Bitmap(16, 16))
            using (Graphics lGraphics = Graphics.FromImage(lImage))
            using (Brush lBrush = new SolidBrush(FColors[(int)aIndex]))
            using (MemoryStream lStream = new MemoryStream())
            {
                lGraphics.FillEllipse(lBrush, 2, 2, 12, 12);
                lImage.Save(lStream, ImageFormat.Png);
                return lStream.ToArray();
            }
        }
    }
}
