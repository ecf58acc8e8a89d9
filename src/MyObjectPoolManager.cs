/*
 * Keeps named MyObjectPool instances in a dictionary and exposes the most recently constructed
 * manager through GetInstance, whose transform MyObjectPool uses as the parent for pooled objects.
 * CreatePool must run for a name before GetObjectPool; a duplicate or missing name is logged as an
 * error, and GetObjectPool then returns null. ClearPool destroys a pool's objects and drops its
 * entry, doing nothing for an unknown name.
 */
using System.Collections.Generic;
using UnityEngine;

public class MyObjectPoolManager : MonoBehaviour {

	//单例
	static MyObjectPoolManager s_Instance=null;

		//内存池容器
	public Dictionary<string,MyObjectPool> m_ObjectPoolDir=new Dictionary<string, MyObjectPool>();

		//构造函数
		public MyObjectPoolManager()
		{
				s_Instance = this;
		}

		//单例
		public static MyObjectPoolManager GetInstance()
		{
				return s_Instance;
		}
	
		//创建内存池
		public void CreatePool(string poolName)
		{
				if (m_ObjectPoolDir.ContainsKey (poolName)) 
				{
						Debug.LogError (poolName+":内存池已存在！");

						return;
				
				}
				m_ObjectPoolDir.Add (poolName,new MyObjectPool());
		
		}

		//返回指定内存池
		public MyObjectPool   GetObjectPool(string poolName)
		{
				if (!m_ObjectPoolDir.ContainsKey (poolName)) 
				{
						Debug.LogError (poolName+":内存池不存在！");
					
						return null;
				}

				return m_ObjectPoolDir[poolName];
		}

		public void ClearPool(string poolName)
		{
				if (m_ObjectPoolDir.ContainsKey (poolName)) 
				{
						m_ObjectPoolDir[poolName].Clear ();
						m_ObjectPoolDir.Remove (poolName);
						return;
				}
		
		}
	
}
