/*
 * Stands in for the settings plugin Xam.Plugins.Settings, which the package registry here does not
 * serve. It keeps every value as text in one XML file, read on each call and written on each change,
 * so that saved settings are there again after the app restarts. The file is the one that the
 * environment variable YATZYNOTE_SETTINGS names, else settings.xml in the YatzyNote folder under the
 * user's local application-data folder.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Plugin.Settings.Abstractions;

namespace Plugin.Settings
{
  public static class CrossSettings
  {
    public static ISettings Current { get; } = new FileSettings();
  }

  internal class FileSettings : ISettings
  {
    private static string FilePath
    {
      get
      {
        return Environment.GetEnvironmentVariable("YATZYNOTE_SETTINGS")
          ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "YatzyNote", "settings.xml");
      }
    }

    private static XElement Load()
    {
      return File.Exists(FilePath) ? XElement.Load(FilePath) : new XElement("settings");
    }

    private static XElement Find(XElement settings, string key)
    {
      return settings.Elements("value").FirstOrDefault(element => (string)element.Attribute("key") == key);
    }

    private static void Save(string key, string value)
    {
      XElement settings = Load();
      Find(settings, key)?.Remove();
      settings.Add(new XElement("value", new XAttribute("key", key), value));
      Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(FilePath)));
      settings.Save(FilePath);
    }

    private static T Get<T>(string key, T defaultValue)
    {
      XElement element = Find(Load(), key);
      return element == null ? defaultValue : (T)Convert.ChangeType(element.Value, typeof(T), CultureInfo.InvariantCulture);
    }

    public void AddOrUpdateValue(string key, bool value) { Save(key, value.ToString(CultureInfo.InvariantCulture)); }
    public void AddOrUpdateValue(string key, int value) { Save(key, value.ToString(CultureInfo.InvariantCulture)); }
    public void AddOrUpdateValue(string key, string value) { Save(key, value); }
    public bool GetValueOrDefault(string key, bool defaultValue) { return Get(key, defaultValue); }
    public int GetValueOrDefault(string key, int defaultValue) { return Get(key, defaultValue); }
    public string GetValueOrDefault(string key, string defaultValue) { return Get(key, defaultValue); }
    public bool Contains(string key) { return Find(Load(), key) != null; }
  }
}
