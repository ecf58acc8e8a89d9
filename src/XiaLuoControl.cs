/*
 * Scrolls nine columns of objects downward in a loop and stops each column with a chosen object at
 * height 0. Add_Obj fills the columns and TarGet queues one target name per column. While isMove
 * is set, Update spins every column at _Speed for MX_time_2 seconds, finds each column's target,
 * then slows each column until its target reaches 0, and sets GameOver. ChongZhi lays the columns
 * out around the last targets and resets speeds and timing for the next spin. Nine full columns
 * must exist before isMove is set, and nine names must be queued before the timer runs out.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;
public class XiaLuoControl : MonoBehaviour
{
	public bool isMove;
	int move = 1;
	public bool GameOver;
	/// <summary>
	/// Holds the filled columns in the order each one reached LodNum objects; Obj_f_2 to Obj_f_10
	/// are the columns for xuhao 1 to 9.
	/// </summary>
	List<List<GameObject>> Obj_f_1 = new List<List<GameObject>> ();
	List<GameObject> Obj_f_2 = new List<GameObject> ();
	List<GameObject> Obj_f_3 = new List<GameObject> ();
	List<GameObject> Obj_f_4 = new List<GameObject> ();
	List<GameObject> Obj_f_5 = new List<GameObject> ();
	List<GameObject> Obj_f_6 = new List<GameObject> ();
	List<GameObject> Obj_f_7 = new List<GameObject> ();
	List<GameObject> Obj_f_8 = new List<GameObject> ();
	List<GameObject> Obj_f_9 = new List<GameObject> ();
	List<GameObject> Obj_f_10 = new List<GameObject> ();
	List<GameObject> Obj_f_11 = new List<GameObject> ();//记录最后停的是那个
	/// <summary>
	/// These indices outlive the deceleration, and ChongZhi lays each column out around them.
	/// </summary>
	List<int> Obj_f_12 = new List<int> ();//记录最后停的是那个
	List<string> Tar = new List<string> ();//删除后重新往列表里获得

	List<Vector3> Obj_e = new List<Vector3> ();
	int Obj_Long;

	/// <summary>
	/// A column leaves constant speed only once its target lies above LinJieDian and at most
	/// TheZuiDaJianSuJuLi.
	/// </summary>
	float LinJieDian=300f;
	float MX_time_1;
	float TheZuiDaJianSuJuLi = 2000f;
	float Speed=1200f;
	float _Speed=1200f;
	float Low_Speed=440f;
	float MX_time_2 = 2;
	float[] z_Speed;
	bool[] isYunSu;
	float JianGe=130f;

	void Start(){
		// One entry per column, each starting at full speed in the constant-speed phase.
		z_Speed = new float[9];
		isYunSu = new bool[9];
		for(int i=0;i<9;i++){
			z_Speed [i] = Speed;
			isYunSu[i]=true;
		}
	}
	/// <summary>
	/// 按序号添加到对应的列
	/// </summary>
	/// <param name="xuhao">Xuhao.</param>
	/// <param name="Obj">Object.</param>
	/// <param name="LodNum">Lod number.</param>
	public void Add_Obj (int xuhao, GameObject Obj, int LodNum)
	{
		// A xuhao outside 1 to 9 is ignored. Obj_Long comes only from column 1, so every column is
		// expected to hold the same count.
		switch (xuhao) {
		case 1:
			Obj_f_2.Add (Obj);
			if (Obj_f_2.Count == LodNum) {
				Obj_f_1.Add (Obj_f_2);
				Obj_Long = LodNum;
			}
			break;
		case 2:
			Obj_f_3.Add (Obj);
			if (Obj_f_3.Count == LodNum) {
				Obj_f_1.Add (Obj_f_3);
			}
			break;
		case 3:
			Obj_f_4.Add (Obj);
			if (Obj_f_4.Count == LodNum) {
				Obj_f_1.Add (Obj_f_4);
			}
			break;
		case 4:
			Obj_f_5.Add (Obj);
			if (Obj_f_5.Count == LodNum) {
				Obj_f_1.Add (Obj_f_5);
			}
			break;
		case 5:
			Obj_f_6.Add (Obj);
			if (Obj_f_6.Count == LodNum) {
				Obj_f_1.Add (Obj_f_6);
			}
			break;
		case 6:
			Obj_f_7.Add (Obj);
			if (Obj_f_7.Count == LodNum) {
				Obj_f_1.Add (Obj_f_7);
			}
			break;
		case 7:
			Obj_f_8.Add (Obj);
			if (Obj_f_8.Count == LodNum) {
				Obj_f_1.Add (Obj_f_8);
			}
			break;
		case 8:
			Obj_f_9.Add (Obj);
			if (Obj_f_9.Count == LodNum) {
				Obj_f_1.Add (Obj_f_9);
			}
			break;
		case 9:
			Obj_f_10.Add (Obj);
			if (Obj_f_10.Count == LodNum) {
				Obj_f_1.Add (Obj_f_10);
			}
			break;
		}
	}

	// Update is called once per frame
	void Update ()
	{
		if (isMove) {
			if (move == 1) {
				MX_time_1 += Time.deltaTime;
				for (int i = 0; i < 9; i++) {
					float Speed_UP = _Speed * Time.deltaTime;
					for(int ii=0;ii<Obj_Long;ii++){
						Obj_f_1[i][ii].transform.localPosition+= new Vector3 (0, -Speed_UP, 0);
						float thisPosy = Obj_f_1 [i][ii].transform.localPosition.y;
						// With JianGe 130, an object at y -260 or lower moves to 130 above its
						// predecessor. Index 0 follows the last object, which has not moved yet
						// this frame, hence the extra -Speed_UP.
						if (thisPosy <= -(JianGe * 2)) {
							//最后一个
							if(ii==0){
								float thisY = Obj_f_1[i][Obj_Long-1].transform.localPosition.y;
								Obj_f_1[i][ii].transform.localPosition = new Vector3 (0, thisY+JianGe-Speed_UP,0);
							}else{
								float thisY = Obj_f_1[i][ii-1].transform.localPosition.y;
								Obj_f_1[i][ii].transform.localPosition = new Vector3 (0, thisY+JianGe,0);
							}
						} 
					}
				}
				// Once the timer passes MX_time_2, column i of Obj_f_1 is searched for the name
				// Tar[i]; if any column lacks a match, the lists are cleared and the search
				// repeats next frame.
				if (MX_time_1 > MX_time_2) {
					Obj_f_11.RemoveRange (0, Obj_f_11.Count);
					for (int i = 0; i < 9; i++) {
						for (int j = 0; j < Obj_Long; j++) {
							GameObject ThisObj = Obj_f_1 [i] [j];
							if (ThisObj.name == Tar [i]) {
								Obj_f_11.Add (ThisObj);
								Obj_f_12.Add (j);
								break;
							}
						}
					}
					// Tar is emptied so the next spin can queue fresh names.
					if (Obj_f_11.Count == 9) {
						Tar.RemoveRange (0, Tar.Count);
						move = 2;
						MX_time_1 = 0;
					} else {
						move = 1;
						Obj_f_11.RemoveRange (0, Obj_f_11.Count);
						Obj_f_12.RemoveRange (0, Obj_f_12.Count);
					}
				}
			}


			//减速
			else if (move == 2) {
				int Num = 0;
				MX_time_1 += Time.deltaTime;
				for (int i = 0; i < 9; i++) {
					// A speed that drops below zero is mirrored: -5 becomes 3.
					z_Speed [i] -= Low_Speed * Time.deltaTime;
					if (z_Speed [i] < 0) {
						z_Speed [i] = -z_Speed [i] - 2;
					}
				}
				for (int i = 0; i < 9; i++) {
					float Speed_UP = z_Speed [i] * Time.deltaTime;
					float thisPosy = Obj_f_11 [i].transform.localPosition.y;
					float Yu_num = thisPosy - Speed_UP;
					// A column keeps full speed until its target first lies in this band. isYunSu
					// then stays false until ChongZhi, so the column keeps slowing even after the
					// target drops to LinJieDian or below.
					if ((thisPosy > TheZuiDaJianSuJuLi || thisPosy <= LinJieDian) && isYunSu[i]) {
						z_Speed [i] = _Speed;
						float Speed_UP2 = _Speed * Time.deltaTime;
						for (int ii = 0; ii < Obj_Long; ii++) {
							Obj_f_1[i][ii].transform.localPosition+= new Vector3 (0, -Speed_UP2, 0);
							float thisPosy2 = Obj_f_1 [i][ii].transform.localPosition.y;
							if (thisPosy2 <= -(JianGe * 2)) {
								//最后一个
								if(ii==0){
									float thisY = Obj_f_1[i][Obj_Long-1].transform.localPosition.y;
									Obj_f_1[i][ii].transform.localPosition = new Vector3 (0, thisY+JianGe-Speed_UP2,0);
								}else{
									float thisY = Obj_f_1[i][ii-1].transform.localPosition.y;
									Obj_f_1[i][ii].transform.localPosition = new Vector3 (0, thisY+JianGe,0);
								}
							}
						}
					} else {
						isYunSu [i] = false;
						//接下来调用一次匀速，同时不能调用之前的
						if (thisPosy > LinJieDian) {
							int ALLx = Obj_f_12 [i];
							if(ALLx==0){
								Obj_f_1[i][ALLx+1].transform.localPosition = new Vector3 (0, thisPosy+JianGe,0);
								Obj_f_1[i][Obj_Long-1].transform.localPosition = new Vector3 (0, thisPosy-JianGe,0);
							}else if(ALLx==Obj_Long-1){
								Obj_f_1[i][0].transform.localPosition = new Vector3 (0, thisPosy+JianGe,0);
								Obj_f_1[i][ALLx-1].transform.localPosition = new Vector3 (0, thisPosy-JianGe,0);
							}else{
								Obj_f_1[i][ALLx+1].transform.localPosition = new Vector3 (0, thisPosy+JianGe,0);
								Obj_f_1[i][ALLx-1].transform.localPosition = new Vector3 (0, thisPosy-JianGe,0);
							}
						}
						// Shortens the step so the target lands exactly on 0: at y 5 with a step
						// of 8, Yu_num is -3 and the step becomes 5.
						if (Yu_num < 0) {
							Speed_UP += Yu_num;
						}
						for (int ii = 0; ii < Obj_Long; ii++) {
							// A column whose target is at or below 0 stops moving, and each of its
							// objects is counted in Num.
							if (thisPosy > 0) {
								Obj_f_1 [i][ii].transform.localPosition += new Vector3 (0, -Speed_UP, 0);
							}else{
								Num++;
							}
							float thisPosy2 = Obj_f_1 [i][ii].transform.localPosition.y;
							if (thisPosy2 <= -(JianGe * 2)) {
								//最后一个
								if(ii==0){
									float thisY = Obj_f_1[i][Obj_Long-1].transform.localPosition.y;
									Obj_f_1[i][ii].transform.localPosition = new Vector3 (0, thisY+JianGe-Speed_UP,0);
								}else{
									float thisY = Obj_f_1[i][ii-1].transform.localPosition.y;
									Obj_f_1[i][ii].transform.localPosition = new Vector3 (0, thisY+JianGe,0);
								}
							}
						}
						Speed_UP -= Yu_num;
					}
				}
				// Reached only when every object of all nine columns was counted, meaning every
				// target rests at or below 0.
				if (Num == 9 * Obj_Long) {
					//GameOver
					isMove = false;
					GameOver = true;
				}
			}
		}
	}
	/// <summary>
	/// 0-9去控制
	/// </summary>
	/// <param name="TG">T.</param>
	public void TarGet (string TG)
	{
		// Update reads entry i for column i, so names must be queued in column order.
		Tar.Add (TG);
	}

	public void ChongZhi (float Sp, float L_Sp, float JG, float YS_time)
	{
		JianGe = JG;
		//需要初始化全部
		if (Obj_f_12.Count > 0) {
			for (int i = 0; i < 9; i++) {
				int ALLx = Obj_f_12 [i];
				for (int j = ALLx; j < Obj_Long; j++) {
					Obj_f_1 [i] [j].transform.localPosition = new Vector3 (0, JianGe * (j - ALLx), 0);
				}
				if (ALLx > 0) {
					Obj_f_1 [i] [ALLx - 1].transform.localPosition = new Vector3 (0, -JianGe, 0);
				} else {
					Obj_f_1 [i] [Obj_Long - 1].transform.localPosition = new Vector3 (0, -JianGe, 0);
				}
				//在前半部分的小球
				for (int j = 0; j < ALLx-1; j++) {
					int Num = ALLx - 1 - j;
					// With Obj_Long 5, ALLx 2 and JianGe 130, index 0 gets Num 1 and y 390, just
					// above index 4 at 260.
					Obj_f_1 [i] [j].transform.localPosition = new Vector3 (0, JianGe * (Obj_Long - Num) - JianGe, 0);
				}
			}
			Obj_f_12.RemoveRange (0, Obj_f_12.Count);


		}
		// Restarts at constant speed with new timing and speeds, and returns every column to the
		// constant-speed phase.
		move = 1;
		MX_time_1 = 0;
		MX_time_2 = YS_time;
		Speed = Sp;
		_Speed = Sp;
		Low_Speed = L_Sp;
		for (int i = 0; i < 9; i++) {
			z_Speed [i] = Speed;
			isYunSu[i]=true;
		}



	}







}
