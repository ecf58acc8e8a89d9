/*
 * Group callbacks that keep a single fresh group for the logged-in user. When a group-list reply
 * arrives, each listed group is dismissed if the user owns it and left otherwise, and then a new
 * group is requested. A successful create caches the group in SydaVelManager.gotyeGroup and sends
 * its ID to the game server. A member-list reply kicks every other member and sends the ID again.
 * Leave and dismiss callbacks clear the cache only when the group ID matches the cached one.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using gotye;
using LuaFramework;

/// <summary>
/// 钦加平台聊天系统 游戏中 群组回调
/// </summary>
public class SydaVelGameGroupListener : GotyeListener, GroupListener
{

    /// <summary>
    /// Fetched once per listener; all group requests and login-user lookups use it.
    /// </summary>
    GotyeAPI api = GotyeAPI.GetInstance();

	/// <summary>
	/// Requests a group owned by the login user and named after them plus "Group" (user "abc" gives
	/// "abcGroup"), which members can join without approval. The result arrives later in
	/// onCreateGroup.
	/// </summary>
	public void CreateGroup()
	{
        // 1.创建群组
        GotyeUser localUser = api.GetLoginUser();
        GotyeGroup group = new GotyeGroup();
        group.Owner = localUser;
        group.Name = localUser.Name + "Group";
        group.NeedAuthentication = false;
        // This code only reports whether the request was accepted; the created group is delivered
        // to onCreateGroup.
        GotyeStatusCode code = api.CreateGroup(group, string.Empty);
        Debug.LogError("Manager:OnCreateGroupClick=" + code);
	}

	public void onCreateGroup(GotyeStatusCode code, GotyeGroup group)
	{
        // On failure it returns before caching, so any previously cached group stays.
        if (code != GotyeStatusCode.CodeOK)
        {
            Debug.LogError("GroupListener:onCreateGroup=" + code);
            return;
        }
        // 1.保存下当前创建或加入的群组对象
		SydaVelManager.gotyeGroup = group;
        // The server is told the ID only after a successful create.
        GetBackGroupId(group.ID);
        Debug.LogError("GroupListener:onCreateGroup=" + code + ",groupId=" + group.ID);
	}

	/// <summary>
	/// Caches the group whatever the code is, so a failed join still replaces the cached group.
	/// </summary>
	public void onJoinGroup(GotyeStatusCode code, GotyeGroup group)
	{
        // 1.保存下当前创建或加入的群组对象
 		SydaVelManager.gotyeGroup = group;
        Debug.LogError("GroupListener:onJoinGroup=" + code + ",groupId=" + group.ID);
	}

	/// <summary>
	/// Clears the cache only on success and when the IDs match; leaving any other group keeps the
	/// cached one.
	/// </summary>
	public void onLeaveGroup(GotyeStatusCode code, GotyeGroup group)
	{
        // 1.将全局GotyeGroup类对象置为空
        if (code == GotyeStatusCode.CodeOK && SydaVelManager.gotyeGroup != null && group != null && group.ID == SydaVelManager.gotyeGroup.ID)
        {
            SydaVelManager.gotyeGroup = null;
        }
        Debug.LogError("GroupListener:onLeaveGroup=" + group.ID);
	}

	/// <summary>
	/// Unlike leave, this ignores the code and clears the cache whenever the dismissed group
	/// matches the cached ID.
	/// </summary>
	public void onDismissGroup(GotyeStatusCode code, GotyeGroup group)
	{
        //当前解散的群组是被缓存的群组，则清空缓存
        if (SydaVelManager.gotyeGroup != null && group != null && group.ID == SydaVelManager.gotyeGroup.ID)
        {
            SydaVelManager.gotyeGroup = null;
        }
        Debug.LogError("GroupListener:onDismissGroup=" + code);
	}

	public void onKickoutGroupMember(GotyeStatusCode code, GotyeGroup group, GotyeUser user)
	{
        Debug.LogError("GroupListener:onKickoutGroupMember=" + code);
	}

	public void onGetGroupList(GotyeStatusCode code, List<GotyeGroup> grouplist)
	{
        if (grouplist.Count > 0)
            Debug.LogError("GroupListener:onGetGroupList code=" + code + ",count=" + grouplist.Count + ",1st group Id=" + grouplist[0].ID);
        else
            Debug.LogError("GroupListener:onGetGroupList code=" + code + ",count=" + grouplist.Count);
        if (grouplist.Count > 0)
        {
            GotyeUser localUser = api.GetLoginUser();
            // A group whose owner name equals the login user's name is dismissed; any other group,
            // including one with a null Owner, is left.
            for (int i = 0; i < grouplist.Count; i++)
            {
                if (grouplist[i].Owner != null && localUser.Name == grouplist[i].Owner.Name)
                {
                    api.DismissGroup(grouplist[i]);
                }
                else
                {
                    api.LeaveGroup(grouplist[i]);
                }
            }
        }
        // Runs for every reply, including an empty list or a failed code. It is issued right after
        // the dismiss and leave requests, without waiting for their callbacks.
        CreateGroup();
 	}


	public void onGetGroupDetail(GotyeStatusCode code, GotyeGroup group)
	{
        Debug.LogError("GroupListener:onGetGroupDetail=" + code);
	}

	public void onGetGroupMemberList(GotyeStatusCode code, GotyeGroup group, int pagerIndex, List<GotyeUser> curList, List<GotyeUser> allList)
	{
        Debug.LogError("GroupListener:onGetGroupMemberList=" + code + ",count=" + allList.Count);
        
        for (int i = 0; i < allList.Count; i++)
        {
            Debug.LogError("GroupListener:onGetGroupMemberList=" + code + ",GotyeUserName=" + allList[i].Name);
        }
        GotyeUser selfGotyeUser = api.GetLoginUser();
        Debug.LogError("GroupListener:selfGotyeUser=" + selfGotyeUser.Name);
        // Kicks every member whose name differs from the logged-in user, so only the owner is left
        // in the group the reply is for.
        for (int i = 0; i < allList.Count; i++)
        {
            // Members are compared by Name only, so the login user is the only name skipped.
            if (selfGotyeUser.Name != allList[i].Name)
            {
                GotyeStatusCode key = api.KickoutGroupMember(group,allList[i]);
                Debug.LogError("GroupListener:KickoutGroupMember="+key);
            }
        }
        // Sends the group ID again after the kick requests have been issued, not after they
        // complete.
        GetBackGroupId(group.ID);
        Debug.LogError("GroupListener:onGetGroupMemberList=" + code+",groupID=" + group.ID);
	}

	public void onSearchGroupList(GotyeStatusCode code, int pageIndex, List<GotyeGroup> curList ,List<GotyeGroup> mList)
	{
        Debug.LogError("GroupListener:onSearchGroupList=" + code);
	}

	public void onModifyGroupInfo(GotyeStatusCode code, GotyeGroup gotyeGroup)
	{
        Debug.LogError("GroupListener:onModifyGroupInfo=" + code);
	}

	public void onChangeGroupOwner(GotyeStatusCode code, GotyeGroup group, GotyeUser user)
	{
        Debug.LogError("GroupListener:onChangeGroupOwner=" + code);
	}


	public void onUserJoinGroup(GotyeGroup group, GotyeUser user)
	{
        Debug.LogError("GroupListener:onUserJoinGroup=" + user.Name);
	}

	public void onUserLeaveGroup(GotyeGroup group, GotyeUser user)
	{
        Debug.LogError("GroupListener:onUserLeaveGroup=" + user.Name);
	}
	
	public void onUserDismissGroup(GotyeGroup group, GotyeUser user)
	{
	    Debug.LogError("GroupListener:onUserDismissGroup=" + user.Name);
	}
	
	public void onUserKickedFromGroup(GotyeGroup group, GotyeUser kicked, GotyeUser actor)
	{
		Debug.LogError("GroupListener:onUserKickedFromGroup,kicked=" + kicked.Name + ",actor" + actor.Name);
	}

	public void onSendNotify(GotyeStatusCode code, GotyeNotify notify)
	{
        Debug.LogError("GroupListener:onSendNotify=" + code);
	}

	public void onReceiveNotify(GotyeStatusCode code, GotyeNotify notify)
	{
        Debug.LogError("GroupListener:onReceiveNotify=" + code);
	}

    /// <summary>
    /// Writes the two constant shorts and then the group ID as a long into a ByteBuffer. The buffer
    /// is sent through the net game manager.
    /// </summary>
    private void GetBackGroupId(long groupId)
    {
        ByteBuffer buffer = new ByteBuffer();
        buffer.WriteShort(2002);
        buffer.WriteShort(127);
        buffer.WriteLong(groupId);
        LuaHelper.GetNetGameManager().SendMessage(buffer);
        Debug.LogError("GroupListener:GetBackGroupId=" + groupId);
    }

    /// <summary>
    /// Pushes a talk state straight to Game.OnTalkState, the same call the chat listener makes.
    /// </summary>
    public void BackTalkState(bool state)
    {
        object[] binArray = new object[] { state };
        Util.CallMethod("Game", "OnTalkState", binArray);
    }
}
