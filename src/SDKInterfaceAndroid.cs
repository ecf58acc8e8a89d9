/*
 * Implements each SDK call as a single Call on the activity object held in jo, using Unity's
 * AndroidJavaObject bridge. The constructor fetches that activity once, so building this class
 * needs the Android player's UnityPlayer class at run time. Boolean answers come straight back
 * from the Java call, and compound arguments are flattened into plain values.
 */
using UnityEngine;

// Reaches the platform SDK through the Android activity; the Java methods carry the names used here
public class SDKInterfaceAndroid : SDKInterface
{
    private AndroidJavaObject jo;

    public SDKInterfaceAndroid()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
    }

    public override void Init() { jo.Call("Init"); }

    public override void Login() { jo.Call("Login"); }

    public override void LoginCustom(string customData) { jo.Call("LoginCustom", customData); }

    public override void SwitchLogin() { jo.Call("SwitchLogin"); }

    public override bool Logout() { return jo.Call<bool>("Logout"); }

    public override bool ShowAccountCenter() { return jo.Call<bool>("ShowAccountCenter"); }

    public override void SubmitGameData(U8ExtraGameData data)
    {
        // The object is flattened into seven Java arguments in this fixed order. The Java method's
        // parameter list must match it, because the call is resolved from the argument types.
        jo.Call("SubmitGameData", data.dataType, data.roleID, data.roleName, data.roleLevel, data.serverID, data.serverName, data.moneyNum);
    }

    public override bool SDKExit() { return jo.Call<bool>("SDKExit"); }

    public override void Pay(U8PayParams data)
    {
        jo.Call("Pay", data.productId, data.productName, data.productDesc, data.price, data.buyNum, data.roleId, data.roleName, data.serverId, data.orderID, data.extension);
    }

    public override bool IsSupportExit() { return jo.Call<bool>("IsSupportExit"); }

    public override bool IsSupportAccountCenter() { return jo.Call<bool>("IsSupportAccountCenter"); }

    public override bool IsSupportLogout() { return jo.Call<bool>("IsSupportLogout"); }

    public override void shareImageToWX(byte[] imgData, int scene) { jo.Call("shareImageToWX", imgData, scene); }

    /// <summary>
    /// Both overloads use the same Java name; which Java method runs depends on whether one array
    /// or two are passed.
    /// </summary>
    public override void shareImageToWX(byte[] thumbData, byte[] imgData, int scene) { jo.Call("shareImageToWX", thumbData, imgData, scene); }

    public override void InvitationByWX(byte[] thumbData, string url, string title, string description, int scene)
    {
        jo.Call("InvitationByWX", thumbData, url, title, description, scene);
    }

    public override void shareImageToWXByPath(string imgPath, int scene) { jo.Call("shareImageToWXByPath", imgPath, scene); }
}
