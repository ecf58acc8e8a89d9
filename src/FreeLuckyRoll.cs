/*
 * Runs a prize wheel spin frame by frame like ChargeLuckyRoll, but with the yellow highlight, a
 * 3-second prize display and the pointer put back to zero rotation afterwards. After SetAllAngle
 * and SetIsPause(false), Update steps its own LuckyRollCtrl once per frame and snaps the ring to
 * the pointer's 30-degree sector.
 */
using UnityEngine;

public class FreeLuckyRoll : MonoBehaviour
{

		LuckyRollCtrl rollCtrl = new LuckyRollCtrl ();
		float timer = 0;
		public Transform wCircle;
		public Transform wLight;
		public Transform wPrize;
		public Transform wPrizePic;

		float wMidValue;
		float endTimer = 0;



		public Transform wPointer;
		private bool  isTurn = true;

		/// <summary>
		/// Cleared to 0 after every spin, so set it before each SetIsPause(false); at 0 the pointer
		/// spins past 360 degrees and then snaps back.
		/// </summary>
		public void SetAllAngle (float Num)
		{
				rollCtrl.allAngle = Num;
		}

		public float GetAllAngle ()
		{
				return rollCtrl.allAngle;
		}

		/// <summary>
		/// isTurn is private, so this is the only way to start a spin; Update sets it back to true
		/// when the prize display ends.
		/// </summary>
		public void SetIsPause (bool isturn)
		{
				isTurn = isturn;
		}

		public bool GetIsPause ()
		{
				return isTurn;
		}

		public void SetAccele (float acc)
		{
				rollCtrl.accele = acc;
		}

		public float GetAccele ()
		{
				return rollCtrl.accele;
		}



		void Start ()
		{
				wCircle = GameObject.Find ("RollCircle").GetComponent<Transform> ();
				wLight = GameObject.Find ("anniu-glow").GetComponent<Transform> ();
				wPrize = GameObject.Find ("EffectsDir").transform.FindChild ("jiangli").gameObject.GetComponent<Transform> ();
				wPrizePic = GameObject.Find ("EffectsDir").transform.FindChild ("PrizePic").gameObject.GetComponent<Transform> ();
				wPointer = GameObject.Find ("PointerParent").GetComponent<Transform> ();
				rollCtrl.wTrans = wPointer;
				

		}

		void Update ()
		{


			
				
				if (!isTurn) {
						
						rollCtrl.startTurn (); 


						wCircle.FindChild ("yellow").gameObject.SetActive (true);
						wLight.gameObject.SetActive (false);

						// True once the pointer has stopped; yellow, switched on just above, ends
						// each frame hidden here.
						if (rollCtrl.isTurn) {
								wCircle.FindChild ("PrizeNotice").gameObject.SetActive (true);
								wCircle.FindChild ("yellow").gameObject.SetActive (false);
								wPrize.gameObject.SetActive (true);
								wPrizePic.gameObject.SetActive (true);
								endTimer += Time.deltaTime;
								if (endTimer >= 3) {
										wPrize.gameObject.SetActive (false);
										wPrizePic.gameObject.SetActive (false);
										wCircle.FindChild ("PrizeNotice").gameObject.SetActive (false);
										// Resetting the pointer means each spin's angles are
										// counted from zero rotation.
										wPointer.eulerAngles = new Vector3 (0, 0, 0);
										endTimer = 0;
										rollCtrl.curAngle = 0;
										rollCtrl.allAngle = 0;
										rollCtrl.isTurn = false;
										isTurn = true;

								}
						}

						// The pointer turns by negative z, so this is its clockwise turn; e.g. z
						// 10 gives 350, which counts with the top sector and sets the ring to 330.
						wMidValue = Mathf.Abs (360 - wPointer.eulerAngles.z);
						// A value exactly on a border such as 45 matches no range and takes the
						// final branch.
						if (wMidValue < 15 || wMidValue > 345) {
								wCircle.eulerAngles = new Vector3 (0, 0, 330);
						} else if (wMidValue > 15 && wMidValue < 45) {
								wCircle.eulerAngles = new Vector3 (0, 0, 300);
						} else if (wMidValue > 45 && wMidValue < 75) {
								wCircle.eulerAngles = new Vector3 (0, 0, 270);
						} else if (wMidValue > 75 && wMidValue < 105) {
								wCircle.eulerAngles = new Vector3 (0, 0, 240);
						} else if (wMidValue > 105 && wMidValue < 135) {
								wCircle.eulerAngles = new Vector3 (0, 0, 210);
						} else if (wMidValue > 135 && wMidValue < 165) {
								wCircle.eulerAngles = new Vector3 (0, 0, 180);
						} else if (wMidValue > 165 && wMidValue < 195) {
								wCircle.eulerAngles = new Vector3 (0, 0, 150);
						} else if (wMidValue > 195 && wMidValue < 225) {
								wCircle.eulerAngles = new Vector3 (0, 0, 120);
						} else if (wMidValue > 225 && wMidValue < 255) {
								wCircle.eulerAngles = new Vector3 (0, 0, 90);
						} else if (wMidValue > 255 && wMidValue < 285) {
								wCircle.eulerAngles = new Vector3 (0, 0, 60);
						} else if (wMidValue > 285 && wMidValue < 315) {
								wCircle.eulerAngles = new Vector3 (0, 0, 30);
						} else {
								wCircle.eulerAngles = new Vector3 (0, 0, 360);
						}
				}
			
				
		
				
				
		}
}
