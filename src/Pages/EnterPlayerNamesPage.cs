/*
 * Builds a page where the user types one name per player, optionally prefilled from the previous
 * game, can reorder the names with up and down arrows, and then either continues or goes back. The
 * constructor creates one row per player, and each row's Entry and arrow images share the row
 * index as their ClassId. The entries are kept in index order in _entryBoxes. The arrow handlers
 * use that index to find the neighbouring entry and swap the two texts. The next handler reads the
 * entries in list order to build the names array.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using YatzyNote.AppResources;
using YatzyNote.Common;

namespace YatzyNote.Pages
{
    public class EnterPlayerNamesPage : ContentPage
    {
        /// <summary>
        /// Entries in row order: position i holds the entry whose ClassId is i as a string, and
        /// both the arrow handlers and NextButtonClicked rely on that.
        /// </summary>
        private readonly List<Entry> _entryBoxes = new List<Entry>();

        public EnterPlayerNamesPage(int numberOfPlayers, string[] playersOfLastGame)
        {
            NavigationPage.SetHasNavigationBar(this, false);

            var mainGrid = new Grid
            {
                Padding = new Thickness(Common.Utils.ToFactor(20),Common.Utils.ToFactor(0), Common.Utils.ToFactor(20), Common.Utils.ToFactor(20))
            };

            var bodyStackLayout = new StackLayout
            {
                VerticalOptions = LayoutOptions.StartAndExpand,
                Orientation = StackOrientation.Vertical
            };

            var titleLabel = new Label
            {
                Text = LocalizationResources.NewGameTitle,
                TextColor = Color.White,
                FontSize = Fonts.GetLargeFontSize(),
                FontAttributes = FontAttributes.Bold,
                Margin = new Thickness(0, Common.Utils.ToFactor(20), 0, Common.Utils.ToFactor(10)),
                HorizontalTextAlignment = TextAlignment.Center
            };
    
            bodyStackLayout.Children.Add(titleLabel);

            var enterNameOfPlayersLabel = new Label
            {
                Text = LocalizationResources.EnterNameOfPlayers,
                TextColor = Color.White,
                FontSize = Fonts.GetLargeFontSize(),
                Margin = new Thickness(0, Common.Utils.ToFactor(10), 0, Common.Utils.ToFactor(20)),
                HorizontalTextAlignment = TextAlignment.Center
            };
            bodyStackLayout.Children.Add(enterNameOfPlayersLabel);

            // One row per player; if numberOfPlayers is zero or negative, no rows are built and
            // the next button later passes an empty array.
            for (var i = 0; i < numberOfPlayers; i++)
            {
                var theGrid = new Grid();

                // The star column gives the entry the remaining width. The two fixed columns hold
                // the down and up arrows, and they stay reserved even on the first and last rows,
                // where one arrow is left out.
                theGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
                theGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(Common.Utils.ToFactor(35)) });
                theGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(Common.Utils.ToFactor(35)) });

                // The row index as text ties the entry and its arrows together; for example, row 2
                // gets ClassId "2" on all three.
                var id = i.ToString();

                var theEntry = GetTextBox(id);

                // Previous names fill rows by position. With 3 players and 2 previous names, row 2
                // keeps the empty text from GetTextBox, and any extra previous names are ignored.
                if ((playersOfLastGame != null) && (i<playersOfLastGame.Length))
                {
                    theEntry.Text = playersOfLastGame[i];
                }

                _entryBoxes.Add(theEntry);

                theGrid.Children.Add(theEntry, 0, 0);

                var tapGestureRecognizerUp = new TapGestureRecognizer();
                var tapGestureRecognizerDown = new TapGestureRecognizer();

                tapGestureRecognizerUp.Tapped += UpArrowClicked;
                tapGestureRecognizerDown.Tapped += DownArrowClicked;

                // The last row gets no down arrow and the first row gets no up arrow, so the
                // neighbour at id + 1 or id - 1 always exists when a handler runs.
                if (i < numberOfPlayers - 1)
                {
                    var downArrowImage = new Image
                    {
                        ClassId = id,
                        Source = Images.ArrowDown
                    };

                    downArrowImage.GestureRecognizers.Add(tapGestureRecognizerDown);

                    theGrid.Children.Add(downArrowImage, 1, 0);
                }

                if (i > 0)
                {
                    var upArrowImage = new Image
                    {
                        ClassId = id,
                        Source = Images.ArrowUp
                    };

                    upArrowImage.GestureRecognizers.Add(tapGestureRecognizerUp);
                    theGrid.Children.Add(upArrowImage, 2, 0);
                }

                bodyStackLayout.Children.Add(theGrid);
            }

            // Both stacks go into the same single cell of mainGrid: StartAndExpand keeps the name
            // rows at the top, while End pushes the buttons to the bottom.
            var lastElementStackLayout = new StackLayout
            {
                VerticalOptions = LayoutOptions.End,
                Orientation = StackOrientation.Vertical,
            };
            var nextButton = GetButton(LocalizationResources.OkPlayerNames,
                Colors.nextButtonBackgroundColor,
                Color.Black);

            nextButton.VerticalOptions = LayoutOptions.End;
            nextButton.FontAttributes = FontAttributes.Bold;
            nextButton.Clicked += NextButtonClicked;

            var backButton = GetButton(LocalizationResources.CancelPlayerNames,
                Colors.backButtonBackgroundColor,
                Color.White);

            backButton.VerticalOptions = LayoutOptions.End;
            backButton.FontAttributes = FontAttributes.Bold;
            backButton.Clicked += OnBackButtonClicked;

            lastElementStackLayout.Children.Add(nextButton);
            lastElementStackLayout.Children.Add(backButton);

            mainGrid.Children.Add(bodyStackLayout);
            mainGrid.Children.Add(lastElementStackLayout);

            Content = mainGrid;
            BackgroundColor = Color.Gray;
        }

        private static Button GetButton(string text, Color backgroundColor, Color textColor)
        {
            var button = new Button
            {
                Margin = new Thickness(0, Common.Utils.ToFactor(5)),
                FontSize = Fonts.GetLargeFontSize(),
                TextColor = textColor,
                BorderColor = Color.Transparent,
                BackgroundColor = backgroundColor,
                HeightRequest = Common.Utils.ToFactor(50),
                Text = text
            };

            return button;
        }

        private static Entry GetTextBox(string id, string text = "")
        {
            var theTextBox = new Entry
            {
                ClassId = id,
                Margin = new Thickness(0, Common.Utils.ToFactor(5)),
                FontSize = Fonts.GetLargeFontSize(),
                TextColor = Color.Black,
                BackgroundColor = Color.White,
                HeightRequest = Common.Utils.ToFactor(50),
                Keyboard = Keyboard.Chat,
                Text = text
            };

            return theTextBox;
        }


        /// <summary>
        /// Returns to the previous page without passing any names back.
        /// </summary>
        private async void OnBackButtonClicked(object sender, EventArgs e)
        {
            await Navigation.PopAsync();
        }

        /// <summary>
        /// Copies each entry's current text in list order, so reordering with the arrows changes
        /// the order handed to GameRulesPage. Empty names are passed on as they are.
        /// </summary>
        private async void NextButtonClicked(object sender, EventArgs e)
        {
            var names = new string[_entryBoxes.Count];
            for (var i = 0; i < _entryBoxes.Count; i++)
            {
                names[i] = _entryBoxes[i].Text;
            }
            await Navigation.PushAsync(new GameRulesPage(names),true);
        }


        /// <summary>
        /// Swaps only the texts of the tapped row and the row above, leaving the entries and their
        /// ClassIds in place; tapping up on row "2" exchanges the texts of entries "2" and "1".
        /// </summary>
        private void UpArrowClicked(object sender, EventArgs e)
        {
            var id = ((Image) sender).ClassId;

            var currentEntryBox = _entryBoxes.Find(obj => obj.ClassId == id);
            var upEntryBox = _entryBoxes.Find(obj => obj.ClassId == (int.Parse(id) - 1).ToString());

            var temp = currentEntryBox.Text;
            currentEntryBox.Text = upEntryBox.Text;
            upEntryBox.Text = temp;
        }

        /// <summary>
        /// Mirror of UpArrowClicked using the row below; this arrow exists only on rows other than
        /// the last, so the entry at id + 1 is always present.
        /// </summary>
        private void DownArrowClicked(object sender, EventArgs e)
        {
            var id = ((Image)sender).ClassId;

            var currentEntryBox = _entryBoxes.Find(obj => obj.ClassId == id);
            var downEntryBox = _entryBoxes.Find(obj => obj.ClassId == (int.Parse(id) + 1).ToString());

            var temp = currentEntryBox.Text;
            currentEntryBox.Text = downEntryBox.Text;
            downEntryBox.Text = temp;
        }
    }
}
