/*
 * Drives the app end to end through the phone host, as a user would: each test taps, types,
 * toggles and answers alerts through PhoneTest's helpers, then asserts on the page on top, its
 * labels, buttons and keyboards, the score boxes, the saved Properties and the files written.
 * Start can be called more than once in a test, and the later launch sees the language and
 * settings that the earlier one saved, which several tests use to check what is kept across
 * restarts.
 */
using System.Globalization;
using System.IO;
using System.Linq;
using Xamarin.Forms;
using Xunit;
using YatzyNote.Common;
using YatzyNote.Pages;
using YatzyNote.Views;
using ScoreType = YatzyNote.Common.Constants.ScoreType;

namespace YatzyNote.Tests
{
    public class JobTests : PhoneTest
    {
        [Fact]
        public void LaunchTakesThePhonesLanguageOnceAndOpensTheNewGamePage()
        {
            CultureInfo.CurrentUICulture = new CultureInfo("sv-SE");
            Start();
            Assert.IsType<SelectNumberOfPlayersPage>(Page);
            Assert.Equal(new[] { "Nytt spel", "Antal spelare" }, Labels());
            Assert.Equal(new[] { "1", "2", "3", "4" }, Buttons());

            // The phone's language is read only on the first launch: under de-DE the second Start
            // still shows Swedish, because the language saved the first time wins.
            CultureInfo.CurrentUICulture = new CultureInfo("de-DE");
            // A tablet offers up to six players, where a phone offers four.
            Start(tablet: true);
            Assert.Equal(Constants.Language.Swedish, Properties.Language);
            Assert.Equal(new[] { "Nytt spel", "Antal spelare" }, Labels());
            Assert.Equal(new[] { "1", "2", "3", "4", "5", "6" }, Buttons());
        }

        [Fact]
        public void ANumberOpensThatManyNamesWithArrowsBetweenThem()
        {
            // The arrows sit between neighbouring names, so three names get two down arrows and
            // two up arrows.
            Start();
            Tap("3");
            Assert.IsType<EnterPlayerNamesPage>(Page);
            Assert.Equal(3, Views().OfType<Entry>().Count());
            Assert.Equal(new[] { "arrow_down.png", "arrow_down.png", "arrow_up.png", "arrow_up.png" }, Images());
        }

        [Fact]
        public void NamesAreTypedSwappedAndHandedOnToTheRules()
        {
            Start();
            Tap("2");
            var entries = Views().OfType<Entry>().ToList();
            entries[0].Text = "Anna";
            entries[1].Text = "Bob";
            // With two names there is one arrow of each kind, so both taps swap the same pair:
            // down turns Anna, Bob into Bob, Anna, and up turns it back.
            TapImage("arrow_down.png");
            Assert.Equal(new[] { "Bob", "Anna" }, entries.Select(entry => entry.Text));
            TapImage("arrow_up.png");
            Assert.Equal(new[] { "Anna", "Bob" }, entries.Select(entry => entry.Text));

            // Cancel goes back one page, and picking the number again leads on to the rules with
            // OK.
            Tap("Cancel");
            Assert.IsType<SelectNumberOfPlayersPage>(Page);
            Tap("2");
            Tap("OK");
            Assert.IsType<GameRulesPage>(Page);
        }

        [Fact]
        public void RulesSetScoreInYatzyAndTheDiceForBonus()
        {
            Start();
            Tap("1");
            Tap("OK");
            Slider slider = Views().OfType<Slider>().Single();
            // The slider snaps to whole dice: 1.3 becomes 1 and 3.6 becomes 4. The bonus limit
            // shown is the dice count times 1+2+…+6 = 21, so it reads 21 for one die and 84 for
            // four.
            slider.Value = 1.3;
            Assert.Equal(1, slider.Value);
            Assert.Contains("21", Labels());
            Assert.Contains("1 die of each number for bonus", Labels());
            slider.Value = 3.6;
            Assert.Equal(4, slider.Value);
            Assert.Contains("84", Labels());
            Assert.Contains("4 dice of each number for bonus", Labels());
            Views().OfType<Switch>().Single().IsToggled = true;

            // The values checked at the end are the ones set on the second visit to the rules,
            // just before OK opens the sheet.
            Tap("Cancel");
            Assert.IsType<EnterPlayerNamesPage>(Page);
            Tap("OK");
            Views().OfType<Switch>().Single().IsToggled = true;
            Views().OfType<Slider>().Single().Value = 4;
            Tap("OK");
            Assert.IsType<YatzyNotePage>(Page);
            Assert.True(GameRules.Instance.IncludeScoreInYatzy);
            Assert.Equal(4, GameRules.Instance.NumberOfDicesForBonus);
        }

