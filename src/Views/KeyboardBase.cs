/*
 * Builds the shared layout for the score-entry keyboards that a ScoreBoxView opens: a vertical
 * stack with an optional header and an optional footer. The header shows the score being typed,
 * and the footer holds OK, erase and Cancel controls. Its members are protected, so a derived
 * keyboard builds itself by calling CreateHeader, CreateFooter and GetDefaultButton, and rows
 * appear in the order they are added. OK passes the header text to ScoreBoxView.CloseKeyboard,
 * Cancel passes null, and erase passes an empty string. On a Chance box, erase instead only
 * empties the header text and leaves the keyboard open.
 */
using Xamarin.Forms;
using YatzyNote.AppResources;
using YatzyNote.Common;

namespace YatzyNote.Views
{
    public class KeyboardBase : ContentView
    {
        #region --- Properties & Variables ---

        /// <summary>
        /// The box whose CloseKeyboard receives the result of every footer action, and whose
        /// TypeOfScore decides how erase behaves.
        /// </summary>
        protected ScoreBoxView ScoreBoxView { get; set; }
        /// <summary>
        /// The root vertical stack set as Content; the header, the footer and any other rows appear
        /// top to bottom in the order they are added to it.
        /// </summary>
        protected StackLayout MainStackGrid { get; set; }
        /// <summary>
        /// Set only by CreateHeader. The OK handler reads it and erase on a Chance box writes it,
        /// so a keyboard that shows those buttons needs a header first.
        /// </summary>
        protected Label ScoreLabel { get; set; }

        #endregion

        #region --- Constructors ---

        public KeyboardBase(ScoreBoxView scoreBox)
        {
            ScoreBoxView = scoreBox;

            MainStackGrid = new StackLayout()
            {
                Padding = new Thickness(Utils.ToFactor(10), Utils.ToFactor(20), Utils.ToFactor(10), Utils.ToFactor(20)),
                VerticalOptions = LayoutOptions.EndAndExpand,
                BackgroundColor = Colors.KeyboardBackgroundColor,
                Orientation = StackOrientation.Vertical
            };

            Content = MainStackGrid;
        }

        #endregion

        #region --- Public Methods ---

        /// <summary>
        /// Makes a plain white key with black text and only vertical margins. It wires no handler,
        /// so the caller must attach Clicked itself.
        /// </summary>
        protected Button GetDefaultButton(string text)
        {
            return new Button
            {
                Margin = new Thickness(Utils.ToFactor(0), Utils.ToFactor(5), Utils.ToFactor(0), Utils.ToFactor(5)),
                FontSize = Fonts.GetLargeFontSize(),
                TextColor = Color.Black,
                BorderColor = Color.Transparent,
                BackgroundColor = Color.White,
                HeightRequest = Utils.ToFactor(40),
                Text = text
            };
        }

        protected void OkButtonClicked(object sender, System.EventArgs e)
        {
            // Hands the typed text to the score box, which clears the score when the text is empty
            // and otherwise parses it as an integer. The label must therefore hold only digits
            // when OK is pressed.
            ScoreBoxView.CloseKeyboard(ScoreLabel.Text);
        }

        protected void ClearButtonTapped(object sender, System.EventArgs e)
        {
            // A Chance box keeps the keyboard open and only empties the typed value so a new one
            // can be entered; pressing OK afterwards passes an empty string and clears the score.
            // Every other type closes at once with an empty string, which the score box turns into
            // SetScore(null).
            if (ScoreBoxView.TypeOfScore == Constants.ScoreType.Chance)
            {
                ScoreLabel.Text = string.Empty;
            }
            else
            {
                ScoreBoxView.CloseKeyboard(string.Empty);
            }
        }

        protected void CancelButtonClicked(object sender, System.EventArgs e)
        {
            // Null tells CloseKeyboard to leave the score untouched, but the keyboard is still
            // removed and the player is still notified.
            ScoreBoxView.CloseKeyboard(null);
        }

