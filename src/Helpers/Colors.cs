/*
 * Holds the app's fixed Xamarin.Forms colors and two palettes that the page cycles through by an
 * integer counter. The two getters reduce any counter with modulo, so a value that keeps
 * increasing walks round its palette and starts over.
 */
using Xamarin.Forms;

namespace WordADay.Helpers
{    
    public static class Colors
    {
        /// <summary>
        /// With eight hex digits the first pair is the alpha channel, so this color is fully
        /// transparent.
        /// </summary>
        public static readonly Color AndroidStatusBarColor = Color.FromHex("00000000");

        public static readonly Color BackgroundColor = Color.FromHex("9B6CAB");
        public static readonly Color WhiteColor = Color.White;

        public static readonly Color RedBackgroundColor = Color.FromHex("ff0000");
        public static readonly Color WhiteBackgroundColor = Color.FromHex("ffffff");
        public static readonly Color BlackBackgroundColor = Color.FromHex("000000");
        public static readonly Color CyanBackgroundColor = Color.FromHex("00ffff");
        public static readonly Color BlueBackgroundColor = Color.FromHex("0000ff");
        public static readonly Color GreenBackgroundColor = Color.FromHex("00ff00");
        public static readonly Color AnisBackgroundColor = Color.FromHex("d3ffce");
        public static readonly Color LighterGreenBackgroundColor = Color.FromHex("7fffd4");
        public static readonly Color MarineBackgroundColor = Color.FromHex("003366");
        public static readonly Color DarkBackgroundColor = Color.FromHex("333333");
        public static readonly Color BordeauBackgroundColor = Color.FromHex("8b0000");
        public static readonly Color LightGreenBackgroundColor = Color.FromHex("ccff00");

        public static readonly Color WhiteTextColor = Color.FromHex("ffffff");
        public static readonly Color BlackTextColor = Color.FromHex("000000");

        /// <summary>
        /// The order sets the cycle: index 0 is cyan, index 6 is marine, and after bordeaux at
        /// index 11 the modulo brings the counter back to cyan.
        /// </summary>
        public static readonly Color[] BackgroundMainColors =
        {
            CyanBackgroundColor,
            BlueBackgroundColor,
            AnisBackgroundColor,
            LighterGreenBackgroundColor,
            LightGreenBackgroundColor,
            GreenBackgroundColor,
            MarineBackgroundColor,
            DarkBackgroundColor,
            BlackBackgroundColor,
            WhiteBackgroundColor,
            RedBackgroundColor,
            BordeauBackgroundColor
        };
        public static readonly Color[] TextMainColors =
        {
            WhiteTextColor,
            BlackTextColor
        };

        /// <summary>
        /// val must not be negative, since C#'s % keeps the sign and the index would then throw;
        /// for example, val 13 gives 13 % 12 = 1, which is blue.
        /// </summary>
        public static Color GetAlternateBackgroundColor(int val)
        {
            return BackgroundMainColors[val%BackgroundMainColors.Length];
        }

        /// <summary>
        /// With two entries, even values give white and odd ones black, so val and val + 1 always
        /// give opposite colors.
        /// </summary>
        public static Color GetAlternateTextColor(int val)
        {
            return TextMainColors[val % TextMainColors.Length];
        }

    }
    
}
