// Stand-in for UnityEngine.AddComponentMenu: the editor's menu path, which nothing here reads.
namespace UnityEngine
{
    public sealed class AddComponentMenu : System.Attribute
    {
        public AddComponentMenu(string menuName) { }
    }
}
