/*
 * Builds a new-game screen with one button for each player count, from one up to the configured
 * maximum, and an optional cancel button. Tapping a count pushes the name-entry page with that
 * count and any names carried over from the last game. Cancel pops this page off the navigation
 * stack.
 */
namespace YatzyNote.Pages
{
    using AppResources;
    using Common;
    using Xamarin.Forms;

    public class SelectNumberOfPlayersPage : ContentPage
    {
        private readonly string[] _players;

        public SelectNumberOfPlayersPage(bool showBackButton, string[] playersOfLastGame = null)
        {
            NavigationPage.SetHasNavigationBar(this, false);
            // Kept only to pass on to EnterPlayerNamesPage. It may be null, which is the
            // parameter's default, when no earlier names are supplied.
            this._players = playersOfLastGame;
            Grid mainGrid = new Grid { Padding = new Thickness(Utils.ToFactor(20), Utils.ToFactor(0), Utils.ToFactor(20), Utils.ToFactor(20)) };
            StackLayout stackLayout = new StackLayout { VerticalOptions = LayoutOptions.StartAndExpand, Orientation = StackOrientation.Vertical };

            Label titleLabel = new Label
                               {
                                   Text = LocalizationResources.NewGameTitle,
                                   TextColor = Color.White,
                                   FontSize = Fonts.GetLargeFontSize(),
                                   FontAttributes = FontAttributes.Bold,
                                   HorizontalTextAlignment = TextAlignment.Center,
                                   Margin = new Thickness(0, Utils.ToFactor(20), 0, Utils.ToFactor(10))
                               };
            stackLayout.Children.Add(titleLabel);
            Label chooseNumberOfPlayersLabel = new Label
                               {
                                   Text = LocalizationResources.ChooseNumberOfPlayer,
                                   TextColor = Color.White,
                                   FontSize = Fonts.GetLargeFontSize(),
                                   HorizontalTextAlignment = TextAlignment.Center,
                                   Margin = new Thickness(0, Utils.ToFactor(10), 0, Utils.ToFactor(20))
                               };
            stackLayout.Children.Add(chooseNumberOfPlayersLabel);

            int maxNumberOfPlayers = Utils.GetMaxNumberOfPlayers();
            // Each button's text is the bare number, which NumberButtonClicked parses back, so the
            // text must stay a plain integer. With a maximum of 4 the buttons read 1, 2, 3 and 4.
            for (int i = 1; i <= maxNumberOfPlayers; i++)
            {
                Button numberButton = this.GetButton(i.ToString(), Color.White, Color.Black);
                numberButton.Clicked += this.NumberButtonClicked;
                stackLayout.Children.Add(numberButton);
            }

            mainGrid.Children.Add(stackLayout);

            // The cancel button is added only when the caller asks for it, for example when a game
            // is already running to return to.
            if (showBackButton)
            {
                Button cancelButton = this.GetButton(LocalizationResources.CancelNewGame, Color.Red, Color.White);
                // mainGrid has a single cell, so the stack and the cancel button share it, and End
                // alignment keeps the cancel button at the bottom below the count buttons.
                cancelButton.VerticalOptions = LayoutOptions.End;
                cancelButton.FontAttributes = FontAttributes.Bold;
                cancelButton.Clicked += this.OnBackButtonClicked;
                mainGrid.Children.Add(cancelButton);
            }

            this.Content = mainGrid;
            this.BackgroundColor = Color.Gray;
        }

        /// <summary>
        /// Shared styling for the count buttons and the cancel button. Only the colours and text
        /// differ, and callers change alignment or boldness afterwards.
        /// </summary>
        private Button GetButton(string text, Color backgroundColor, Color textColor)
        {
            Button button = new Button();
            button.Margin = new Thickness(0, Utils.ToFactor(5));
            button.FontSize = Fonts.GetLargeFontSize();
            button.TextColor = textColor;
            button.BorderColor = Color.Transparent;
            button.BackgroundColor = backgroundColor;
            button.HeightRequest = Utils.ToFactor(50);
            button.Text = text;

            return button;
        }

        private async void OnBackButtonClicked(object sender, System.EventArgs e)
        {
            await this.Navigation.PopAsync();
        }

        private async void NumberButtonClicked(object sender, System.EventArgs e)
        {
            // The sender is always one of the count buttons from the constructor loop, because the
            // cancel button is wired to a different handler. Its text therefore parses to that
            // count, so "3" gives 3.
            int numberOfPlayers = int.Parse(((Button)sender).Text);
            await this.Navigation.PushAsync(new EnterPlayerNamesPage(numberOfPlayers, this._players));
        }
    }
}
