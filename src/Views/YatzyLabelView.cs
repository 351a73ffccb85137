/*
 * Shows a row title beside the score grid, bound to a Language object so UpdateLabels can swap in
 * freshly fetched text. Rows 0 to 5 and 8 to 16 use normal weight and pass taps, with their row
 * number, to the page's YatzyLabelClicked. Every other row is bold and ignores taps.
 */
using Xamarin.Forms;
using YatzyNote.Common;
using YatzyNote.Pages;

namespace YatzyNote.Views
{
    public class YatzyLabelView : ContentView
    {
        #region -- Properties & Variables --

        /// <summary>
        /// The binding source for the label text; UpdateLabels rewrites its Text from the stored
        /// row number.
        /// </summary>
        private readonly Language _theLanguage = new Language();

        private YatzyNotePage TheParent { get; }
        private int TheRow { get; }
        private Label TheLabel { get; }

        #endregion

        #region --- Constructor ---

        public YatzyLabelView(YatzyNotePage parent, int row)
        {
            TheParent = parent;
            TheRow = row;

            FontAttributes fontAttr = FontAttributes.Bold; // Use bold font for header (row 6,7,17)
            // For example, row 3 becomes normal weight, while rows 6, 7 and 17 stay bold.
            if ((row >= 0 && row <= 5) || (row >= 8 && row <= 16)) fontAttr = FontAttributes.None;

            // Create text
            _theLanguage.Text = Utils.GetYatzyLabel(row);

            TheLabel = new Label
            {
                Margin = new Thickness(0, 0, Utils.ToFactor(Constants.MinimumRightLabelPadding), 0),
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Center,
                TextColor = Colors.YatzyLabelTextColor,
                FontSize = Fonts.GetNormalFontSize(),
                FontAttributes = fontAttr
            };

            // nameof yields the path "Text", which is read from the _theLanguage object set as
            // BindingContext on the next line.
            TheLabel.SetBinding(Label.TextProperty, nameof(_theLanguage.Text));
            TheLabel.BindingContext = _theLanguage;

            // Add tap event
            if ((row >= 0 && row <= 5) || (row >= 8 && row <= 16)) // "Page 1" + "Page 2"
            {
                // Uses the same row ranges as the font choice, so only normal-weight rows are
                // tappable.
                var tapGestureRecognizer = new TapGestureRecognizer();
                tapGestureRecognizer.Tapped += LabelTapped;
                TheLabel.GestureRecognizers.Add(tapGestureRecognizer);
            }

            // Add Content
            Padding = 0;
            Margin = 0;
            Content = TheLabel;
        }

        #endregion

        #region --- Private Methods ---

        protected void LabelTapped(object sender, System.EventArgs e)
        {
            TheParent.YatzyLabelClicked(TheRow);
        }

        // Set the color of the label-text to passive or normal color
        public void ToneDownTextColor(bool setTextToPassiveColor)
        {
            // True selects the toned-down color, and false restores the normal one.
            TheLabel.TextColor = setTextToPassiveColor
                ? Colors.YatzyLabelTextColorToneDown
                : Colors.YatzyLabelTextColor;
        }

        /// <summary>
        /// Refetches the text for the stored row, then raises the change notification explicitly so
        /// the bound label redraws with it.
        /// </summary>
        public void UpdateLabels()
        {
            // Update text
            _theLanguage.Text = Utils.GetYatzyLabel(TheRow);

            // Tell all that text value has been updated
            _theLanguage.TriggerPropertyChange();
        }

        #endregion
    }
}
