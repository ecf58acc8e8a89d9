/*
 * Playback callbacks. When a message sent by the login user starts playing with CodeOK, its media
 * duration and sender name go to Game.SetMediaMsgPlayData. Every stop calls Game.StopPlayMediaMsg.
 */
using UnityEngine;
using gotye;
using LuaFramework;


/// <summary>
/// 钦加平台聊天系统 回放回调
/// </summary>
public class SydaVelPlayListener :  GotyeListener, PlayListener
{

	public SydaVelPlayListener() {}
	
	public void onPlayStart(GotyeStatusCode code, GotyeMessage message)
	{
        // Uses the shared static SydaVelManager.api rather than a field of its own.
        GotyeUser loginUser = SydaVelManager.api.GetLoginUser();
        // Every check must pass, so messages from other users, or messages without Media, are
        // never forwarded.
        if (code == GotyeStatusCode.CodeOK && 
            loginUser != null && 
            message.Sender != null && 
            message.Media != null && 
            loginUser.Name == message.Sender.Name)
        {
            object[] binArray = new object[] { message.Media.Duration, message.Sender.Name };
            Util.CallMethod("Game", "SetMediaMsgPlayData", binArray);
        }
        // Runs for every play start; a missing Media or Sender logs as 0 or an empty name.
        Debug.LogError("PlayListener:onPlayStart=" + code + ",Duration = " + (message.Media != null ? message.Media.Duration : 0) + ",SenderName = " + (message.Sender != null ? message.Sender.Name : ""));
	}

	public void onPlaying(GotyeStatusCode code, int position)
	{
	}

	public void onPlayStop()
	{
        // Called with no arguments on every stop, including stops of other users' messages.
        Util.CallMethod("Game", "StopPlayMediaMsg");
        Debug.LogError("PlayListener:onPlayStop");
	}
	
	public void onPlayStartReal(GotyeStatusCode code, GotyeRoom room, GotyeUser who)
	{
        Debug.LogError("PlayListener:onPlayStartReal=" + code);
	}

}
