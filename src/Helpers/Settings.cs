/*
 * Keeps one string value in the platform's persistent settings store, reading and writing it
 * through the CrossSettings plugin under a single key.
 */
using Plugin.Settings;
using Plugin.Settings.Abstractions;

namespace YatzyNote.Helpers
{
  /// <summary>
  ///   This is the Settings static class that can be used in your Core solution or in any
  ///   of your client applications. All settings are laid out the same exact way with getters
  ///   and setters. 
  /// </summary>
  public static class Settings
  {
    private static ISettings AppSettings
    {
      get
      {
        // This is read on each access and not cached.
        return CrossSettings.Current;
      }
    }

    #region Setting Constants

    private const string SettingsKey = "settings_key";
    private static readonly string SettingsDefault = string.Empty;

    #endregion


    public static string GeneralSettings
    {
      get
      {
        // A key that was never written yields the empty default rather than null.
        return AppSettings.GetValueOrDefault(SettingsKey, SettingsDefault);
      }
      set
      {
        AppSettings.AddOrUpdateValue(SettingsKey, value);
      }
    }
  }
}
