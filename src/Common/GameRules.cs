namespace YatzyNote.Common
{
  public class GameRules
  {
    private static GameRules localSetting;
    public static GameRules Instance
    {
      get
      {
        if (localSetting == null)
        {
          localSetting = new GameRules();
        }
        return localSetting;
      }
    }

    public bool IncludeScoreInYatzy { get; set; }
    public int NumberOfDicesForBonus { get; set; }

    private GameRules()
    {
      
    }
  }
}
