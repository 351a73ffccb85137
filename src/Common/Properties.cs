/*
 * Keeps the user's display options and chosen language in CrossSettings storage, with each value
 * cached in a nullable static field. A getter reads storage only while its cache is empty. The
 * Save methods write the cache first and then storage, so later reads come from memory. A bool
 * setting that was never saved reads as false. Language returns null until a language has been
 * saved.
 */
using Plugin.Settings;
using System;
using System.Collections.Generic;
using System.Linq;

namespace YatzyNote.Common
{
  public static class Properties
  {
    private const string IdIndicatePlayer = "IndicatePlayer";
    private const string IdShowSum = "ShowSum";
    private const string IdShowTotalSum = "ShowTotalSum";
    private const string IdShowPlacing = "ShowPlacing";
    private const string IdShowDiff = "ShowDiff";
    private const string IdLanguage = "Language";

    /// <summary>
    /// Null here means the value has not been read from storage yet. After the first read or save,
    /// the field holds the current value.
    /// </summary>
    private static bool? _myIndicatePlayer;
    private static bool? _myShowSum;
    private static bool? _myShowTotalSum;
    private static bool? _myShowPlacing;
    private static bool? _myShowDiff;
    private static Constants.Language? _myLanguage;

    private static void SaveProperty(string propertyId, bool propertyValue)
    {
      CrossSettings.Current.AddOrUpdateValue(propertyId, propertyValue);
    }

    /// <summary>
    /// The enum is stored as an int. Reordering the Language members would change what
    /// already-saved values mean.
    /// </summary>
    private static void SaveProperty(string propertyId, Constants.Language propertyValue)
    {
      CrossSettings.Current.AddOrUpdateValue(propertyId, (int)propertyValue);
    }

    private static bool LoadBoolProperty(string propertyId)
    {
      return CrossSettings.Current.GetValueOrDefault(propertyId, false);
    }

    /// <summary>
    /// The Contains check tells an absent key apart from a stored value, so an unsaved language
    /// comes back as null rather than English. A stored int is cast back through the enum's
    /// declaration order.
    /// </summary>
    private static Constants.Language? LoadLanguageProperty(string propertyId)
    {
      // If no setting exists, return null
      if(CrossSettings.Current.Contains(propertyId))
      {
        int propertyValue = CrossSettings.Current.GetValueOrDefault(propertyId, (int)Constants.Language.English);
        return (Constants.Language)propertyValue;
      }
      return null;
    }

    #region Getters

    /// <summary>
    /// Each Load method fills its cache field and also returns the value, so the getter's own
    /// assignment stores the same value.
    /// </summary>
    private static bool LoadIndicatePlayer()
    {
      bool isOn = LoadBoolProperty(IdIndicatePlayer);
      _myIndicatePlayer = isOn;
      return isOn;
    }

    private static bool LoadShowSum()
    {
      bool isOn = LoadBoolProperty(IdShowSum);
      _myShowSum = isOn;
      return isOn;
    }

    private static bool LoadShowTotalSum()
    {
      bool isOn = LoadBoolProperty(IdShowTotalSum);
      _myShowTotalSum = isOn;
      return isOn;
    }

    private static bool LoadShowPlacing()
    {
      bool isOn = LoadBoolProperty(IdShowPlacing);
      _myShowPlacing = isOn;
      return isOn;
    }

    private static bool LoadShowDiff()
    {
      bool isOn = LoadBoolProperty(IdShowDiff);
      _myShowDiff = isOn;
      return isOn;
    }

    private static Constants.Language? LoadLanguage()
    {
      _myLanguage = LoadLanguageProperty(IdLanguage);
      return _myLanguage;
    }


    #endregion

    #region Properties
    public static bool IndicatePlayer
    {
      get
      {
        // Only the first read goes to storage. Every later read is served from the cached field.
        if (!_myIndicatePlayer.HasValue)
        {
          _myIndicatePlayer = LoadIndicatePlayer();
        }
        return _myIndicatePlayer.Value;
      }
    }

    public static bool ShowSum
    {
      get
      {
        if (!_myShowSum.HasValue)
        {
          _myShowSum = LoadShowSum();
        }
        return _myShowSum.Value;
      }
    }

    public static bool ShowTotalSum
    {
      get
      {
        if (!_myShowTotalSum.HasValue)
        {
          _myShowTotalSum = LoadShowTotalSum();
        }
        return _myShowTotalSum.Value;
      }
    }

    public static bool ShowPlacing
    {
      get
      {
        if (!_myShowPlacing.HasValue)
        {
          _myShowPlacing = LoadShowPlacing();
        }
        return _myShowPlacing.Value;
      }
    }

    public static bool ShowDiff
    {
      get
      {
        if (!_myShowDiff.HasValue)
        {
          _myShowDiff = LoadShowDiff();
        }
        return _myShowDiff.Value;
      }
    }

    public static Constants.Language? Language
    {
      get
      {
        // A missing setting loads as null, so the cache stays empty and every read checks storage
        // again until SaveLanguage runs.
        if (!_myLanguage.HasValue)
        {
          _myLanguage = LoadLanguage();
        }
        return _myLanguage;
      }
    }

    #endregion

    #region Setters

    /// <summary>
    /// The cache is updated before the write, so the getter reflects the new value right away.
    /// </summary>
    public static void SaveIndicatePlayer(bool boolValue)
    {
      _myIndicatePlayer = boolValue;
      SaveProperty(IdIndicatePlayer, boolValue);
    }

    public static void SaveShowSum(bool boolValue)
    {
      _myShowSum = boolValue;
      SaveProperty(IdShowSum, boolValue);
    }

    public static void SaveShowTotalSum(bool boolValue)
    {
      _myShowTotalSum = boolValue;
      SaveProperty(IdShowTotalSum, boolValue);
    }

    public static void SaveShowPlacing(bool boolValue)
    {
      _myShowPlacing = boolValue;
      SaveProperty(IdShowPlacing, boolValue);
    }

    public static void SaveShowDiff(bool boolValue)
    {
      _myShowDiff = boolValue;
      SaveProperty(IdShowDiff, boolValue);
    }

    public static void SaveLanguage(Constants.Language language)
    {
      _myLanguage = language;
      SaveProperty(IdLanguage, language);
    }

    #endregion
  }
}
