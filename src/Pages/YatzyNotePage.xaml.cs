/*
 * Builds and drives the main score sheet: a header bar, then a horizontally scrollable grid whose
 * first column holds the row labels and whose later columns hold one PlayerView per player, with a
 * keyboard grid layered on top. The constructor lays out the labels, then the players, then calls
 * EvaluateScoreBoard, which is public so it can be run again. Evaluation picks the active player,
 * recomputes sums, tones down the labels of filled rows and ranks the players by total sum. The
 * settings flags for sums, placing and the active-player marker are read on every evaluation, and
 * sums and placings are forced on once every score is filled in.
 */
namespace YatzyNote.Pages
{
    using System.Collections.Generic;
    using System.Linq;
    using AppResources;
    using Common;
    using PlatformInterfaces;
    using Views;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public class YatzyNotePage : ContentPage
    {
        private Grid MainAppGrid { get; }

        private Grid HeaderGrid { get; }

        private Grid ScoreBoardGrid { get; }

        /// <summary>
        /// One entry per player in column order. Index i sits in grid column i + 1 and is the key
        /// used in the ranking pairs.
        /// </summary>
        private List<PlayerView> PlayerViews { get; }

        /// <summary>
        /// One row label per score type. Index j sits in grid row j + 1 and matches ScoreBoxes[j]
        /// of each player.
        /// </summary>
        private List<YatzyLabelView> YatzyLabels { get; }

        private Label PlayerNameTitleLabel { get; set; }

        /// <summary>
        /// Added to MainAppGrid after the score-sheet stack, so it shares that cell and is drawn
        /// above it. It starts disabled.
        /// </summary>
        public Grid KeyboardGrid { get; set; }

        public YatzyNotePage(string[] players)
        {
            this.Title = "Yatzy Note";
            NavigationPage.SetHasNavigationBar(this, false);
            this.BackgroundColor = Colors.ScorecardBackgroundColor;

            // These are capacities only; AddGameLabels and AddPlayers fill the lists.
            this.PlayerViews = new List<PlayerView>(players.Length);
            this.YatzyLabels = new List<YatzyLabelView>((int)Constants.ScoreType.NumberOfScoreType);

            NavigationBarView navigationBarView = new NavigationBarView { TitleLabel = this.Title };
            navigationBarView.RightButtonTapped += this.OnNewGameMenuItemClicked;
            navigationBarView.RightImage = Images.Plus;
            navigationBarView.LeftButtonTapped += this.OnSettingMenuItemClicked;
            navigationBarView.LeftImage = Images.Settings;

            this.HeaderGrid = new Grid { Margin = new Thickness(0), Padding = new Thickness(0) };
            this.HeaderGrid.Children.Add(navigationBarView);

            this.ScoreBoardGrid = new Grid
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                RowDefinitions = new RowDefinitionCollection(),
                ColumnDefinitions = new ColumnDefinitionCollection(),
                Margin = new Thickness(
                    Utils.ToFactor(Constants.MinimumLeftPadding),
                    Utils.ToFactor(Constants.MinimumTopPadding),
                    Utils.ToFactor(Constants.MinimumRightPadding),
                    Utils.ToFactor(Constants.MinimumBottomPadding)),
                RowSpacing = 0,
                ColumnSpacing = 0
            };

            Image scoreBoardBackground = new Image
            {
                Margin = new Thickness(0, Constants.GeneralMarginPadding, 0, 0),
                Source = Images.WhitePaper,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Aspect = Aspect.AspectFill
            };

            ScrollView scrollView = new ScrollView
            {
                Orientation = ScrollOrientation.Horizontal,
                Padding = new Thickness(0),
                Margin = new Thickness(0),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };

            Grid scrollViewGrid = new Grid
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Padding = new Thickness(0),
                Margin = new Thickness(0)
            };

