using UnityEngine;

namespace LuaFramework {
    /// <summary>
    /// The loading panel the update flow drives: shown or hidden with a text and a progress.
    /// </summary>
    public class HZMJLoading : MonoBehaviour {
        static HZMJLoading instance;

        public string text = string.Empty;
        public float progress;
        public bool showBar;
        public bool showText;

        public static HZMJLoading GetInstance() {
            if (instance == null) {
                instance = new GameObject("HZMJLoading").AddComponent<HZMJLoading>();
            }
            return instance;
        }

        public void SetProccessText(bool show, string text, float progress, bool showBar, bool showText) {
            gameObject.SetActive(show);
            this.text = text;
            this.progress = progress;
            this.showBar = showBar;
            this.showText = showText;
        }
    }
}
