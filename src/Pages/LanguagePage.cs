/*
 * Builds a full-screen language picker: a title above one row per language, where each row lays an
 * image over a text button and both select that language. A selection runs LanguageButtonClicked,
 * which applies the culture, saves it, then either raises LanguageChanged and pops this page or
 * makes the player-count page, inside a new NavigationPage, the app's main page. The constructor's
 * showBackButton flag decides which of those two paths is taken and whether a close button is
 * added, and it is kept in _isBackButtonVisual for use after construction.
 */
using System;
using Xamarin.Forms;
using YatzyNote.Common;
using YatzyNote.AppResources;

namespace YatzyNote.Pages
{
    /// <summary>
    /// A page to allow users to select their preferred language.
    /// </summary>
    public class LanguagePage : ContentPage
    {
        // Flags whether the back button should be displayed.
        private readonly bool _isBackButtonVisual;

        /// <summary>
        /// Raised only on the close-button path, after the culture is applied and saved and before
        /// this page is popped.
        /// </summary>
        public event EventHandler LanguageChanged;

        /// <summary>
        /// Constructor. The back button can be hidden,
        /// which is used when the user launches the app
        /// for the first time.
        /// </summary>
        public LanguagePage(bool showBackButton = true)
        {
            // With the navigation bar hidden, the close button is the only in-page way back, and
            // it exists only when showBackButton is true.
            NavigationPage.SetHasNavigationBar(this, false);
            var contentGrid = new Grid
            {
                Margin = new Thickness(Utils.ToFactor(20))
            };

            var stackLayout = new StackLayout
            {
                VerticalOptions = LayoutOptions.StartAndExpand,
                Orientation = StackOrientation.Vertical
            };

            var titleLabel = new Label{
                Text = LocalizationResources.SelectLanguageTitle,
                TextColor = Color.White,
                FontSize = Fonts.GetLargeFontSize(),
                FontAttributes = FontAttributes.Bold,
                Margin = new Thickness(0, 0, 0, Utils.ToFactor(40)),
                HorizontalTextAlignment = TextAlignment.Center
            };

            stackLayout.Children.Add(titleLabel);

            // Casts each index below NumberOfLanguages to Constants.Language, so the rows follow
            // the enum's integer values in order.
            for (var i = 0; i < (int)Constants.Language.NumberOfLanguages; i++)
            {
                var languageButtonGrid = GetLanguageButtonGrid((Constants.Language)i, Color.White, Color.Black);

                stackLayout.Children.Add(languageButtonGrid);
            }


            _isBackButtonVisual = showBackButton;

            // The close button and the stack share the grid's single cell; End pins the button to
            // the bottom while the stack grows from the top.
            if (showBackButton)
            {
                var closeButton = GetCloseButton();
                closeButton.VerticalOptions = LayoutOptions.End;
                contentGrid.Children.Add(closeButton);
            }

            // Added after the close button, so the stack is later among the grid's children and is
            // drawn over it where they overlap.
            contentGrid.Children.Add(stackLayout);
            Content = contentGrid;
            BackgroundColor = Color.Gray;
        }

        /// <summary>
        /// Gets the configured close button.
        /// </summary>
        private Button GetCloseButton()
        {
            var button = GetButton(LocalizationResources.Close,
                Colors.backButtonBackgroundColor,
                Color.White);
            button.VerticalOptions = LayoutOptions.End;
            button.FontAttributes = FontAttributes.Bold;
            button.Clicked += OnBackButtonClicked;
            return button;
        }

        /// <summary>
        /// Gets a configured button.
        /// </summary>
        private Button GetButton(string text, Color backgroundColor, Color textColor)
        {
            var button = new Button
            {
                Margin = new Thickness(0, Utils.ToFactor(5)),
                FontSize = Fonts.GetLargeFontSize(),
                TextColor = textColor,
                BorderColor = Color.Transparent,
                BackgroundColor = backgroundColor,
                HeightRequest = Utils.ToFactor(40),
                Text = text
            };
            return button;
        }

        /// <summary>
        /// Handles when the user presses the back button.
        /// </summary>
        private async void OnBackButtonClicked(object sender, EventArgs e)
        {
            // Pops without animation, matching the pop after a language choice.
            await Navigation.PopAsync(false);
        }

        /// <summary>
        /// Handles when the user presses a language button.
        /// </summary>
        private async void LanguageButtonClicked(Constants.Language language)
        {
            // The culture is set before the next page is built, so SelectNumberOfPlayersPage is
            // constructed only after SetCulture has run.
            Utils.SetCulture(language);
            Properties.SaveLanguage(language);
            // When the page was built without a close button, a choice moves forward to
            // player-count selection instead of returning.
            if (_isBackButtonVisual)
            {
                LanguageChanged?.Invoke(this, EventArgs.Empty);
                await Navigation.PopAsync(false);
            }
            else
            {
                // The new page is wrapped in its own NavigationPage, which replaces this page as the
                // app's main page, as at launch.
                Application.Current.MainPage = new NavigationPage(new SelectNumberOfPlayersPage(false, null));
            }
        }

        /// <summary>
        /// Gets a language button.
        /// </summary>
        private Grid GetLanguageButtonGrid(Constants.Language language, Color backgroundColor, Color textColor)
        {
            // Fixes each row at 40 scaled units high, with 5 units of margin above and below.
            var grid = new Grid
            {
                HeightRequest = Utils.ToFactor(40),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Margin = new Thickness(Utils.ToFactor(0), Utils.ToFactor(5), Utils.ToFactor(0), Utils.ToFactor(5))
            };

            var button = new Button
            {
                FontSize = Fonts.GetLargeFontSize(),
                TextColor = textColor,
                BorderColor = Color.Transparent,
                BackgroundColor = backgroundColor,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Text = Utils.GetLanguageName(language)
            };

            button.Clicked += (sender, e) =>
            {
                LanguageButtonClicked(language);
            };

            grid.Children.Add(button);

            var tapGestureRecognizer = new TapGestureRecognizer();
            // The image is added after the button and drawn over its left side, so this recognizer
            // makes a tap that lands on the image select the same language.
            tapGestureRecognizer.Tapped += (sender, e) =>
            {
                LanguageButtonClicked(language);
            };

            var languageImage = new Image
            {
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Center,
                Source = Images.GetLanguageImage(language),
                Margin = new Thickness(Utils.ToFactor(30), Utils.ToFactor(7), Utils.ToFactor(0), Utils.ToFactor(7))
            };

            languageImage.GestureRecognizers.Add(tapGestureRecognizer);

            grid.Children.Add(languageImage);

            return grid;
        }
    }
}