        // Header displays leftText to the left, centerText (the score) in the center
        // and rightText to the right
        protected void CreateHeader(string leftText, string centerText, string rightText)
        {
            var mainGrid = new Grid
            {
                Margin = new Thickness(Utils.ToFactor(0), Utils.ToFactor(0), Utils.ToFactor(0), Utils.ToFactor(10))
            };

            // The columns are Auto, Star, Auto, so the side labels take only the width of their
            // text and the middle column takes the rest.
            mainGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Auto) });
            mainGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            mainGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Auto) });

            var leftLabel = new Label
            {
                Text = leftText,
                FontSize = Fonts.GetLargeFontSize(),
                FontAttributes = FontAttributes.Bold,
                TextColor = Color.White,
                HeightRequest = Utils.ToFactor(30),
                HorizontalTextAlignment = TextAlignment.Start
            };

            ScoreLabel = new Label
            {
                Text = centerText,
                FontSize = Fonts.GetLargeFontSize(),
                FontAttributes = FontAttributes.Bold,
                TextColor = Color.White,
                HeightRequest = Utils.ToFactor(30),
                HorizontalTextAlignment = TextAlignment.Center
            };

            var rightLabel = new Label
            {
                Text = rightText,
                FontSize = Fonts.GetLargeFontSize(),
                FontAttributes = FontAttributes.Bold,
                TextColor = Color.White,
                HeightRequest = Utils.ToFactor(30),
                HorizontalTextAlignment = TextAlignment.End
            };

            mainGrid.Children.Add(leftLabel, 0, 0);
            // The score label starts at column 0 and spans all three columns, so it is centered
            // across the full width however wide the side texts are. It overlaps the side labels
            // rather than sharing space with them.
            mainGrid.Children.Add(ScoreLabel, 0, 0);
            Grid.SetColumnSpan(ScoreLabel, 3);
            mainGrid.Children.Add(rightLabel, 2, 0);

            MainStackGrid.Children.Add(mainGrid);
        }

        // Footer displays an 'OK'-button to the left, an erase icon in the center and a
        // 'Cancel'-button to the right. Each is only displayed if its flag is set.
        protected void CreateFooter(bool showOK, bool showClear, bool showCancel)
        {
            var footer = new Grid
            {
                Padding = new Thickness(Utils.ToFactor(0), Utils.ToFactor(10), Utils.ToFactor(0), Utils.ToFactor(10))
            };

            // The side columns have fixed widths equal to the OK and Cancel button widths, which
            // keeps the eraser centered even when one side button is hidden.
            footer.ColumnDefinitions.Add(new ColumnDefinition { Width = Utils.ToFactor(100) });
            footer.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            footer.ColumnDefinitions.Add(new ColumnDefinition { Width = Utils.ToFactor(100) });

            // -- Show OK button --
            if (showOK)
            {
                // Create Ok button
                var okButton = new Button
                {
                    Text = LocalizationResources.Kb_Done,
                    FontSize = Fonts.GetLargeFontSize(),
                    FontAttributes = FontAttributes.Bold,
                    TextColor = Color.White,
                    BackgroundColor = Color.Green,
                    BorderColor = Color.Transparent,
                    WidthRequest = Utils.ToFactor(100),
                    HeightRequest = Utils.ToFactor(40)
                };

                okButton.Clicked += OkButtonClicked;
                footer.Children.Add(okButton, 0, 0);
            }

            // -- Show icon --
            if (showClear)
            {
                // The eraser is a white button with the icon layered on top. The image is added
                // after the button so it sits over it, and it gets its own tap recognizer so
                // touches on the icon reach ClearButtonTapped, just as touches on the button's
                // uncovered margin do.
                var footerIconGrid = new Grid
                {
                    WidthRequest = Utils.ToFactor(80),
                    HeightRequest = Utils.ToFactor(40),
                    HorizontalOptions = LayoutOptions.CenterAndExpand
                };

                var eraserImage = new Image
                {
                    Source = Images.Eraser,
                    Margin = new Thickness(5)
                };

                var eraserButton = new Button
                {
                    FontSize = Fonts.GetNormalFontSize(),
                    BorderColor = Color.Transparent,
                    BackgroundColor = Color.White
                };

                var tapGestureRecognizer = new TapGestureRecognizer();
                tapGestureRecognizer.Tapped += ClearButtonTapped;
                eraserImage.GestureRecognizers.Add(tapGestureRecognizer);
                eraserButton.Clicked += ClearButtonTapped;

                footerIconGrid.Children.Add(eraserButton);
                footerIconGrid.Children.Add(eraserImage);

                footer.Children.Add(footerIconGrid, 1, 0);
            }

            // -- Show Cancel button --
            if (showCancel)
            {
                var cancelButton = new Button
                {
                    Text = LocalizationResources.Kb_Cancel,
                    FontSize = Fonts.GetLargeFontSize(),
                    FontAttributes = FontAttributes.Bold,
                    TextColor = Color.White,
                    BackgroundColor = Color.Red,
                    BorderColor = Color.Transparent,
                    WidthRequest = Utils.ToFactor(100),
                    HeightRequest = Utils.ToFactor(40)
                };

                cancelButton.Clicked += CancelButtonClicked;
                footer.Children.Add(cancelButton, 2, 0);
            }

            // The footer is added last, so it sits below the header and any rows added before it.
            MainStackGrid.Children.Add(footer);
        }

        #endregion
    }
}
