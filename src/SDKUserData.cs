// Login-time user profile from WeChat, filled by SDKCallback
public class SDKUserData
{
    public const int headimgsize = 132;

    public static string openid, nickname, province, city, country, headimgurl, privilege, unionid, UserInfo;
    public static int sex;

    /// <summary>
    /// The static constructor calls Reset, so every field starts as an empty string, never null,
    /// and sex starts as 0.
    /// </summary>
    static SDKUserData() { Reset(); }

    public static void Reset()
    {
        openid = nickname = province = city = country = headimgurl = privilege = unionid = UserInfo = "";
        sex = 0;
    }
}