        [Fact]
        public void TheQuickKeyboardOffersThePossibleScores()
        {
            StartGame("Anna");
            TapBox(0, ScoreType.Threes);
            // Threes offers the multiples of 3 up to five dice (0 to 15), then a blank key and
            // Cancel.
            Assert.Equal(new[] { "0", "3", "6", "9", "12", "15", "", "Cancel" }, Buttons(Keyboard));
            Key("9");
            Assert.Null(Keyboard);
            Assert.Equal(9, Box(0, ScoreType.Threes).Score);

            TapBox(0, ScoreType.Yatzy);
            Assert.Equal(new[] { "0", "50", "", "Cancel" }, Buttons(Keyboard));
            Key("Cancel");
            Assert.Null(Keyboard);
            Assert.Null(Box(0, ScoreType.Yatzy).Score);

            // A filled box first asks whether to change it. After yes, the eraser clears the
            // score, and the box shows an empty string rather than 0.
            TapBox(0, ScoreType.Threes);
            Answer(true);
            TapImage("eraser.png", Keyboard);
            Assert.Null(Box(0, ScoreType.Threes).Score);
            Assert.Equal("", Shown(0, ScoreType.Threes));

            // With score in Yatzy switched on, Yatzy also offers 50 plus five dice of one number:
            // 50 + 5 = 55 up to 50 + 30 = 80.
            Start();
            Tap("1");
            Tap("OK");
            Views().OfType<Switch>().Single().IsToggled = true;
            Tap("OK");
            TapBox(0, ScoreType.Yatzy);
            Assert.Equal(new[] { "0", "55", "60", "65", "70", "75", "80", "", "Cancel" }, Buttons(Keyboard));
        }

        [Fact]
        public void TheNumberKeyboardBuildsTheScore()
        {
            StartGame("Anna");
            TapBox(0, ScoreType.TwoPar);
            Assert.IsType<KeyboardNumeric>(Keyboard);
            // For Two pair, the digits build the score left to right, and after 1 and 4 the
            // keyboard has closed by itself with 14 entered.
            Key("1");
            Assert.Contains("1", Labels(Keyboard));
            Key("4");
            Assert.Null(Keyboard);
            Assert.Equal("14", Shown(0, ScoreType.TwoPar));

            TapBox(0, ScoreType.FullHouse);
            Key("0");
            Assert.Equal(0, Box(0, ScoreType.FullHouse).Score);

            // The eraser removes the typed 2, so the score becomes 7, which Done then enters.
            TapBox(0, ScoreType.Chance);
            Key("2");
            TapImage("eraser.png", Keyboard);
            Assert.DoesNotContain("2", Labels(Keyboard));
            Key("7");
            Key("Done");
            Assert.Equal(7, Box(0, ScoreType.Chance).Score);

            TapBox(0, ScoreType.TwoPar);
            Answer(true);
            // Cancel on a box that is being changed keeps its old score of 14, and only the eraser
            // clears it.
            Key("Cancel");
            Assert.Equal(14, Box(0, ScoreType.TwoPar).Score);
            TapBox(0, ScoreType.TwoPar);
            Answer(true);
            TapImage("eraser.png", Keyboard);
            Assert.Null(Box(0, ScoreType.TwoPar).Score);
        }

        [Fact]
        public void SumsBonusTotalAndPlaceShowWhereTheirSettingsAreOn()
        {
            Start();
            Properties.SaveShowSum(true);
            Properties.SaveShowTotalSum(true);
            Properties.SaveShowPlacing(true);
            StartGame("Anna", "Bob");
            // Anna enters 3, 6, 9, 12, 15 and 18 in Ones to Sixes, a sum of 63. Bob enters 1 to 6,
            // a sum of 21, plus 30 in Chance.
            for (int i = 0; i < 6; i++)
            {
                Enter(0, (ScoreType)i, 3 * (i + 1));
                Enter(1, (ScoreType)i, i + 1);
            }
            Enter(1, ScoreType.Chance, 30);

            // Anna's 63 earns the 50 bonus, for a total of 113 and first place. Bob's 21 earns
            // none, giving 21 + 30 = 51 and second place.
            Assert.Equal(new[] { "63", "50", "113", "1" }, Results(0));
            Assert.Equal(new[] { "21", "0", "51", "2" }, Results(1));
        }

