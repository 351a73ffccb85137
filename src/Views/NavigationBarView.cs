/*
 * A top bar with a bold centred title and a tappable slot at each side, where a label, an image or
 * both can share the same cell. A thin grey line runs under all three columns in a second row. The
 * string and ImageSource properties pass straight through to the inner controls, while
 * LeftButtonTapped and RightButtonTapped only ever add handlers to one recognizer per side.
 */
using System;
using Xamarin.Forms;
using YatzyNote.Common;

namespace YatzyNote.Views
{
    public class NavigationBarView : ContentView
    {
        /// <summary>
        /// One recognizer per side is attached to both that side's label and image, so tapping
        /// either runs the same handlers.
        /// </summary>
        TapGestureRecognizer LeftButtonTapGesture { get; }
        TapGestureRecognizer RightButtonTapGesture { get; }

        Label titleLabel { get; }
        Label leftLabel { get; }
        Label rightLabel { get; }
        Image leftImage { get; }
        Image rightImage { get; }


        public NavigationBarView()
        {
            // Grey 1-unit divider, placed in the grid's second row and spanning all columns.
            BoxView bottomLine = new BoxView
            {
                Color = Color.Gray,
                HeightRequest = 1,
                Margin = new Thickness(0),
                VerticalOptions = LayoutOptions.End,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };

            Grid grid = new Grid
            {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Margin = new Thickness(Utils.ToFactor(Constants.NavigationBarLeftMargin),
                                       Utils.ToFactor(Constants.NavigationBarTopMargin),
                                       Utils.ToFactor(Constants.NavigationBarRightMargin),
                                       Utils.ToFactor(Constants.NavigationBarBottomMargin)),
                Padding = new Thickness(0d),
                RowSpacing = 0d,
                ColumnSpacing = 0d
            };
            // First row is the bar itself at a fixed height scaled by ToFactor; the auto-height
            // second row holds only the divider.
            grid.RowDefinitions.Add(new RowDefinition { Height = Utils.ToFactor(Constants.NavigationBarHeight) });
            grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Auto) });

            // Side columns are a fixed 32 units scaled by ToFactor, and the title column takes
            // whatever width remains.
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = Utils.ToFactor(32) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = Utils.ToFactor(32) });

            leftLabel = new Label
            {
                FontSize = Fonts.GetNormalFontSize(),
                Margin = new Thickness(Utils.ToFactor(10), 0d, 0d, Utils.ToFactor(5)),
                HorizontalTextAlignment = TextAlignment.Start,
                VerticalTextAlignment = TextAlignment.Center
            };
            leftImage = new Image
            {
                Margin = new Thickness(Utils.ToFactor(10), 0d, 0d, Utils.ToFactor(5)),
                HorizontalOptions = LayoutOptions.StartAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };

            titleLabel = new Label
            {
                FontSize = Fonts.GetLargeFontSize(),
                FontAttributes = FontAttributes.Bold,
                Margin = new Thickness(0d, 0d, 0d, Utils.ToFactor(5)),
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalTextAlignment = TextAlignment.Center
            };

            rightLabel = new Label
            {
                FontSize = Fonts.GetNormalFontSize(),
                Margin = new Thickness(0d, 0d, Utils.ToFactor(10), Utils.ToFactor(5)),
                HorizontalTextAlignment = TextAlignment.End,
                VerticalTextAlignment = TextAlignment.Center
            };

            rightImage = new Image
            {
                Margin = new Thickness(0d, 0d, Utils.ToFactor(10), Utils.ToFactor(5)),
                HorizontalOptions = LayoutOptions.EndAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };

            LeftButtonTapGesture = new TapGestureRecognizer();
            leftImage.GestureRecognizers.Add(LeftButtonTapGesture);
            leftLabel.GestureRecognizers.Add(LeftButtonTapGesture);

            RightButtonTapGesture = new TapGestureRecognizer();
            rightLabel.GestureRecognizers.Add(RightButtonTapGesture);
            rightImage.GestureRecognizers.Add(RightButtonTapGesture);

            // Label and image are put in the same cell, so when both are set they overlap rather
            // than sit side by side.
            grid.Children.Add(leftLabel, 0, 0);
            grid.Children.Add(leftImage, 0, 0);
            grid.Children.Add(titleLabel, 1, 0);
            grid.Children.Add(rightLabel, 2, 0);
            grid.Children.Add(rightImage, 2, 0);
            // Arguments are left, right, top, bottom: columns 0 up to 3 span all three columns,
            // rows 1 up to 2 is the second row only.
            grid.Children.Add(bottomLine, 0, 3, 1, 2);

            // White with alpha 200 of 255, so content behind the bar shows through slightly.
            BackgroundColor = Color.FromRgba(255, 255, 255, 200);
            Padding = new Thickness(0);
            Margin = new Thickness(0);
            Content = grid;
        }

        /// <summary>
        /// Text setters write directly to the inner labels; a null or empty value just leaves that
        /// slot blank.
        /// </summary>
        public string TitleLabel
        {
            get { return titleLabel.Text; }
            set { titleLabel.Text = value; }
        }

        public string LeftLabel
        {
            get { return leftLabel.Text; }
            set { leftLabel.Text = value; }
        }

        public string RightLabel
        {
            get { return rightLabel.Text; }
            set { rightLabel.Text = value; }
        }

        public ImageSource LeftImage
        {
            get { return leftImage.Source; }
            set { leftImage.Source = value; }
        }

        public ImageSource RightImage
        {
            get { return rightImage.Source; }
            set { rightImage.Source = value; }
        }

        /// <summary>
        /// Reading always returns null; each assignment adds its handler to the left recognizer, so
        /// earlier handlers stay attached and there is no way to detach one through this property.
        /// </summary>
        public EventHandler LeftButtonTapped
        {
            get { return null; }
            set { LeftButtonTapGesture.Tapped += value; }
        }

        /// <summary>
        /// Same add-only behaviour as LeftButtonTapped, for the right-side recognizer.
        /// </summary>
        public EventHandler RightButtonTapped
        {
            get { return null; }
            set { RightButtonTapGesture.Tapped += value; }
        }
    }
}
