/*
 * Shows one cell of a player's score column: a bordered button that displays the score and, for
 * some score types, a small difference label in its corner. Tapping an editable cell opens a
 * keyboard in the shared KeyboardGrid. It asks for confirmation first when the cell already has a
 * score, or when Properties.IndicatePlayer is set and the owning player is not active. The
 * keyboard later calls CloseKeyboard, which removes it from the grid and applies, clears or keeps
 * the score according to the string it receives. CloseKeyboard then notifies the owning PlayerView
 * through ScoreHasBeenEntered.
 */
using System.Threading.Tasks;
using Xamarin.Forms;
using YatzyNote.AppResources;
using YatzyNote.Common;
using Constants = YatzyNote.Common.Constants;

namespace YatzyNote.Views
{
    public class ScoreBoxView : ContentView
    {
        #region --- Properties & Variables ---

        /// <summary>
        /// Fixed at construction; it decides whether the cell is editable, whether a diff label
        /// exists and which keyboard opens.
        /// </summary>
        public Constants.ScoreType TypeOfScore { get; }
        /// <summary>
        /// Null means the cell is empty; GetScore reads that as 0.
        /// </summary>
        public int? Score { get; private set; }
        /// <summary>
        /// Holds the last value computed by SetDiff. Clearing the score empties the diff label text
        /// but leaves this value as it was.
        /// </summary>
        public int Diff { get; private set; }
        /// <summary>
        /// The shared keyboard host: ShowKeyboard adds to it, and CloseKeyboard empties and
        /// disables it.
        /// </summary>
        public Grid KeyboardGrid { get; }
        public bool IsReadOnly { get; }
        public string NameOfPlayer { get; private set; }

        private Grid TheScoreboxGrid { get; set; }
        private Button TheButton { get; set; }
        private Label TheDiffLabel { get; set; }
        private PlayerView Player { get; }

        #endregion

        #region --- Constructor ---

        public ScoreBoxView(PlayerView parent, Grid keyboardGrid, Constants.ScoreType scoreType, string playerName)
        {
            Player = parent;
            NameOfPlayer = playerName;

            TypeOfScore = scoreType;
            KeyboardGrid = keyboardGrid;
            IsReadOnly = YatzyHelper.IsReadOnly(TypeOfScore);

            CreateComponents();
        }

        #endregion

        #region --- Public Methods ---

        /// <summary>
        /// Null keeps the current score and an empty string clears it. Any other text must be an
        /// integer, because int.Parse throws otherwise; for example, "12" on a bonus type sets
        /// Score to 12 and then refreshes Diff. The grid is emptied first, and the player is
        /// notified in all three cases.
        /// </summary>
        public void CloseKeyboard(string selectedOption)
        {
            KeyboardGrid.Children.Clear();
            KeyboardGrid.IsEnabled = false;

            if (selectedOption != null)
            {
                if (selectedOption == string.Empty)
                {
                    SetScore(null);
                }
                else
                {
                    SetScore(int.Parse(selectedOption));

                    if (YatzyHelper.IsBonusScoreType(TypeOfScore))
                    {
                        // Calculate diff-number
                        if (Score != null) SetDiff(Score.Value);
                    }
                }
            }

            Player.ScoreHasBeenEntered();
        }

        // Returns TRUE if keyboard cell contains a score
        public bool HasScore()
        {
            return Score != null;
        }

        // Set 'score'. If null is passed the keyboard cell will be cleared
        public void SetScore(int? score)
        {
            Score = score;

            if (score != null)
            {
                TheButton.Text = Score.Value.ToString();
            }
            else
            {
                ClearScore();
            }
        }

        public int GetScore()
        {
            return Score ?? 0;
        }

        public void SetActive(bool active)
        {
            TheScoreboxGrid.BackgroundColor = GetColor(active, !IsReadOnly);
        }

        public void SetDiff(int score)
        {
            Diff = YatzyHelper.GetDiff(TypeOfScore, score);

            // Only types from Ones through Sum have a diff label; for other types Diff is stored
            // but nothing is shown.
            if (TheDiffLabel != null)
            {
                TheDiffLabel.Text = Diff.ToString();
                TheDiffLabel.TextColor = Colors.GetDiffColor(Diff);
            }
        }

        /// <summary>
        /// Recolors the existing diff text from the stored Diff without recomputing it or changing
        /// the text.
        /// </summary>
        public void UpdateDiff()
        {
            if (TheDiffLabel != null)
            {
                TheDiffLabel.TextColor = Colors.GetDiffColor(Diff);
            }
        }

