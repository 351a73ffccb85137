/*
 * Holds shared image sources for toolbar icons, dice faces and language flags, and maps game
 * values onto them. GetLanguageImage picks a flag, Int2Dice and ScoreType2Dice pick a single die
 * face, and ImageList builds on these two to lay out the dice that illustrate a scorecard row.
 * Unknown inputs give null rather than throwing, so callers must check for null.
 */
using System.Collections.Generic;
using Xamarin.Forms;

namespace YatzyNote.Common
{
    public static class Images
    {
        /// <summary>
        /// Each image comes from Utils.ToPlatform with the same file name twice and an empty string
        /// third, and is created once when the class is first used and then shared by every caller.
        /// </summary>
        public static ImageSource WhitePaper = Utils.ToPlatform("white_paper.png", "white_paper.png", "");
        public static ImageSource Eraser = Utils.ToPlatform("eraser.png", "eraser.png", "");
        public static ImageSource Plus = Utils.ToPlatform("plus.png", "plus.png", "");
        public static ImageSource Settings = Utils.ToPlatform("settings.png", "settings.png", "");
        public static ImageSource ArrowUp = Utils.ToPlatform("arrow_up.png", "arrow_up.png", "");
        public static ImageSource ArrowDown = Utils.ToPlatform("arrow_down.png", "arrow_down.png", "");

        public static ImageSource Dice1 = Utils.ToPlatform("dice_1.png", "dice_1.png", "");
        public static ImageSource Dice2 = Utils.ToPlatform("dice_2.png", "dice_2.png", "");
        public static ImageSource Dice3 = Utils.ToPlatform("dice_3.png", "dice_3.png", "");
        public static ImageSource Dice4 = Utils.ToPlatform("dice_4.png", "dice_4.png", "");
        public static ImageSource Dice5 = Utils.ToPlatform("dice_5.png", "dice_5.png", "");
        public static ImageSource Dice6 = Utils.ToPlatform("dice_6.png", "dice_6.png", "");

        public static ImageSource FlagDenmark = Utils.ToPlatform("flag_denmark.png", "flag_denmark.png", "");
        public static ImageSource FlagEnglish = Utils.ToPlatform("flag_english.png", "flag_english.png", "");
        public static ImageSource FlagGermany = Utils.ToPlatform("flag_germany.png", "flag_germany.png", "");
        public static ImageSource FlagNorway = Utils.ToPlatform("flag_norway.png", "flag_norway.png", "");
        public static ImageSource FlagSweden = Utils.ToPlatform("flag_sweden.png", "flag_sweden.png", "");

        public static ImageSource GetLanguageImage(Constants.Language language)
        {
            switch (language)
            {
                case Constants.Language.Swedish: return FlagSweden;
                case Constants.Language.German: return FlagGermany;
                case Constants.Language.Danish: return FlagDenmark;
                case Constants.Language.Norwegian: return FlagNorway;
                case Constants.Language.English: return FlagEnglish;
                // Any language not listed, including a newly added enum member, gets no flag.
                default: return null;
            }
        }

        /// <summary>
        /// Maps a face value 1 to 6 onto its die image; 0, 7 or negative numbers give null.
        /// </summary>
        public static ImageSource Int2Dice(int number)
        {
            switch (number)
            {
                case 1: return Dice1;
                case 2: return Dice2;
                case 3: return Dice3;
                case 4: return Dice4;
                case 5: return Dice5;
                case 6: return Dice6;
                default: return null;
            }
        }

        /// <summary>
        /// Only the six upper-section rows have a single matching face; every other score type
        /// gives null.
        /// </summary>
        public static ImageSource ScoreType2Dice(Constants.ScoreType type)
        {
            switch (type)
            {
                case Constants.ScoreType.Ones: return Dice1;
                case Constants.ScoreType.Twos: return Dice2;
                case Constants.ScoreType.Threes: return Dice3;
                case Constants.ScoreType.Fours: return Dice4;
                case Constants.ScoreType.Fives: return Dice5;
                case Constants.ScoreType.Sixes: return Dice6;
                default: return null;
            }
        }

        /// <summary>
        /// Returns the dice pictures for one row, where optionValue says which face or how many
        /// dice; for example Threes with 2 gives [Dice3, Dice3] and FourInRow with 5 gives four
        /// Dice5 images.
        /// </summary>
        public static List<ImageSource> ImageList(Constants.ScoreType scoreType, int optionValue = 0)
        {
            List<ImageSource> result = null;
            switch (scoreType)
            {
                case Constants.ScoreType.Ones:
                case Constants.ScoreType.Twos:
                case Constants.ScoreType.Threes:
                case Constants.ScoreType.Fours:
                case Constants.ScoreType.Fives:
                case Constants.ScoreType.Sixes:
                    // Here optionValue is a count of dice, limited to 1 to 5, and the face is
                    // fixed by the row itself.
                    if (optionValue < 1 || optionValue > 5)
                        return null;
                    result = new List<ImageSource>();
                    for (int i = 0; i < optionValue; i++)
                    {
                        result.Add(ScoreType2Dice(scoreType));
                    }
                    break;
                case Constants.ScoreType.OnePar:
                    // From here on optionValue is a face value, so its allowed range is 1 to 6.
                    if (optionValue < 1 || optionValue > 6)
                        return null;
                    result = new List<ImageSource>();
                    result.Add(Int2Dice(optionValue));
                    result.Add(Int2Dice(optionValue));
                    break;
                // TwoPar shares this branch, so it is shown with three copies of the same face,
                // like ThreeInRow.
                case Constants.ScoreType.TwoPar:
                case Constants.ScoreType.ThreeInRow:
                    if (optionValue < 1 || optionValue > 6)
                        return null;
                    result = new List<ImageSource>();
                    for (int i = 0; i < 3; i++)
                    {
                        result.Add(Int2Dice(optionValue));
                    }
                    break;
                case Constants.ScoreType.FourInRow:
                    if (optionValue < 1 || optionValue > 6)
                        return null;
                    result = new List<ImageSource>();
                    for (int i = 0; i < 4; i++)
                    {
                        result.Add(Int2Dice(optionValue));
                    }
                    break;
                // The ladders ignore optionValue and always show their fixed run of five faces.
                case Constants.ScoreType.SmallLadder:
                    result = new List<ImageSource>()
                    {
                        Dice1, Dice2, Dice3, Dice4, Dice5
                    };
                    break;
                case Constants.ScoreType.BigLadder:
                    result = new List<ImageSource>()
                    {
                        Dice2, Dice3, Dice4, Dice5, Dice6
                    };
                    break;
                // Five identical faces; optionValue chooses which one.
                case Constants.ScoreType.Yatzy:
                    if (optionValue < 1 || optionValue > 6)
                        return null;
                    result = new List<ImageSource>();
                    for (int i = 0; i < 5; i++)
                    {
                        result.Add(Int2Dice(optionValue));
                    }
                    break;
            }
            // result is still null here only for score types that have no case above.
            return result;
        }
    }
}
