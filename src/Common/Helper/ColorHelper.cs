using System.Drawing;

namespace Common.Helper
{
    public static class ColorHelper
    {
        /// <summary>
        /// The till stores a colour as the decimal number of its Windows colour value (red in the
        /// low byte): "#FF0000" gives "255", white gives "16777215".
        /// </summary>
        public static string GetColorPorRev(string color)
        {
            return ColorTranslator.ToWin32(ColorTranslator.FromHtml(color)).ToString();
        }
    }
}