        // Triggers a click event on the scorebox
        public void ClickButton()
        {
            // The handler ignores its sender and arguments, so passing nulls runs the same logic
            // as a real tap, even on read-only or Sum boxes that have no Clicked handler wired.
            ButtonClicked(null, null);
        }

        #endregion

        #region --- Private Methods ---

        private void ClearScore()
        {
            TheButton.Text = "";
            if (TheDiffLabel != null) TheDiffLabel.Text = "";
        }

        private void CreateComponents()
        {
            // Create scorebox
            TheScoreboxGrid = new Grid { Margin = 0, Padding = 0 };

            TheButton = new Button
            {
                BackgroundColor = Color.Transparent,
                BorderRadius = 1,
                TextColor = Color.Black,
                BorderColor = Color.Black,
                BorderWidth = 1,
                FontSize = Fonts.GetNormalFontSize(),
                Margin = 0,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };

            // Read-only types and Sum never respond to taps, so their shown value changes only
            // through SetScore.
            if (!IsReadOnly && TypeOfScore != Constants.ScoreType.Sum)
            {
                TheButton.Clicked += ButtonClicked;
            }

            // Add the diff label to the scorebox
            if (TypeOfScore >= Constants.ScoreType.Ones && TypeOfScore <= Constants.ScoreType.Sum)
            {
                TheDiffLabel = new Label
                {
                    BackgroundColor = Color.Transparent,
                    HorizontalOptions = LayoutOptions.End,
                    VerticalOptions = LayoutOptions.End,
                    Margin = new Thickness(0, 0, Utils.ToFactor(4), Utils.ToFactor(2)),
                    FontSize = Fonts.GetSmallFontSize()
                };

                TheScoreboxGrid.Children.Add(TheDiffLabel);
            }

            // The label was added first, so the transparent button lies over it and takes every
            // tap while the diff text shows through.
            TheScoreboxGrid.Children.Add(TheButton);

            // Add the grid to the content
            Content = TheScoreboxGrid;
        }

        private static Color GetColor(bool active, bool editable)
        {
            if (active && editable)
            {
                return Colors.ScoreboxBackgroundColorActive;
            }

            if (active && !editable)
            {
                return Colors.ScoreboxBackgroundColorActiveResult;
            }

            if (!active && editable)
            {
                return Colors.ScoreboxBackgroundColorPassive;
            }

            return Colors.ScoreboxBackgroundColorPassiveResult;
        }

        private void ButtonClicked(object sender, System.EventArgs e)
        {
            // && binds tighter than ||, so a filled cell always asks for confirmation. An empty
            // cell also asks when Properties.IndicatePlayer is set and this player is not the
            // active one.
            if (HasScore() || Properties.IndicatePlayer && !Player.Active)
            {
                CorrectScoreboxClicked();
            }
            else
            {
                ShowKeyboard();
            }
        }

        private void ShowKeyboard()
        {
            // Bonus types and the listed combinations get a quick-button keyboard, and all other
            // types get a numeric one. The grid is not cleared here because CloseKeyboard empties
            // it when the previous keyboard closes.
            if (YatzyHelper.IsBonusScoreType(TypeOfScore) ||
                TypeOfScore == Constants.ScoreType.OnePar ||
                TypeOfScore == Constants.ScoreType.ThreeInRow ||
                TypeOfScore == Constants.ScoreType.FourInRow ||
                TypeOfScore == Constants.ScoreType.SmallLadder ||
                TypeOfScore == Constants.ScoreType.BigLadder ||
                TypeOfScore == Constants.ScoreType.Yatzy)
            {
                KeyboardGrid.Children.Add(new KeyboardQuickButton(this));
                KeyboardGrid.IsEnabled = true;
            }
            else
            {
                KeyboardGrid.Children.Add(new KeyboardNumeric(this));
                KeyboardGrid.IsEnabled = true;
            }
        }

        private void CorrectScoreboxClicked()
        {
            // The alert is started on the main thread. The continuation is scheduled on the
            // current synchronization context, so ShowKeyboard also runs on the UI thread, and
            // t.Result is true when the Yes button was chosen.
            Device.BeginInvokeOnMainThread(async () =>
            {
                await Application.Current.MainPage.DisplayAlert(LocalizationResources.Popup_Title,
                        NameOfPlayer + @" - " + Utils.GetYatzyLabel(TypeOfScore), LocalizationResources.Popup_Yes,
                        LocalizationResources.Popup_No)
                    .ContinueWith(t =>
                    {
                        // Show keyboard if user pressed "YES"
                        if (t.Result)
                        {
                            ShowKeyboard();
                        }
                    }, TaskScheduler.FromCurrentSynchronizationContext());
            });
        }

        #endregion
    }
}
