/*
 * Captures Unity log messages through Application.logMessageReceived while enabled. With
 * enableShowDebugInfo on, every message is queued and Update appends it to outLog.txt, and error
 * or exception texts also go to a short on-screen list that OnGUI draws. Each distinct error text
 * is queued once for the Lua side and handed over in Update while enableSendDebugInfo is on. The
 * lists are static, so all instances share them.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections.Generic;
public class ConsoleLog : MonoBehaviour
{

		public bool enableShowDebugInfo = false;
		public bool enableSendDebugInfo = false;
		public KeyCode toggleKey = KeyCode.BackQuote;

		static List<string> mLines = new List<string>();
		static List<string> mWriteTxt = new List<string>();
		static List<string> mWriteServerLog = new List<string>();
		static List<string> mSaveWriteServerLog = new List<string>();

		string outpath;

		void OnEnable ()
		{
				Application.logMessageReceived += HandleLog;
		}

		void OnDisable ()
		{
				Application.logMessageReceived -= HandleLog;
		}

		void Start ()
		{
				outpath = Application.persistentDataPath + "/outLog.txt";
				// Deleting at start means the file holds only this run's output.
				if (File.Exists (outpath)) {	
						File.Delete (outpath);	
				}
		}


		void Update ()
		{

//screen out Log	
				if (enableShowDebugInfo) {
						if (mWriteTxt.Count > 0) {
								string[] temp = mWriteTxt.ToArray ();
								foreach (string t in temp) {
						
										using (StreamWriter sw = new StreamWriter(outpath, true,System.Text.Encoding.UTF8)) {
												sw.WriteLine (t);
										}
										// Remove drops the first equal entry, so duplicate lines
										// in the snapshot are each removed once.
										mWriteTxt.Remove (t);
								}
						}
				}
				//server log
				if(enableSendDebugInfo)
				{
						if (mWriteServerLog.Count > 0) {
							for (int i = 0; i < mWriteServerLog.Count; i++) {
									object[] temp = new object[3]{mWriteServerLog [i], string.Empty,LogType.Error};
									LuaFramework.Util.CallMethod ("Game","OnHandleLog",temp );
							}
							mWriteServerLog.Clear ();
						}
				}
		}
	
		void HandleLog (string logString, string stackTrace, LogType type)
		{
				if (enableShowDebugInfo) {
					mWriteTxt.Add (logString);
				}
				if (type == LogType.Error || type == LogType.Exception) {
						Log (logString);
						// mSaveWriteServerLog is never cleared, so each error text is queued at
						// most once per run, and the queue fills even while sending is off.
						if (!mSaveWriteServerLog.Contains (logString)) {
								mWriteServerLog.Add (logString);
								mSaveWriteServerLog.Add (logString);
						}
				}
		}
		
		public static void Log (params object[] objs)
		{
				string text = string.Empty;
				
				// A null argument makes ToString throw.
				for (int i = 0; i < objs.Length; ++i) {
						if (i == 0)
								text += objs [i].ToString ();
						else
								text += ", " + objs [i].ToString ();
				}
			if (Application.isPlaying) {
				// Removing before adding keeps the list at no more than 31 lines.
				if (mLines.Count > 30) {
					mLines.RemoveAt (0);
				}
				
				mLines.Add (text);
			}
		}
		
		struct ConsoleMessage
		{
				public readonly string message;
				public readonly string stackTrace;
				public readonly LogType type;

				public ConsoleMessage (string message, string stackTrace, LogType type)
				{
						this.message = message;
						this.stackTrace = stackTrace;
						this.type = type;
				}
		}


		void OnGUI ()
		{
				if (!enableShowDebugInfo) {
						return;	
				}
				GUI.color = Color.red;
				for (int start = 0, count = mLines.Count; start < count; ++start) {
						GUILayout.Label (mLines [start]);
				}
		}

		void OnDestroy ()
		{
		

		}
		
}