        [Fact]
        public void SumsShowForEveryoneOnceEveryBoxIsFilled()
        {
            StartGame("Anna");
            ScoreType[] boxes = { ScoreType.Ones, ScoreType.Twos, ScoreType.Threes, ScoreType.Fours, ScoreType.Fives, ScoreType.Sixes,
                                  ScoreType.OnePar, ScoreType.TwoPar, ScoreType.ThreeInRow, ScoreType.FourInRow,
                                  ScoreType.SmallLadder, ScoreType.BigLadder, ScoreType.FullHouse, ScoreType.Chance };
            // Fourteen of the fifteen boxes are filled with zeros, and with Yatzy still empty no
            // sum is shown.
            foreach (ScoreType type in boxes)
                Enter(0, type, 0);
            Assert.Equal("", Shown(0, ScoreType.Sum));
            Assert.Equal("", Shown(0, ScoreType.TotalSum));

            // Filling the last box shows the sums even though the sum settings were never switched
            // on here: sum 0, bonus 0, total 50, place 1.
            Enter(0, ScoreType.Yatzy, 50);
            Assert.Equal(new[] { "0", "0", "50", "1" }, Results(0));
        }

        [Fact]
        public void TheBonusDifferenceShowsAgainstTheLimit()
        {
            Start();
            Properties.SaveShowSum(true);
            Properties.SaveShowDiff(true);
            StartGame("Anna");
            Enter(0, ScoreType.Twos, 8);
            Enter(0, ScoreType.Ones, 1);

            // Each number is measured against three dice of it: Twos gives 8 − 6 = 2, shown in the
            // positive colour, and Ones gives 1 − 3 = −2. The sum row adds these to 0.
            Assert.Equal("2", DiffLabel(0, ScoreType.Twos).Text);
            Assert.Equal(Colors.DiffPositivColor, DiffLabel(0, ScoreType.Twos).TextColor);
            Assert.Equal("-2", DiffLabel(0, ScoreType.Ones).Text);
            Assert.Equal(Colors.DiffNegativColor, DiffLabel(0, ScoreType.Ones).TextColor);
            Assert.Equal("0", DiffLabel(0, ScoreType.Sum).Text);

            // Sixes gives 12 − 18 = −6, which brings the sum's difference to 2 − 2 − 6 = −6, shown
            // in the negative colour.
            Enter(0, ScoreType.Sixes, 12);
            Assert.Equal("-6", DiffLabel(0, ScoreType.Sum).Text);
            Assert.Equal(Colors.DiffNegativColor, DiffLabel(0, ScoreType.Sum).TextColor);
        }

        [Fact]
        public void TheHighlightedPlayerIsTheOneWithFewestScores()
        {
            Start();
            Properties.SaveIndicatePlayer(true);
            StartGame("Anna", "Bob");
            Label ones = Views().OfType<Label>().First(label => label.Text == "Ones");
            // Tapping a row's label opens the keyboard for the player with the fewest scores, who
            // is Anna while both have none.
            Tap(ones);
            Assert.Equal("Anna", Labels(Keyboard)[0]);
            Key("3");
            Assert.Equal(3, Box(0, ScoreType.Ones).Score);

            // The label keeps its normal colour while Bob still lacks Ones, and it is toned down
            // once every player has filled it.
            Assert.Equal(Colors.YatzyLabelTextColor, ones.TextColor);
            Tap(ones);
            Key("1");
            Assert.Equal(1, Box(1, ScoreType.Ones).Score);
            Assert.Equal(Colors.YatzyLabelTextColorToneDown, ones.TextColor);

            // With one score each, the tie still points to Anna, so Bob's box raises an alert, and
            // no gives no keyboard.
            TapBox(1, ScoreType.Twos);
            Assert.NotNull(Phone.Alert);
            Answer(false);
            Assert.Null(Keyboard);
        }

        [Fact]
        public void ChangingAFilledBoxAsksFirst()
        {
            StartGame("Anna");
            Enter(0, ScoreType.Ones, 3);
            TapBox(0, ScoreType.Ones);
            // The alert names the player and the box, joined by a dash.
            Assert.Equal("Change the score?", Phone.Alert.Title);
            Assert.Equal("Anna - Ones", Phone.Alert.Message);
            // No leaves the score unchanged, and yes reopens the keyboard for a new value.
            Answer(false);
            Assert.Null(Keyboard);
            Assert.Equal(3, Box(0, ScoreType.Ones).Score);

            TapBox(0, ScoreType.Ones);
            Answer(true);
            Key("2");
            Assert.Equal(2, Box(0, ScoreType.Ones).Score);
        }

