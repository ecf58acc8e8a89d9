/*
 * A Unity component drives the gotye SDK singleton: it registers five listener objects, calls the
 * SDK's MainLoop on a timer, initializes the SDK, and exposes login, group and push-to-talk
 * actions as public methods. Static fields let the manager and the login listener share state.
 * When JoinGroup or GetGameGroup runs while offline, it saves a group id or sets a flag, and the
 * login listener replays that request on login or reconnect and then clears it. Unity's call order
 * matters here: Awake registers listeners before Start calls Init, and OnDestroy removes them
 * before Exit. The user listener only logs each callback's status code.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using gotye;


public class SydaVelManager : MonoBehaviour
{
	private const float talkTime = 15.0f;
	private string appKey = "YOUR_GOTYE_APP_KEY";//测试应用key
	//资源对象
	private SydaVelLoginListener m_CLoginListener = new SydaVelLoginListener();
	private SydaVelUserListener  m_CUserListener = new SydaVelUserListener();
	private SydaVelChatListener m_CChatListener = new SydaVelChatListener() ;
	private SydaVelPlayListener m_CPlayListener = new SydaVelPlayListener();
	private SydaVelGameGroupListener m_SydaVelGameGroupListener = new SydaVelGameGroupListener();
	/// <summary>
	/// the Api.
	/// </summary>
	public static GotyeAPI api = GotyeAPI.GetInstance();
	/// <summary>
	/// the current group.
	/// </summary>
	public static GotyeGroup gotyeGroup = null;
	//Message
	public static GotyeMessage gotyeMessage = null;
	//创建红中发牌游戏组
	public static bool bCreateGroup = false;
	/// <summary>
	/// Together with bCreateGroup, this holds a request deferred while offline. It is nonzero only
	/// from an offline JoinGroup until the next onLogin or onReconnecting callback, which rejoins
	/// that group and resets it to 0.
	/// </summary>
	public static long lGroupId = 0;


	/// <summary>
	/// Cleared after the first StartTalk on iPhone, so the start-then-stop warm-up runs once per
	/// manager instance.
	/// </summary>
	bool beFirstTalk = true;

	void Awake()
	{
		
		// Calls mainLoop immediately and then every 0.05 s, which is 20 times a second, for as
		// long as this component lives.
		InvokeRepeating("mainLoop", 0.0f, 0.05f);
		// Listeners are added in Awake, so they are in place before Start calls Init; Unity runs
		// every Awake before Start.
		api.AddListener(m_CLoginListener);
		api.AddListener(m_CUserListener);
		api.AddListener(m_CChatListener);
		api.AddListener(m_CPlayListener);
		api.AddListener(m_SydaVelGameGroupListener);
	}
	
	private void mainLoop()
	{
		
		GotyeAPI.GetInstance().MainLoop();
	}
	
	void Start()
	{
		GotyeStatusCode ret = api.Init (appKey, "com.Samplesoft.ShuangLongPengHu");
		Debug.LogWarning ("Awake:Init=" + ret.ToString ());
	}
	
	// Update is called once per frame
	void Update()
	{
		
	}
	void OnDestroy()
	{
		// Listeners are detached before Exit, so the shutdown does not reach these objects
		// afterwards.
		api.RemoveListener(m_CLoginListener);
		api.RemoveListener(m_CUserListener);
		api.RemoveListener(m_CChatListener);
		api.RemoveListener(m_CPlayListener);
		api.RemoveListener(m_SydaVelGameGroupListener);
		api.Exit();
	}
	//登录
	public void Logon(string userName)
	{
		// Passes an empty string as the second argument; only the user name varies.
		GotyeStatusCode ret = api.Login (userName, String.Empty);
		Debug.LogError ("SydaVelManager"+ret+",username = "+userName);
	}
	//退出游戏
	public static void Logout()
	{
		GotyeStatusCode ret = api.Logout ();
		Debug.LogError ("Manager:OnLogoutClick=" + ret.ToString ());
	}
	//修改昵称
	public  void ReqModifyUserInfo ()
	{
		GotyeUser user = api.GetLoginUser ();
		// ToFileTime yields a count of 100 ns ticks, so each call gives a new name; a value of
		// 133000000000000000 becomes "133000000000000000GuaGua".
		user.NickName =DateTime.Now.ToFileTime().ToString()+"GuaGua";
		GotyeStatusCode ret = api.ReqModifyUserInfo (user, String.Empty);
		Debug.LogError ("Manager:OnLogoutClick=" + ret.ToString ());
	} 
	//创建游戏组
	public void CreateGroup()
	{
		// This local variable hides the static gotyeGroup, so creating a group leaves the static
		// field unchanged.
		GotyeGroup gotyeGroup = new GotyeGroup ();
		GotyeUser owner = api.GetLoginUser ();
		gotyeGroup.Owner = owner;
		gotyeGroup.Name = owner.Name+"Group";
		gotyeGroup.NeedAuthentication = false;
		GotyeStatusCode ret = api.CreateGroup (gotyeGroup, String.Empty);
		Debug.LogError ("Manager:OnCreateGroupClick=" + ret.ToString ());
	}
	//加入游戏组
	public void JoinGroup(long groupId)
	{
		GotyeGroup group = new GotyeGroup (groupId);
		GotyeStatusCode ret = api.JoinGroup (group);
		Debug.LogError ("Manager:JoinGroup=" + ret.ToString ()+",groupId="+groupId.ToString());
		// The static group is set whatever ret is; LeaveGroup and StartTalk act on this group.
		gotyeGroup = group;
		// When offline, the id is saved so the login listener can rejoin on the next login or
		// reconnect.
		if (api.IsOnLine() <= 0) 
		{
			lGroupId = groupId;
		}
	}
	//离开游戏组
	public void LeaveGroup()
	{
		if (gotyeGroup != null) {
			GotyeStatusCode ret = api.LeaveGroup (gotyeGroup);
			Debug.LogError ("Manager:LeaveGroup=" + ret.ToString ());
		} else {
			Debug.LogError ("Manager:LeaveGroup=Group is null");
		}
	}
	//请求获取游戏组用户
	public  void ReqGroupMemberList(long groupId) 
	{
		GotyeGroup group = new GotyeGroup (groupId);
		GotyeStatusCode ret = api.ReqGroupMemberList (group,0);
		Debug.LogError ("Manager:OnReqGroupMemberListClick=" + ret.ToString ());
		
	}
	//获取游戏组
	public void ReqGroupList()
	{
		GotyeStatusCode ret = api.ReqGroupList ();
		Debug.LogError ("Manager:OnReqGroupListClick=" + ret.ToString ());
	}
	//对讲 只有ios平台第一次进度条显示不正确产生BUG
	public void StartTalk()
	{
		if (gotyeGroup != null) {
			// On iPhone only, the first talk is started and stopped at once before the real
			// StartTalk; later calls skip this step.
			if(beFirstTalk && Application.platform == RuntimePlatform.IPhonePlayer)
			{
				api.StartTalk (gotyeGroup, GotyeWhineMode.GotyeWhineModeDefault, false, 15000);
				api.StopTalk();
				beFirstTalk = false;
			}
			GotyeStatusCode ret = api.StartTalk (gotyeGroup, GotyeWhineMode.GotyeWhineModeDefault, false, 15000);
			Debug.LogError ("Manager:OnStartTalkClick=" + ret.ToString ());
		} else {
			Debug.LogError ("Manager:OnStartTalkClick = no leave");
		}

	}
	//结束对讲
	public void StopTalk()
	{
		GotyeStatusCode ret = api.StopTalk ();
		Debug.LogError ("Manager:OnStopTalkClick=" + ret.ToString ());
	}
	//发送语音消息
	public void SendMessageClick()
	{
		// Sends nothing and only logs while the shared message is still null.
		if (gotyeMessage != null) {
			int ret = api.SendMessage (gotyeMessage);
			Debug.LogError ("Manager:OnSendMessageClick=" + ret.ToString ());
		} else {
			Debug.LogError ("Manager:OnSendMessageClick = gotyeMessage is null");
		}
		
	}

	#region Public Function

	public void GetGameGroup()
	{
		ReqGroupList ();
		// When offline, the flag tells onLogin or onReconnecting to request the group list again.
		if (api.IsOnLine() <= 0) 
		{
			bCreateGroup = true;
		}
	}
	#endregion
}

//登录监听类
public class SydaVelLoginListener : GotyeListener ,LoginListener
{
	private GotyeAPI api = GotyeAPI.GetInstance ();
	public void onLogin(GotyeStatusCode code, GotyeUser user)
	{
		Debug.LogError ("LoginListener:onLogin=" + code.ToString ());
		// bCreateGroup wins over a saved id. For example, an offline JoinGroup(42) leaves the flag
		// false and lGroupId 42, so this callback joins group 42.
		if (SydaVelManager.bCreateGroup) 
		{
			GotyeStatusCode ret = api.ReqGroupList ();
			Debug.LogError("ManageronLogin:bCreateGroup=" + ret.ToString ()+",groupId="+ SydaVelManager.lGroupId.ToString());
			SydaVelManager.bCreateGroup = false;
			SydaVelManager.lGroupId = 0;
		} 
		else if (SydaVelManager.lGroupId > 0)
		{
			GotyeGroup group = new GotyeGroup (SydaVelManager.lGroupId);
			GotyeStatusCode ret = api.JoinGroup (group);
			Debug.LogError("ManageronLogin:JoinGroup=" + ret.ToString ()+",groupId="+ SydaVelManager.lGroupId.ToString());
		}
		// Both fields are reset on every branch, so a deferred request is replayed at most once.
		SydaVelManager.bCreateGroup = false;
		SydaVelManager.lGroupId = 0;

	}
	public void onLogout(GotyeStatusCode code)
	{
		Debug.LogError ("LoginListener:onLogout=" + code.ToString ());
	}
	public void onReconnecting(GotyeStatusCode code, GotyeUser currentUser)
	{
		Debug.LogError ("LoginListener:onReconnecting=" + code.ToString ());

		// Reconnecting re-requests the group list or rejoins the group saved while offline, then
		// clears the saved state just as onLogin does.
		if (SydaVelManager.bCreateGroup) 
		{
			GotyeStatusCode ret = api.ReqGroupList ();
			Debug.LogError("ManageronReconnecting:bCreateGroup=" + ret.ToString ());
		} 
		else if (SydaVelManager.lGroupId > 0)
		{
			GotyeGroup group = new GotyeGroup (SydaVelManager.lGroupId);
			GotyeStatusCode ret = api.JoinGroup (group);
			Debug.LogError("ManageronReconnecting:JoinGroup=" + ret.ToString ()+",groupId="+ SydaVelManager.lGroupId.ToString());
		}
		SydaVelManager.bCreateGroup = false;
		SydaVelManager.lGroupId = 0;

	}
}

//用户中心回调处理类
public class SydaVelUserListener : GotyeListener ,UserListener
{
	public void onGetUserDetail(GotyeStatusCode code, GotyeUser user)
	{
		Debug.LogError ("UserListener:onGetUserDetail=" + code.ToString ());
	}
	public void onModifyUserInfo(GotyeStatusCode code, GotyeUser user)
	{
		Debug.LogError ("UserListener:onModifyUserInfo=" + code.ToString () + ",Nickname=" + user.NickName);
	}
	
	/// <summary>
	/// Both user lists arrive here, but only the status code is logged.
	/// </summary>
	public void onSearchUserList(GotyeStatusCode code, int pageIndex, List<GotyeUser> curPageList, List<GotyeUser> allList)
	{
		Debug.LogError ("UserListener:onSearchUserList=" + code.ToString ());
	}
	public void onAddFriend(GotyeStatusCode code, GotyeUser user)
	{
		Debug.LogError ("UserListener:onAddFriend=" + code.ToString ());
	}
	public void onGetFriendList(GotyeStatusCode code, List<GotyeUser> mList)
	{
		Debug.LogError ("UserListener:onGetFriendList=" + code.ToString ());
		
	}
	public void onAddBlocked(GotyeStatusCode code, GotyeUser user)
	{
		Debug.LogError ("UserListener:onAddBlocked=" + code.ToString ());
	}
	public void onRemoveFriend(GotyeStatusCode code, GotyeUser user)
	{
		Debug.LogError ("UserListener:onRemoveFriend=" + code.ToString ());
	}
	
	public void onRemoveBlocked(GotyeStatusCode code, GotyeUser user)
	{
		Debug.LogError ("UserListener:onRemoveBlocked=" + code.ToString ());
	}
	public void onGetBlockedList(GotyeStatusCode code, List<GotyeUser> mList)
	{
		Debug.LogError ("UserListener:onGetBlockedList=" + code.ToString ());
	}
	public void onGetProfile (GotyeStatusCode code, GotyeUser user)
	{
		Debug.LogError ("UserListener:onGetProfile=" + code.ToString ());
	}
}
