/*
 * A group listener that only tracks the cached group: a successful create stores it in
 * SydaVelManager.gotyeGroup and a successful leave clears it. Every other callback only logs, and
 * the member-list callback also logs each member's name.
 */
using UnityEngine;
using System.Collections.Generic;
using gotye;
using LuaFramework;

/// <summary>
/// 钦加平台聊天系统 群组回调
/// </summary>
public class SydaVelGroupListener : GotyeListener, GroupListener
{
	public SydaVelGroupListener() {}

	/// <summary>
	/// A failed create returns early and keeps any earlier cached group.
	/// </summary>
	public void onCreateGroup(GotyeStatusCode code, GotyeGroup group)
	{
        if (code != GotyeStatusCode.CodeOK)
        {
            Debug.LogError("GroupListener:onCreateGroup=" + code);
            return;
        }
        // 1.保存下当前创建或加入的群组对象
		SydaVelManager.gotyeGroup = group;
        // Caches the group for later calls.
        Debug.LogError("GroupListener:onCreateGroup=" + code + ",groupId=" + group.ID);
	}

	/// <summary>
	/// Joining a group does not touch the cache here, unlike the game listener.
	/// </summary>
	public void onJoinGroup(GotyeStatusCode code, GotyeGroup group)
	{
        Debug.LogError("GroupListener:onJoinGroup=" + code + ",groupId=" + group.ID);
	}

	public void onLeaveGroup(GotyeStatusCode code, GotyeGroup group)
	{
        // 1.将全局GotyeGroup类对象置为空
        if (code == GotyeStatusCode.CodeOK)
            SydaVelManager.gotyeGroup = null;
        // Only a successful leave drops the local reference; after a failed one the user is still
        // a member.
        Debug.LogError("GroupListener:onLeaveGroup=" + code);
	}

	/// <summary>
	/// Dismissing does not clear the cache, even if the dismissed group is the cached one.
	/// </summary>
	public void onDismissGroup(GotyeStatusCode code, GotyeGroup group)
	{
        Debug.LogError("GroupListener:onDismissGroup=" + code);
	}

	public void onKickoutGroupMember(GotyeStatusCode code, GotyeGroup group, GotyeUser user)
	{
        Debug.LogError("GroupListener:onKickoutGroupMember=" + code);
	}

	public void onGetGroupList(GotyeStatusCode code, List<GotyeGroup> grouplist)
	{
        Debug.LogError("GroupListener:onGetGroupList=" + code);
	}


	public void onGetGroupDetail(GotyeStatusCode code, GotyeGroup group)
	{
        Debug.LogError("GroupListener:onGetGroupDetail=" + code);
	}

	public void onGetGroupMemberList(GotyeStatusCode code, GotyeGroup group, int pagerIndex, List<GotyeUser> curList, List<GotyeUser> allList)
	{
        Debug.LogError("GroupListener:onGetGroupMemberList=" + code);
        // Logs every name in allList, the full member list.
        for (int i = 0; i < allList.Count; i++)
        {
            Debug.LogError("群成员Name = " + allList[i].Name);
        }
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
		// Only the actor's name is logged; the kicked user is not.
		Debug.LogError("GroupListener:onUserKickedFromGroup=" + actor.Name);
	}

	public void onSendNotify(GotyeStatusCode code, GotyeNotify notify)
	{
        Debug.LogError("GroupListener:onSendNotify=" + code);
	}

	public void onReceiveNotify(GotyeStatusCode code, GotyeNotify notify)
	{
        Debug.LogError("GroupListener:onReceiveNotify=" + code);
	}


}
