// The platform bridge: sign-in, payment and WeChat sharing
public abstract class SDKInterface
{
    /// <summary>
    /// Every member is abstract, so each platform subclass must supply all sixteen;
    /// SDKInterfaceAndroid forwards each one to Java.
    /// </summary>
    public abstract void Init();
    public abstract void Login();
    public abstract void LoginCustom(string customData);
    public abstract void SwitchLogin();
    public abstract bool Logout();
    public abstract bool ShowAccountCenter();
    public abstract void SubmitGameData(U8ExtraGameData data);
    public abstract bool SDKExit();
    public abstract void Pay(U8PayParams data);
    public abstract bool IsSupportExit();
    public abstract bool IsSupportAccountCenter();
    public abstract bool IsSupportLogout();
    /// <summary>
    /// The two shareImageToWX overloads differ only by the leading thumbnail array, and the
    /// compiler picks one by the number of arguments.
    /// </summary>
    public abstract void shareImageToWX(byte[] imgData, int scene);
    public abstract void shareImageToWX(byte[] thumbData, byte[] imgData, int scene);
    public abstract void InvitationByWX(byte[] thumbData, string url, string title, string description, int scene);
    public abstract void shareImageToWXByPath(string imgPath, int scene);
}
