/*
 * Central palette for the app's pages, plus GetDiffColor, which turns a score difference into a
 * highlight colour: green above zero, red below, and transparent at zero or whenever
 * Properties.ShowDiff is off.
 */
using Xamarin.Forms;

namespace YatzyNote.Common
{
    public static class Colors
    {
        public static Color GetDiffColor(int diff)
        {
            // The setting is checked first, so with it off even a nonzero diff gets no colour.
            if (!Properties.ShowDiff)
                return Color.Transparent;

            if (diff > 0) 
                return DiffPositivColor;
            if (diff < 0)
                return DiffNegativColor;
            return Color.Transparent;
        }

        public static Color ScorecardBackgroundColor = Color.FromRgba(255, 255, 50, 140);
        public static Color ScoreboxBackgroundColorPassive = Color.FromRgb(200, 200, 200);
        public static Color ScoreboxBackgroundColorPassiveResult = Color.FromRgb(240, 240, 240);
        public static Color ScoreboxBackgroundColorActive = Color.FromRgb(255, 255, 50);
        public static Color ScoreboxBackgroundColorActiveResult = Color.FromRgb(255, 255, 200);
        /// <summary>
        /// Black whose alpha, out of 255, is whatever Utils.ToPlatform returns when given 180, 230
        /// and 180.
        /// </summary>
        public static Color KeyboardBackgroundColor = Color.FromRgba(0, 0, 0, Utils.ToPlatform(180, 230, 180));
        public static Color DiffPositivColor = Color.FromRgb(0, 150, 0);
        public static Color DiffNegativColor = Color.FromRgb(240, 0, 0);
        public static Color DiffNeutralColor = Color.FromRgb(0, 0, 0);
        public static Color nextButtonBackgroundColor = Color.FromRgb(0, 255, 0);
        public static Color backButtonBackgroundColor = Color.FromRgb(255, 0, 0);
        public static Color YatzyLabelTextColor = Color.FromRgb(0, 0, 0);
        public static Color YatzyLabelTextColorToneDown = Color.FromRgb(180, 180, 180);
    }
}
