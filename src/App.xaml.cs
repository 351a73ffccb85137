/*
 * At launch, records the device kind, chooses the display language, fixes the bonus rule and opens
 * the player-count page.
 */
using Xamarin.Forms;
using YatzyNote.Common;
using YatzyNote.PlatformInterfaces;
using YatzyNote.Pages;


namespace YatzyNote
{
    public partial class App
    {
        public App()
        {
            InitializeComponent();

            Utils.CurrentDevice = DependencyService.Get<IHardware>().GetHardwareInfo().Device;

            // The culture is detected on every launch but used only when no language is saved; the
            // first launch saves it, so later launches keep that language.
            var cultureLanguage = Utils.DetectCulture();
            var propsLanguage = YatzyNote.Common.Properties.Language;
            if (propsLanguage.HasValue)
                Utils.SetCulture(propsLanguage.Value);
            else
            {
                YatzyNote.Common.Properties.SaveLanguage(cultureLanguage);
                Utils.SetCulture(cultureLanguage);
            }

            GameRules.Instance.NumberOfDicesForBonus = 3;

            // Wrapping the page in a NavigationPage lets later pages be pushed on top of it.
            MainPage = new NavigationPage(new SelectNumberOfPlayersPage(false, null));
        }

        protected override void OnStart()
        {
            // Handle when your app starts
        }

        protected override void OnSleep()
        {
            // Handle when your app sleeps
        }

        protected override void OnResume()
        {
            // Handle when your app resumes
        }
    }
}
