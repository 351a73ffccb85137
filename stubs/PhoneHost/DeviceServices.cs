/*
 * Stands in for the phone: the device services that the app's platform project registers with
 * DependencyService on a phone (hardware kind, screen and text size, language, screenshots).
 */
using System;
using System.Globalization;
using System.IO;
using System.Text;
using Xamarin.Forms;
using YatzyNote.PlatformInterfaces;

namespace PhoneHost
{
    public class Hardware : IHardware
    {
        private readonly bool _tablet;

        public Hardware(bool tablet)
        {
            _tablet = tablet;
        }

        public HardwareInfo GetHardwareInfo()
        {
            return new HardwareInfo { Device = _tablet ? YatzyNote.PlatformInterfaces.Device.Tablet : YatzyNote.PlatformInterfaces.Device.Phone };
        }
    }

    public class Dimensions : IDimensions
    {
        private readonly bool _tablet;

        public Dimensions(bool tablet)
        {
            _tablet = tablet;
        }

        public Screen GetScreenSize()
        {
            return _tablet ? new Screen { Width = 768, Height = 1024 } : new Screen { Width = 375, Height = 667 };
        }

        public Size MeasureTextSize(string text, double width, double fontSize, string fontName = null)
        {
            return new Size((text ?? "").Length * fontSize * 0.6, fontSize * 1.2);
        }
    }

    public class Culture : ICulture
    {
        /// <summary>The machine's language; a phone always has one, so the invariant culture gives en-US.</summary>
        public string GetLanguage()
        {
            string name = CultureInfo.CurrentUICulture.Name;
            return name == "" ? "en-US" : name;
        }
    }

    public class ScreenshotManager : IScreenshotManager
    {
        private readonly Phone _phone;

        public ScreenshotManager(Phone phone)
        {
            _phone = phone;
        }

        public byte[] CaptureAsync()
        {
            return Encoding.UTF8.GetBytes(_phone.Screen());
        }

        /// <summary>Writes the picture to a new file in YATZYNOTE_PICTURES, else ~/Pictures.</summary>
        public void SavePictureToDisk(byte[] imageData)
        {
            string folder = Environment.GetEnvironmentVariable("YATZYNOTE_PICTURES")
                ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "Pictures");
            Directory.CreateDirectory(folder);
            string name = Path.Combine(folder, "YatzyNote-" + DateTime.Now.ToString("yyyyMMdd-HHmmss-fff"));
            string path = name + ".txt";
            for (int i = 2; File.Exists(path); i++)
                path = name + "-" + i + ".txt";
            File.WriteAllBytes(path, imageData);
            Console.WriteLine("Screenshot saved: " + path);
        }
    }
}
