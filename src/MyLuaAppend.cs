/*
 * Holds two static hooks whose bodies are empty, so calling either registers nothing.
 */
using UnityEngine;
/// <summary>
/// 将所需第三方库通过append 方式注册到toLua中，以供工程调用；
/// </summary>
public sealed class MyLuaAppend
{
		public static void Append_Tween ()
		{

	


				

		}


		public static void Append_MyDateTime ()
		{
		}
}
