using System.Drawing;

namespace ExamFSFR.Properties
{
    // Картинки программы. Исходных рисунков нет: каждая - пустая заглушка.
    internal static class Resources
    {
        private static Bitmap Blank()
        {
            return new Bitmap(16, 16);
        }

        internal static Bitmap lnz8wuUGm { get { return Blank(); } }
        internal static Bitmap ThpWKIblZ { get { return Blank(); } }
        internal static Bitmap xHOdBj4gl { get { return Blank(); } }
        internal static Bitmap D4yDBO7DU { get { return Blank(); } }
        internal static Bitmap qYIRgAsAc { get { return Blank(); } }
        internal static Bitmap ApplicationStatisticIcon { get { return Blank(); } }
        internal static Bitmap DataRefreshIcon { get { return Blank(); } }
        internal static Bitmap xVULnCVUp { get { return Blank(); } }
    }
}
