// Stand-in for the gotye chat SDK's types: status codes and enums, users, rooms, private-chat
// sessions, media, notifies and the listener interfaces its API calls back through.
using System.Collections.Generic;
using gotyejson;

/// <summary>
/// The enums with no members (GotyeGroupType, GotyeGroupMsgConfig, GotyeUserGender) hold only the
/// default value 0. GotyeChatTargetType numbers User 0, Room 1, Group 2 and None 3. Because of
/// that, GotyeTargetResolver treats a block whose "type" reads "0" as a user. GotyeMessage then
/// reads every other block, including one with no "type", as a group. Users are read from the "id"
/// and "nickname" keys that GotyeService.UserNode writes.
/// </summary>
public enum GotyeGroupType { }

public enum GotyeGroupMsgConfig { }

namespace gotye
{
    public enum GotyeStatusCode
    {
        CodeWaitingCallback = -1, CodeOK, CodeSystemBusy, CodeNotLoginYet, CodeCreateFileFailed, CodeTargetIsSelf,
        CodeReloginOK, CodeOfflineLoginOK, GroupCount, CodeNoGroup, CodeTimeout, CodeInexistenceGroup, CodeVerifyFailed,
        CodeNoPermission, CodeRepeatOper, CodeGroupNotFound, CodeUserNotFound, CodeLoginFailed, CodeForceLogout,
        CodeNetworkDisConnected, CodeRoomNotExist, CodeRoomIsFull, CodeNotInRoom, CodeForbidden, CodeAlreadyInRoom,
        CodeUserNotExist, CodeRequestMicFailed, CodeVoiceTimeOver, CodeRecorderBusy, CodeVoiceTooShort,
        CodeInvalidArgument, CodeServerProcessError, CodeDBError, CodeUnkonwnError
    }

    public enum GotyeChatTargetType { GotyeChatTargetTypeUser, GotyeChatTargetTypeRoom, GotyeChatTargetTypeGroup, GotyeChatTargetTypeNone }

    public enum GotyeWhineMode { GotyeWhineModeDefault }

    public enum GotyeUserGender { }

    public class StringUtil
    {
        public static bool isEmpty(string s) { return string.IsNullOrEmpty(s); }
    }

    public class GotyeUser : GotyeChatTarget
    {
        public string NickName;
        public GotyeUserGender Gender;
        public bool IsFriend;
        public bool IsBlocked;
        public bool IsOnline;

        public GotyeUser(string name)
        {
            Name = name;
            Type = GotyeChatTargetType.GotyeChatTargetTypeUser;
        }

        // A user's account name travels as its "id".
        public static GotyeUser createUserJson(GotyeJsonData json)
        {
            GotyeUser user = new GotyeUser(json["id"].str);
            if (json["nickname"] != null) user.NickName = json["nickname"].str;
            return user;
        }

        public static GotyeUser jsonToUser(GotyeJsonData json) { return createUserJson(json); }
    }

    public class GotyePrivateChatSession : GotyeChatTarget
    {
        public GotyeUser User;

        public GotyePrivateChatSession(GotyeUser user)
        {
            User = user;
            Type = GotyeChatTargetType.GotyeChatTargetTypeUser;
        }
    }

    public class GotyeRoom : GotyeChatTarget
    {
        public int Capacity;
        public int OnlineNumber;
        public bool IsTop;

        public GotyeRoom(long id)
        {
            ID = id;
            Type = GotyeChatTargetType.GotyeChatTargetTypeRoom;
        }

        public static GotyeRoom createRoomJson(GotyeJsonData json)
        {
            GotyeChatTarget session = jsonToSession(json);
            GotyeRoom room = new GotyeRoom(session.ID);
            room.Name = session.Name;
            room.Capacity = int.Parse(json["capacity"].str);
            room.OnlineNumber = int.Parse(json["onlineNumber"].str);
            room.IsTop = int.Parse(json["isTop"].str) != 0;
            return room;
        }
    }

    // A detail block is a private chat when it describes a user.
    public class GotyeTargetResolver
    {
        static GotyeTargetResolver instance = new GotyeTargetResolver();

        public static GotyeTargetResolver Instance() { return instance; }

        public bool IsPrivateChat(GotyeJsonData json)
        {
            return json != null && json["type"] != null && json["type"].str == ((int)GotyeChatTargetType.GotyeChatTargetTypeUser).ToString();
        }
    }

    // A voice message's media lasts Duration milliseconds; Url names its upload on the service and
    // Path the local file of an image.
    public class GotyeMedia
    {
        public string Url;
        public string Path;
        public int Duration;
    }

    public class GotyeNotify { }

    public interface GotyeListener { }

    public interface LoginListener
    {
        void onLogin(GotyeStatusCode code, GotyeUser user);
        void onLogout(GotyeStatusCode code);
    }

    public interface UserListener
    {
        void onModifyUserInfo(GotyeStatusCode code, GotyeUser user);
    }

    public interface ChatListener
    {
        void onSendMessage(GotyeStatusCode code, GotyeMessage message);
        void onReceiveMessage(GotyeMessage message);
        void onDownloadMediaInMessage(GotyeStatusCode code, GotyeMessage message);
        void onStartTalk(GotyeStatusCode code, GotyeChatTarget target, bool isRealTime);
        void onStopTalk(GotyeStatusCode code, bool realtime, GotyeMessage message);
    }

    public interface GroupListener
    {
        void onCreateGroup(GotyeStatusCode code, GotyeGroup group);
        void onJoinGroup(GotyeStatusCode code, GotyeGroup group);
        void onLeaveGroup(GotyeStatusCode code, GotyeGroup group);
        void onDismissGroup(GotyeStatusCode code, GotyeGroup group);
        void onKickoutGroupMember(GotyeStatusCode code, GotyeGroup group, GotyeUser user);
        void onGetGroupList(GotyeStatusCode code, List<GotyeGroup> grouplist);
        void onGetGroupMemberList(GotyeStatusCode code, GotyeGroup group, int pagerIndex, List<GotyeUser> curList, List<GotyeUser> allList);
    }

    public interface PlayListener
    {
        void onPlayStart(GotyeStatusCode code, GotyeMessage message);
        void onPlayStop();
    }
}
