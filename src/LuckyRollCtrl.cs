/*
 * Moves a pointer transform clockwise toward a total angle in three phases: accelerate through the
 * first uniformSpeed degrees, hold that speed, then decelerate and snap to exactly allAngle. Each
 * call to startTurn or Update advances one step; the wheel classes call startTurn once per frame
 * and watch isTurn, which becomes true when the pointer has stopped.
 */
using UnityEngine;
/// <summary>
/// Lucky roll control
/// </summary>
public class LuckyRollCtrl : MonoBehaviour
{
		float timer = 0;
		// allAngle ：指针转过的总共角度
		public float allAngle { get; set; }
		public bool isTurn = false;
		// curAngle 当前转过的角度
		public float curAngle { get; set; }
		//uniformSpeed 匀速运动的角度
		public float uniformSpeed = 360;

		//  uniform 指针匀速运动所转过的角度
		public float uniform {
				get { 
						// E.g. allAngle 1800 gives 1080, so constant speed runs from 360 to 1440
						// and roughly the last 360 degrees are left for slowing down.
						return allAngle - 2 * uniformSpeed;
				}
				set { 
						allAngle = value + 2 * uniformSpeed;
				}
		}

		//accele : 指针一开始加速运动和转盘停止时减速运动时的加速度
		public float accele { get; set; }
		float compeAng;
		public Transform wTrans;

		public LuckyRollCtrl ()
		{
				accele = 2.5f;
				this.curAngle = 0;
		}

		void Start ()
		{
				wTrans = transform;
		}

		void Update ()
		{
				if (!isTurn) {
						if (curAngle <= uniformSpeed) {
								// timer is this frame's step in degrees and grows by deltaTime ×
								// accele.
								timer += Time.deltaTime * accele;
								wTrans.Rotate (new Vector3 (0, 0, -1) * timer);
								curAngle += timer; 

						} else if (curAngle > uniformSpeed && curAngle <= uniformSpeed + uniform) {
								wTrans.Rotate (new Vector3 (0, 0, -1) * timer);
								curAngle += timer; 	
						} else if (curAngle > uniformSpeed + uniform && curAngle <= allAngle) {
								timer -= Time.deltaTime * accele;
								wTrans.Rotate (new Vector3 (0, 0, -1) * timer);
								curAngle += timer; 			
								if (timer <= 0) {
										// Turning back by the overshoot, or on by the shortfall,
										// leaves the total turn at exactly allAngle.
										compeAng = curAngle - allAngle;
										if (compeAng > 0) {
												wTrans.Rotate (new Vector3 (0, 0, 1) * compeAng);
								
										} else {
												wTrans.Rotate (new Vector3 (0, 0, -1) * Mathf.Abs (compeAng));
										}

										isTurn = true;
								}
						} else if (curAngle > allAngle) {
								compeAng = curAngle - allAngle;
								if (compeAng > 0) {
									
										wTrans.Rotate (new Vector3 (0, 0, 1) * compeAng);
								
								} else {
										wTrans.Rotate (new Vector3 (0, 0, -1) * Mathf.Abs (compeAng));
								}

								isTurn = true;
								
						}
				}
		}

		public void startTurn ()
		{
				Update ();
		}
}
