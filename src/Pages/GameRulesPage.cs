/*
 * Shows the rules screen that comes before a new game: a switch for including the score in Yatzy
 * and a slider choosing how many dice, 1 to 5, set the bonus threshold. Moving the slider rounds
 * it to a whole number and refreshes the description and the threshold from
 * YatzyHelper.GetBounsLimit. Confirming copies both choices into the shared GameRules.Instance and
 * opens YatzyNotePage with the player names received here, while cancelling just pops this page.
 * Nothing is written to GameRules until confirmation, so backing out leaves earlier rules
 * untouched.
 */
using System;
using Xamarin.Forms;
using YatzyNote.AppResources;
using YatzyNote.Common;

namespace YatzyNote.Pages
{
    public class GameRulesPage : ContentPage
    {
        /// <summary>
        /// Player names as given to the constructor, passed on unchanged to the next page.
        /// </summary>
        private readonly string[] _nameOfPlayers;
        private readonly Switch _bounsYatzySwitch;
        private readonly Label _nbrOfDicesScoreLabel;
        private readonly Label _nbrOfDicesDescriptionLabel;
        private readonly Slider _nbrOfDicesSlider;

        public GameRulesPage(string[] players)
        {
            // The navigation bar is hidden, so the page's own buttons provide the on-screen
            // navigation.
            NavigationPage.SetHasNavigationBar(this, false);

            _nameOfPlayers = players;

            // mainPanel has one cell; layout and buttonLayout are both added to it and overlap,
            // with layout aligned to the top and buttonLayout to the bottom.
            var mainPanel = new Grid()
            {
                Padding = new Thickness(Utils.ToFactor(20), Utils.ToFactor(0), Utils.ToFactor(20), Utils.ToFactor(20)),
            };

            var layout = new StackLayout() { VerticalOptions = LayoutOptions.StartAndExpand, Orientation = StackOrientation.Vertical };

            var headerLabel = new Label()
            {
                Text = LocalizationResources.NewGameTitle,
                TextColor = Color.White,
                FontSize = Fonts.GetLargeFontSize(),
                FontAttributes = FontAttributes.Bold,
                Margin = new Thickness(0, Utils.ToFactor(20), 0, Utils.ToFactor(10)),
                HorizontalTextAlignment = TextAlignment.Center
            };
            layout.Children.Add(headerLabel);

            var rulesLabel = new Label()
            {
                Text = LocalizationResources.Rules,
                TextColor = Color.White,
                FontSize = Fonts.GetLargeFontSize(),
                Margin = new Thickness(0, Utils.ToFactor(10), 0, Utils.ToFactor(20)),
                HorizontalTextAlignment = TextAlignment.Center
            };
            layout.Children.Add(rulesLabel);

            var yatzyloutLayout = new Grid()
            {
                Padding = new Thickness(0, 10, 10, 10),
            };
            // The star column gives the label the remaining width, the second column a fixed width
            // for the switch.
            yatzyloutLayout.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(1, GridUnitType.Star) });
            yatzyloutLayout.ColumnDefinitions.Add(new ColumnDefinition() { Width = Utils.ToFactor(50) });
            var yatzyLabel = new Label()
            {
                Text = LocalizationResources.IncludeScoreInYatzy,
                TextColor = Color.White,
                FontSize = Fonts.GetNormalFontSize(),
                Margin = new Thickness(0, Utils.ToFactor(5), 0, Utils.ToFactor(10)),
                HorizontalTextAlignment = TextAlignment.Start
            };
            yatzyloutLayout.Children.Add(yatzyLabel, 0, 0);
            _bounsYatzySwitch = new Switch()
            {
                HorizontalOptions = LayoutOptions.End
            };
            yatzyloutLayout.Children.Add(_bounsYatzySwitch, 1, 0);
            layout.Children.Add(yatzyloutLayout);

