/*
 * Builds an on-screen number pad for typing a score into one score box, using the header, footer,
 * score label, grid and OK handler inherited from KeyboardBase. The constructor adds a header,
 * then a 3×3 grid of digits 1–9 plus a zero key for every score type except Yatzy and unlisted
 * types, then a footer. Each key press appends its digit to the score label, and the entry is
 * committed through OkButtonClicked as soon as two digits are present or zero is pressed.
 */
using Xamarin.Forms;
using YatzyNote.Common;

namespace YatzyNote.Views
{
    public class KeyboardNumeric : KeyboardBase
    {
        public KeyboardNumeric(ScoreBoxView scoreBox)
            : base(scoreBox)
        {
            CreateHeader(scoreBox.NameOfPlayer, "", Utils.GetYatzyLabel(scoreBox.TypeOfScore));

            // All three case groups build the same pad; Yatzy and any unlisted type get only the
            // header and footer, with no digit keys.
            switch (scoreBox.TypeOfScore)
            {
                case Constants.ScoreType.Ones:
                case Constants.ScoreType.Twos:
                case Constants.ScoreType.Threes:
                case Constants.ScoreType.Fours:
                case Constants.ScoreType.Fives:
                case Constants.ScoreType.Sixes:
                case Constants.ScoreType.OnePar:
                case Constants.ScoreType.TwoPar:
                    CreateNumericButtons();
                    break;

                case Constants.ScoreType.ThreeInRow:
                case Constants.ScoreType.FourInRow:
                case Constants.ScoreType.SmallLadder:
                case Constants.ScoreType.BigLadder:
                case Constants.ScoreType.FullHouse:
                    CreateNumericButtons();
                    break;

                case Constants.ScoreType.Chance:
                    CreateNumericButtons();
                    break;

                case Constants.ScoreType.Yatzy:
                default:
                    break;
            }
            CreateFooter(true, true, true);
        }

        void CreateNumericButtons()
        {
            Grid grid = new Grid
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
            };
            // Four auto-height rows: three for digits 1–9 and a fourth that holds only the zero
            // key.
            grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Auto) });
            grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Auto) });
            grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Auto) });
            grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Auto) });

            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });

            // Keys are numbered row by row as i + row * 3, so row 2, column 3 gives 3 + 6 = 9, and
            // the pad reads 1-2-3 on top down to 7-8-9.
            for (int row = 0; row < 3; row++)
                for (int i = 1; i <= 3; i++)
                {
                    // The left key hugs the start of its column and the right key the end, while
                    // the middle key fills its own.
                    LayoutOptions layoutOption = LayoutOptions.FillAndExpand;
                    if (i == 1) layoutOption = LayoutOptions.StartAndExpand;
                    else if (i == 3) layoutOption = LayoutOptions.EndAndExpand;

                    string text = (i + row * 3).ToString();
                    Button button = GetDefaultButton(text);
                    button.HorizontalOptions = layoutOption;
                    button.Clicked += NumericButtonClicked;
                    grid.Children.Add(button, i - 1, row);
                }

            Button zeroButton = GetDefaultButton("0");
            zeroButton.Clicked += NumericButtonClicked;
            // Zero goes in the middle column of the fourth row, below 8.
            grid.Children.Add(zeroButton, 1, 3);

            MainStackGrid.Children.Add(grid);
        }

        void NumericButtonClicked(object sender, System.EventArgs e)
        {
            // Digits stop being appended once the label holds two characters, so a typed score
            // never exceeds two digits.
            if (ScoreLabel.Text.Length < 2)
            {
                ScoreLabel.Text = ScoreLabel.Text + ((Button)sender).Text;
            }

            // Commits on the second digit, or on any press of 0: "3" then "0" commits 30, while
            // pressing "0" first commits 0 at once. The handler is called with null sender and
            // arguments.
            if ((ScoreLabel.Text.Length == 2) ||
                (((Button)sender).Text.Equals("0")))
            {
                OkButtonClicked(null, null);
            }
        }
    }
}