            // Both children share the single cell, so the paper image lies behind the score grid
            // and scrolls with it.
            scrollViewGrid.Children.Add(scoreBoardBackground);
            scrollViewGrid.Children.Add(this.ScoreBoardGrid);
            scrollView.Content = scrollViewGrid;

            this.KeyboardGrid = new Grid
            {
                IsEnabled = false
            };

            // Order matters. AddGameLabels creates column 0 and every row, AddPlayers then adds
            // the player columns into those rows, and EvaluateScoreBoard needs PlayerViews filled.
            this.AddGameLabels(this.ScoreBoardGrid);
            this.AddPlayers(this.ScoreBoardGrid, players);
            this.EvaluateScoreBoard();

            StackLayout stackLayout = new StackLayout
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Vertical,
                Spacing = 0,
                Margin = new Thickness(0),
                Padding = new Thickness(0),
                Children = { this.HeaderGrid, scrollView }
            };

            this.MainAppGrid = new Grid
            {
                Padding = new Thickness(0),
                Margin = new Thickness(0)
            };

            this.MainAppGrid.Children.Add(stackLayout);
            this.MainAppGrid.Children.Add(this.KeyboardGrid);
            this.Content = this.MainAppGrid;
        }

        private async void OnNewGameMenuItemClicked(object sender, System.EventArgs e)
        {
            // Collects the current names in column order and hands them to the new-game flow. That
            // flow shows its cancel button so the user can come back to this game.
            string[] playerNames = new string[this.PlayerViews.Count];
            for (int i = 0; i < this.PlayerViews.Count; i++)
            {
                playerNames[i] = this.PlayerViews[i].NameLabel.Text;
            }

            await this.Navigation.PushAsync(new SelectNumberOfPlayersPage(true, playerNames));
        }

        private async void OnSettingMenuItemClicked(object sender, System.EventArgs e)
        {
            SettingsPage settingsPage = new SettingsPage();
            settingsPage.MakeScreenshot += this.SettingsPage_MakeScreenshot;
            settingsPage.PageClosed += this.SettingsPage_PageClosed;

            await this.Navigation.PushAsync(settingsPage, false);
        }

        private void SettingsPage_MakeScreenshot(object sender, System.EventArgs e)
        {
            IScreenshotManager screenshotMgr = DependencyService.Get<IScreenshotManager>();
            if (screenshotMgr != null)
            {
                // The captured bytes are saved to disk at once. The confirmation alert is shown
                // without waiting for it to be closed.
                byte[] capturedPicture = screenshotMgr.CaptureAsync();
                screenshotMgr.SavePictureToDisk(capturedPicture);
                this.DisplayAlert(
                    LocalizationResources.Screenshot,
                    LocalizationResources.ScreenshotMessage,
                    LocalizationResources.Close);
            }
            else
            {
                // Reached when DependencyService has no IScreenshotManager implementation
                // registered.
                this.DisplayAlert(
                    LocalizationResources.Screenshot,
                    "Unknown error: screenshot could not be taken.",
                    LocalizationResources.Close);
            }
        }

        private void SettingsPage_PageClosed(object sender, System.EventArgs e)
        {
            // Settings may have changed the display flags and the texts. The board is therefore
            // re-evaluated, and the title and every row label re-read their texts.
            this.EvaluateScoreBoard();
            this.PlayerNameTitleLabel.Text = LocalizationResources.PlayerNameTitle;
            foreach (YatzyLabelView yatzyLabel in this.YatzyLabels)
            {
                yatzyLabel.UpdateLabels();
            }
        }

        public void EvaluateScoreBoard()
        {
            // Runs first because SetCorrectLabelColors reads each player's Active flag.
            this.SetActivePlayer();
            for (int i = 0; i < this.PlayerViews.Count; i++)
            {
                this.PlayerViews[i].CalculateAndSetSum(this.showSum());
                this.PlayerViews[i].CalculateAndSetTotalSum(this.showTotalSum());
                // Placements are cleared here and set again only by CalculateTotalAndPlacementSum.
                // They stay empty when neither placing nor total sum is shown.
                this.PlayerViews[i].SetPlacement(null);
                this.PlayerViews[i].UpdateDiff();
            }

            this.SetCorrectLabelColors();
            this.CalculateTotalAndPlacementSum();
        }

        private void AddGameLabels(Grid theGrid)
        {
            // Column 0 is star-sized, so it takes whatever width the fixed-width player columns
            // leave.
            theGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            Screen screenSize = DependencyService.Get<IDimensions>().GetScreenSize();
            float labelHeight = Utils.ToFactor(35);
            // Each score row gets an equal share of the screen height left after the navigation
            // bar, the name row and the paddings. For example, 600 units left over with N score
            // types gives rows of 600 / N.
            float listViewHeight = (screenSize.Height - Utils.ToFactor(Constants.NavigationBarTopMargin)
                                                     - Utils.ToFactor(Constants.NavigationBarHeight)
                                                     - Utils.ToFactor(Constants.NavigationBarBottomMargin)
                                                     - Utils.ToFactor(Constants.PlayerLabelTopMargin)
                                                     - labelHeight
                                                     - Utils.ToFactor(Constants.PlayerLabelBottomMargin)
                                                     - Utils.ToFactor(Constants.MinimumTopPadding)
                                                     - Utils.ToFactor(Constants.MinimumBottomPadding)
                                                     - Utils.ToFactor(Constants.GeneralBottomPadding)) / (int)Constants.ScoreType.NumberOfScoreType;

            this.PlayerNameTitleLabel = new Label
                                            {
                                                Text = LocalizationResources.PlayerNameTitle,
                                                Margin = new Thickness(
                                                    0,
                                                    0,
                                                    0,
                                                    Utils.ToFactor(Constants.GeneralMarginPadding)),
                                                FontAttributes = FontAttributes.Bold,
                                                FontSize = Fonts.GetNormalFontSize(),
                                                VerticalTextAlignment = TextAlignment.Center
                                            };

            // Row 0 is the name row, and score type i goes in row i + 1.
            theGrid.RowDefinitions.Add(new RowDefinition { Height = labelHeight });
            theGrid.Children.Add(this.PlayerNameTitleLabel, 0, 0);

            for (int i = 0; i < (int)Constants.ScoreType.NumberOfScoreType; i++)
            {
                YatzyLabelView yatzyLabelView = new YatzyLabelView(this, i);
                this.YatzyLabels.Add(yatzyLabelView);
                theGrid.RowDefinitions.Add(new RowDefinition { Height = listViewHeight });
                theGrid.Children.Add(yatzyLabelView, 0, i + 1);
            }
        }

        private void AddPlayers(Grid theGrid, string[] thePlayers)
        {
            Screen screenSize = DependencyService.Get<IDimensions>().GetScreenSize();
            // The label column is rounded up to fit the longest row label. The width left after
            // the paddings is split evenly and rounded down. For example, with width 400, a label
            // of 100.4 rounded up to 101 and paddings of 30, three players get floor(269 / 3) = 89
            // each.
            double widthOfYatzyLabel = System.Math.Ceiling(Utils.LongestLabelSize().Width);
            double widthOfScoreCell = System.Math.Floor((screenSize.Width - widthOfYatzyLabel
                                                         - Utils.ToFactor(Constants.MinimumLeftPadding)
                                                         - Utils.ToFactor(Constants.MinimumRightPadding)
                                                         - Utils.ToFactor(Constants.MinimumRightLabelPadding))
                                       / thePlayers.Length);

            // Every player column is defined before any child is placed, so each PlayerView can go
            // straight into its own column.
            for (int i = 0; i < thePlayers.Length; i++)
            {
                theGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = widthOfScoreCell });
            }

            for (int i = 0; i < thePlayers.Length; i++)
            {
                int col = i + 1;
                PlayerView playerView = new PlayerView(this, thePlayers[i]);
                this.PlayerViews.Add(playerView);

                // Row 0 gets the name label and row j + 1 gets the score box for type j, lining up
                // with the row labels from AddGameLabels.
                theGrid.Children.Add(playerView.NameLabel, col, 0);

                for (int j = 0; j < playerView.ScoreBoxes.Count; j++)
                {
                    theGrid.Children.Add(playerView.ScoreBoxes[j], col, j + 1);
                }
            }
        }

        /// <summary>
        /// The active player is the one with the fewest filled-in scores. Ties go to the lowest
        /// index because the comparison is strict, so counts 3, 2, 2 choose index 1. PlayerViews
        /// must hold at least one player.
        /// </summary>
        private void SetActivePlayer()
        {
            int activePlayer = 0;
            int minNumberOfScoresFilledIn = this.PlayerViews[0].NumberOfScoresFilledIn();
            for (int i = 0; i < this.PlayerViews.Count; i++)
            {
                int numberOfScoresFilledIn = this.PlayerViews[i].NumberOfScoresFilledIn();
                if (minNumberOfScoresFilledIn > numberOfScoresFilledIn)
                {
                    activePlayer = i;
                    minNumberOfScoresFilledIn = numberOfScoresFilledIn;
                }
            }

            for (int i = 0; i < this.PlayerViews.Count; i++)
            {
                // With the indicator setting off, or once every score is filled in, no player is
                // marked active.
                if (this.showActivePlayer())
                {
                    this.PlayerViews[i].SetActive(i == activePlayer);
                }
                else
                {
                    this.PlayerViews[i].SetActive(false);
                }
            }
        }

        protected override bool OnBackButtonPressed()
        {
            // Returning true consumes the hardware back press, so this page is not popped from the
            // stack.
            return true;
        }

        /// <summary>
        /// Tapping a row label acts as a tap on the active player's box in that row. If no player
        /// is active, nothing happens.
        /// </summary>
        public void YatzyLabelClicked(int row)
        {
            for (int i = 0; i < this.PlayerViews.Count; i++)
            {
                if (this.PlayerViews[i].Active)
                {
                    this.PlayerViews[i].ScoreBoxes[row].ClickButton();
                    return;
                }
            }
        }

        private void SetCorrectLabelColors()
        {
            // Once the game is complete, every row label that YatzyHelper does not report as
            // read-only is toned down.
            if (this.IsAllScoresForAllPlayersFilledIn())
            {
                for (int i = 0; i < (int)Constants.ScoreType.NumberOfScoreType; i++)
                {
                    if (!YatzyHelper.IsReadOnly(YatzyHelper.GetTypeOfScore(i)))
                    {
                        this.YatzyLabels[i].ToneDownTextColor(true);
                    }
                }
            }
            else
            {
                for (int i = 0; i < this.PlayerViews.Count; i++)
                {
                    // With the indicator on, only the active player is checked, and the rows that
                    // player has already filled are toned down. With it off, isGrayColor is always
                    // false, so every writable label is reset to normal.
                    if (this.PlayerViews[i].Active || !this.showActivePlayer())
                    {
                        for (int j = 0; j < (int)Constants.ScoreType.NumberOfScoreType; j++)
                        {
                            if (!YatzyHelper.IsReadOnly(YatzyHelper.GetTypeOfScore(j)))
                            {
                                bool isGrayColor = this.showActivePlayer() && this.PlayerViews[i].ScoreBoxes[j].HasScore();
                                this.YatzyLabels[j].ToneDownTextColor(isGrayColor);
                            }
                        }
                    }
                }
            }
        }

        private void CalculateTotalAndPlacementSum()
        {
            // Returning here leaves the placements that EvaluateScoreBoard cleared.
            if (!this.showPlacing() && !this.showTotalSum())
            {
                return;
            }

            List<KeyValuePair<int, int?>> myList = this.GetAllScorcesSorted();
            this.SetPlacingAndTotalSum(myList);
        }

        private bool IsAllScoresForAllPlayersFilledIn()
        {
            for (int i = 0; i < this.PlayerViews.Count; i++)
            {
                if (!this.PlayerViews[i].IsAllScoresFilledIn())
                {
                    return false;
                }
            }

            return true;
        }

        private List<KeyValuePair<int, int?>> GetAllScorcesSorted()
        {
            Dictionary<int, int?> allPlayerScores = new Dictionary<int, int?>(this.PlayerViews.Count);
            for (int i = 0; i < this.PlayerViews.Count; i++)
            {
                int? theTotalSum = this.PlayerViews[i].GetTotalSum(true);
                allPlayerScores.Add(i, theTotalSum);
            }

            List<KeyValuePair<int, int?>> myList = allPlayerScores.ToList();
            // Sorts by total sum in descending order and puts players without a total after all
            // others. For example, totals {0: 120, 1: null, 2: 150} give keys 2, 0, 1.
            myList.Sort(
                (currentPair, nextPair) => 
                    {
                        return nextPair.Value.HasValue
                                   ? currentPair.Value.HasValue ? nextPair.Value.Value.CompareTo(currentPair.Value.Value) : 1
                                   : currentPair.Value.HasValue ? -1 : 0;
                    });

            return myList;
        }

        private void SetPlacingAndTotalSum(List<KeyValuePair<int, int?>> myList)
        {
            int place = 0;
            // lastTotalSum starts at -1, so the first ranked player with a total always takes
            // place 1.
            int lastTotalSum = -1;
            for (int i = 0; i < myList.Count; i++)
            {
                // The total sum is refreshed for every player in ranked order, whether or not
                // placing is shown.
                this.PlayerViews[myList[i].Key].CalculateAndSetTotalSum(this.showTotalSum());
                if (this.showPlacing() && myList[i].Value != null)
                {
                    int? totalSum = myList[i].Value;
                    // Equal totals share a place and the next distinct total takes the following
                    // number. Totals 150, 150, 120 get places 1, 1, 2.
                    if (lastTotalSum >= 0 && totalSum == lastTotalSum)
                    {
                        this.PlayerViews[myList[i].Key].SetPlacement(place);
                    }
                    else
                    {
                        this.PlayerViews[myList[i].Key].SetPlacement(++place);
                    }

                    lastTotalSum = totalSum.Value;
                }
                else
                {
                    // Players without a total get no placement, and so does every player while
                    // placing is hidden.
                    this.PlayerViews[myList[i].Key].SetPlacement(null);
                }
            }
        }

        private bool showPlacing()
        {
            // Each display flag is forced on once every player's sheet is complete, so the final
            // sums and places always show at the end of a game.
            return Common.Properties.ShowPlacing || this.IsAllScoresForAllPlayersFilledIn();
        }

        private bool showSum()
        {
            return Common.Properties.ShowSum || this.IsAllScoresForAllPlayersFilledIn();
        }

        private bool showTotalSum()
        {
            return Common.Properties.ShowTotalSum || this.IsAllScoresForAllPlayersFilledIn();
        }

        private bool showActivePlayer()
        {
            // The active-player marker works the other way round: it shows only while the game is
            // still in progress and the setting is on.
            if (!this.IsAllScoresForAllPlayersFilledIn() && Common.Properties.IndicatePlayer)
            {
                return true;
            }

            return false;
        }

        private void SetTestData()
        {
            for (int i = 0; i < this.PlayerViews.Count; i++)
            {
                for (int j = 0; j < (int)Constants.ScoreType.NumberOfScoreType; j++)
                {
                    if (j != (int)Constants.ScoreType.Bouns && j != (int)Constants.ScoreType.Sum && j != (int)Constants.ScoreType.TotalSum &&
                        j != (int)Constants.ScoreType.Place && j != (int)Constants.ScoreType.Sixes)
                    {
                        this.PlayerViews[i].ScoreBoxes[j].SetScore(i + j);
                    }
                }
            }

            this.EvaluateScoreBoard();
        }
   }
}
