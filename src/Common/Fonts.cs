/*
 * Gives three base font sizes scaled by Utils.ToFactor, and the device factor is recomputed on
 * every call. For example, the medium size 15 on an Android tablet becomes about 19.5.
 */
using YatzyNote.Common;

namespace YatzyNote.Common
{
  public static class Fonts
  {
    private static int smallSize = 12;
    private static int mediumSize = 15;
    private static int largeSize = 19;

    public static double GetSmallFontSize()
    {
      return Utils.ToFactor(Fonts.smallSize);
    }

    public static double GetNormalFontSize()
    {
      return Utils.ToFactor(Fonts.mediumSize);
    }

    public static double GetLargeFontSize()
    {
      return Utils.ToFactor(Fonts.largeSize);
    }
  }
}