        [Fact]
        public void ANewGameCanBeCancelledAndKeepsTheNames()
        {
            StartGame("Anna", "Bob");
            // The plus image starts a new game, and Cancel returns to the sheet that was there
            // before.
            TapImage("plus.png");
            Assert.IsType<SelectNumberOfPlayersPage>(Page);
            Tap("Cancel");
            Assert.IsType<YatzyNotePage>(Page);

            TapImage("plus.png");
            // A new game fills the earlier names into its entries and leaves the extra third one
            // empty.
            Tap("3");
            Assert.Equal(new[] { "Anna", "Bob", "" }, Views().OfType<Entry>().Select(entry => entry.Text));
        }

        [Fact]
        public void SettingsAreSavedAtOnceAndTheSheetFollowsThem()
        {
            StartGame("Anna");
            Enter(0, ScoreType.Ones, 3);
            OpenSettings();
            // All five switches start off on a fresh install.
            Assert.Equal(5, Views().OfType<Switch>().Count(toggle => !toggle.IsToggled));
            foreach (Switch toggle in Views().OfType<Switch>())
                toggle.IsToggled = true;
            Tap("Close");
            Assert.IsType<YatzyNotePage>(Page);
            // Each switch took effect on the sheet as soon as Settings closed, so the sum, total
            // and place rows now show Anna's 3 and first place.
            Assert.Equal("3", Shown(0, ScoreType.Sum));
            Assert.Equal("3", Shown(0, ScoreType.TotalSum));
            Assert.Equal("1", Shown(0, ScoreType.Place));

            // After a restart every switch is still on, so each change was saved when the switch
            // was toggled.
            Start();
            Assert.True(Properties.IndicatePlayer && Properties.ShowSum && Properties.ShowTotalSum && Properties.ShowPlacing && Properties.ShowDiff);
        }

        [Fact]
        public void AChosenLanguageAppliesToSettingsAndTheSheetAndIsKept()
        {
            StartGame("Anna");
            OpenSettings();
            // The settings button shows the current language name, and tapping it opens the
            // language list.
            Tap("English");
            Assert.IsType<LanguagePage>(Page);
            Assert.Equal(new[] { "Close", "Svenska", "Deutsch", "Dansk", "Norsk", "English" }, Buttons());
            // Picking a language returns to Settings, which is already in Danish, and the sheet
            // follows when it is closed.
            Tap("Dansk");
            Assert.IsType<SettingsPage>(Page);
            Assert.Equal("Indstillinger", Labels()[0]);
            Assert.Contains("Dansk", Buttons());
            Tap("Luk");
            Assert.Equal(new[] { "Yatzy Note", "Spiller", "Enere" }, Labels().Take(3));

            // The chosen language is kept across a restart.
            Start();
            Assert.Equal("Nyt spil", Labels()[0]);

            // Shown as the first page, the language page replaces the whole stack with the
            // new-game page once a language is picked.
            Phone.App.MainPage = new NavigationPage(new LanguagePage(false));
            Tap("English");
            Assert.IsType<SelectNumberOfPlayersPage>(Assert.Single(Phone.App.MainPage.Navigation.NavigationStack));
            Assert.Equal("New game", Labels()[0]);
        }

        [Fact]
        public void AScreenshotIsSavedFromTheSheet()
        {
            StartGame("Anna");
            OpenSettings();
            Tap("Screenshot");
            // The screenshot is taken from the sheet after Settings closes. This host saves the
            // screen as text, so the single file written holds the player's name.
            Assert.IsType<YatzyNotePage>(Page);
            Assert.Equal("The screenshot has been saved.", Phone.Alert.Message);
            string picture = Assert.Single(Directory.GetFiles(PicturesFolder));
            Assert.Contains("Anna", File.ReadAllText(picture));
        }

        [Fact]
        public void TheBackButtonDoesNothingOnTheSheet()
        {
            StartGame("Anna");
            // The sheet handles the back button, so the press reports true and the sheet stays on
            // top.
            Assert.True(Phone.App.MainPage.SendBackButtonPressed());
            Assert.IsType<YatzyNotePage>(Page);
        }
    }
}
