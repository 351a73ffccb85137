/*
 * Provides platform and device helpers. These detect phone or tablet through the IHardware
 * dependency service (cached in currentDevice), give the device scale factor, and pick values per
 * platform or device. Other helpers map a device culture to a supported Language and switch
 * LocalizationResources to it, so later label lookups come back translated. GetYatzyLabel,
 * LongestLabelSize and GetMaxNumberOfPlayers build on these.
 */
using System.Linq;
using System.Globalization;
using YatzyNote.PlatformInterfaces;
using Xamarin.Forms;
using YatzyNote.Views;
using YatzyNote.AppResources;
using Device = Xamarin.Forms.Device;

namespace YatzyNote.Common
{
  public static class Utils
  {
    private static PlatformInterfaces.Device? currentDevice; // null plocka upp från storage, annars cache
    /// <summary>
    /// The getter calls IHardware only while no value is cached. The setter replaces the detected
    /// device, and this affects IsPhone, IsTablet and all factor lookups.
    /// </summary>
    public static PlatformInterfaces.Device CurrentDevice 
    {
      get 
      { 
        if (!currentDevice.HasValue)
        {
          currentDevice = DependencyService.Get<IHardware>().GetHardwareInfo().Device;
        }
        return currentDevice.Value; 
      }

      set
      {
        currentDevice = value;
      }
    }

    /// <summary>
    /// Each of the 19 score labels is measured in bold at the normal font size through IDimensions,
    /// with a width of 200. The size of the widest one is returned, including that label's height.
    /// The Label object only supplies the text, font size and font family for the measurement.
    /// </summary>
    public static Size LongestLabelSize()
    {
      Size maxSize = new Size();
      for (int idx = 0; idx < (int)Constants.ScoreType.NumberOfScoreType; ++idx)
      {
        Label label = new Label { Text = GetYatzyLabel(idx), FontSize = Fonts.GetNormalFontSize(), FontAttributes = FontAttributes.Bold};
        Size sizeLabel = DependencyService.Get<IDimensions>().MeasureTextSize(label.Text, 200, label.FontSize, label.FontFamily);
        if (maxSize.Width < sizeLabel.Width)
        {
          maxSize = sizeLabel;
        }
      }
      return maxSize;
    }

    public static Constants.Language DetectCulture()
    {
      string detectedCulture = DependencyService.Get<ICulture>().GetLanguage(); // Fetch this info
      return GetLanguageFromCulture(detectedCulture);
    }

    /// <summary>
    /// Each check asks whether the given name is contained in a known culture name. So "sv" or
    /// "sv-SE" gives Swedish and "nb" gives Norwegian, while "no-NO" or "en-US" falls through to
    /// English. An empty name is contained in every string, so it gives Swedish.
    /// </summary>
    public static Constants.Language GetLanguageFromCulture(string cultureName)
    {
      if (Constants.CultureNameSwedish.Contains(cultureName))
      {
        return Constants.Language.Swedish;
      }

      if (Constants.CultureNameGerman.Contains(cultureName))
      {
        return Constants.Language.German;
      }

      if (Constants.CultureNameDanish.Contains(cultureName))
      {
        return Constants.Language.Danish;
      }

      if (Constants.CultureNameNorwegian.Contains(cultureName))
      {
        return Constants.Language.Norwegian;
      }

      return Constants.Language.English;
    }

    /// <summary>
    /// The culture set here decides which translations later LocalizationResources lookups return,
    /// including those in GetYatzyLabel. English and any unlisted value use the invariant culture.
    /// </summary>
    public static void SetCulture(Constants.Language language)
    {
      switch (language)
      {
        case Constants.Language.Swedish:
          LocalizationResources.Culture = new CultureInfo(Constants.CultureNameSwedish);
        break;

        case Constants.Language.German:
          LocalizationResources.Culture = new CultureInfo(Constants.CultureNameGerman);
        break;

        case Constants.Language.Danish:
        LocalizationResources.Culture = new CultureInfo(Constants.CultureNameDanish);
        break;

        case Constants.Language.Norwegian:
        LocalizationResources.Culture = new CultureInfo(Constants.CultureNameNorwegian);
        break;

        case Constants.Language.English:
        default:
          LocalizationResources.Culture = new CultureInfo(string.Empty); // To get the invariant culture for English user    
        break;
      }
    }

    /// <summary>
    /// Each language's name is given in that language. NumberOfLanguages or any other value returns
    /// null.
    /// </summary>
    public static string GetLanguageName(Constants.Language language)
    {
      switch (language)
      {
        case Constants.Language.Swedish:
          return "Svenska";

        case Constants.Language.German:
          return "Deutsch";

        case Constants.Language.Danish:
          return "Dansk";

        case Constants.Language.Norwegian:
          return "Norsk";

        case Constants.Language.English:
          return "English";
      }
      return null;
    }

    /// <summary>
    /// The row index is cast straight to ScoreType, so only 0 to 18 gives a label.
    /// </summary>
    public static string GetYatzyLabel(int row)
    {
      return GetYatzyLabel((Constants.ScoreType)row);
    }

