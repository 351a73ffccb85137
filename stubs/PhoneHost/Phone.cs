/*
 * Stands in for the phone and its Xamarin.Forms renderer: sets up what Forms.Init and the app's
 * platform project set up on a phone, starts the app, shows the page on top as text and turns the
 * user's commands into taps, typing and the back button.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using YatzyNote;
using YatzyNote.PlatformInterfaces;

namespace PhoneHost
{
    public class Phone
    {
        private readonly MainLoop _loop = new MainLoop();
        private readonly List<View> _numbered = new List<View>();

        public App App { get; }

        /// <summary>The alert that is open, or null.</summary>
        public AlertArguments Alert { get; private set; }

        public Phone(bool tablet)
        {
            // Posted work, such as timer ticks and BeginInvokeOnMainThread calls, runs only inside
            // Pump, which the constructor and Run call; a phone's main loop runs it on its own
            // without waiting for the next command.
            SynchronizationContext.SetSynchronizationContext(_loop);
            Xamarin.Forms.Device.PlatformServices = new PlatformServices(_loop);
            DependencyService.Register<ISystemResourcesProvider, SystemResources>();
            DependencyService.RegisterSingleton<IHardware>(new Hardware(tablet));
            DependencyService.RegisterSingleton<IDimensions>(new Dimensions(tablet));
            DependencyService.RegisterSingleton<ICulture>(new Culture());
            DependencyService.RegisterSingleton<IScreenshotManager>(new ScreenshotManager(this));
            MessagingCenter.Subscribe<Page, AlertArguments>(this, Page.AlertSignalName, (page, alert) => Alert = alert);

            App = new App();
            Pump();
        }

        /// <summary>The page on top of the navigation stack.</summary>
        public Page CurrentPage
        {
            get
            {
                Page page = App.MainPage;
                while (page is NavigationPage navigationPage)
                    page = navigationPage.CurrentPage;
                return page;
            }
        }

        /// <summary>Runs what was posted to the main thread and enables every page shown, as a renderer does.</summary>
        public void Pump()
        {
            do
            {
                _loop.RunPending();
                foreach (Page page in Pages(App.MainPage))
                    page.IsPlatformEnabled = true;
            }
            while (_loop.HasPending);
        }

        private static IEnumerable<Page> Pages(Page page)
        {
            yield return page;
            if (page is NavigationPage)
                foreach (Page child in page.Navigation.NavigationStack.SelectMany(Pages))
                    yield return child;
        }

        /// <summary>
        /// Every TapGestureRecognizer on the view fires, whatever its NumberOfTapsRequired, while
        /// on a phone a single tap fires only the recognizers that ask for one tap. A Button gets
        /// Clicked without the Pressed and Released events that a real touch also raises.
        /// </summary>
        public static void Tap(View view)
        {
            if (view is Button button)
                ((IButtonController)button).SendClicked();
            else
                foreach (TapGestureRecognizer recognizer in view.GestureRecognizers.OfType<TapGestureRecognizer>().ToList())
                    recognizer.SendTapped(view);
        }

        public void Answer(bool accept)
        {
            AlertArguments alert = Alert ?? throw new InvalidOperationException("No alert is open.");
            Alert = null;
            alert.SetResult(accept);
        }

        /// <summary>Carries out one command line; returns false when the user quits.</summary>
        public bool Run(string line)
        {
            string[] words = line.Trim().Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
                return true;
            try
            {
                switch (words[0])
                {
                    case "quit": return false;
                    case "tap": Tap(View(words)); break;
                    case "type": ((Entry)View(words)).Text = words.Length > 2 ? words[2] : ""; break;
                    case "toggle": var toggle = (Switch)View(words); toggle.IsToggled = !toggle.IsToggled; break;
                    case "slide": ((Slider)View(words)).Value = double.Parse(words[2], CultureInfo.InvariantCulture); break;
                    case "yes": Answer(true); break;
                    case "no": case "ok": Answer(false); break;
                    // The result of SendBackButtonPressed is dropped, so in this stub a press that
                    // no page handles changes nothing, where on Android it leaves the app.
                    case "back": App.MainPage.SendBackButtonPressed(); break;
                    default: Console.WriteLine("Commands: tap n, type n text, toggle n, slide n value, yes, no, ok, back, quit"); break;
                }
            }
            catch (Exception e) when (e is FormatException || e is InvalidCastException || e is IndexOutOfRangeException
                                      || e is ArgumentOutOfRangeException || e is InvalidOperationException)
            {
                Console.WriteLine("Not possible here: " + line.Trim());
            }
            Pump();
            return true;
        }

        private View View(string[] words)
        {
            return _numbered[int.Parse(words[1]) - 1];
        }

        /// <summary>The page on top as text, with the open alert under it.</summary>
        public string Screen()
        {
            _numbered.Clear();
            var lines = new List<string> { "== " + CurrentPage.GetType().Name + " ==" };
            lines.AddRange(Lines(((ContentPage)CurrentPage).Content));
            if (Alert != null)
            {
                lines.Add("-- " + Alert.Title + " --");
                lines.Add(Alert.Message);
                lines.Add(Alert.Accept == null ? "[ok] " + Alert.Cancel : "[yes] " + Alert.Accept + "   [no] " + Alert.Cancel);
            }
            return string.Join(Environment.NewLine, lines);
        }

        private string Number(View view)
        {
            _numbered.Add(view);
            return "[" + _numbered.Count + "]";
        }

        private static string Tint(Color color)
        {
            if (color.R > 0.9 && color.G > 0.9 && color.B < 0.85)
                return "yellow";
            if (color.G > color.R + 0.3 && color.G > color.B + 0.3)
                return "green";
            if (color.R > color.G + 0.3 && color.R > color.B + 0.3)
                return "red";
            if (color.R == color.G && color.G == color.B && color.R > 0.5 && color.R < 0.9)
                return "grey";
            return null;
        }

        private List<string> Lines(View view)
        {
            var lines = new List<string>();
            if (view == null || !view.IsVisible || view is Label hidden && (string.IsNullOrEmpty(hidden.Text) || hidden.TextColor.A == 0))
                return lines;
            string number = view is Button || view is InputView || view is Switch || view is Slider
                            || view.GestureRecognizers.OfType<TapGestureRecognizer>().Any() ? Number(view) + " " : "";
            switch (view)
            {
                case Button button:
                    lines.Add(number + button.Text);
                    break;
                case Entry entry:
                    lines.Add(number + "[" + entry.Text + "]");
                    break;
                case Switch toggle:
                    lines.Add(number + (toggle.IsToggled ? "on" : "off"));
                    break;
                case Slider slider:
                    lines.Add(number + "slider " + slider.Value.ToString(CultureInfo.InvariantCulture) + " (" + slider.Minimum + "-" + slider.Maximum + ")");
                    break;
                case Label label:
                    lines.Add(number + label.Text + (Tint(label.TextColor) is string tint ? "{" + tint + "}" : ""));
                    break;
                case Image image:
                    lines.Add(number + ((image.Source as FileImageSource)?.File ?? "image"));
                    break;
                case ScrollView scrollView:
                    lines.AddRange(Lines(scrollView.Content));
                    break;
                case ContentView contentView:
                    lines.AddRange(Lines(contentView.Content));
                    break;
                case Grid grid:
                    lines.AddRange(GridLines(grid));
                    break;
                case StackLayout stack when stack.Orientation == StackOrientation.Horizontal:
                    lines.Add(string.Join(" ", stack.Children.SelectMany(Lines)));
                    break;
                case Layout<View> layout:
                    lines.AddRange(layout.Children.SelectMany(Lines));
                    break;
            }
            return lines;
        }

        /// <summary>A row whose views are a line each shows on one line, its columns aligned with the other such rows.</summary>
        private List<string> GridLines(Grid grid)
        {
            var rows = new List<object>();
            var widths = new Dictionary<int, int>();
            // A view pinned to the bottom of its cell shows after the others there.
            foreach (var row in grid.Children.OrderBy(child => child.VerticalOptions.Alignment == LayoutAlignment.End)
                         .GroupBy(Grid.GetRow).OrderBy(group => group.Key))
            {
                var cells = row.GroupBy(Grid.GetColumn).OrderBy(group => group.Key)
                    .ToDictionary(group => group.Key, group => group.Select(Lines).ToList());
                if (cells.Values.SelectMany(views => views).Any(lines => lines.Count > 1))
                {
                    rows.Add(cells.Values.SelectMany(views => views).SelectMany(lines => lines).ToList());
                    continue;
                }
                var texts = cells.ToDictionary(cell => cell.Key, cell => string.Join(" ", cell.Value.SelectMany(lines => lines)));
                foreach (var text in texts)
                    widths[text.Key] = Math.Max(widths.TryGetValue(text.Key, out int width) ? width : 0, text.Value.Length);
                rows.Add(texts);
            }

            string mark = Tint(grid.BackgroundColor) == "yellow" ? "*" : "";
            var result = new List<string>();
            foreach (object row in rows)
            {
                if (row is List<string> lines)
                    result.AddRange(lines);
                else if (row is Dictionary<int, string> texts && texts.Values.Any(text => text.Length > 0))
                    result.Add(mark + string.Join("  ", widths.Keys.OrderBy(column => column)
                        .Select(column => (texts.TryGetValue(column, out string text) ? text : "").PadRight(widths[column]))).TrimEnd());
            }
            return result;
        }
    }
}