            var bonusLayout = new StackLayout() { Orientation = StackOrientation.Vertical };
            var bonusOutLayout = new Grid()
            {
            };
            bonusOutLayout.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(1, GridUnitType.Star) });
            bonusOutLayout.ColumnDefinitions.Add(new ColumnDefinition() { Width = Utils.ToFactor(50) });
            var bonusLabel = new Label()
            {
                Text = LocalizationResources.PointsForBonus,
                TextColor = Color.White,
                FontSize = Fonts.GetNormalFontSize(),
                Margin = new Thickness(0, Utils.ToFactor(5), 0, Utils.ToFactor(5)),
                HorizontalTextAlignment = TextAlignment.Start
            };
            bonusOutLayout.Children.Add(bonusLabel, 0, 0);
            // Initial texts are set by hand here, the description for 3 dice to agree with the
            // slider's starting value, because the handler only runs once the slider moves.
            _nbrOfDicesScoreLabel = new Label()
            {
                Text = "63",
                TextColor = Color.White,
                FontSize = Fonts.GetNormalFontSize(),
                Margin = new Thickness(0, Utils.ToFactor(5), 0, Utils.ToFactor(5)),
                HorizontalTextAlignment = TextAlignment.Start
            };
            bonusOutLayout.Children.Add(_nbrOfDicesScoreLabel, 1, 0);

            _nbrOfDicesDescriptionLabel = new Label()
            {
                Text = String.Format(LocalizationResources.NumberOfDicesForBonus, 3),
                TextColor = Color.White,
                FontSize = Fonts.GetSmallFontSize(),
                FontAttributes = FontAttributes.Italic,
                Margin = 0,
                HorizontalTextAlignment = TextAlignment.Start
            };
            // Slider with minimum 1, maximum 5 and value 3; it moves continuously, so
            // OnSliderValueChanged does the rounding.
            _nbrOfDicesSlider = new Slider(1, 5, 3);
            _nbrOfDicesSlider.ValueChanged += OnSliderValueChanged;

            bonusLayout.Children.Add(bonusOutLayout);
            bonusLayout.Children.Add(_nbrOfDicesDescriptionLabel);
            bonusLayout.Children.Add(_nbrOfDicesSlider);
            layout.Children.Add(bonusLayout);

            var buttonLayout = new StackLayout() { Orientation = StackOrientation.Vertical, VerticalOptions = LayoutOptions.End };
            // Green confirm and red cancel buttons stacked at the bottom, built by GetButton and
            // then bolded.
            var bottomNextButton = GetButton(LocalizationResources.OkGameSetup, Colors.nextButtonBackgroundColor, Color.Black);
            bottomNextButton.VerticalOptions = LayoutOptions.End;
            bottomNextButton.FontAttributes = FontAttributes.Bold;
            bottomNextButton.Clicked += NextButtonClicked;
            var bottomBackButton = GetButton(LocalizationResources.CancelGameSetup, Colors.backButtonBackgroundColor, Color.White);
            bottomBackButton.VerticalOptions = LayoutOptions.End;
            bottomBackButton.FontAttributes = FontAttributes.Bold;
            bottomBackButton.Clicked += OnBackButtonClicked;
            buttonLayout.Children.Add(bottomNextButton);
            buttonLayout.Children.Add(bottomBackButton);

            mainPanel.Children.Add(layout);
            mainPanel.Children.Add(buttonLayout);
            this.Content = mainPanel;
            this.BackgroundColor = Color.Gray;
        }

        private static Xamarin.Forms.Button GetButton(string text, Xamarin.Forms.Color backgroundColor, Xamarin.Forms.Color textColor)
        {
            return new Xamarin.Forms.Button
            {
                Margin = new Xamarin.Forms.Thickness(0, Utils.ToFactor(5)),
                FontSize = Fonts.GetLargeFontSize(),
                TextColor = textColor,
                BorderColor = Xamarin.Forms.Color.Transparent,
                BackgroundColor = backgroundColor,
                HeightRequest = Utils.ToFactor(50),
                Text = text
            };
        }

        /// <summary>
        /// Rounds the raw slider value, for example 3.6 to 4, uses the singular text when the
        /// result is 1 and the formatted plural text otherwise, and shows the bonus limit for that
        /// dice count.
        /// </summary>
        private void OnSliderValueChanged(object sender, ValueChangedEventArgs e)
        {
            // Math.Round uses banker's rounding by default, so 2.5 becomes 2 and 3.5 becomes 4.
            var number = (int)Math.Round(e.NewValue);
            _nbrOfDicesDescriptionLabel.Text = number == 1 ? LocalizationResources.NumberOfDiceForBonus : String.Format(LocalizationResources.NumberOfDicesForBonus, number);
            _nbrOfDicesScoreLabel.Text = YatzyHelper.GetBounsLimit(number).ToString();
            // Writing the rounded value back snaps the slider to whole steps, so the int cast in
            // NextButtonClicked reads a whole number; any repeat event this causes rounds to the
            // same number and changes nothing.
            _nbrOfDicesSlider.Value = number;
        }

        private async void OnBackButtonClicked(object sender, EventArgs e)
        {
            await Navigation.PopAsync();
        }

        private async void NextButtonClicked(object sender, EventArgs e)
        {
            // Both choices go into the shared GameRules instance only here, just before the game
            // page is created.
            GameRules.Instance.IncludeScoreInYatzy = _bounsYatzySwitch.IsToggled;
            // The cast truncates, which is exact because the slider is kept on whole numbers, or
            // is still at its initial 3 if never moved.
            GameRules.Instance.NumberOfDicesForBonus = (int)_nbrOfDicesSlider.Value;

            // Pushed without animation; this page stays on the stack beneath the game page.
            await Navigation.PushAsync(new YatzyNotePage(_nameOfPlayers), false);
        }
    }
}
