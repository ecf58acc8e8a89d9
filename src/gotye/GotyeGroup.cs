/*
 * Adds group fields to a chat target. createGroupJson takes ID and Name from jsonToSession, then
 * parses capacity, owner type and the authentication flag from string fields. It builds the Owner
 * from a JSON object that holds only "ownerId".
 */
using gotyejson;

namespace gotye
{
    public class GotyeGroup : GotyeChatTarget
    {

        public long Capacity;
        public GotyeUser Owner;
        public GotyeGroupType OwnerType;
        public bool NeedAuthentication;

        public GotyeGroup()
        {
            Type = GotyeChatTargetType.GotyeChatTargetTypeGroup;
        }

        /// <summary>
        /// Chains to the parameterless constructor so Type is set to Group before ID is assigned.
        /// </summary>
        public GotyeGroup(long id)
            : this()
        {
            ID = id;
        }

        public static GotyeGroup createGroupJson(GotyeJsonData json)
        {
            GotyeGroup group = new GotyeGroup();
            // Only ID and Name are copied, so a private-chat session returned here never changes
            // the group's Type or other fields.
            GotyeChatTarget session = jsonToSession(json);
            group.ID = session.ID;
            group.Name = session.Name;

            group.Capacity = long.Parse(json["capacity"].str);
            group.OwnerType = (GotyeGroupType)int.Parse(json["ownerType"].str);
            // Any nonzero integer turns the flag on: "0" gives false, while "1" or "2" give true.
            group.NeedAuthentication = int.Parse (json ["needAuthentication"].str) == 0 ? false : true;

            // The owner is parsed from a JSON object holding only "id", so the other user fields
            // stay at whatever createUserJson gives when their keys are absent.
            GotyeJsonData ownerJsonData = new GotyeJsonData();
            ownerJsonData.setValue("id", json["ownerId"].str);
            
            GotyeUser owner = GotyeUser.createUserJson(ownerJsonData);
            owner.IsOnline = true; 
            group.Owner = owner;

            return group;
        }

    }
}
