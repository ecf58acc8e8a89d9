/*
 * A single MonoBehaviour on a named GameObject that survives scene loads receives SDK results as
 * strings. User-info results come either as JSON (onWXUserInfoResult) or as a comma-separated list
 * (Weixincallback_LoginSuccess). Both are copied into the static SDKUserData fields, the avatar
 * URL's last path segment is replaced by 132, and then Game.OnSDKHandle is called through
 * Util.CallMethod. The other callbacks only log. InitCallback must run first, because it creates
 * the object and component these instance handlers live on.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using MiniJSON;
using LuaFramework;

// 微信相关事件
public class SDKCallback : MonoBehaviour
{
    /// <summary>
    /// The cached receiver shared by every caller of InitCallback; because its GameObject is kept
    /// across scene loads, the reference stays valid once set.
    /// </summary>
    private static SDKCallback _instance;

	void Start()
	{
	}
    /// <summary>
    /// Guards the check-and-create in InitCallback, so concurrent first calls end up with one
    /// instance instead of two GameObjects.
    /// </summary>
    private static object _lock = new object();

    /// <summary>
    /// Returns the cached instance if there is one. Otherwise it looks the object up by its fixed
    /// name, or creates it, and caches the component before returning.
    /// </summary>
    public static SDKCallback InitCallback()
    {
        lock (_lock)
        {
            if (_instance == null)
            {
                GameObject go = GameObject.Find("(u8sdk_callback)");
                if (go == null)
                {
                    go = new GameObject("(u8sdk_callback)");
                    // Keeps the receiver alive across scene changes, so results that arrive after
                    // a scene switch still have a target.
                    GameObject.DontDestroyOnLoad(go);
                    _instance = go.AddComponent<SDKCallback>();
                }
                else
                {
                    // Reuses the component on an object that already has this name, rather than
                    // adding a second receiver next to it.
                    _instance = go.GetComponent<SDKCallback>();
                }
            }
            return _instance;
        }
    }

    /// <summary>
    /// Only code "101" does anything, and it just logs result; every other code is ignored.
    /// </summary>
    public void OnInitResult(string code,string result)
    {
        switch (code)
        {
            case "101":
                //sdk初始化成功
                Debug.LogError(result);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Both branches are empty, so no value of result has any effect.
    /// </summary>
    public void OnLoginResult(string result)
    {
        switch (result)
        {
            case "101":
                break;
            default:
                break;
        }
    }


	///<summary>
    /// 获取到AccessToken和OpenId 
	/// </summary>
	private void onWXGetTokenOpenIdResult(string result)
	{
        // If Json.Deserialize returns null, the dictionary step is skipped and only the raw string
        // is logged below.
        object resultObject = Json.Deserialize(result);
        if (resultObject != null)
        {
            Dictionary<string, object> resultDic = resultObject as Dictionary<string, object>;
            if (resultDic.ContainsKey("openid"))
                Util.LogWarning(resultDic["openid"].ToString()); 
        }
        // Runs whether or not parsing succeeded, so the raw payload is always logged.
        Util.LogWarning("SDKCallback-onWXGetTokenOpenIdResult:" + result);

    }
	
	private void onWXRefreshTokenResult(string str)
	{
        Util.LogWarning("SDKCallback-onWXRefreshTokenResult:" + str);
	}

	private void onWXUserInfoResult(string result)
	{
        object resultObject = Json.Deserialize(result);
        if (resultObject != null)
        {
            // The raw JSON is stored before any field is read. A later missing key therefore still
            // leaves UserInfo up to date.
            SDKUserData.UserInfo = result;
            Dictionary<string, object> resultDic = resultObject as Dictionary<string, object>;
            // Each field is copied only if its key is present. A missing key leaves the earlier
            // SDKUserData value in place rather than clearing it.
            if (resultDic.ContainsKey("openid"))
                SDKUserData.openid = resultDic["openid"].ToString();       //openid
            if (resultDic.ContainsKey("nickname"))
                SDKUserData.nickname = resultDic["nickname"].ToString();     //昵称
            if (resultDic.ContainsKey("sex"))
                int.TryParse(resultDic["sex"].ToString(),out SDKUserData.sex);     //性别
            if (resultDic.ContainsKey("province"))
                SDKUserData.province = resultDic["province"].ToString();   //用户个人资料填写的省份
            if (resultDic.ContainsKey("city"))
                SDKUserData.city = resultDic["city"].ToString();                   //普通用户个人资料填写的城市
            if (resultDic.ContainsKey("country"))
                SDKUserData.country = resultDic["country"].ToString();          //国家，如中国为CN
            if (resultDic.ContainsKey("headimgurl"))
            {
                SDKUserData.headimgurl = resultDic["headimgurl"].ToString();   //用户头像，最后一个数值代表正方形头像大小（有0、46、64、96、132数值可选，0代表640*640正方形头像），用户没有头像时该项为空
                //将头像尺寸设置为132 x 132
                if (SDKUserData.headimgurl.Length > 0)
                {
                    // Keeps everything up to and including the last '/' and then appends 132.
                    // Example: "a/b/0" becomes "a/b/" and then "a/b/132". With no '/', LastIndexOf
                    // gives -1, Substring(0,0) gives "", and the result is just "132".
                    SDKUserData.headimgurl = SDKUserData.headimgurl.Substring(0, SDKUserData.headimgurl.LastIndexOf('/') + 1);
                    SDKUserData.headimgurl += 132.ToString();
                }
            }

            if (resultDic.ContainsKey("privilege"))
                SDKUserData.privilege = resultDic["privilege"].ToString();       //用户特权信息，json 数组，如微信沃卡用户为（chinaunicom）
            if (resultDic.ContainsKey("unionid"))
                SDKUserData.unionid = resultDic["unionid"].ToString();         //只有在用户将公众号绑定到微信开放平台帐号后，才会出现该字段

            // Game.OnSDKHandle is called only when the payload parsed to a non-null object; its
            // two arguments are both "SDK_Login".
            object[] binArray = new object[] { "SDK_Login", "SDK_Login" };
            Util.CallMethod("Game", "OnSDKHandle", binArray);
        }

        /*
         * 
         * nickname	普通用户昵称
        sex	普通用户性别，1为男性，2为女性
        province	普通用户个人资料填写的省份
        city	普通用户个人资料填写的城市
        country	国家，如中国为CN
        headimgurl	用户头像，最后一个数值代表正方形头像大小（有0、46、64、96、132数值可选，0代表640*640正方形头像），用户没有头像时该项为空
        privilege	用户特权信息，json 数组，如微信沃卡用户为（chinaunicom）
        unionid,
         */

        Util.LogError(":"+result);
    }

    private void onWXLoginResult(string str)
	{
        Util.LogWarning("SDKCallback-onWXLoginResult:" + str);
    }

    private void onWXOptionResult(string str)
    {
        Util.LogWarning("SDKCallback-onWXOptionResult:" + str);
    }
    #region 微信

    /// <summary>
    /// Expects at least nine comma-separated fields in this fixed order: openid, nickname, sex,
    /// province, city, country, headimgurl, privilege, unionid. Fields past the ninth are ignored.
    /// With fewer than nine, only the count is logged and SDKUserData is untouched; a null or empty
    /// string does nothing after the first log.
    /// </summary>
    private void Weixincallback_LoginSuccess(string str)
    {
        Util.LogError("SDKCallback-onWXLoginResult:" + str);

        if (!String.IsNullOrEmpty(str))
        {
            // Fields are found only by position, so a value must not contain a comma, or every
            // later field shifts.
            string[] infos = str.Split(',');
            if (infos.Length >= 9)
            {
                SDKUserData.UserInfo = str;
                SDKUserData.openid = infos[0];     //openid
                SDKUserData.nickname = infos[1];     //昵称
                string sex = infos[2];
                // An empty sex field keeps the previous value, and a non-numeric one sets it to 0.
                if (!String.IsNullOrEmpty(sex))
                    Int32.TryParse(sex, out SDKUserData.sex);     //性别
                SDKUserData.province = infos[3];   //用户个人资料填写的省份
                SDKUserData.city = infos[4];                   //普通用户个人资料填写的城市
                SDKUserData.country = infos[5];          //国家，如中国为CN
                
                // Split never yields null elements, so the Length check below is always safe here.
                // An empty field, meaning no avatar, skips the resizing.
                SDKUserData.headimgurl = infos[6];   //用户头像，最后一个数值代表正方形头像大小（有0、46、64、96、132数值可选，0代表640*640正方形头像），用户没有头像时该项为空
                //将头像尺寸设置为132 x 132
                if (SDKUserData.headimgurl.Length > 0)
                {
                    SDKUserData.headimgurl = SDKUserData.headimgurl.Substring(0, SDKUserData.headimgurl.LastIndexOf('/') + 1);
                    SDKUserData.headimgurl += 132.ToString();
                }

                SDKUserData.privilege = infos[7];       //用户特权信息，json 数组，如微信沃卡用户为（chinaunicom）
                SDKUserData.unionid = infos[8];         //只有在用户将公众号绑定到微信开放平台帐号后，才会出现该字段
                // Game.OnSDKHandle gets the same "SDK_Login" arguments as the JSON path, so later
                // code can't tell which format supplied the data.
                object[] binArray = new object[] { "SDK_Login", "SDK_Login" };
                Util.CallMethod("Game", "OnSDKHandle", binArray);
                Util.LogError("SDKCallback-onWXLoginResult == parse right==" + SDKUserData.openid);
            }
            else
            {
                Util.LogError("Weixincallback_LoginSuccess back value error==" + infos.Length);
            }
            
        }
        
        /*
         * 
         * nickname	普通用户昵称
        sex	普通用户性别，1为男性，2为女性
        province	普通用户个人资料填写的省份
        city	普通用户个人资料填写的城市
        country	国家，如中国为CN
        headimgurl	用户头像，最后一个数值代表正方形头像大小（有0、46、64、96、132数值可选，0代表640*640正方形头像），用户没有头像时该项为空
        privilege	用户特权信息，json 数组，如微信沃卡用户为（chinaunicom）
        unionid,
         */
    }

    private void Weixincallback_shareSuccess(string str)
    {
        Util.LogWarning("SDKCallback-onWXOptionResult:" + str);
    }
    #endregion

}
