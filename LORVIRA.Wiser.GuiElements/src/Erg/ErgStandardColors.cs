/*
 * Shares four read-only colors as static fields; the empty constructor is not needed to read them.
 */
using System.Drawing;

namespace LORVIRA.Wiser.GuiElements.Erg
{
	/// <summary>
	/// Summary description for ErgStandardColors.
	/// </summary>
	public class ErgStandardColors
	{
		public ErgStandardColors()
		{
            
		}

        /// <summary>
        /// FromArgb with three components sets alpha to 255, so this color is fully opaque.
        /// </summary>
        public static readonly Color YELLOW = Color.FromArgb(255, 255, 128);
        public static readonly Color BLUE = Color.LightSkyBlue;
        public static readonly Color ORANGE = Color.FromArgb(233, 141, 55);
        public static readonly Color GREEN = Color.DarkSeaGreen;
    }
}
