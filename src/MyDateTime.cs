/*
 * PrintTime logs the current second and millisecond through Debug.LogError, so ConsoleLog treats
 * it as an error.
 */
using System;
using UnityEngine;

public class MyDateTime : MonoBehaviour
{
		public static int a = 11;

		public static void PrintTime ()
		{
				string timeMessage = DateTime.Now.Second.ToString () + "--" + DateTime.Now.Millisecond.ToString () + "  -------------------  PrintTime";
				Debug.LogError (timeMessage);
		}
}
