using System.Collections.Generic;

/// <summary>
/// The game's data of the signed-in player.
/// </summary>
public class GameData
{
    static GameData s_instance;

    public Dictionary<string, object> dic = new Dictionary<string, object>();

    public static GameData getInstance()
    {
        if (s_instance == null) s_instance = new GameData();
        return s_instance;
    }

    public void DicReset()
    {
        dic.Clear();
    }
}
