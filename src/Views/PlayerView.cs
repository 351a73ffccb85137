/*
 * Holds one player's column on the score board: a name label and one ScoreBoxView per score type,
 * created in enum order so each box sits at the list index equal to its score type cast to int.
 * Score boxes report entries through ScoreHasBeenEntered, which asks the main page to re-evaluate
 * the whole board. The six boxes at indices 0–5 form the upper section; their sum fills the Sum
 * box and decides the bonus, while the total adds every box except Sum, TotalSum and Place. The
 * name label has to exist before the boxes are built, because each box is given the name text.
 */
using System.Collections.Generic;
using Xamarin.Forms;
using YatzyNote.Common;
using YatzyNote.Pages;

namespace YatzyNote.Views
{
    public class PlayerView
    {
        bool active;

        public YatzyNotePage TheMainPage { get; }
        Label TheNameLabel { get; set; }
        /// <summary>
        /// Assigned only once, from CreatePlayerLabel during construction.
        /// </summary>
        public Label NameLabel {
            get { return TheNameLabel; }
            private set {
                if (value != TheNameLabel)
                    TheNameLabel = value;
            }
        }
        List<ScoreBoxView> TheScoreBoxes { get; set; }
        public List<ScoreBoxView> ScoreBoxes {
            get { return TheScoreBoxes; }
            private set {
                if (value != TheScoreBoxes)
                    TheScoreBoxes = value;
            }
        }
        public bool Active {
            get { return active; }
            set {
                if (value != active)
                    active = value;
            }
        }

        //
        // Life cycle
        //
        public PlayerView(YatzyNotePage mainPage, string playerName)
        {
            // CreatePlayerLabel must run before CreateScoreBoxes, since each new box reads
            // TheNameLabel.Text and would hit a null label otherwise.
            TheMainPage = mainPage;

            CreatePlayerLabel(playerName);
            CreateScoreBoxes(mainPage.KeyboardGrid);
        }

        public void ScoreHasBeenEntered()
        {
            TheMainPage.EvaluateScoreBoard();
        }

        /// <summary>
        /// Counts boxes holding a score, skipping the derived Bouns, Sum, TotalSum and Place types;
        /// a score of 0 counts as filled because only null means empty.
        /// </summary>
        public int NumberOfScoresFilledIn()
        {
            int count = 0;
            foreach (ScoreBoxView scoreBox in ScoreBoxes)
            {
                if (scoreBox.TypeOfScore != Constants.ScoreType.Bouns &&
                   scoreBox.TypeOfScore != Constants.ScoreType.Sum &&
                   scoreBox.TypeOfScore != Constants.ScoreType.TotalSum &&
                   scoreBox.TypeOfScore != Constants.ScoreType.Place)
                {
                    if (scoreBox.Score != null)
                        count++;
                }
            }
            return count;
        }

        public bool IsAllScoresFilledIn()
        {
            // True only when exactly 15 non-derived boxes hold a score.
            return NumberOfScoresFilledIn() == 15;
        }

        public void SetPlacement(int? place)
        {
            // Indexing by the enum value works because CreateScoreBoxes added the boxes in enum
            // order starting at Ones.
            ScoreBoxes[(int)Constants.ScoreType.Place].SetScore(place);
        }

        public void SetActive(bool boolActive)
        {
            Active = boolActive;
            foreach (ScoreBoxView scoreBox in ScoreBoxes)
                scoreBox.SetActive(boolActive);
        }

        public void ClearTotalSumAndPlacement()
        {
            ScoreBoxes[(int)Constants.ScoreType.TotalSum].SetScore(null);
            ScoreBoxes[(int)Constants.ScoreType.Place].SetScore(null);
        }

        private int GetSum()
        {
            // Adds the six upper boxes at indices 0–5 through GetScore, which yields an int rather
            // than the nullable Score.
            return ScoreBoxes[0].GetScore() +
                   ScoreBoxes[1].GetScore() +
                   ScoreBoxes[2].GetScore() +
                   ScoreBoxes[3].GetScore() +
                   ScoreBoxes[4].GetScore() +
                   ScoreBoxes[5].GetScore();
        }


        public int? GetTotalSum(bool returnNullAtNoScore = false)
        {
            // nullScored stays true until a counted box has a score; Bouns is counted here, so an
            // upper bonus of 50 is part of the total.
            bool nullScored = true;
            int totalScore = 0;

            foreach (ScoreBoxView scoreBox in ScoreBoxes)
            {
                if (scoreBox.TypeOfScore != Constants.ScoreType.Sum &&
                    scoreBox.TypeOfScore != Constants.ScoreType.TotalSum &&
                    scoreBox.TypeOfScore != Constants.ScoreType.Place)
                {
                    if (scoreBox.Score != null)
                    {
                        totalScore += scoreBox.Score.Value;
                        nullScored = false;
                    }
                }
            }
            // Null is returned only when the caller asks for it and no counted box has a score;
            // otherwise an empty board gives 0.
            if (returnNullAtNoScore && nullScored)
                return null;

            return totalScore;
        }

