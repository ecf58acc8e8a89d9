// Stand-in for the gotye chat SDK's message: text, image, user-data and voice messages, made by its
// factories or by recording, and read back from the JSON the chat service delivers.
using System;
using System.Text;
using gotyejson;

namespace gotye
{
    /// <summary>
    /// Messages are built through Create, which copies each party's Type into SenderType and
    /// ReceiverType; a null sender is allowed, but the receiver is read at once. jsonToMessage
    /// rebuilds a message from the JSON that GotyeService.Send writes, using GotyeTargetResolver to
    /// make each party a user or a group. ExtraData is kept as UTF-8 bytes behind its string
    /// property. CreateUserDataMessage copies the first length bytes of the given data.
    /// </summary>
    public enum GotyeMessageType { GotyeMessageTypeText, GotyeMessageTypeImage, GotyeMessageTypeAudio, GotyeMessageTypeUserData }

    public enum GotyeMessageStatus { }

    public class GotyeMessage
    {
        public long Id;
        public long DbId;
        public long Date;
        public GotyeChatTarget Sender;
        public GotyeChatTarget Receiver;
        public GotyeChatTargetType SenderType;
        public GotyeChatTargetType ReceiverType;
        public GotyeMessageType Type;
        public GotyeMessageStatus Status;
        public string Text;
        public GotyeMedia Media;
        public GotyeMedia Extra;
        public byte[] UserData;
        byte[] extra;

        public string ExtraData
        {
            get { return GetExtraString(); }
            set { PutExtraData(value != null ? Encoding.UTF8.GetBytes(value) : null); }
        }

        public void PutExtraData(byte[] data) { extra = data; }

        public byte[] GetExtraData() { return extra; }

        public string GetExtraString() { return extra != null ? Encoding.UTF8.GetString(extra) : null; }

        public byte[] GetUserData() { return UserData; }

        public bool equals(object other)
        {
            GotyeMessage m = other as GotyeMessage;
            return m != null && m.Id == Id;
        }

        internal static GotyeMessage Create(GotyeChatTarget sender, GotyeChatTarget receiver, GotyeMessageType type)
        {
            GotyeMessage m = new GotyeMessage();
            m.Sender = sender;
            m.Receiver = receiver;
            if (sender != null) m.SenderType = sender.Type;
            m.ReceiverType = receiver.Type;
            m.Type = type;
            return m;
        }

        public static GotyeMessage CreateTextMessage(GotyeChatTarget receiver, string text) { return CreateTextMessage(null, receiver, text); }

        public static GotyeMessage CreateTextMessage(GotyeChatTarget sender, GotyeChatTarget receiver, string text)
        {
            GotyeMessage m = Create(sender, receiver, GotyeMessageType.GotyeMessageTypeText);
            m.Text = text;
            return m;
        }

        public static GotyeMessage CreateImageMessage(GotyeChatTarget receiver, string imagePath) { return CreateImageMessage(null, receiver, imagePath); }

        public static GotyeMessage CreateImageMessage(GotyeChatTarget sender, GotyeChatTarget receiver, string imagePath)
        {
            GotyeMessage m = Create(sender, receiver, GotyeMessageType.GotyeMessageTypeImage);
            m.Media = new GotyeMedia();
            m.Media.Path = imagePath;
            return m;
        }

        public static GotyeMessage CreateUserDataMessage(GotyeChatTarget receiver, string dataPath) { return CreateUserDataMessage(null, receiver, dataPath); }

        public static GotyeMessage CreateUserDataMessage(GotyeChatTarget sender, GotyeChatTarget receiver, string dataPath)
        {
            byte[] data = FileUtil.getBytes(dataPath);
            return CreateUserDataMessage(sender, receiver, data, data != null ? data.Length : 0);
        }

        public static GotyeMessage CreateUserDataMessage(GotyeChatTarget receiver, byte[] data, int length) { return CreateUserDataMessage(null, receiver, data, length); }

        public static GotyeMessage CreateUserDataMessage(GotyeChatTarget sender, GotyeChatTarget receiver, byte[] data, int length)
        {
            GotyeMessage m = Create(sender, receiver, GotyeMessageType.GotyeMessageTypeUserData);
            m.UserData = new byte[length];
            if (length > 0) Array.Copy(data, m.UserData, length);
            return m;
        }

        public static GotyeMessage jsonToMessage(string json) { return jsonToMessage(new GotyeJsonData(json)); }

        public static GotyeMessage jsonToMessage(GotyeJsonData json)
        {
            GotyeMessage m = Create(Target(json["sender"]), Target(json["receiver"]), (GotyeMessageType)int.Parse(json["type"].str));
            m.Id = long.Parse(json["id"].str);
            m.Date = long.Parse(json["date"].str);
            if (json["text"] != null) m.Text = json["text"].str;
            if (json["extra"] != null) m.ExtraData = json["extra"].str;
            if (json["userData"] != null) m.UserData = Convert.FromBase64String(json["userData"].str);
            if (json["media"] != null)
            {
                m.Media = new GotyeMedia();
                m.Media.Url = json["media"].str;
            }
            return m;
        }

        static GotyeChatTarget Target(GotyeJsonData json)
        {
            if (GotyeTargetResolver.Instance().IsPrivateChat(json)) return GotyeUser.createUserJson(json);
            return GotyeGroup.createGroupJson(json);
        }
    }
}
