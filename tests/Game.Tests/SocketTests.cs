/*
 * Drives the game socket end to end against a loopback TcpListener. It covers connecting from Lua,
 * sending length-prefixed frames, receiving frames split across writes, a refused connection, and
 * closing with DeleteConect. StartWithServer sets the static server field that Connect and the
 * tests use, so it must run first in each test.
 */
using System;
using System.Net;
using System.Net.Sockets;
using LuaFramework;
using UnityEngine;
using Xunit;

public class SocketTests
{
	static TcpListener server;

	static NetworkGameManager StartWithServer(bool listening)
	{
		// A free port is stored in AppConst before the game starts, so its network manager targets
		// this listener; skipping Start makes connects fail.
		AppConst.SocketGamePort = GameTestHost.FreePort();
		server = new TcpListener(IPAddress.Loopback, AppConst.SocketGamePort);
		if (listening) server.Start();
		GameTestHost.StartGame();
		return LuaHelper.GetNetGameManager();
	}

	/// <summary>Connects the game socket and gives the server's side of it.</summary>
	static TcpClient Connect(NetworkGameManager net)
	{
		net.SendConnect();
		Assert.True(GameTestHost.RunUntil(net.IsConnected));
		TcpClient peer = server.AcceptTcpClient();
		peer.ReceiveTimeout = 5000;
		return peer;
	}

	static byte[] Read(NetworkStream s, int count)
	{
		byte[] b = new byte[count];
		// A stream read may return fewer bytes than asked for, so this loops until count bytes
		// have arrived.
		for (int got = 0; got < count; ) got += s.Read(b, got, count - got);
		return b;
	}

	[Fact]
	public void LuaConnectsSendsFramedMessagesAndReadsServerFrames()
	{
		using (WebFolder web = GameTestHost.Setup())
		{
			StartWithServer(true);
			int port = AppConst.SocketGamePort;
			// Lua, not C#, points the game socket at the server.
			AppConst.SocketGamePort = 1;
			GameTestHost.Eval("local AppConst = LuaFramework.AppConst AppConst.SocketGameAddress = '127.0.0.1' AppConst.SocketGamePort = " + port +
				"\nLuaFramework.LuaHelper.GetNetGameManager():SendConnect()\n" +
				"function NetworkGame.OnSocket(id, buffer) if id == 3001 then Rec('NetworkGame.OnSocket', id, buffer:ReadShort()) else Rec('NetworkGame.OnSocket', id) end end");
			Assert.True(GameTestHost.RunUntil(() => (bool)GameTestHost.Eval("return LuaFramework.LuaHelper.GetNetGameManager():IsConnected()")));
			using (TcpClient peer = server.AcceptTcpClient())
			{
				peer.ReceiveTimeout = 5000;
				Assert.Equal(new object[] { 12.0, 2002.0 }, LuaManager.GetInstance().CallFunction("Game.Eval", @"local ByteBuffer = LuaFramework.ByteBuffer
					local buffer = ByteBuffer.New() buffer:WriteShort(2002) buffer:WriteShort(127) buffer:WriteLong(4328719365)
					LuaFramework.LuaHelper.GetNetGameManager():SendMessage(buffer)
					return #buffer:ToBytes(), ByteBuffer.New(buffer:ToBytes()):ReadShort()"));
				NetworkStream s = peer.GetStream();
				// A two-byte little-endian length of 12, then 2002 as D2 07, then 127, then
				// 4328719365 (0x0102030405) as eight little-endian bytes.
				Assert.Equal(new byte[] { 12, 0, 0xD2, 0x07, 127, 0, 5, 4, 3, 2, 1, 0, 0, 0 }, Read(s, 14));

				// This frame has length 4 and id 3001 (B9 0B) and needs two body bytes, but this
				// write holds only the 1. The next write's leading 2 completes the short 513
				// (0x0201), and its remaining 2, 0, 0A, 00 form a second frame with id 10. The
				// pause makes the two writes arrive separately.
				s.Write(new byte[] { 4, 0, 0xB9, 0x0B, 1 }, 0, 5);
				s.Flush();
				System.Threading.Thread.Sleep(50);
				s.Write(new byte[] { 2, 2, 0, 0x0A, 0x00 }, 0, 5);
				Assert.True(GameTestHost.RunUntil(delegate { return GameTestHost.Called("NetworkGame.OnSocket 10"); }));
				Assert.Equal(new string[] { "NetworkGame.OnSocket 201", "NetworkGame.OnSocket 3001 513", "NetworkGame.OnSocket 10" },
					Array.FindAll(GameTestHost.Calls(), c => c.StartsWith("NetworkGame.OnSocket")));
			}
			server.Stop();
		}
	}

	[Fact]
	public void RefusedConnectionGivesAnExceptionEvent()
	{
		using (WebFolder web = GameTestHost.Setup())
		{
			NetworkGameManager net = StartWithServer(false);
			net.SendConnect();
			// With no listener the connect fails, and Lua gets an OnSocket call with 202.
			Assert.True(GameTestHost.RunUntil(delegate { return GameTestHost.Called("NetworkGame.OnSocket 202"); }));
			Assert.False(net.IsConnected());
		}
	}

	[Fact]
	public void DeleteConectClosesDropsQueuedEventsAndCanConnectAgain()
	{
		using (WebFolder web = GameTestHost.Setup())
		{
			NetworkGameManager net = StartWithServer(true);
			using (TcpClient peer = Connect(net))
			{
				// An event queued just before DeleteConect must be dropped, not delivered.
				NetworkGameManager.AddEvent(999, new ByteBuffer());
				GameTestHost.Eval("LuaFramework.LuaHelper.GetNetGameManager():DeleteConect()");
				Assert.False(net.IsConnected());
				// A zero-byte read means the game's side of the connection was closed.
				Assert.Equal(0, peer.GetStream().Read(new byte[1], 0, 1));
				Frames.Step();
				Assert.True(GameTestHost.Called("NetworkGame.OnSocket 204"));
				Assert.False(GameTestHost.Called("NetworkGame.OnSocket 999"));
			}
			// The same manager can connect again after DeleteConect.
			net.SendConnect();
			Assert.True(GameTestHost.RunUntil(net.IsConnected));
			server.AcceptTcpClient().Close();
			server.Stop();
		}
	}
}