        public void UpdateDiff()
        {
            foreach (ScoreBoxView scoreBox in ScoreBoxes)
                scoreBox.UpdateDiff();
        }



        /// <summary>
        /// Uses GetTotalSum(true), so a board with no scores shows a blank total rather than 0.
        /// </summary>
        public void CalculateAndSetTotalSum(bool showTotalSum)
        {
            if (showTotalSum)
                ScoreBoxes[(int)Constants.ScoreType.TotalSum].SetScore(GetTotalSum(true));
            else
                ScoreBoxes[(int)Constants.ScoreType.TotalSum].SetScore(null);
        }

        private bool IsBonusReached()
        {
            int sum = GetSum();
            int limit = YatzyHelper.GetBounsLimit();
            // The bonus is reached on an upper sum equal to or above the limit from YatzyHelper.
            return sum >= limit;
        }

        public void CalculateAndSetSum(bool showSum)
        {
            if (showSum)
            {
                // The expected-score diff is set whenever sums are shown, even before any upper
                // box is filled.
                ScoreBoxes[(int)Constants.ScoreType.Sum].SetDiff(YatzyHelper.GetSumWithExpectedScore(ScoreBoxes));
                // Sum appears as soon as any one of the six upper boxes has a score, and stays
                // blank while all six are empty.
                if ((ScoreBoxes[0].Score != null) ||
                    (ScoreBoxes[1].Score != null) ||
                    (ScoreBoxes[2].Score != null) ||
                    (ScoreBoxes[3].Score != null) ||
                    (ScoreBoxes[4].Score != null) ||
                    (ScoreBoxes[5].Score != null))
                {
                    ScoreBoxes[(int)Constants.ScoreType.Sum].SetScore(GetSum());
                }
                else
                {
                    ScoreBoxes[(int)Constants.ScoreType.Sum].SetScore(null);
                }
            }
            else
            {
                ScoreBoxes[(int)Constants.ScoreType.Sum].SetScore(null);
            }
            // Bonus is recomputed after every sum update, shown or hidden under the same flag.
            CalcualteAndSetBouns(showSum);
        }

        private void CalcualteAndSetBouns(bool showBonusScore)
        {
            if (showBonusScore)
            {
                // Three outcomes: 50 once the limit is reached, even with upper boxes still empty;
                // 0 only when all six are filled and the sum is short; blank otherwise, while the
                // bonus is still possible.
                if (IsBonusReached())
                    ScoreBoxes[(int)Constants.ScoreType.Bouns].SetScore(50);
                else if ((ScoreBoxes[0].Score != null) &&
                         (ScoreBoxes[1].Score != null) &&
                         (ScoreBoxes[2].Score != null) &&
                         (ScoreBoxes[3].Score != null) &&
                         (ScoreBoxes[4].Score != null) &&
                         (ScoreBoxes[5].Score != null))
                    ScoreBoxes[(int)Constants.ScoreType.Bouns].SetScore(0);
                else
                    ScoreBoxes[(int)Constants.ScoreType.Bouns].SetScore(null);
            }
            else
                ScoreBoxes[(int)Constants.ScoreType.Bouns].SetScore(null);
        }

        //
        // Creators
        //
        void CreatePlayerLabel(string playerName)
        {
            Label nameLabel = new Label
            {
                Text = playerName,
                HorizontalTextAlignment = TextAlignment.Center,
                FontSize = Fonts.GetNormalFontSize(),
                Margin = new Thickness(Utils.ToFactor(Constants.PlayerLabelLeftMargin),
                                       Utils.ToFactor(Constants.PlayerLabelTopMargin),
                                       Utils.ToFactor(Constants.PlayerLabelRightMargin),
                                       Utils.ToFactor(Constants.PlayerLabelBottomMargin))
            };
            NameLabel = nameLabel;
        }

        void CreateScoreBoxes(Grid keyboardGrid)
        {
            // Capacity is the number of score types, one box per type.
            ScoreBoxes = new List<ScoreBoxView>((int)Constants.ScoreType.NumberOfScoreType);
            // Creates one box per type from Ones up to but not including NumberOfScoreType,
            // passing the shared keyboard grid and the player's name.
            for (Constants.ScoreType type = Constants.ScoreType.Ones;
                type < Constants.ScoreType.NumberOfScoreType;
                type++)
            {
                ScoreBoxes.Add(new ScoreBoxView(this, keyboardGrid, type, TheNameLabel.Text));
            }
        }
    }
}
