using UnityEngine;

public class MyDelayActiveByTime : MonoBehaviour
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

						this.enabled = false;
						this.gameObject.SetActive (false);
				}
		}

		/// <summary>
		/// Shows the object and hides it after t seconds. A t of zero or less hides it on the next
		/// frame.
		/// </summary>
		public void Play (float t)
		{
				time = t;
				this.enabled = true;
				this.gameObject.SetActive (true);
		}
}
