// Stand-in for the gotye chat server: one in-process service shared by every GotyeAPI client in
// the process. It keeps users, groups and uploaded media, routes messages to the members online,
// and answers in the JSON text the SDK's types are read from.
using System;
using System.Collections.Generic;
using System.Text.Json.Nodes;

namespace gotye
{
    /// <summary>
    /// All state lives in dictionaries keyed by account name or group id. A single counter starting
    /// at 10000 numbers both groups and messages, so no two share an id. nickNames also serves as
    /// the list of known users: a user must have logged in once before anyone can send to them.
    /// Send builds one JSON text per message and hands it to Receive on each recipient whose client
    /// is still in online. The sender is skipped, and recipients who have logged out get nothing.
    /// Download fills a local media object from what Send stored under its Url.
    /// </summary>
    class GotyeService
    {
        internal static GotyeService Instance = new GotyeService();

        class Group
        {
            public long Id;
            public string Name;
            public string Owner;
            public long Capacity;
            public bool NeedAuthentication;
            public List<string> Members = new List<string>();
        }

        Dictionary<string, string> nickNames = new Dictionary<string, string>();
        Dictionary<string, GotyeAPI> online = new Dictionary<string, GotyeAPI>();
        Dictionary<long, Group> groups = new Dictionary<long, Group>();
        Dictionary<string, GotyeMedia> media = new Dictionary<string, GotyeMedia>();
        long lastId = 10000;

        internal string Login(string name, GotyeAPI client)
        {
            if (!nickNames.ContainsKey(name)) nickNames[name] = name;
            online[name] = client;
            return UserJson(name);
        }

        internal void Logout(string name) { online.Remove(name); }

        internal string ModifyUser(string name, string nickName)
        {
            nickNames[name] = nickName;
            return UserJson(name);
        }

        internal string UserJson(string name) { return UserNode(name).ToJsonString(); }

        JsonObject UserNode(string name)
        {
            return new JsonObject { ["type"] = (int)GotyeChatTargetType.GotyeChatTargetTypeUser, ["id"] = name, ["nickname"] = nickNames[name] };
        }

        internal string GroupJson(long id)
        {
            Group g;
            return groups.TryGetValue(id, out g) ? GroupNode(g).ToJsonString() : null;
        }

        JsonObject GroupNode(Group g)
        {
            return new JsonObject { ["type"] = (int)GotyeChatTargetType.GotyeChatTargetTypeGroup, ["id"] = g.Id, ["name"] = g.Name, ["capacity"] = g.Capacity,
                ["ownerType"] = 0, ["needAuthentication"] = g.NeedAuthentication ? 1 : 0, ["ownerId"] = g.Owner };
        }

        internal long CreateGroup(string owner, string name, long capacity, bool needAuthentication)
        {
            Group g = new Group();
            g.Id = ++lastId;
            g.Name = name;
            g.Owner = owner;
            g.Capacity = capacity;
            g.NeedAuthentication = needAuthentication;
            g.Members.Add(owner);
            groups[g.Id] = g;
            return g.Id;
        }

        internal GotyeStatusCode JoinGroup(string name, long id)
        {
            Group g;
            if (!groups.TryGetValue(id, out g)) return GotyeStatusCode.CodeGroupNotFound;
            if (!g.Members.Contains(name)) g.Members.Add(name);
            return GotyeStatusCode.CodeOK;
        }

        internal GotyeStatusCode LeaveGroup(string name, long id)
        {
            Group g;
            if (!groups.TryGetValue(id, out g)) return GotyeStatusCode.CodeGroupNotFound;
            g.Members.Remove(name);
            return GotyeStatusCode.CodeOK;
        }

        // Dismissing and kicking are the owner's.
        internal GotyeStatusCode DismissGroup(string name, long id)
        {
            Group g;
            if (!groups.TryGetValue(id, out g)) return GotyeStatusCode.CodeGroupNotFound;
            if (g.Owner != name) return GotyeStatusCode.CodeNoPermission;
            groups.Remove(id);
            return GotyeStatusCode.CodeOK;
        }

        internal GotyeStatusCode Kickout(string name, long id, string member)
        {
            Group g;
            if (!groups.TryGetValue(id, out g)) return GotyeStatusCode.CodeGroupNotFound;
            if (g.Owner != name) return GotyeStatusCode.CodeNoPermission;
            return g.Members.Remove(member) ? GotyeStatusCode.CodeOK : GotyeStatusCode.CodeUserNotFound;
        }

        internal List<string> GroupList(string name)
        {
            List<string> list = new List<string>();
            foreach (Group g in groups.Values)
                if (g.Members.Contains(name)) list.Add(GroupNode(g).ToJsonString());
            return list;
        }

        internal List<string> Members(long id)
        {
            Group g;
            if (!groups.TryGetValue(id, out g)) return null;
            return g.Members.ConvertAll(UserJson);
        }

        // Uploads the message's media and hands the message to every other member online (or to
        // the user it is for); only a group's members may send to it.
        internal GotyeStatusCode Send(string sender, GotyeMessage message)
        {
            List<string> to = new List<string>();
            JsonObject receiver;
            if (message.Receiver.Type == GotyeChatTargetType.GotyeChatTargetTypeGroup)
            {
                Group g;
                if (!groups.TryGetValue(message.Receiver.ID, out g)) return GotyeStatusCode.CodeGroupNotFound;
                if (!g.Members.Contains(sender)) return GotyeStatusCode.CodeNoPermission;
                to = g.Members;
                receiver = GroupNode(g);
            }
            else
            {
                if (!nickNames.ContainsKey(message.Receiver.Name)) return GotyeStatusCode.CodeUserNotExist;
                to.Add(message.Receiver.Name);
                receiver = UserNode(message.Receiver.Name);
            }
            message.Id = ++lastId;
            message.Date = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            if (message.Media != null)
            {
                message.Media.Url = "media/" + message.Id;
                media[message.Media.Url] = message.Media;
            }
            string json = new JsonObject { ["id"] = message.Id, ["date"] = message.Date, ["type"] = (int)message.Type,
                ["sender"] = UserNode(sender), ["receiver"] = receiver, ["text"] = message.Text, ["extra"] = message.ExtraData,
                ["userData"] = message.UserData != null ? Convert.ToBase64String(message.UserData) : null,
                ["media"] = message.Media != null ? message.Media.Url : null }.ToJsonString();
            GotyeAPI client;
            foreach (string name in to)
                if (name != sender && online.TryGetValue(name, out client)) client.Receive(json);
            return GotyeStatusCode.CodeOK;
        }

        internal GotyeStatusCode Download(GotyeMedia local)
        {
            GotyeMedia stored;
            if (local == null || local.Url == null || !media.TryGetValue(local.Url, out stored)) return GotyeStatusCode.CodeInvalidArgument;
            local.Path = stored.Path;
            local.Duration = stored.Duration;
            return GotyeStatusCode.CodeOK;
        }
    }
}
