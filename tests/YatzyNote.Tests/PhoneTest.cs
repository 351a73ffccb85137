/*
 * Base class for UI tests that run the app on a PhoneHost `Phone`, with the settings file and
 * pictures folder pointed into a temporary folder that `Dispose` deletes. `Start` clears the
 * cached static state of `Properties` and creates a new `Phone`, so it must run before anything
 * reads `Page`, `Views` or taps. `Views` walks the logical tree of the top page and skips hidden
 * elements, and the lookup helpers (`Labels`, `Buttons`, `Box`, `Keyboard`) build on it. `Tap` and
 * `Answer` pump the phone after each action so the page has settled before the next query, and
 * `StartGame` and `Enter` chain these into the steps a user would take.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using PhoneHost;
using Xamarin.Forms;
using YatzyNote.Common;
using YatzyNote.Views;
using ScoreType = YatzyNote.Common.Constants.ScoreType;

namespace YatzyNote.Tests
{
    /// <summary>Runs the app on PhoneHost with its settings file and pictures folder in a temporary folder.</summary>
    public abstract class PhoneTest : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so each test gets its own empty folder.
        /// </summary>
        private readonly string _folder = Directory.CreateTempSubdirectory("yatzynote").FullName;

        protected PhoneTest()
        {
            // Environment variables are process-wide and are set before `Start`, so the app
            // created there finds the files in this test's folder.
            Environment.SetEnvironmentVariable("YATZYNOTE_SETTINGS", Path.Combine(_folder, "settings.xml"));
            Environment.SetEnvironmentVariable("YATZYNOTE_PICTURES", PicturesFolder);
            // Fixing the UI culture keeps the texts the tests compare from depending on the
            // machine's culture.
            CultureInfo.CurrentUICulture = new CultureInfo("en-US");
        }

        public void Dispose()
        {
            // A recursive delete also removes the settings and pictures the test wrote.
            Directory.Delete(_folder, true);
        }

        protected string PicturesFolder => Path.Combine(_folder, "Pictures");

        protected Phone Phone { get; private set; }

        protected Page Page => Phone.CurrentPage;

        /// <summary>Starts the app as after a restart: what the app kept in memory of its settings is gone.</summary>
        protected void Start(bool tablet = false)
        {
            // Setting every non-constant static field of `Properties` to null drops its cached
            // values, so later reads must come from the settings file. Constant fields are skipped
            // because literal fields cannot be set.
            foreach (FieldInfo field in typeof(Properties).GetFields(BindingFlags.NonPublic | BindingFlags.Static).Where(f => !f.IsLiteral))
                field.SetValue(null, null);
            Phone = new Phone(tablet);
        }

        /// <summary>The visible views of the page on top, or of one view, in the order they were added.</summary>
        protected IEnumerable<View> Views(Element root = null)
        {
            // With no root, the walk covers the whole current page. It is depth-first, so each
            // view comes before its own descendants.
            foreach (Element child in ((IElementController)(root ?? Page)).LogicalChildren)
            {
                // A hidden element is skipped together with its whole subtree.
                if (child is VisualElement element && !element.IsVisible)
                    continue;
                // Elements that are not views are not returned, but their children still are
                // searched.
                if (child is View view)
                    yield return view;
                foreach (View descendant in Views(child))
                    yield return descendant;
            }
        }

        protected string[] Labels(Element root = null) => Views(root).OfType<Label>().Select(label => label.Text).Where(text => !string.IsNullOrEmpty(text)).ToArray();

        /// <summary>
        /// Null texts become "", so the array keeps one entry per button.
        /// </summary>
        protected string[] Buttons(Element root = null) => Views(root).OfType<Button>().Select(button => button.Text ?? "").ToArray();

        /// <summary>
        /// Each visible image must have a `FileImageSource`, or the cast throws.
        /// </summary>
        protected string[] Images(Element root = null) => Views(root).OfType<Image>().Select(image => ((FileImageSource)image.Source).File).ToArray();

        protected void Tap(View view)
        {
            Phone.Tap(view);
            // Pumping lets the handlers and navigation started by the tap run before the test
            // reads the page.
            Phone.Pump();
        }

        /// <summary>
        /// `First` throws if no visible button has exactly this text.
        /// </summary>
        protected void Tap(string text, Element root = null) => Tap(Views(root).OfType<Button>().First(button => button.Text == text));

        protected void TapImage(string file, Element root = null) => Tap(Views(root).OfType<Image>().First(image => ((FileImageSource)image.Source).File == file));

        protected void Answer(bool yes)
        {
            Phone.Answer(yes);
            // Pumping makes the effects of the answer visible before the next check.
            Phone.Pump();
        }

        /// <summary>Starts the app and a game with these players, with the rules as the rules page opens.</summary>
        protected void StartGame(params string[] names)
        {
            Start();
            // The player count is chosen by tapping the button whose text is the number, for
            // example "3" for three names.
            Tap(names.Length.ToString());
            // The entries are filled in tree order, and their text is set directly rather than
            // typed on a keyboard.
            List<Entry> entries = Views().OfType<Entry>().ToList();
            for (int i = 0; i < names.Length; i++)
                entries[i].Text = names[i];
            // The first OK accepts the names, and the second leaves the rules page with its rules
            // unchanged.
            Tap("OK");
            Tap("OK");
        }

        /// <summary>
        /// The boxes of one score type appear once per player in tree order, so the index picks the
        /// player. `ElementAt` throws if there are too few.
        /// </summary>
        protected ScoreBoxView Box(int player, ScoreType type) => Views().OfType<ScoreBoxView>().Where(box => box.TypeOfScore == type).ElementAt(player);

        protected string Shown(int player, ScoreType type) => Views(Box(player, type)).OfType<Button>().Single().Text;

        /// <summary>What the Sum, Bonus, Total and Place boxes of a player show.</summary>
        protected string[] Results(int player) => new[] { ScoreType.Sum, ScoreType.Bouns, ScoreType.TotalSum, ScoreType.Place }.Select(type => Shown(player, type)).ToArray();

        protected Label DiffLabel(int player, ScoreType type) => Views(Box(player, type)).OfType<Label>().Single();

        protected void TapBox(int player, ScoreType type) => Tap(Views(Box(player, type)).OfType<Button>().Single());

        /// <summary>
        /// This is null when no keyboard is visible, and it throws if more than one is visible.
        /// </summary>
        protected KeyboardBase Keyboard => Views().OfType<KeyboardBase>().SingleOrDefault();

        protected void Key(string text) => Tap(text, Keyboard);

        /// <summary>Enters a score into an empty box through its keyboard.</summary>
        protected void Enter(int player, ScoreType type, int score)
        {
            TapBox(player, type);
            // A quick-button keyboard has one key per whole score, for example "12", while the
            // other keyboards take the digits "1" and "2" one at a time.
            if (Keyboard is KeyboardQuickButton)
                Key(score.ToString());
            else
            {
                foreach (char digit in score.ToString())
                    Key(digit.ToString());
                // The keyboard is looked up again because a digit may already have closed it.
                // "Done" is tapped only if it is still open.
                if (Keyboard != null)
                    Key("Done");
            }
        }

        /// <summary>
        /// Settings are opened by tapping the image whose file is "settings.png".
        /// </summary>
        protected void OpenSettings() => TapImage("settings.png");
    }
}
