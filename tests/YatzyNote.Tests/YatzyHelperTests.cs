/*
 * Checks the bonus limit and score differences from `YatzyHelper` after setting the number of dice
 * for bonus to four.
 */
using Xunit;
using YatzyNote.Common;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace YatzyNote.Tests
{
    public class YatzyHelperTests
    {
        [Fact]
        public void BonusLimitAndDifferencesFollowTheDiceForBonus()
        {
            // `GameRules.Instance` is shared, and this value is not restored, so it stays in place
            // for tests that run later in the same process.
            GameRules.Instance.NumberOfDicesForBonus = 4;

            Assert.Equal(21, YatzyHelper.GetBounsLimit(1));
            Assert.Equal(84, YatzyHelper.GetBounsLimit());
            Assert.Equal(-2, YatzyHelper.GetDiff(Constants.ScoreType.Fives, 18));
            Assert.Equal(6, YatzyHelper.GetDiff(Constants.ScoreType.Sum, 90));
            Assert.Equal(0, YatzyHelper.GetDiff(Constants.ScoreType.Chance, 20));
        }
    }
}
