// Role data submitted to the platform
public class U8ExtraGameData
{
    public int dataType;
    public string roleID;
    public string roleName;
    public string roleLevel;
    public int serverID;
    public string serverName;
    public int moneyNum;
}
