/*
 * Computes scores based on the row order of ScoreType and on GameRules.NumberOfDicesForBonus. The
 * methods give the bonus limit, the expected score for each upper row, a projected upper sum, and
 * each score's difference from its target. They also mark which rows the user may edit.
 */
using System.Collections.Generic;
using YatzyNote.Views;

namespace YatzyNote.Common
{
  public static class YatzyHelper
  {
    public static Constants.ScoreType GetTypeOfScore(int row)
    {
      return (Constants.ScoreType)row;
    }

    public static int GetBounsLimit()
    {
      return GetBounsLimit(GameRules.Instance.NumberOfDicesForBonus);
    }

    /// <summary>
    /// The bonus limit is (1+2+3+4+5+6) × n = 21n, so 3 dice give 63.
    /// </summary>
    public static int GetBounsLimit(int numberOfDices)
    {
      return numberOfDices + 2 * numberOfDices + 3 * numberOfDices + 
             4 * numberOfDices + 5 * numberOfDices + 6 * numberOfDices;
    }

    /// <summary>
    /// Only the six upper rows have a target, equal to face × dice count; for example, Fours with 3
    /// dice gives 12. All other rows return 0.
    /// </summary>
    public static int GetExpectedScore(Constants.ScoreType type)
    {
      if (type >= Constants.ScoreType.Ones && type <= Constants.ScoreType.Sixes)
      {
        return ((int)type + 1) * GameRules.Instance.NumberOfDicesForBonus;
      }
      return 0;
    }

    /// <summary>
    /// The list must be indexed by row and hold at least the six upper rows. An empty box counts as
    /// its expected score. For example, with 3 dice and only Ones filled with 2, the sum is
    /// 2+6+9+12+15+18 = 62.
    /// </summary>
    public static int GetSumWithExpectedScore(List<ScoreBoxView> scoreBoxes)
    {
      int sum = 0;
      for (int idx = (int)Constants.ScoreType.Ones; idx <= (int)Constants.ScoreType.Sixes; ++idx)
      {
        sum += scoreBoxes[idx].Score != null ? scoreBoxes[idx].Score.Value : YatzyHelper.GetExpectedScore((Constants.ScoreType)idx);
      }
      return sum;
    }

    public static bool IsBonusScoreType(Constants.ScoreType type)
    {
      return type >= Constants.ScoreType.Ones && type <= Constants.ScoreType.Sixes;
    }

    /// <summary>
    /// An upper row is compared with its expected score, and Sum is compared with the bonus limit.
    /// For example, a Sum of 60 with 3 dice gives -3. Every other row gives 0.
    /// </summary>
    public static int GetDiff(Constants.ScoreType type, int score)
    {
      int diff = 0;
      if (IsBonusScoreType(type))
      {
        diff = score - ((int)type + 1) * GameRules.Instance.NumberOfDicesForBonus;
      } 
      else if (type == Constants.ScoreType.Sum)
      {
        diff = score - YatzyHelper.GetBounsLimit();
      }
      return diff;
    }

    /// <summary>
    /// The user may edit the upper rows and OnePar through Yatzy. Sum, Bouns, TotalSum, Place and
    /// NumberOfScoreType are read-only.
    /// </summary>
    public static bool IsReadOnly(Constants.ScoreType type)
    {
      if (type >= Constants.ScoreType.Ones && type <= Constants.ScoreType.Sixes ||
          type >= Constants.ScoreType.OnePar && type <= Constants.ScoreType.Yatzy)
      {
        return false;
      }
      return true;
    }
  }
}
