/*
 * Downloads an image from m_Url with WWW in a coroutine and hands it to this object's UI2DSprite
 * as nextSprite, logging the error instead on failure. Start begins loading when m_Url is already
 * set; StartLoad stops any running download and disposes its request first, so only the latest URL
 * applies; OnDestroy does the same cleanup.
 */
using UnityEngine;
using System.Collections;

public class MyNet2DSprite : MonoBehaviour
{
		public string m_Url = string.Empty;
		WWW www;
		Coroutine cor;


		void Start ()
		{
				if (string.Empty != m_Url) {
						StartLoad (m_Url);
				}
		}

		public void StartLoad (string url)
		{
				m_Url = url;
				if (cor != null) {
						StopCoroutine (cor);
				}
				if (www != null) {
						www.Dispose ();
						www = null;
				}
				cor = StartCoroutine (LoadFile ());
		}

		IEnumerator LoadFile ()
		{
				www = new WWW (m_Url);
				yield return www;
				if (www.error == null) {
						UI2DSprite sp = GetComponent<UI2DSprite> ();
						if (null != sp) {
								Texture2D tex = www.texture;
								sp.nextSprite = Sprite.Create (tex, new Rect (0, 0, tex.width, tex.height), new Vector2 (0.5f, 0.5f));
						}
				} else {
						Debug.LogError (www.error);
				}
				www.Dispose ();

		}

		void OnDestroy ()
		{
				if (cor != null) {
						StopCoroutine (cor);
				}
				if (www != null) {
						www.Dispose ();
						www = null;
				}
		}
}
