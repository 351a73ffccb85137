/*
 * Shows the app settings: a switch for each display option, a screenshot action, a language
 * chooser and a close button. The constructor reads the stored values from Properties into
 * _settingItems and builds a label-and-switch row from each item. It then stacks the bottom
 * controls in a four-row grid. Each switch carries its item's Id as ClassId, and OnSwitchToggle
 * maps that back to the matching save call as soon as the switch flips. Changing the language goes
 * through LanguagePage, whose LanguageChanged event makes this page rewrite its visible texts in
 * place; closing or choosing screenshot pops the page and then raises the matching event.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using YatzyNote.AppResources;
using YatzyNote.Common;

namespace YatzyNote.Pages
{
    public class SettingsPage : ContentPage
    {
        /// <summary>
        /// These ids link each setting item to its switch through ClassId and select the save call
        /// in OnSwitchToggle. A new setting therefore needs a constant, an item in the constructor
        /// and a case in that switch.
        /// </summary>
        private const string IdIndicatePlayer = "IndicatePlayer";
        private const string IdShowSum = "ShowSum";
        private const string IdShowTotalSum = "ShowTotalSum";
        private const string IdShowPlacing = "ShowPlacing";
        private const string IdShowDiff = "ShowDiff";
        private readonly Label _titleLabel;
        private readonly Button _screenshotButton;
        /// <summary>
        /// Not readonly because they are assigned in GetLanguageButtonGrid rather than in the
        /// constructor body; LanguagePage_LanguageChanged assumes that method has already run.
        /// </summary>
        private Image _languageImage;
        private Button _languageButton;
        private readonly Button _closeButton;
        /// <summary>
        /// Holds, for each setting, its id, the value read at construction and the Language object
        /// the row label is bound to; the list order is the row order on screen.
        /// </summary>
        private readonly List<SettingItemStruct> _settingItems = new List<SettingItemStruct>();

        /// <summary>
        /// Raised the the user clicks on Make Screenshot option
        /// </summary>
        public event EventHandler MakeScreenshot;

        /// <summary>
        /// Raised when the page is closed
        /// </summary>
        public event EventHandler PageClosed;

        public SettingsPage()
        {
            NavigationPage.SetHasNavigationBar(this, false);

            // Initial switch positions come from Properties at the time the page is built. Later
            // changes are written back by OnSwitchToggle, not into these items.
            _settingItems.Add(new SettingItemStruct
            {
                Title = new Language { Text = LocalizationResources.HighlightPlayer},
                Id = IdIndicatePlayer,
                BoolValue = Properties.IndicatePlayer
            });

            _settingItems.Add(new SettingItemStruct
            {
                Title = new Language { Text = LocalizationResources.ShowSumDuringGame },
                Id = IdShowSum,
                BoolValue = Properties.ShowSum
            });

            _settingItems.Add(new SettingItemStruct
            {
                Title = new Language { Text = LocalizationResources.ShowTotalSumDuringGame },
                Id = IdShowTotalSum,
                BoolValue = Properties.ShowTotalSum
            });

            _settingItems.Add(new SettingItemStruct
            {
                Title = new Language { Text = LocalizationResources.ShowPlaceDuringGame },
                Id = IdShowPlacing,
                BoolValue = Properties.ShowPlacing
            });

            _settingItems.Add(new SettingItemStruct
            {
                Title = new Language { Text = LocalizationResources.ShowBonusDiffernce },
                Id = IdShowDiff,
                BoolValue = Properties.ShowDiff
            });

            var mainGrid = new Grid
            {
                Margin = new Thickness(Common.Utils.ToFactor(20))
            };

            var menuStackLayout = new StackLayout
            {
                VerticalOptions = LayoutOptions.StartAndExpand,
                Orientation = StackOrientation.Vertical
            };

            _titleLabel = new Label
            {
                Text = LocalizationResources.SettingsTitle,
                TextColor = Color.White,
                FontSize = Fonts.GetLargeFontSize(),
                FontAttributes = FontAttributes.Bold,
                Margin = new Thickness(0, 0, 0, Common.Utils.ToFactor(20)),
                HorizontalTextAlignment = TextAlignment.Center
            };

            menuStackLayout.Children.Add(_titleLabel);

            // Each row puts the bound title in the star column and the switch in an auto column,
            // so the switch keeps its natural width at the right edge.
            for (var i = 0; i < _settingItems.Count; i++)
            {
                var grid = new Grid { Margin = 0, Padding = 0 };

                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Auto) });

                // The label is bound to the item's Title, so LanguagePage_LanguageChanged can
                // change the text through that object without touching the label.
                var label = GetLabel(_settingItems[i].Title);
                label.SetBinding(Label.TextProperty, "Text");
                label.BindingContext = _settingItems[i].Title;
                grid.Children.Add(label, 0, 0);

                grid.Children.Add(GetSwitch(_settingItems[i].Id,_settingItems[i].BoolValue), 1, 0);

                menuStackLayout.Children.Add(grid);
            }

            // Four auto rows stacked from the top: version text, screenshot button, language
            // selector and close button. End keeps this block at the bottom of mainGrid, which
            // shares its single cell with the menu stack.
            var lastelementGrid = new Grid
            {
                VerticalOptions = LayoutOptions.End
            };
            lastelementGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Auto) });
            lastelementGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Auto) });
            lastelementGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Auto) });
            lastelementGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Auto) });

            var versionLabel = new Label
            {
                Text = "2.0",
                TextColor = Colors.YatzyLabelTextColorToneDown,
                FontSize = Fonts.GetSmallFontSize(),
                Margin = new Thickness(0, 0, 0, 0),
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalTextAlignment = TextAlignment.End
            };

            lastelementGrid.Children.Add(versionLabel, 0, 0);

            _screenshotButton = GetButton(LocalizationResources.Screenshot, Color.White, Color.Black);
            _screenshotButton.Clicked += ScreenshotButton_Clicked;

            lastelementGrid.Children.Add(_screenshotButton, 0, 1);

            // With no stored language, the selector shows English.
            var language = Properties.Language ?? Constants.Language.English;

            var languageGrid = GetLanguageButtonGrid(language,Color.White,Color.Black);
            lastelementGrid.Children.Add(languageGrid,0,2);

            _closeButton = GetCloseButton();
            lastelementGrid.Children.Add(_closeButton, 0, 3);

            mainGrid.Children.Add(menuStackLayout);
            mainGrid.Children.Add(lastelementGrid);

            Content = mainGrid;
            BackgroundColor = Color.Gray;
        }

        /// <summary>
        /// The returned label shows whatever Text the given Language object holds, through a
        /// binding rather than a copied string.
        /// </summary>
        private static Label GetLabel(Language theLanguage)
        {
            var label = new Label
            {
                TextColor = Color.White,
                FontSize = Fonts.GetNormalFontSize(),
                Margin = new Thickness(0, Common.Utils.ToFactor(5)),
                HorizontalTextAlignment = TextAlignment.Start,
                VerticalTextAlignment = TextAlignment.Center
            };
            label.SetBinding(Label.TextProperty, "Text");
            label.BindingContext = theLanguage;
            return label;
        }

        /// <summary>
        /// Every switch shares OnSwitchToggle, which tells them apart only by the ClassId set here.
        /// </summary>
        private Switch GetSwitch(string id,bool toggled)
        {
            var theSwitch = new Switch
            {
                ClassId = id,
                IsToggled = toggled,
                Margin = new Thickness(0, 5),
                HorizontalOptions = LayoutOptions.End
            };
            theSwitch.Toggled += OnSwitchToggle;

            return theSwitch;
        }

        /// <summary>
        /// OnBackButtonClicked is wired only to this button; it pops without animation and then
        /// raises PageClosed.
        /// </summary>
        private Button GetCloseButton()
        {
            var theButton = GetButton(LocalizationResources.Close,
                Colors.backButtonBackgroundColor,
                Color.White);

            theButton.VerticalOptions = LayoutOptions.End;
            theButton.FontAttributes = FontAttributes.Bold;
            theButton.Clicked += OnBackButtonClicked;

            return theButton;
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
                HeightRequest = Common.Utils.ToFactor(40),
                Text = text
            };

            return button;
        }

        /// <summary>
        /// The page is popped first and the event is raised only after PopAsync completes, so a
        /// subscriber runs with this page already off the navigation stack. With no subscriber,
        /// nothing further happens.
        /// </summary>
        protected async void ScreenshotButton_Clicked(object sender, EventArgs e)
        {
            await Navigation.PopAsync();
            MakeScreenshot?.Invoke(this,EventArgs.Empty);
        }

        /// <summary>
        /// Same order as the screenshot handler: leave the page first, then notify.
        /// </summary>
        private async void OnBackButtonClicked(object sender, EventArgs e)
        {
            await Navigation.PopAsync(false);
            PageClosed?.Invoke(this,EventArgs.Empty);
        }


        /// <summary>
        /// Saves the new state immediately for the switch whose ClassId matches a known id; any
        /// other ClassId falls through and nothing is saved.
        /// </summary>
        protected void OnSwitchToggle(object sender, ToggledEventArgs e)
        {
            var theSwitch = (Switch) sender;

            switch (theSwitch.ClassId)
            {
                case IdIndicatePlayer:
                    Properties.SaveIndicatePlayer(theSwitch.IsToggled);
                    break;
                case IdShowSum:
                    Properties.SaveShowSum(theSwitch.IsToggled);
                    break;
                case IdShowDiff:
                    Properties.SaveShowDiff(theSwitch.IsToggled);
                    break;
                case IdShowPlacing:
                    Properties.SaveShowPlacing(theSwitch.IsToggled);
                    break;
                case IdShowTotalSum:
                    Properties.SaveShowTotalSum(theSwitch.IsToggled);
                    break;
            }
            
        }

        /// <summary>
        /// Subscribes before pushing, so a change made on LanguagePage reaches this page's refresh
        /// handler.
        /// </summary>
        private async void LanguageButtonClicked()
        {
            var languagePage = new LanguagePage(true);
            languagePage.LanguageChanged += LanguagePage_LanguageChanged;
            await Navigation.PushAsync(languagePage, false);
        }

        /// <summary>
        /// Re-reads the language from Properties rather than from the event arguments, falling back
        /// to English when none is stored.
        /// </summary>
        private void LanguagePage_LanguageChanged(object sender, EventArgs e)
        {
            var language = Properties.Language ?? Constants.Language.English;

            _titleLabel.Text = LocalizationResources.SettingsTitle;

            // SettingItemStruct is a struct, so item is a copy. Title is a reference type, though,
            // so setting item.Title.Text changes the same object each row label is bound to.
            // TriggerPropertyChange is then called on that same object once its text is set.
            foreach (var item in _settingItems)
            {
                if (item.Id == IdIndicatePlayer)
                {
                    item.Title.Text = LocalizationResources.HighlightPlayer;
                }
                if (item.Id == IdShowSum)
                {
                    item.Title.Text = LocalizationResources.ShowSumDuringGame;
                }
                if (item.Id == IdShowTotalSum)
                {
                    item.Title.Text = LocalizationResources.ShowTotalSumDuringGame;
                }
                if (item.Id == IdShowPlacing)
                {
                    item.Title.Text = LocalizationResources.ShowPlaceDuringGame;
                }
                if (item.Id == IdShowDiff)
                {
                    item.Title.Text = LocalizationResources.ShowBonusDiffernce;
                }
                item.Title.TriggerPropertyChange();
            }

            // Controls without a binding are updated directly; all four fields were assigned
            // during construction.
            _screenshotButton.Text = LocalizationResources.Screenshot;
            _languageButton.Text = Utils.GetLanguageName(language);
            _languageImage.Source = Images.GetLanguageImage(language);
            _closeButton.Text = LocalizationResources.Close;
        }

        /// <summary>
        /// The button fills the grid, and the flag image sits over its left side with a left
        /// margin. Both the button click and a tap on the image call LanguageButtonClicked, so
        /// either one opens the language page.
        /// </summary>
        private Grid GetLanguageButtonGrid(Constants.Language language, Color backgroundColor, Color textColor)
        {
            var languageGrid = new Grid
            {
                HeightRequest = Common.Utils.ToFactor(40),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Margin = new Thickness(Common.Utils.ToFactor(0),
                    Common.Utils.ToFactor(5), Common.Utils.ToFactor(0),
                    Common.Utils.ToFactor(5))
            };

            _languageButton = new Button
            {
                FontSize = Fonts.GetLargeFontSize(),
                TextColor = textColor,
                BorderColor = Color.Transparent,
                BackgroundColor = backgroundColor,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Text = Utils.GetLanguageName(language)
            };
            _languageButton.Clicked += (sender, e) =>
            {
                LanguageButtonClicked();
            };
            languageGrid.Children.Add(_languageButton);

            var tapGestureRecognizer = new TapGestureRecognizer();
            tapGestureRecognizer.Tapped += (sender, e) =>
            {
                LanguageButtonClicked();
            };

            _languageImage = new Image
            {
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Center,
                Source = Images.GetLanguageImage(language),
                Margin = new Thickness(Common.Utils.ToFactor(30),
                    Common.Utils.ToFactor(7), Common.Utils.ToFactor(0),
                    Common.Utils.ToFactor(7))
            };
            _languageImage.GestureRecognizers.Add(tapGestureRecognizer);
            languageGrid.Children.Add(_languageImage);

            return languageGrid;
        }

        /// <summary>
        /// One setting's row data; see _settingItems for how the fields are used.
        /// </summary>
        private struct SettingItemStruct
        {
            public string Id;
            public bool BoolValue;
            public Language Title;
        }
    }
}
