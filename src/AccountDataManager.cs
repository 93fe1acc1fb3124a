using Common;

/// <summary>
/// The signed-in player.
/// </summary>
public class AccountDataManager : Singleton<AccountDataManager>
{
    public long playerId;
    public string playerName;
}
