/*
 * Rule tests that start the app, save a display option through `Properties`, start a game, enter
 * scores through the keyboards and compare what the boxes show.
 */
using System.Linq;
using Xunit;
using YatzyNote.Common;
using ScoreType = YatzyNote.Common.Constants.ScoreType;

namespace YatzyNote.Tests
{
    public class RuleTests : PhoneTest
    {
        [Theory]
        [InlineData("sv-SE", Constants.Language.Swedish)]
        [InlineData("de", Constants.Language.German)]
        [InlineData("da-DK", Constants.Language.Danish)]
        [InlineData("nb-NO", Constants.Language.Norwegian)]
        [InlineData("en-GB", Constants.Language.English)]
        public void TheLanguageFollowsTheCultureName(string cultureName, Constants.Language language)
        {
            Start();
            Assert.Equal(language, Utils.GetLanguageFromCulture(cultureName));
        }

        [Fact]
        public void EqualTotalsShareAPlaceAndPlayersWithoutScoreHaveNone()
        {
            Start();
            // `StartGame` calls `Start` again, which clears the cached statics, so this setting
            // reaches the game only through the saved settings file.
            Properties.SaveShowPlacing(true);
            StartGame("Anna", "Bob", "Cid");
            Enter(0, ScoreType.Chance, 12);
            Enter(1, ScoreType.Chance, 20);
            // With 12 for Anna and 20 for Bob, Bob is placed 1 and Anna 2, while Cid, who has no
            // score, shows an empty place.
            Assert.Equal(new[] { "2", "1", "" }, Enumerable.Range(0, 3).Select(player => Shown(player, ScoreType.Place)));

            Enter(2, ScoreType.Chance, 12);
            // Cid's 12 ties with Anna's, so both show place 2.
            Assert.Equal(new[] { "2", "1", "2" }, Enumerable.Range(0, 3).Select(player => Shown(player, ScoreType.Place)));
        }

        [Fact]
        public void TheBonusIsEmptyUntilTheLimitIsReachedOrAllSixAreFilled()
        {
            Start();
            Properties.SaveShowSum(true);
            StartGame("Anna");
            Enter(0, ScoreType.Sixes, 30);
            Enter(0, ScoreType.Fives, 25);
            // Sixes and fives give an upper sum of 55, and the bonus box is still empty.
            Assert.Equal("", Shown(0, ScoreType.Bouns));
            Enter(0, ScoreType.Fours, 8);
            // The fours bring the upper sum to 63, and the test expects the bonus to show 50 from
            // this point.
            Assert.Equal("50", Shown(0, ScoreType.Bouns));
        }
    }
}
