/*
 * Builds a keyboard of ready-made score choices for one score box, one full-width button per
 * possible value, with an optional row of dice pictures drawn over it. The constructor picks the
 * set of values from the box's score type; Chance, FullHouse, TwoPar and any other unlisted type
 * get no buttons, only the header and footer. Tapping a button or any of its pictures hands that
 * button's text to ScoreBoxView.CloseKeyboard directly, with no OK step. Buttons appear in the
 * order they are created, each appended as its own grid to MainStackGrid.
 */
using System.Collections.Generic;
using Xamarin.Forms;
using YatzyNote.Common;

namespace YatzyNote.Views
{
    public class KeyboardQuickButton : KeyboardBase
    {
        public KeyboardQuickButton(ScoreBoxView scoreBox)
            : base(scoreBox)
        {
            CreateHeader(scoreBox.NameOfPlayer, "", Utils.GetYatzyLabel(scoreBox.TypeOfScore));

            switch (scoreBox.TypeOfScore)
            {
                case Constants.ScoreType.Ones:
                case Constants.ScoreType.Twos:
                case Constants.ScoreType.Threes:
                case Constants.ScoreType.Fours:
                case Constants.ScoreType.Fives:
                case Constants.ScoreType.Sixes:
                    CreateOnesToSixesButtons(scoreBox.TypeOfScore);
                    break;

                case Constants.ScoreType.OnePar:
                    CreateOneParButtons();
                    break;

                case Constants.ScoreType.ThreeInRow:
                    CreateThreesomeButtons();
                    break;

                case Constants.ScoreType.FourInRow:
                    CreateFoursomeButtons();
                    break;

                case Constants.ScoreType.SmallLadder:
                    CreateSmallLadderButtons();
                    break;

                case Constants.ScoreType.BigLadder:
                    CreateBigLadderButtons();
                    break;

                case Constants.ScoreType.Yatzy:
                    CreateYatzyButtons();
                    break;

                default:
                    break;
            }
            CreateFooter(false, true, true);
        }

        void CreateYatzyButtons()
        {
            CreateQuickButton("0");
            // With scores included in Yatzy there are six choices, 50 + 5 * i, from 55 up to 80
            // for five sixes; otherwise a single fixed 50. The 0 choice always comes first.
            if (GameRules.Instance.IncludeScoreInYatzy)
            {
                for (int i = 1; i <= 6; i++)
                    CreateQuickButton((50 + 5 * i).ToString(), Images.ImageList(Constants.ScoreType.Yatzy, i));
            }

            else
                CreateQuickButton("50");
        }

        void CreateBigLadderButtons()
        {
            CreateQuickButton("0");
            CreateQuickButton("20", Images.ImageList(Constants.ScoreType.BigLadder, 0));
        }

        void CreateSmallLadderButtons()
        {
            CreateQuickButton("0");
            CreateQuickButton("15", Images.ImageList(Constants.ScoreType.SmallLadder, 0));
        }

        void CreateFoursomeButtons()
        {
            // Seven choices 0, 4, … 24: four of face i score 4 * i, and i = 0 is the miss. The
            // picture list index matches the face.
            for (int i = 0; i <= 6; i++)
                CreateQuickButton((4 * i).ToString(), Images.ImageList(Constants.ScoreType.FourInRow, i));
        }

        void CreateThreesomeButtons()
        {
            // Same pattern with three of a kind: 0, 3, … 18.
            for (int i = 0; i <= 6; i++)
                CreateQuickButton((3 * i).ToString(), Images.ImageList(Constants.ScoreType.ThreeInRow, i));
        }

        void CreateOneParButtons()
        {
            // One pair of face i scores 2 * i, giving 0 to 12.
            for (int i = 0; i <= 6; i++)
                CreateQuickButton((2 * i).ToString(), Images.ImageList(Constants.ScoreType.OnePar, i));
        }

        void CreateOnesToSixesButtons(Constants.ScoreType type)
        {
            // The face value is the enum value plus one, which assumes Ones casts to 0 and the
            // next five types count up by one; Fours gives 3 + 1 = 4 and buttons 0, 4, … 20 for
            // zero to five matching dice.
            for (int i = 0; i <= 5; i++)
                CreateQuickButton((((int)type + 1) * i).ToString(), Images.ImageList(type, i));
        }

        void QuickButtonClicked(string text)
        {
            ScoreBoxView.CloseKeyboard(text);
        }

        /// <summary>
        /// Adds one choice row: a button with the score text and, when a non-empty image list is
        /// passed, a horizontal strip of those images on top of it in the same grid cell.
        /// </summary>
        void CreateQuickButton(string text, List<ImageSource> images = null)
        {
            Grid grid = new Grid
            {
                HeightRequest = Utils.ToFactor(40),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Margin = new Thickness(Utils.ToFactor(0),
                                         Utils.ToFactor(5),
                                         Utils.ToFactor(0),
                                         Utils.ToFactor(5))
            };

            Button quickButton = new Button
            {
                BackgroundColor = Color.White,
                FontSize = Fonts.GetLargeFontSize(),
                FontAttributes = FontAttributes.Bold,
                TextColor = Color.Black,
                BorderColor = Color.Transparent,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Text = text,

            };
            // The lambda captures the text argument, so the value sent is the one this button was
            // built with.
            quickButton.Clicked += (object sender, System.EventArgs e) => { QuickButtonClicked(text); };
            grid.Children.Add(quickButton);

            if ((images != null) && (images.Count > 0))
            {
                // One recognizer is shared by all pictures; they are added after the button and so
                // sit on top of it, and without this a tap on a picture would not reach the
                // button.
                TapGestureRecognizer imageTap = new TapGestureRecognizer();
                imageTap.Tapped += (object sender, System.EventArgs e) => { QuickButtonClicked(text); };

                StackLayout stack = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    HorizontalOptions = LayoutOptions.Start,
                    Margin = new Thickness(0d),
                    Padding = new Thickness(Utils.ToFactor(10), 10d, 0d, 10d)
                };

                foreach (ImageSource imageSource in images)
                {
                    Image image = new Image
                    {
                        Source = imageSource,
                        Margin = Utils.IsAndroid() ? new Thickness(-2d, 0d) : new Thickness(0d)
                    };
                    image.GestureRecognizers.Add(imageTap);
                    stack.Children.Add(image);
                }

                grid.Children.Add(stack);
            }
            MainStackGrid.Children.Add(grid);
        }
    }
}
