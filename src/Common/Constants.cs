/*
 * Holds app-wide settings as mutable static fields: device scale factors, per-platform paddings
 * and margins, the supported languages with their culture names, and the score rows. The padding
 * and margin fields call Utils.ToPlatform in their initializers, so each one is fixed for the
 * platform the first time this class is used. The integer values of both enums are used directly
 * as indexes and stored values elsewhere, so their member order carries meaning.
 */
namespace YatzyNote.Common
{
  public static class Constants
  {
    public static bool FreeVersion = false;

    #region Devices

    /// <summary>
    /// Utils.GetDeviceFactor returns one of these four values, and Utils.ToFactor multiplies font
    /// sizes by it. Phones always use 1.0, and tablets get the value for their platform.
    /// </summary>
    public static float PhoneFactor = 1.0f;
    public static float IosTabletFactor = 1.6f;
    public static float AndroidTabletFactor = 1.3f;
    public static float WindowsTabletFactor = 1.6f;

    /// <summary>
    /// The ToPlatform arguments are in the order iOS, Android, UWP, so this bottom value is 15 on
    /// Android and 10 on the other two.
    /// </summary>
    public static int MinimumLeftPadding = Utils.ToPlatform(22, 22, 22);
    public static int MinimumRightPadding = Utils.ToPlatform(18, 20, 18);
    public static int MinimumTopPadding = Utils.ToPlatform(10, 10 ,10);
    public static int MinimumBottomPadding = Utils.ToPlatform(10, 15, 10);
    public static int GeneralBottomPadding = Utils.ToPlatform(0, 20, 0);

    public static int GeneralMarginPadding = 5;
    public static int MinimumRightLabelPadding = 5;

    public static int NavigationBarHeight = 35;
    public static int NavigationBarLeftMargin = Utils.ToPlatform(0, 0, 0);
    public static int NavigationBarTopMargin = Utils.ToPlatform(5, 5, 5);
    public static int NavigationBarRightMargin = Utils.ToPlatform(0, 0, 0);
    public static int NavigationBarBottomMargin = Utils.ToPlatform(0, 0, 0);

    public static int PlayerLabelLeftMargin = Utils.ToPlatform(0, 0, 0);
    public static int PlayerLabelTopMargin = Utils.ToPlatform(5, 5, 5);
    public static int PlayerLabelRightMargin = Utils.ToPlatform(0, 0, 0);
    public static int PlayerLabelBottomMargin = Utils.ToPlatform(5, 5, 5);

    #endregion

    #region Languages

    public enum Language
    {
      Swedish,
      German,
      Danish,
      Norwegian,
      English,
      /// <summary>
      /// NumberOfLanguages is not a language. It is a count sentinel that follows the last real
      /// member.
      /// </summary>
      NumberOfLanguages
    }

    /// <summary>
    /// GetLanguageFromCulture compares against these names by substring, and SetCulture builds
    /// CultureInfo objects from them. English has no entry because it uses the invariant culture.
    /// </summary>
    public static string CultureNameSwedish = "sv-SE";
    public static string CultureNameGerman = "de-DE";
    public static string CultureNameDanish = "da-DK";
    public static string CultureNameNorwegian = "nb-NO";

    #endregion

    #region ScoreTypes

    /// <summary>
    /// Each member's integer value is its row index. Ones through Sixes are 0 to 5, so (int)type +
    /// 1 gives the die face. NumberOfScoreType equals 19, the row count that LongestLabelSize loops
    /// over.
    /// </summary>
    public enum ScoreType
    {
      Ones,
      Twos,
      Threes,
      Fours,
      Fives,
      Sixes,
      Sum,
      Bouns,
      OnePar,
      TwoPar,
      ThreeInRow,
      FourInRow,
      SmallLadder,
      BigLadder,
      FullHouse,
      Chance,
      Yatzy,
      TotalSum,
      Place,
      NumberOfScoreType,
    }

    #endregion
  }
}
