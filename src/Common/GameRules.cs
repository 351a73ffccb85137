/*
 * A lazily created singleton that holds rule options. YatzyHelper reads NumberOfDicesForBonus,
 * which stays 0 until something assigns it.
 */
namespace YatzyNote.Common
{
  public class GameRules
  {
    private static GameRules instance;
    public static GameRules Instance
    {
      get
      {
        if (instance == null)
        {
          instance = new GameRules();
        }
        return instance;
      }
    }

    public bool IncludeScoreInYatzy { get; set; }
    public int NumberOfDicesForBonus { get; set; }

    private GameRules()
    {
      
    }
  }
}
