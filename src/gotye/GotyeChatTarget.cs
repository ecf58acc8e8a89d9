/*
 * Builds a chat target from a JSON record. jsonToSession first checks the nested "detail" object.
 * When GotyeTargetResolver reports a private chat, it builds a GotyePrivateChatSession around a
 * user parsed from that detail and marks the detail as already loaded. Otherwise it creates a
 * plain target. Either way, ID and Name come from the top-level "id" and "name" fields.
 */
using System;
using gotyejson;

namespace gotye
{
    public class GotyeChatTarget
    {

        public long ID;
		public string Name;

        public GotyeChatTargetType Type = GotyeChatTargetType.GotyeChatTargetTypeNone;
        public GotyeMedia Icon;

        public string Info;

        public bool HasGotDetail;
        
        public static GotyeChatTarget jsonToSession(GotyeJsonData json)
        {
            GotyeChatTarget session;

            GotyeJsonData detailData = json["detail"];

            if (GotyeTargetResolver.Instance().IsPrivateChat(detailData))
            {
                GotyeUser user = GotyeUser.createUserJson(detailData);
                session = new GotyePrivateChatSession(user);
                session.HasGotDetail = true;
            }
            else
            {
                session = new GotyeChatTarget();
            }

            // long.Parse throws FormatException if the "id" text is not an integer, so a malformed
            // id aborts the whole conversion before Name is set.
            session.ID = long.Parse(json["id"].str);
            session.Name = json["name"].str;

            return session;
        }
    }
}
