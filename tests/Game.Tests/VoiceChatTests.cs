/*
 * Tests the voice chat manager, its listeners and its Lua side in a running game whose Lua
 * Game.OnTalkState, SetMediaMsgPlayData and StopPlayMediaMsg are replaced by recorders. The
 * constructor starts the game, resets SydaVelManager's static group and message state, hooks a log
 * collector and adds the manager; Dispose unhooks the collector and closes whatever a test opened.
 * Extra GotyeAPI clients from Client act as other group members, and their callbacks fire only
 * when MainLoop is called, while the manager's callbacks are handled as frames run. Outcomes are
 * read from listener log lines and the recorded Lua calls.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using gotye;
using LuaFramework;
using UnityEngine;
using Xunit;

public class VoiceChatTests : IDisposable
{
	readonly WebFolder web;
	readonly List<string> logs = new List<string>();
	readonly Application.LogCallback log;
	readonly SydaVelManager chat;
	TcpListener server;
	TcpClient peer;

	public VoiceChatTests()
	{
		web = GameTestHost.Setup();
		GameTestHost.StartGame();
		// Game.Chat compiles the given code, calls the resulting chunk to get a function, and
		// calls that function with the manager, which Lua then uses as c.
		GameTestHost.Eval("for _, n in ipairs({'OnTalkState', 'SetMediaMsgPlayData', 'StopPlayMediaMsg'}) do " +
			"Game[n] = function(...) Rec('Game.' .. n, ...) end end\nfunction Game.Chat(c, code) return assert(loadstring(code))()(c) end");
		// These statics outlive a test, so each test starts with no cached group, no cached
		// message, no pending game group and no pending join id.
		SydaVelManager.gotyeGroup = null;
		SydaVelManager.gotyeMessage = null;
		SydaVelManager.bCreateGroup = false;
		SydaVelManager.lGroupId = 0;
		// The collector and Logged both lock the list.
		log = delegate (string text, string stack, LogType type) { lock (logs) logs.Add(text); };
		Application.logMessageReceived += log;
		chat = new GameObject("Chat").AddComponent<SydaVelManager>();
		Frames.Step();
	}

	public void Dispose()
	{
		Application.logMessageReceived -= log;
		if (peer != null) peer.Close();
		if (server != null) server.Stop();
		web.Dispose();
	}

	bool Logged(string line) { lock (logs) return logs.Contains(line); }

	// Lua's Game.OnTalkState, Game.SetMediaMsgPlayData and Game.StopPlayMediaMsg calls, in order.
	static string[] Calls()
	{
		return Array.FindAll(GameTestHost.Calls(), c => c.StartsWith("Game.OnTalk") || c.StartsWith("Game.SetMedia") || c.StartsWith("Game.StopPlay"));
	}

	static GotyeAPI Client(string name)
	{
		GotyeAPI c = new GotyeAPI();
		c.Init("key", "test");
		c.Login(name, "");
		// This group listener writes newly created groups into SydaVelManager.gotyeGroup.
		c.AddListener(new SydaVelGroupListener());
		return c;
	}

	// A group another client owns; its SydaVelGroupListener caches it as it is created.
	static GotyeGroup GroupOf(GotyeAPI owner, string name)
	{
		GotyeGroup g = new GotyeGroup();
		g.Name = name;
		owner.CreateGroup(g, "");
		owner.MainLoop();
		g = SydaVelManager.gotyeGroup;
		// Cleared so the manager under test starts with no cached group.
		SydaVelManager.gotyeGroup = null;
		return g;
	}

	void GameServer()
	{
		// The game connects to a listener on a free port, so group ids the manager sends can be
		// read back with SentGroupId.
		AppConst.SocketGamePort = GameTestHost.FreePort();
		server = new TcpListener(IPAddress.Loopback, AppConst.SocketGamePort);
		server.Start();
		NetworkGameManager net = LuaHelper.GetNetGameManager();
		net.SendConnect();
		Assert.True(GameTestHost.RunUntil(net.IsConnected));
		peer = server.AcceptTcpClient();
		peer.ReceiveTimeout = 5000;
	}

	// The next message on the game socket must be short 2002, short 127, long id: gives the id.
	long SentGroupId()
	{
		byte[] b = new byte[14];
		for (int got = 0; got < b.Length; ) got += peer.GetStream().Read(b, got, b.Length - got);
		// 14 bytes: the length 12, then 2002 and 127 as shorts, then the id as a little-endian
		// long at offset 6.
		Assert.Equal(new short[] { 12, 2002, 127 }, new short[] { BitConverter.ToInt16(b, 0), BitConverter.ToInt16(b, 2), BitConverter.ToInt16(b, 4) });
		return BitConverter.ToInt64(b, 6);
	}

	[Fact]
	public void ManagerInitialisesPumpsAndLogsInAndOut()
	{
		// An empty name fails with an invalid-argument log, and the api stays offline.
		chat.Logon("");
		Frames.RunFor(0.06f);
		Assert.True(Logged("SydaVelManagerCodeInvalidArgument,username = "));
		Assert.Equal(0, SydaVelManager.api.IsOnLine());
		chat.Logon("ann1");
		// Logon returns before the login reply arrives; the reply is handled only once frames run.
		Assert.False(Logged("LoginListener:onLogin=CodeOK"));
		Frames.RunFor(0.06f);
		Assert.True(Logged("LoginListener:onLogin=CodeOK"));
		Assert.Equal(1, SydaVelManager.api.IsOnLine());
		Assert.Equal("ann1", SydaVelManager.api.GetLoginUser().Name);
		SydaVelManager.Logout();
		Frames.RunFor(0.06f);
		Assert.True(Logged("LoginListener:onLogout=CodeOK"));
		Assert.Equal(0, SydaVelManager.api.IsOnLine());
	}

	[Fact]
	public void GameGroupAtLoginDismissesOwnGroupsLeavesOthersAndCreatesOne()
	{
		GameServer();
		GotyeAPI bob = Client("bob2");
		GotyeGroup bobs = GroupOf(bob, "bobs");
		chat.Logon("cat2");
		Frames.RunFor(0.1f);
		// In the first session cat2 creates its own group, whose id goes to the server, and joins
		// bob's group.
		chat.CreateGroup();
		chat.JoinGroup(bobs.ID);
		Frames.RunFor(0.1f);
		long old = SentGroupId();
		SydaVelManager.Logout();
		Frames.RunFor(0.1f);

		// GetGameGroup flags a game-group request that the next login carries out: cat2's own
		// groups are dismissed, bob's is left, and a new cat2Group with a fresh id is created and
		// sent.
		chat.GetGameGroup();
		Assert.True(SydaVelManager.bCreateGroup);
		chat.Logon("cat2");
		Frames.RunFor(0.5f);
		Assert.True(Logged("GroupListener:onDismissGroup=CodeOK"));
		Assert.True(Logged("GroupListener:onLeaveGroup=" + bobs.ID));
		Assert.Equal("cat2Group", SydaVelManager.gotyeGroup.Name);
		Assert.NotEqual(old, SydaVelManager.gotyeGroup.ID);
		Assert.Equal(SydaVelManager.gotyeGroup.ID, SentGroupId());
		// The dismissed group no longer exists for other clients either.
		bob.JoinGroup(new GotyeGroup(old));
		bob.MainLoop();
		Assert.True(Logged("GroupListener:onJoinGroup=CodeGroupNotFound,groupId=" + old));
	}

	[Fact]
	public void JoinLeaveAndMemberListKeepTheGroupAndKickOthers()
	{
		GameServer();
		GotyeAPI dan = Client("dan3");
		GotyeGroup dans = GroupOf(dan, "dans");
		// Before login the id is only stored; the join runs after login, and the stored id is then
		// cleared.
		chat.JoinGroup(dans.ID);
		Assert.Equal(dans.ID, SydaVelManager.lGroupId);
		chat.Logon("eve3");
		Frames.RunFor(0.2f);
		Assert.Equal(0, SydaVelManager.lGroupId);
		Assert.True(Logged("GroupListener:onJoinGroup=CodeOK,groupId=" + dans.ID));
		Assert.Equal("dans", SydaVelManager.gotyeGroup.Name);
		chat.LeaveGroup();
		Frames.RunFor(0.1f);
		Assert.Null(SydaVelManager.gotyeGroup);
		// Once online, the join happens at once and nothing is stored.
		chat.JoinGroup(dans.ID);
		Assert.Equal(0, SydaVelManager.lGroupId);
		Frames.RunFor(0.1f);
		Assert.Equal("dans", SydaVelManager.gotyeGroup.Name);

		chat.CreateGroup();
		Frames.RunFor(0.1f);
		long own = SentGroupId();
		// A late reply for another group's leave, or a failed create, keeps the cached group.
		SydaVelManager.api.LeaveGroup(dans);
		Frames.RunFor(0.1f);
		// A failed create that reports another group leaves the cached group alone.
		new SydaVelGameGroupListener().onCreateGroup(GotyeStatusCode.CodeSystemBusy, new GotyeGroup(5));
		Assert.Equal(own, SydaVelManager.gotyeGroup.ID);
		dan.JoinGroup(new GotyeGroup(own));
		// The member list reply is for its own group, not the cached one.
		chat.JoinGroup(dans.ID);
		chat.ReqGroupMemberList(own);
		Frames.RunFor(0.2f);
		// Requesting the member list of eve3's own group kicks dan, who had joined it, and the
		// group id is sent again.
		Assert.True(Logged("GroupListener:onKickoutGroupMember=CodeOK"));
		Assert.Equal(own, SentGroupId());
		dan.ReqGroupMemberList(new GotyeGroup(own), 0);
		dan.MainLoop();
		// dan's member-list request shows that only eve3 remains.
		Assert.True(Logged("群成员Name = eve3"));
		Assert.False(Logged("群成员Name = dan3"));
	}

	[Fact]
	public void TalkSendsTheVoiceToTheGroupAndPlaysItHere()
	{
		chat.StartTalk();
		// Talking with no group only writes a log line.
		Assert.True(Logged("Manager:OnStartTalkClick = no leave"));
		GotyeGroup g = GroupOf(Client("gil4"), "gils");
		chat.Logon("fay4");
		Frames.RunFor(0.1f);
		chat.JoinGroup(g.ID);
		Frames.RunFor(0.1f);
		chat.StartTalk();
		// Two seconds of talk make a 2000 ms message. Local playback reports the duration and
		// sender to Lua, and the stop call comes between 1.5 s and 2.2 s after StopTalk.
		Frames.RunFor(2f);
		chat.StopTalk();
		Frames.RunFor(1.5f);
		Assert.True(Logged("ChatListener:onSendMessage=CodeOK"));
		Assert.Equal(2000, SydaVelManager.gotyeMessage.Media.Duration);
		Assert.Equal(new string[] { "Game.OnTalkState true", "Game.OnTalkState false", "Game.SetMediaMsgPlayData 2000 fay4" }, Calls());
		Frames.RunFor(0.7f);
		Assert.Equal("Game.StopPlayMediaMsg", Calls()[3]);
	}

	[Fact]
	public void FirstIosTalkWarmsUpOnceAndRecordingStopsAtFifteenSeconds()
	{
		GotyeGroup g = GroupOf(Client("hob4"), "hobs");
		chat.Logon("hue4");
		chat.JoinGroup(g.ID);
		Frames.RunFor(0.1f);
		// The platform is static engine state, so the finally block puts it back even if a step
		// throws.
		Application.platform = RuntimePlatform.IPhonePlayer;
		try
		{
			chat.StartTalk();
			Frames.RunFor(1f);
			chat.StopTalk();
			Frames.RunFor(1.2f);
			chat.StartTalk();
			Frames.RunFor(16f);
		}
		finally
		{
			Application.platform = RuntimePlatform.LinuxPlayer;
		}
		// On iOS the first StartTalk adds an extra talk-state pair before the real talk, yet only
		// two messages are sent, and the second talk is cut at 15000 ms although 16 s passed.
		Assert.Equal(new string[] { "Game.OnTalkState true", "Game.OnTalkState false", "Game.OnTalkState true", "Game.OnTalkState false",
			"Game.SetMediaMsgPlayData 1000 hue4", "Game.StopPlayMediaMsg", "Game.OnTalkState true", "Game.OnTalkState false",
			"Game.SetMediaMsgPlayData 15000 hue4" }, Calls());
		lock (logs) Assert.Equal(2, logs.FindAll(l => l == "ChatListener:onSendMessage=CodeOK").Count);
	}

	[Fact]
	public void PendingGameGroupAtLoginWinsOverAPendingJoin()
	{
		GotyeGroup g = GroupOf(Client("ike8"), "ikes");
		chat.JoinGroup(g.ID);
		// A join and a game group are both pending at login; only the game group runs, both
		// pending values are cleared, and no join is logged.
		chat.GetGameGroup();
		chat.Logon("joy8");
		Frames.RunFor(0.3f);
		Assert.Equal(0, SydaVelManager.lGroupId);
		Assert.False(SydaVelManager.bCreateGroup);
		Assert.Equal("joy8Group", SydaVelManager.gotyeGroup.Name);
		lock (logs) Assert.Empty(logs.FindAll(l => l.StartsWith("GroupListener:onJoinGroup")));
	}

	[Fact]
	public void ReconnectingBeforeTheLoginReplySendsThePendingGameGroupRequest()
	{
		chat.GetGameGroup();
		chat.Logon("kay9");
		// A reconnect callback that arrives before the login reply still sends the pending
		// game-group request.
		new SydaVelLoginListener().onReconnecting(GotyeStatusCode.CodeOK, SydaVelManager.api.GetLoginUser());
		Frames.RunFor(0.3f);
		Assert.False(SydaVelManager.bCreateGroup);
		Assert.Equal("kay9Group", SydaVelManager.gotyeGroup.Name);
	}

	[Fact]
	public void MessageFromAnotherMemberIsReceivedDownloadedAndPlayed()
	{
		GotyeAPI ida = Client("ida5");
		GotyeGroup g = GroupOf(ida, "idas");
		chat.Logon("jon5");
		Frames.RunFor(0.1f);
		chat.JoinGroup(g.ID);
		Frames.RunFor(0.1f);
		GotyeMessage voice = new GotyeMessage();
		voice.Type = GotyeMessageType.GotyeMessageTypeAudio;
		voice.Receiver = g;
		voice.Media = new GotyeMedia();
		voice.Media.Duration = 1500;
		ida.SendMessage(voice);
		Frames.RunFor(0.2f);
		// Another member's audio is downloaded and played, with its duration and sender logged;
		// Lua hears only the stop, after playback ends.
		Assert.True(Logged("PlayListener:onPlayStart=CodeOK,Duration = 1500,SenderName = ida5"));
		Assert.Empty(Calls());
		Frames.RunFor(1.5f);
		Assert.Equal(new string[] { "Game.StopPlayMediaMsg" }, Calls());

		GotyeMessage unsent = new GotyeMessage();
		unsent.Media = new GotyeMedia();
		unsent.Media.Duration = 300;
		// A message that was never sent still plays, with an empty sender name.
		SydaVelManager.api.PlayMessage(unsent);
		Frames.RunFor(0.1f);
		Assert.True(Logged("PlayListener:onPlayStart=CodeOK,Duration = 300,SenderName = "));
	}

	[Fact]
	public void ModifiedNicknameComesBackFromTheService()
	{
		chat.Logon("kim6");
		Frames.RunFor(0.1f);
		chat.ReqModifyUserInfo();
		Frames.RunFor(0.1f);
		string nick = SydaVelManager.api.GetLoginUser().NickName;
		// The service returns a nickname ending in GuaGua, and the listener logs it.
		Assert.EndsWith("GuaGua", nick);
		Assert.True(Logged("UserListener:onModifyUserInfo=CodeOK,Nickname=" + nick));
	}

	[Fact]
	public void LuaReachesTheChatTypesManagerAndListeners()
	{
		chat.Logon("lea7");
		Frames.RunFor(0.1f);
		// Lua builds chat types, calls each listener directly and returns the results; status
		// codes reach C# as enum values, and IntToEnum accepts 29.
		object[] r = LuaManager.GetInstance().CallFunction("Game.Chat", chat, @"return function(c)
			local s = gotye.GotyeStatusCode
			local u = gotye.GotyeUser.New('max7') u.NickName = 'Max'
			local g = gotye.GotyeGroup.New(7) g.Owner = u g.Capacity = 50 g.Name = 'grp'
			local room = gotye.GotyeRoom.New(3) room.OnlineNumber = 4
			local t = gotye.GotyeChatTarget.New() t.Info = 'x'
			local m = gotye.GotyeMessage.CreateTextMessage(g, 'hi') m.ExtraData = 'e'
			SydaVelManager.gotyeMessage = m
			SydaVelManager.lGroupId = 12
			SydaVelGroupListener.New():onCreateGroup(s.CodeOK, g)
			SydaVelUserListener.New():onModifyUserInfo(s.CodeOK, u)
			SydaVelChatListener.New():onStartTalk(s.CodeOK, g, false)
			SydaVelLoginListener.New():onLogout(s.CodeOK)
			SydaVelPlayListener.New():onPlayStop()
			c:ReqGroupList()
			SydaVelManager.Logout()
			return table.concat({u.Name, u.NickName, g.ID, g.Owner.Name, g.Capacity, room.ID, room.OnlineNumber, t.Info, m.Text,
				m.Receiver.Name, m:GetExtraString(), SydaVelManager.gotyeMessage.Text, SydaVelManager.lGroupId}, ','),
				s.CodeOK, s.CodeVoiceTooShort, s.GroupCount, s.IntToEnum(29)
		end");
		Assert.Equal(new object[] { "max7,Max,7,max7,50,3,4,x,hi,grp,e,hi,12", GotyeStatusCode.CodeOK, GotyeStatusCode.CodeVoiceTooShort,
			GotyeStatusCode.GroupCount, (GotyeStatusCode)29 }, r);
		Assert.Equal(7, SydaVelManager.gotyeGroup.ID);
		Assert.True(Logged("UserListener:onModifyUserInfo=CodeOK,Nickname=Max"));
		Assert.True(Logged("LoginListener:onLogout=CodeOK"));
		// ReqGroupList only logs CodeWaitingCallback.
		Assert.True(Logged("Manager:OnReqGroupListClick=CodeWaitingCallback"));
		Assert.Equal(0, SydaVelManager.api.IsOnLine());
		// Of the listener calls, only onStartTalk and onPlayStop reached Lua.
		Assert.Equal(new string[] { "Game.OnTalkState true", "Game.StopPlayMediaMsg" }, Calls());
	}
}
