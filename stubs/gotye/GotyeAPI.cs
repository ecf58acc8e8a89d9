// Stand-in for the gotye chat SDK's API: a client of the in-process chat service (GetInstance is
// this app's; new GotyeAPI() makes another). Requests answer at once and queue their results,
// which MainLoop delivers to the added listeners on the caller's thread. The microphone records
// only engine time (StartTalk to StopTalk, or its limit) and the speaker plays a voice message's
// duration in engine time.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace gotye
{
    public class GotyeAPI
    {
        static GotyeAPI instance = new GotyeAPI();
        GotyeService service = GotyeService.Instance;
        List<GotyeListener> listeners = new List<GotyeListener>();
        List<Action> queue = new List<Action>();
        string appKey;
        GotyeUser user;
        GotyeChatTarget talkTarget;
        bool talkRealtime;
        float talkStart, talkLimit;
        GotyeMessage playing;
        float playEnd;

        public static GotyeAPI GetInstance() { return instance; }

        public GotyeStatusCode Init(string appKey, string packageName)
        {
            this.appKey = appKey;
            return GotyeStatusCode.CodeOK;
        }

        public void AddListener(GotyeListener listener) { listeners.Add(listener); }

        public void RemoveListener(GotyeListener listener) { listeners.Remove(listener); }

        public void Exit()
        {
            if (user != null) service.Logout(user.Name);
            user = null;
            appKey = null;
            talkTarget = null;
            playing = null;
            queue.Clear();
        }

        public void MainLoop()
        {
            if (talkTarget != null && Time.time - talkStart >= talkLimit) StopTalk();
            if (playing != null && Time.time >= playEnd)
            {
                playing = null;
                Post<PlayListener>(l => l.onPlayStop());
            }
            List<Action> due = queue;
            queue = new List<Action>();
            foreach (Action a in due) a();
        }

        void Post<T>(Action<T> call) where T : class
        {
            queue.Add(delegate
            {
                foreach (GotyeListener listener in listeners.ToArray())
                {
                    T l = listener as T;
                    if (l != null) call(l);
                }
            });
        }

        internal void Receive(string json)
        {
            GotyeMessage message = GotyeMessage.jsonToMessage(json);
            Post<ChatListener>(l => l.onReceiveMessage(message));
        }

        public GotyeStatusCode Login(string name, string password)
        {
            if (appKey == null) return GotyeStatusCode.CodeSystemBusy;
            if (string.IsNullOrEmpty(name)) return GotyeStatusCode.CodeInvalidArgument;
            GotyeUser u = user = GotyeUser.createUserJson(new gotyejson.GotyeJsonData(service.Login(name, this)));
            Post<LoginListener>(l => l.onLogin(GotyeStatusCode.CodeOK, u));
            return GotyeStatusCode.CodeWaitingCallback;
        }

        public GotyeStatusCode Logout()
        {
            if (user == null) return GotyeStatusCode.CodeNotLoginYet;
            service.Logout(user.Name);
            user = null;
            Post<LoginListener>(l => l.onLogout(GotyeStatusCode.CodeOK));
            return GotyeStatusCode.CodeWaitingCallback;
        }

        public int IsOnLine() { return user != null ? 1 : 0; }

        public GotyeUser GetLoginUser() { return user; }

        public GotyeStatusCode ReqModifyUserInfo(GotyeUser info, string iconPath)
        {
            if (user == null) return GotyeStatusCode.CodeNotLoginYet;
            GotyeUser u = GotyeUser.createUserJson(new gotyejson.GotyeJsonData(service.ModifyUser(user.Name, info.NickName)));
            Post<UserListener>(l => l.onModifyUserInfo(GotyeStatusCode.CodeOK, u));
            return GotyeStatusCode.CodeWaitingCallback;
        }

        GotyeGroup Detail(GotyeGroup group)
        {
            string json = service.GroupJson(group.ID);
            return json != null ? GotyeGroup.createGroupJson(new gotyejson.GotyeJsonData(json)) : group;
        }

        public GotyeStatusCode CreateGroup(GotyeGroup group, string iconPath)
        {
            if (user == null) return GotyeStatusCode.CodeNotLoginYet;
            GotyeGroup g = Detail(new GotyeGroup(service.CreateGroup(user.Name, group.Name, group.Capacity, group.NeedAuthentication)));
            Post<GroupListener>(l => l.onCreateGroup(GotyeStatusCode.CodeOK, g));
            return GotyeStatusCode.CodeWaitingCallback;
        }

        public GotyeStatusCode JoinGroup(GotyeGroup group)
        {
            if (user == null) return GotyeStatusCode.CodeNotLoginYet;
            GotyeStatusCode code = service.JoinGroup(user.Name, group.ID);
            GotyeGroup g = Detail(group);
            Post<GroupListener>(l => l.onJoinGroup(code, g));
            return GotyeStatusCode.CodeWaitingCallback;
        }

        public GotyeStatusCode LeaveGroup(GotyeGroup group)
        {
            if (user == null) return GotyeStatusCode.CodeNotLoginYet;
            GotyeStatusCode code = service.LeaveGroup(user.Name, group.ID);
            Post<GroupListener>(l => l.onLeaveGroup(code, group));
            return GotyeStatusCode.CodeWaitingCallback;
        }

        public GotyeStatusCode DismissGroup(GotyeGroup group)
        {
            if (user == null) return GotyeStatusCode.CodeNotLoginYet;
            GotyeStatusCode code = service.DismissGroup(user.Name, group.ID);
            Post<GroupListener>(l => l.onDismissGroup(code, group));
            return GotyeStatusCode.CodeWaitingCallback;
        }

        public GotyeStatusCode KickoutGroupMember(GotyeGroup group, GotyeUser member)
        {
            if (user == null) return GotyeStatusCode.CodeNotLoginYet;
            GotyeStatusCode code = service.Kickout(user.Name, group.ID, member.Name);
            Post<GroupListener>(l => l.onKickoutGroupMember(code, group, member));
            return GotyeStatusCode.CodeWaitingCallback;
        }

        public GotyeStatusCode ReqGroupList()
        {
            if (user == null) return GotyeStatusCode.CodeNotLoginYet;
            List<GotyeGroup> list = service.GroupList(user.Name).ConvertAll(j => GotyeGroup.createGroupJson(new gotyejson.GotyeJsonData(j)));
            Post<GroupListener>(l => l.onGetGroupList(GotyeStatusCode.CodeOK, list));
            return GotyeStatusCode.CodeWaitingCallback;
        }

        public GotyeStatusCode ReqGroupMemberList(GotyeGroup group, int pageIndex)
        {
            if (user == null) return GotyeStatusCode.CodeNotLoginYet;
            List<string> members = service.Members(group.ID);
            GotyeStatusCode code = members != null ? GotyeStatusCode.CodeOK : GotyeStatusCode.CodeGroupNotFound;
            List<GotyeUser> all = members != null ? members.ConvertAll(j => GotyeUser.createUserJson(new gotyejson.GotyeJsonData(j))) : new List<GotyeUser>();
            Post<GroupListener>(l => l.onGetGroupMemberList(code, group, pageIndex, all, all));
            return GotyeStatusCode.CodeWaitingCallback;
        }

        public GotyeStatusCode StartTalk(GotyeChatTarget target, GotyeWhineMode mode, bool realtime, int maxDuration)
        {
            if (user == null) return GotyeStatusCode.CodeNotLoginYet;
            if (talkTarget != null) return GotyeStatusCode.CodeRecorderBusy;
            talkTarget = target;
            talkRealtime = realtime;
            talkStart = Time.time;
            talkLimit = maxDuration / 1000f;
            Post<ChatListener>(l => l.onStartTalk(GotyeStatusCode.CodeOK, target, realtime));
            return GotyeStatusCode.CodeWaitingCallback;
        }

        // The voice message lasts the engine time recorded; none at all is too short.
        public GotyeStatusCode StopTalk()
        {
            if (talkTarget == null) return GotyeStatusCode.CodeInvalidArgument;
            GotyeMessage m = GotyeMessage.Create(user, talkTarget, GotyeMessageType.GotyeMessageTypeAudio);
            m.Media = new GotyeMedia();
            m.Media.Duration = (int)Math.Round(Mathf.Min(Time.time - talkStart, talkLimit) * 1000);
            GotyeStatusCode code = m.Media.Duration > 0 ? GotyeStatusCode.CodeOK : GotyeStatusCode.CodeVoiceTooShort;
            bool realtime = talkRealtime;
            talkTarget = null;
            Post<ChatListener>(l => l.onStopTalk(code, realtime, m));
            return GotyeStatusCode.CodeWaitingCallback;
        }

        public int SendMessage(GotyeMessage message)
        {
            if (user == null) return (int)GotyeStatusCode.CodeNotLoginYet;
            message.Sender = user;
            message.SenderType = user.Type;
            GotyeStatusCode code = service.Send(user.Name, message);
            Post<ChatListener>(l => l.onSendMessage(code, message));
            return (int)GotyeStatusCode.CodeWaitingCallback;
        }

        public GotyeStatusCode DownloadMediaInMessage(GotyeMessage message)
        {
            if (user == null) return GotyeStatusCode.CodeNotLoginYet;
            GotyeStatusCode code = service.Download(message.Media);
            Post<ChatListener>(l => l.onDownloadMediaInMessage(code, message));
            return GotyeStatusCode.CodeWaitingCallback;
        }

        // The speaker plays one message at a time: a new one stops the last.
        public GotyeStatusCode PlayMessage(GotyeMessage message)
        {
            if (message.Media == null || message.Media.Duration <= 0) return GotyeStatusCode.CodeInvalidArgument;
            if (playing != null) Post<PlayListener>(l => l.onPlayStop());
            playing = message;
            playEnd = Time.time + message.Media.Duration / 1000f;
            Post<PlayListener>(l => l.onPlayStart(GotyeStatusCode.CodeOK, message));
            return GotyeStatusCode.CodeOK;
        }
    }
}
