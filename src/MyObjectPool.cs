/*
 * Keeps spare GameObjects in a list used as a stack. AddObject parents each one under the
 * MyObjectPoolManager instance, which must already exist, and leaves it inactive; GetObject pops
 * the most recently added one, still inactive, or returns null when empty; Clear destroys
 * everything held.
 */
using System.Collections.Generic;
using UnityEngine;

public class MyObjectPool 
{

		List<GameObject> m_ObjectList=new List<GameObject>();

		public void  Clear()
		{

				for (int i = 0; i < m_ObjectList.Count; i++) 
				{
						
						GameObject.Destroy (m_ObjectList[i]);
				
				}
				m_ObjectList.Clear ();



				
		}


		public int objectCount()
		{
				return m_ObjectList.Count;
				
				
		}


		public void AddObject(GameObject Obj)
		{
			
				m_ObjectList.Add (Obj);
				Obj.SetActive (true);
				Obj.transform.parent = MyObjectPoolManager.GetInstance().transform;
				Obj.SetActive (false);

				
		}


		public GameObject GetObject()
		{
				if (m_ObjectList.Count <= 0)
						return null;
				GameObject Obj = m_ObjectList [m_ObjectList.Count - 1];
				m_ObjectList.Remove (m_ObjectList [m_ObjectList.Count - 1]);
				return Obj;
				
		}
}