    /// <summary>
    /// NumberOfScoreType and any undefined value return null.
    /// </summary>
    public static string GetYatzyLabel(Constants.ScoreType scoreType)
    {
      switch (scoreType)
      {
        case Constants.ScoreType.Ones:
          return LocalizationResources.Ones;

        case Constants.ScoreType.Twos:
          return LocalizationResources.Twoes;

        case Constants.ScoreType.Threes:
          return LocalizationResources.Threes;

        case Constants.ScoreType.Fours:
          return LocalizationResources.Fours;

        case Constants.ScoreType.Fives:
          return LocalizationResources.Fives;

        case Constants.ScoreType.Sixes:
          return LocalizationResources.Sixes;

        case Constants.ScoreType.Sum:
          return LocalizationResources.Sum;

        case Constants.ScoreType.Bouns:
          return LocalizationResources.Bonus;

        case Constants.ScoreType.OnePar:
          return LocalizationResources.OnePar;

        case Constants.ScoreType.TwoPar:
          return LocalizationResources.TwoPar;

        case Constants.ScoreType.ThreeInRow:
          return LocalizationResources.ThreeInRow;

        case Constants.ScoreType.FourInRow:
          return LocalizationResources.FourInRow;

        case Constants.ScoreType.SmallLadder:
          return LocalizationResources.SmallLadder;

        case Constants.ScoreType.BigLadder:
          return LocalizationResources.BigLadder;

        case Constants.ScoreType.FullHouse:
          return LocalizationResources.FullHouse;

        case Constants.ScoreType.Chance:
          return LocalizationResources.Chance;

        case Constants.ScoreType.Yatzy:
          return LocalizationResources.Yatzy;

        case Constants.ScoreType.TotalSum:
          return LocalizationResources.TotalSum;

        case Constants.ScoreType.Place:
          return LocalizationResources.Place;
      }
      return null;
    }

    /// <summary>
    /// The free version is checked first and caps the count at 2 even on tablets. A full version
    /// allows 6 players on a tablet and 4 otherwise.
    /// </summary>
    public static int GetMaxNumberOfPlayers()
    {
      if (Constants.FreeVersion)
      {
        return 2;
      }

      if (Utils.IsTablet())
      {
        return 6;
      }
      return 4;
    }

    public static bool IsIos()
    {
      return Device.RuntimePlatform == Device.iOS;
    }

    public static bool IsAndroid()
    {
      return Device.RuntimePlatform == Device.Android;
    }

    public static bool IsWindows()
    {
      return Device.RuntimePlatform == Device.UWP;
    }

    public static bool IsPhone()
    {
      return CurrentDevice == PlatformInterfaces.Device.Phone;
    }

    public static bool IsTablet()
    {
      return CurrentDevice == PlatformInterfaces.Device.Tablet;
    }

    /// <summary>
    /// Phones always use 1.0. For a tablet, iOS uses 1.6, Android uses 1.3, and UWP or any other
    /// platform uses the Windows value of 1.6.
    /// </summary>
    public static float GetDeviceFactor()
    {
      if (IsPhone())
      {
        return Constants.PhoneFactor;
      } 
      
      if (IsIos())
      {
        return Constants.IosTabletFactor;
      }

      if (IsAndroid())
      {
        return Constants.AndroidTabletFactor;
      } 

      return Constants.WindowsTabletFactor;
    }

    /// <summary>
    /// For example, a size of 12 on an iOS tablet gives 19.2.
    /// </summary>
    public static float ToFactor(int intValue)
    {
      return intValue * GetDeviceFactor();
    }

    /// <summary>
    /// The winphoneValue argument is returned for UWP. The Constants static initializers call this
    /// method, so it must not depend on Constants itself.
    /// </summary>
    public static int ToPlatform(int iosValue, int androidValue, int winphoneValue)
    {
      switch (Device.RuntimePlatform)
      {
        case Device.iOS:
          return iosValue;
        case Device.Android:
          return androidValue;
        case Device.UWP:
          return winphoneValue;
        default: // default always IOS.
          return iosValue;
      }
    }

    public static string ToPlatform(string iosValue, string androidValue, string winphoneValue)
    {
      switch (Device.RuntimePlatform)
      {
        case Device.iOS:
          return iosValue;
        case Device.Android:
          return androidValue;
        case Device.UWP:
          return winphoneValue;
        default: // default always IOS.
          return iosValue;
      }
    }

    /// <summary>
    /// The device type is checked before the platform, and any device that is not a phone takes the
    /// tablet values. For example, an Android tablet returns androidTabletValue.
    /// </summary>
    public static int ToPlatformFactor(int iosPhoneValue, int androidPhoneValue, int winPhoneValue, int iosTabletValue, int androidTabletValue, int winTabletValue)
    {
      if (Utils.IsPhone())
      {
        switch (Device.RuntimePlatform)
        {
          case Device.iOS:
            return iosPhoneValue;
          case Device.Android:
            return androidPhoneValue;
          case Device.UWP:
            return winPhoneValue;
          default:
            return iosPhoneValue;
        }
      }
      else
      {
        switch (Device.RuntimePlatform)
        {
          case Device.iOS:
            return iosTabletValue;
          case Device.Android:
            return androidTabletValue;
          case Device.UWP:
            return winTabletValue;
          default:
            return iosTabletValue;
        }
      }
    }
  }
}
