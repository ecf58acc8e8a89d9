/*
 * Binds the SDK bridge classes into a fresh LuaState for each test and checks them from both C#
 * and Lua. It covers the single callback object, login data that fills the static SDKUserData
 * profile and is reported to Lua's Game.OnSDKHandle, reading and Reset of the profile, the device
 * calls each bridge method records in AndroidJavaObject.Calls, and the Lua errors raised by wrong
 * arguments. The constructor and Dispose both clear the call log and the profile, because both are
 * static and outlive a test.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LuaFramework;
using LuaInterface;
using UnityEngine;
using Xunit;

public class SdkTests : IDisposable
{
	readonly LuaState lua;

	public SdkTests()
	{
		new LuaFileUtils();
		lua = new LuaState();
		LuaBinder.Bind(lua);
		AndroidJavaObject.Calls.Clear();
		SDKUserData.Reset();
	}

	public void Dispose()
	{
		lua.Dispose();
		SDKUserData.Reset();
	}

	object[] Run(string code) { return lua.DoString(code); }

	/// <summary>
	/// Renders each recorded call as method(args), with the activity prefix removed and byte[]
	/// arguments read as ASCII, so text passed as bytes compares the same as text passed as
	/// strings.
	/// </summary>
	static string[] Recorded()
	{
		return AndroidJavaObject.Calls.Select(c => c.Key.Replace("com.unity3d.player.UnityPlayer.currentActivity.", "") + "(" +
			string.Join(",", c.Value.Select(a => a is byte[] ? System.Text.Encoding.ASCII.GetString((byte[])a) : a)) + ")").ToArray();
	}

	[Fact]
	public void InitCallbackKeepsOneCallbackObject()
	{
		Frames.Reset();
		SDKCallback cb = SDKCallback.InitCallback();
		Assert.Same(cb, SDKCallback.InitCallback());
		// The callback lives on an object named (u8sdk_callback), and Lua receives that same
		// instance.
		Assert.Same(cb.gameObject, GameObject.Find("(u8sdk_callback)"));
		Assert.Same(cb, Run("return SDKCallback.InitCallback()")[0]);

		Frames.Reset();
		// After a scene reset, an existing object with that name and component is adopted, and no
		// second one is made.
		SDKCallback placed = new GameObject("(u8sdk_callback)").AddComponent<SDKCallback>();
		Assert.Same(placed, SDKCallback.InitCallback());
		Assert.Same(placed, SDKCallback.InitCallback());
	}

	[Fact]
	public void LoginResultsFillTheProfileAndTellLua()
	{
		Frames.Reset();
		List<string> logged = new List<string>();
		Application.LogCallback log = (text, stack, type) => logged.Add(type + " " + text);
		Application.logMessageReceived += log;
		try
		{
			LuaManager mgr = new GameObject("Lua").AddComponent<LuaManager>();
			mgr.lua.DoString("Game = { calls = {} } function Game.OnSDKHandle(a, b) table.insert(Game.calls, a .. '/' .. b) end");
			LuaFunction calls = (LuaFunction)mgr.lua.DoString("return function() return table.concat(Game.calls, ' ') end")[0];
			GameObject go = SDKCallback.InitCallback().gameObject;

			// Nine comma-separated fields in profile order; the test expects the head-image URL's
			// last segment 46 to come back as 132, and UserInfo to keep the whole raw line.
			string line = "o1,Ann,2,GD,SZ,CN,http://127.0.0.1/h/46,[],u1";
			go.SendMessage("Weixincallback_LoginSuccess", line);
			Assert.Equal(new object[] { "o1", "Ann", 2, "GD", "SZ", "CN", "http://127.0.0.1/h/132", "[]", "u1", line }, Profile());
			Assert.Equal(new object[] { "SDK_Login/SDK_Login" }, calls.Call());

			// With only three fields the profile keeps o1, and an error names the count 3.
			go.SendMessage("Weixincallback_LoginSuccess", "o2,Bo,1");
			Assert.Equal("o1", SDKUserData.openid);
			Assert.Contains("Error Weixincallback_LoginSuccess back value error==3", logged);

			// Reset first so that only the JSON result can fill the profile; unparsable JSON
			// changes nothing and sends Lua nothing.
			SDKUserData.Reset();
			go.SendMessage("onWXUserInfoResult", "not json");
			Assert.Equal(new object[] { "SDK_Login/SDK_Login" }, calls.Call());
			string json = "{\"openid\":\"o3\",\"nickname\":\"Cy\",\"sex\":1,\"province\":\"GD\",\"city\":\"SZ\",\"country\":\"CN\"," +
				"\"headimgurl\":\"http://127.0.0.1/h/132\",\"unionid\":\"u3\"}";
			go.SendMessage("onWXUserInfoResult", json);
			// privilege is absent from the JSON and becomes the empty string; UserInfo holds the
			// JSON text.
			Assert.Equal(new object[] { "o3", "Cy", 1, "GD", "SZ", "CN", "http://127.0.0.1/h/132", "", "u3", json }, Profile());
			Assert.Equal(new object[] { "SDK_Login/SDK_Login SDK_Login/SDK_Login" }, calls.Call());

			logged.Clear();
			// Only code '101' logs its message, at error level; '102' logs nothing.
			Run("local cb = SDKCallback.InitCallback() cb:OnInitResult('101', 'sdk ready') cb:OnInitResult('102', 'other')");
			Assert.Equal(new string[] { "Error sdk ready" }, logged.ToArray());
		}
		finally
		{
			Application.logMessageReceived -= log;
		}
	}

	static object[] Profile()
	{
		return new object[] { SDKUserData.openid, SDKUserData.nickname, SDKUserData.sex, SDKUserData.province, SDKUserData.city,
			SDKUserData.country, SDKUserData.headimgurl, SDKUserData.privilege, SDKUserData.unionid, SDKUserData.UserInfo };
	}

	[Fact]
	public void LuaReadsTheProfileAndResetClearsIt()
	{
		SDKUserData.openid = "o1";
		SDKUserData.nickname = "Ann";
		SDKUserData.sex = 2;
		SDKUserData.headimgurl = "http://127.0.0.1/h/132";
		SDKUserData.UserInfo = "raw";
		object[] r = Run(@"local u = SDKUserData
			local before = { u.openid, u.nickname, u.sex, u.headimgurl, u.UserInfo, u.headimgsize }
			u.Reset()
			return before[1], before[2], before[3], before[4], before[5], before[6], u.openid, u.nickname, u.sex, u.headimgurl, u.UserInfo");
		// Lua sees numbers as doubles, so sex 2 reads as 2.0 and headimgsize reads 132; Reset
		// leaves the strings empty and sex at 0.
		Assert.Equal(new object[] { "o1", "Ann", 2.0, "http://127.0.0.1/h/132", "raw", 132.0, "", "", 0.0, "", "" }, r);
		Assert.Equal("", SDKUserData.openid);
	}

	[Fact]
	public void EveryBridgeCallReachesTheDeviceWithItsArguments()
	{
		LuaFunction f = (LuaFunction)Run(@"return function()
			local data, pay = U8ExtraGameData.New(), U8PayParams.New()
			data.dataType, data.roleID, data.roleName, data.roleLevel, data.serverID, data.serverName, data.moneyNum = 3, 'r7', 'Ann', '5', 2, 'S2', 40
			pay.productId, pay.productName, pay.productDesc, pay.price, pay.buyNum = 'p1', 'Gems', '60 gems', 6, 1
			pay.roleId, pay.roleName, pay.serverId, pay.orderID, pay.extension = 'r7', 'Ann', '2', 'o9', 'x'
			local sdk = SDKInterfaceAndroid.New()
			sdk:Init() sdk:Login() sdk:LoginCustom('c1') sdk:SwitchLogin()
			local r = { sdk:Logout(), sdk:ShowAccountCenter(), sdk:SDKExit(), sdk:IsSupportExit(), sdk:IsSupportAccountCenter(), sdk:IsSupportLogout() }
			sdk:SubmitGameData(data) sdk:Pay(pay)
			sdk:shareImageToWX('img', 1.9) sdk:shareImageToWX('th', 'img', 0)
			sdk:InvitationByWX('th', 'http://127.0.0.1/r', 'T', 'D', 1) sdk:shareImageToWXByPath('/tmp/a.png', 1)
			for i = 1, 6 do if r[i] ~= false then return i end end
			return type(sdk)
		end")[0];
		// The Lua function returns the index of the first of the six support or exit results that
		// is not false, or 'userdata' when all six are false.
		Assert.Equal(new object[] { "userdata" }, f.Call());
		// Calls must arrive in the order issued, with their arguments; the 1.9 given to
		// shareImageToWX arrives as 1.
		Assert.Equal(new string[] { "Init()", "Login()", "LoginCustom(c1)", "SwitchLogin()", "Logout()", "ShowAccountCenter()", "SDKExit()",
			"IsSupportExit()", "IsSupportAccountCenter()", "IsSupportLogout()", "SubmitGameData(3,r7,Ann,5,2,S2,40)",
			"Pay(p1,Gems,60 gems,6,1,r7,Ann,2,o9,x)", "shareImageToWX(img,1)", "shareImageToWX(th,img,0)",
			"InvitationByWX(th,http://127.0.0.1/r,T,D,1)", "shareImageToWXByPath(/tmp/a.png,1)" }, Recorded());
	}

	[Fact]
	public void WrongBridgeCallsAreLuaErrors()
	{
		// pcall catches each failure so its message can be returned, and fails asserts that the
		// call really failed.
		object[] r = Run(@"local function fails(f, ...) local ok, e = pcall(f, ...) assert(not ok) return e end
			local sdk = SDKInterfaceAndroid.New()
			return fails(sdk.shareImageToWX, sdk, 5, 1), fails(sdk.shareImageToWX, sdk, 'a', 'b'), fails(SDKInterfaceAndroid.New, 1),
				fails(sdk.InvitationByWX, sdk, 'th', 'u', 't', 'd', 'x'), fails(SDKUserData.Reset, SDKUserData)");
		Assert.Contains("invalid arguments to method: SDKInterfaceAndroid.shareImageToWX", (string)r[0]);
		Assert.Contains("invalid arguments to method: SDKInterfaceAndroid.shareImageToWX", (string)r[1]);
		Assert.Contains("invalid arguments to ctor method: SDKInterfaceAndroid.New", (string)r[2]);
		Assert.Contains("bad argument #6 (number expected, got string)", (string)r[3]);
		// Reset is called here with one argument, and it takes none.
		Assert.Contains("no overload for method takes '1' arguments", (string)r[4]);
		// None of the failed calls reached the device call log.
		Assert.Empty(AndroidJavaObject.Calls);
	}
}
