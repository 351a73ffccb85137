/*
 * Stands in for the settings plugin Xam.Plugins.Settings, which the package registry here does not
 * serve: the contract of the settings store, with only the members that the app calls.
 */
namespace Plugin.Settings.Abstractions
{
  public interface ISettings
  {
    void AddOrUpdateValue(string key, bool value);
    void AddOrUpdateValue(string key, int value);
    void AddOrUpdateValue(string key, string value);
    bool GetValueOrDefault(string key, bool defaultValue);
    int GetValueOrDefault(string key, int defaultValue);
    string GetValueOrDefault(string key, string defaultValue);
    bool Contains(string key);
  }
}
