/*
 * Chat callbacks from the gotye API; most only log their status code. For voice, a successful
 * onStartTalk sets Game.OnTalkState to true. onStopTalk stores the recording in
 * SydaVelManager.gotyeMessage; on success it sends the recording and plays it locally, and in
 * every case it then sets OnTalkState to false. Each received message starts a media download, and
 * a download that completes with CodeOK is played automatically.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using gotye;
using LuaFramework;

/// <summary>
/// 钦加平台聊天系统 聊天回调
/// </summary>
public class SydaVelChatListener : ChatListener, GotyeListener
{

    /// <summary>
    /// Fetched once when the listener is built; every call here goes through this instance.
    /// </summary>
    GotyeAPI api = GotyeAPI.GetInstance();

	public SydaVelChatListener() {}
	
	public void onSendMessage(GotyeStatusCode code, GotyeMessage message)
	{
        Debug.LogError("ChatListener:onSendMessage=" + code);
	}

	public void onReceiveMessage(GotyeMessage message)
	{
        // A download is requested for every incoming message whatever its type. Playback waits for
        // onDownloadMediaInMessage.
        api.DownloadMediaInMessage(message);
        Debug.LogError("ChatListener:onReceiveMessage=" + message.Id);
	}

	/// <summary>
	/// Only a CodeOK download is played; a failed download is just logged and the message stays
	/// silent.
	/// </summary>
	public void onDownloadMediaInMessage(GotyeStatusCode code, GotyeMessage message)
	{
        // 下载完成后，播放收到的语音
        if (code == GotyeStatusCode.CodeOK)
            api.PlayMessage(message);
        Debug.LogError("ChatListener:onDownloadMediaInMessage=" + code);
	}

	public void onReport(GotyeStatusCode code, GotyeMessage message)
	{
        Debug.LogError("ChatListener:onReport=" + code);
	}

	public void onStartTalk(GotyeStatusCode code, GotyeChatTarget target, bool isRealTime)
	{
        Debug.LogError("ChatListener:onStartTalk=" + code);
        // A failed start leaves the Lua talk state untouched.
        if (code == GotyeStatusCode.CodeOK)
        {
            object[] binArray = new object[] { true };
            Util.CallMethod("Game", "OnTalkState", binArray);
        }
	}

	public void onStopTalk(GotyeStatusCode code, bool realtime, GotyeMessage message)
	{
        // Stored before the code is checked, so even a failed stop replaces the shared message.
        SydaVelManager.gotyeMessage = message;
        Debug.LogError("ChatListener:onStopTalk=" + code);
        
        if (code == GotyeStatusCode.CodeOK)
        {
            // Sends the message just stored in the shared field; the returned int is only logged.
            int key = api.SendMessage(SydaVelManager.gotyeMessage);
            Debug.LogError("Manager:OnSendMessageClick=" + key);

            // Plays the sender's own recording back right after it is sent.
            GotyeStatusCode playCode = api.PlayMessage(message);
            Debug.LogError("Manager:OnSendMessageClick=" + playCode);
        }

        // Runs for success and failure alike, so the Lua side always leaves the talking state when
        // recording stops.
        object[] binArray = new object[] { false };
        Util.CallMethod("Game", "OnTalkState", binArray);
	}

	public void onDecodeMessage(GotyeStatusCode code, GotyeMessage message)
	{
        Debug.LogError("ChatListener:onDecodeMessage=" + code);
	}

	public void onGetMessageList(GotyeStatusCode code, List<GotyeMessage> list)
	{
        Debug.LogError("ChatListener:onGetMessageList=" + code);
	}


	public void onSetGroupMsgConfig(GotyeStatusCode code, GotyeGroup group, GotyeGroupMsgConfig msgConfig)
	{
        Debug.LogError("ChatListener:onSetGroupMsgConfig=" + code);
	}

	public void onGetGroupMsgConfig(GotyeStatusCode code,GotyeGroup group, GotyeGroupMsgConfig msgConfig)
	{
        Debug.LogError("ChatListener:onGetGroupMsgConfig=" + code);
	}

	public void onGetOfflineMessageList(GotyeStatusCode code, List<GotyeMessage> msgList)
	{
        Debug.LogError("ChatListener:onGetOfflineMessageList=" + code);
	}

	public void onGetHistoryMessageList(GotyeStatusCode code, List<GotyeMessage> msgList)
	{
        Debug.LogError("ChatListener:onGetHistoryMessageList=" + code);
	}

	public void onStartAPNS(GotyeStatusCode code)
	{
        Debug.LogError("ChatListener:onStartAPNS=" + code);
	}

	public void onStopAPNS(GotyeStatusCode code)
	{
        Debug.LogError("ChatListener:onStopAPNS=" + code);
	}


	public void onUpdateUnreadMessageCount(GotyeStatusCode code)
	{
        Debug.LogError("ChatListener:onUpdateUnreadMessageCount=" + code);
	}

	//会话相关接口callback
	public void onGetLastMessage(GotyeChatTarget target, GotyeMessage message)
	{
        Debug.LogError("ChatListener:onGetLastMessage=" + message.Id);

	}

	public void onGetSessionList(List<GotyeChatTarget> list)
	{
        Debug.LogError("ChatListener:onGetSessionList=" + list.Count);
	}

	public void onGetUnreadMessageCount(GotyeChatTarget target, int count)
	{
        Debug.LogError("ChatListener:onGetUnreadMessageCount=" + count);
	}

	//所有会话未读数接口callback
	public void onGetTotalUnreadMessageCount(int count)
	{
        Debug.LogError("ChatListener:onGetTotalUnreadMessageCount=" + count);
	}

	public void onGetTotalUnreadMessageCountOfTypes(List<GotyeChatTargetType> types, int count)
	{
        Debug.LogError("ChatListener:onGetTotalUnreadMessageCountOfTypes=" + count);
	}
    /// <summary>
    /// Pushes a talk state straight to Game.OnTalkState, the same call that onStartTalk and
    /// onStopTalk make.
    /// </summary>
    public void BackTalkState(bool state)
    {
        object[] binArray = new object[] { state };
        Util.CallMethod("Game", "OnTalkState", binArray);
    }
}
