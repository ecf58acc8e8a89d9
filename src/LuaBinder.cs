/*
 * Builds the bindings in one fixed pass. The root module is opened first with a null name, then
 * each namespace module is opened, filled and closed in turn, and the root is closed last.
 */
using LuaInterface;

/// <summary>
/// Registers the project's wraps with Lua, each in the module of its namespace. A wrap joins with
/// one Register line inside its module's block.
/// </summary>
public static class LuaBinder
{
	public static void Bind(LuaState L)
	{
		// This root module stays open until the final EndModule, so every wrap registered before
		// the first named module belongs to it.
		L.BeginModule(null);
		LanguageSelectionWrap.Register(L);
		MyDateTimeWrap.Register(L);
		SDKCallbackWrap.Register(L);
		SDKInterfaceAndroidWrap.Register(L);
		SDKUserDataWrap.Register(L);
		SydaVelChatListenerWrap.Register(L);
		SydaVelGroupListenerWrap.Register(L);
		SydaVelLoginListenerWrap.Register(L);
		SydaVelManagerWrap.Register(L);
		SydaVelPlayListenerWrap.Register(L);
		SydaVelUserListenerWrap.Register(L);
		U8ExtraGameDataWrap.Register(L);
		U8PayParamsWrap.Register(L);
		UIButtonColorWrap.Register(L);
		UIButtonKeysWrap.Register(L);
		UIKeyBindingWrap.Register(L);
		UIKeyNavigationWrap.Register(L);
		L.BeginModule("LuaFramework");
		LuaFramework_AppConstWrap.Register(L);
		LuaFramework_ByteBufferWrap.Register(L);
		LuaFramework_LuaHelperWrap.Register(L);
		LuaFramework_NetworkGameManagerWrap.Register(L);
		L.EndModule();
		L.BeginModule("gotye");
		gotye_GotyeChatTargetWrap.Register(L);
		gotye_GotyeGroupWrap.Register(L);
		gotye_GotyeMessageWrap.Register(L);
		gotye_GotyeRoomWrap.Register(L);
		gotye_GotyeStatusCodeWrap.Register(L);
		gotye_GotyeUserWrap.Register(L);
		L.EndModule();
		L.BeginModule("UnityEngine");
		UnityEngine_QueueModeWrap.Register(L);
		L.EndModule();
		// A dotted path takes one BeginModule per part, so this block opens four levels and needs
		// the four EndModule calls below it before the next sibling.
		L.BeginModule("RenderHeads");
		L.BeginModule("Media");
		L.BeginModule("AVProVideo");
		L.BeginModule("MediaPlayer");
		RenderHeads_Media_AVProVideo_MediaPlayer_FileLocationWrap.Register(L);
		L.EndModule();
		L.EndModule();
		L.EndModule();
		L.EndModule();
		// A nested type goes into a module named after its outer class, in the same way a
		// namespace does.
		L.BeginModule("UIButtonColor");
		UIButtonColor_StateWrap.Register(L);
		L.EndModule();
		// This call pairs with the BeginModule(null) at the top. Every Begin above must have
		// exactly one End.
		L.EndModule();
	}
}
