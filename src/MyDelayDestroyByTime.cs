using UnityEngine;

/// <summary>
/// Destroys its GameObject once time runs out. Zero or less destroys it on the first Update.
/// </summary>
public class MyDelayDestroyByTime : MonoBehaviour
{
		public float time;
		// Use this for initialization
		void Start ()
		{
	
		}
	
		// Update is called once per frame
		void Update ()
		{
				time -= Time.deltaTime;
				if (time <= 0) {
						Destroy (this.gameObject);
				}
		}
}
