// Stand-in for the AVPro Video plug-in's MediaPlayer (RenderHeads.Media.AVProVideo): only the
// holder of its nested FileLocation enum, which the project's wrap gives to Lua.
namespace RenderHeads.Media.AVProVideo
{
    public class MediaPlayer : UnityEngine.MonoBehaviour
    {
        public enum FileLocation
        {
            AbsolutePathOrURL,
            RelativeToProjectFolder,
            RelativeToStreamingAssetsFolder,
            RelativeToDataFolder,
            RelativeToPeristentDataFolder,
        }
    }
}
