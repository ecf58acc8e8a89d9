/*
 * Drives NGUI inventory and widget components through the test frame loop. It covers equipping
 * items from databases by full ID, copying prefabs onto attachment points, storage and equipment
 * slots swapping a carried item, a sprite loaded from a local HTTP server, and button colour, key
 * navigation and key binding set from Lua. Every Unity log message is recorded, so tests can check
 * both for expected warnings and for an empty log. The constructor's Frames.Reset gives each test
 * an empty scene.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using LuaInterface;
using UnityEngine;
using Xunit;

public class NguiTests : IDisposable
{
	/// <summary>
	/// Entries have the form "Type: text", such as "Warning: ...", and the assertions match them
	/// exactly.
	/// </summary>
	readonly List<string> logs = new List<string>();

	public NguiTests()
	{
		Frames.Reset();
		Application.logMessageReceived += OnLog;
	}

	public void Dispose() { Application.logMessageReceived -= OnLog; }

	/// <summary>
	/// Guarded by a lock because the HTTP test's request threads run while log messages may arrive.
	/// </summary>
	void OnLog(string text, string stack, LogType type) { lock (logs) logs.Add(type + ": " + text); }

	/// <summary>
	/// minItemLevel and maxItemLevel bound the level an equipped copy gets; attachment is the
	/// prefab that an attachment point copies.
	/// </summary>
	static InvBaseItem Item(int id16, InvBaseItem.Slot slot, int min, int max, GameObject attachment)
	{
		InvBaseItem item = new InvBaseItem();
		item.id16 = id16;
		item.slot = slot;
		item.minItemLevel = min;
		item.maxItemLevel = max;
		item.attachment = attachment;
		return item;
	}

	static InvDatabase Database(int id, params InvBaseItem[] items)
	{
		// Each database is a component on its own object and is found through the scene; its
		// databaseID is the high 16 bits of a full item ID.
		InvDatabase db = new GameObject("db").AddComponent<InvDatabase>();
		db.databaseID = id;
		db.items.AddRange(items);
		return db;
	}

	static T Child<T>(GameObject parent, string name) where T : Component
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		return go.AddComponent<T>();
	}

	[Fact]
	public void EquipItems_EquipsKnownIds_WithQualityAndLevelInRange_WarnsUnknown_AndRemovesItself()
	{
		InvBaseItem sword = Item(2, InvBaseItem.Slot.Weapon, 4, 5, new GameObject("sword"));
		// Both databases hold an item with id16 2; the full ID (1 << 16) | 2 must resolve to
		// database 1's sword, not this one.
		Database(0, Item(2, InvBaseItem.Slot.Weapon, 1, 1, null));
		Database(1, sword);
		List<GameObject> players = new List<GameObject>();
		// Many players are made so the random draws span their full ranges: quality 0 to 11 and
		// levels 4 and 5.
		for (int i = 0; i < 200; i++)
		{
			GameObject p = new GameObject("player");
			p.AddComponent<EquipItems>().itemIDs = new int[] { (1 << 16) | 2, 99 };
			players.Add(p);
		}
		// Only the first player gets a weapon attachment point, where a copy of the sword prefab
		// must appear.
		InvAttachmentPoint hand = Child<InvAttachmentPoint>(players[0], "hand");
		hand.slot = InvBaseItem.Slot.Weapon;
		// One frame runs every EquipItems: it equips the sword, warns once about ID 99, and
		// removes itself.
		Frames.Step();

		List<InvGameItem> equipped = players.Select(p => p.GetComponent<InvEquipment>().GetItem(InvBaseItem.Slot.Weapon)).ToList();
		Assert.All(equipped, g => Assert.Same(sword, g.baseItem));
		Assert.Equal(new[] { 0, 11 }, new[] { equipped.Min(g => (int)g.quality), equipped.Max(g => (int)g.quality) });
		Assert.Equal(new[] { 4, 5 }, equipped.Select(g => g.itemLevel).Distinct().OrderBy(l => l));
		Assert.Equal(200, logs.Count(l => l == "Warning: Can't resolve the item ID of 99"));
		Assert.All(players, p => Assert.Null(p.GetComponent<EquipItems>()));
		Assert.Equal("sword(Clone)", hand.transform.GetChild(0).name);
	}

	[Fact]
	public void EquipRandomItem_Click_EquipsFromFirstDatabase_AndDoesNothingWithoutEquipmentOrItems()
	{
		// The database starts empty, so the first click must leave the shield slot empty.
		InvDatabase db = Database(0);
		InvEquipment equipment = new GameObject("player").AddComponent<InvEquipment>();
		EquipRandomItem button = new GameObject("button").AddComponent<EquipRandomItem>();
		button.equipment = equipment;
		button.SendMessage("OnClick");
		Assert.Null(equipment.GetItem(InvBaseItem.Slot.Shield));

		InvBaseItem shield = Item(0, InvBaseItem.Slot.Shield, 3, 3, null);
		// Once the database holds an item, a click equips it; with min and max both 3, the level
		// has to be 3.
		db.items.Add(shield);
		button.SendMessage("OnClick");
		Assert.Same(shield, equipment.GetItem(InvBaseItem.Slot.Shield).baseItem);
		Assert.Equal(3, equipment.GetItem(InvBaseItem.Slot.Shield).itemLevel);

		// With no equipment assigned, a click must neither equip anything nor log.
		button.equipment = null;
		button.SendMessage("OnClick");
		Assert.Empty(logs);
	}

	[Fact]
	public void InvAttachmentPoint_Attach_CopiesPrefabOntoPoint_KeepsSamePrefab_RemovesOnNull()
	{
		// The parent is moved, scaled and rotated so the test can check that the attached copy
		// still gets identity local position, scale and rotation.
		GameObject body = new GameObject("body");
		body.transform.position = new Vector3(1, 2, 3);
		body.transform.localScale = new Vector3(2, 2, 2);
		body.transform.rotation = Quaternion.Euler(0, 90, 0);
		InvAttachmentPoint point = Child<InvAttachmentPoint>(body, "point");
		point.transform.localPosition = new Vector3(0, 1, 0);
		GameObject prefab = new GameObject("helm");
		prefab.transform.position = new Vector3(5, 5, 5);
		prefab.transform.localScale = new Vector3(3, 3, 3);
		// The prefab has a child of its own, to check that the whole hierarchy is copied.
		Child<InvAttachmentPoint>(prefab, "plume");

		GameObject child = point.Attach(prefab);
		Assert.Same(point.transform, child.transform.parent);
		Assert.Equal(Vector3.zero, child.transform.localPosition);
		Assert.Equal(Vector3.one, child.transform.localScale);
		Assert.Equal(Quaternion.identity, child.transform.localRotation);
		Assert.Equal("plume", child.transform.GetChild(0).name);
		// Attaching the same prefab again returns the existing copy and makes no second one.
		Assert.Same(child, point.Attach(prefab));

		// Null removes the copy; Unity destroys it at the end of the frame, so a step runs before
		// the checks.
		point.Attach(null);
		Frames.Step();
		Assert.True(child == null);
		Assert.Equal(0, point.transform.childCount);
	}

	// What NGUI's slot shows: the item it took from its storage or equipment on its last Update.
	static InvGameItem Shown(UIItemSlot slot)
	{
		return (InvGameItem)typeof(UIItemSlot).GetField("mItem", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(slot);
	}

	[Fact]
	public void ItemSlots_ShowTheirItem_AndSwapWithTheCarriedItem_NoOwnerShowsNothingAndHandsBack()
	{
		InvGameItem axe = new InvGameItem(1, Item(1, InvBaseItem.Slot.Weapon, 1, 1, null));
		UIItemStorage storage = new GameObject("bag").AddComponent<UIItemStorage>();
		storage.Replace(0, axe);
		InvEquipment equipment = new GameObject("player").AddComponent<InvEquipment>();
		GameObject ui = new GameObject("ui");
		// noStorage and noEquipment have no owner; they show nothing, and clicking them hands the
		// carried item back.
		UIStorageSlot s0 = Child<UIStorageSlot>(ui, "s0"), s1 = Child<UIStorageSlot>(ui, "s1"), noStorage = Child<UIStorageSlot>(ui, "none");
		s0.storage = s1.storage = storage;
		s1.slot = 1;
		UIEquipmentSlot weapon = Child<UIEquipmentSlot>(ui, "weapon"), noEquipment = Child<UIEquipmentSlot>(ui, "none2");
		weapon.equipment = equipment;
		weapon.slot = noEquipment.slot = InvBaseItem.Slot.Weapon;
		// Slots read their item on Update, so a frame has to run before what they show is checked.
		Frames.Step();
		Assert.Same(axe, Shown(s0));
		Assert.Null(Shown(weapon));

		// The first click picks the axe up as the carried item, and the second puts it into the
		// weapon slot.
		s0.SendMessage("OnClick");
		weapon.SendMessage("OnClick");
		Frames.Step();
		Assert.Null(storage.GetItem(0));
		Assert.Null(Shown(s0));
		Assert.Same(axe, equipment.GetItem(InvBaseItem.Slot.Weapon));
		Assert.Same(axe, Shown(weapon));
		Assert.Null(Shown(noStorage));
		Assert.Null(Shown(noEquipment));

		// The axe is picked up again, the unowned slots hand it back so it stays carried, and s1
		// then stores it in slot 1.
		weapon.SendMessage("OnClick");
		noStorage.SendMessage("OnClick");
		noEquipment.SendMessage("OnClick");
		s1.SendMessage("OnClick");
		Assert.Null(equipment.GetItem(InvBaseItem.Slot.Weapon));
		Assert.Same(axe, storage.GetItem(1));
	}

	[Fact]
	public void MyNet2DSprite_StartLoadOrPresetUrl_GivesSpriteOfImageSize_NewerLoadWins_FailureLogged()
	{
		byte[] png = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAMAAAACCAIAAAASFvFNAAAAEElEQVR42mP4z8AAQQxwFgBB0gX7b/EWxwAAAABJRU5ErkJggg==");
		// release holds back the slow.png answer until the test allows it; slowSent tells the test
		// that the answer was sent.
		ManualResetEventSlim release = new ManualResetEventSlim(), slowSent = new ManualResetEventSlim();
		string root = "http://127.0.0.1:" + GameTestHost.FreePort() + "/";
		HttpListener listener = new HttpListener();
		listener.Prefixes.Add(root);
		listener.Start();
		new Thread(() =>
		{
			while (listener.IsListening)
			{
				HttpListenerContext c;
				try { c = listener.GetContext(); } catch (Exception) { return; }
				// Each request gets its own thread so the held slow.png request cannot block
				// fast.png.
				new Thread(() =>
				{
					string path = c.Request.Url.AbsolutePath;
					if (path == "/slow.png") release.Wait();
					c.Response.StatusCode = path == "/missing.png" ? 404 : 200;
					if (path != "/missing.png") c.Response.OutputStream.Write(png, 0, png.Length);
					c.Response.Close();
					if (path == "/slow.png") slowSent.Set();
				}).Start();
			}
		}).Start();
		try
		{
			GameObject go = new GameObject("avatar");
			UI2DSprite sp = go.AddComponent<UI2DSprite>();
			MyNet2DSprite net = go.AddComponent<MyNet2DSprite>();
			// The two loads overlap: the later fast.png has to win even though slow.png finishes
			// after it.
			net.StartLoad(root + "slow.png");
			net.StartLoad(root + "fast.png");
			Assert.True(GameTestHost.RunUntil(() => sp.nextSprite != null, 10));
			Sprite sprite = sp.nextSprite;
			Assert.Equal(new Rect(0, 0, 3, 2), sprite.rect);
			// The sprite covers the whole 3 by 2 image, with its pivot at the centre, (1.5, 1).
			Assert.Equal(new Vector2(1.5f, 1f), sprite.pivot);
			Assert.Equal(3, sprite.texture.width);

			release.Set();
			Assert.True(slowSent.Wait(5000));
			// The pause and five frames give the late slow.png response time to be handled; it
			// must neither replace the sprite nor log.
			Thread.Sleep(200);
			Frames.Step(5);
			Assert.Same(sprite, sp.nextSprite);
			Assert.Empty(logs);

			// A 404 logs its status line as an error and keeps the current sprite.
			net.StartLoad(root + "missing.png");
			Assert.True(GameTestHost.RunUntil(() => logs.Count > 0, 10));
			Assert.Equal(new[] { "Error: 404 Not Found" }, logs);
			Assert.Same(sprite, sp.nextSprite);

			GameObject preset = new GameObject("preset");
			UI2DSprite presetSprite = preset.AddComponent<UI2DSprite>();
			// Setting m_Url before the first frame makes the component load it on its own, without
			// StartLoad.
			preset.AddComponent<MyNet2DSprite>().m_Url = root + "fast.png";
			Assert.True(GameTestHost.RunUntil(() => presetSprite.nextSprite != null, 10));
			Assert.Equal(3, presetSprite.nextSprite.texture.width);
		}
		finally
		{
			// Released again here so a request thread left waiting can finish if an assertion
			// failed.
			release.Set();
			listener.Close();
		}
	}

	/// <summary>
	/// Lua functions that drive NGUI widgets through their wraps; the Keys function copies fields
	/// between two UIButtonKeys and two UIKeyBinding objects, then calls Upgrade.
	/// </summary>
	const string Script = @"
		local S = UIButtonColor.State
		function Colour(b)
			b.a = 2.9
			b:aa()
			b.hover = {r = 1, g = 0, b = 0, a = 1}
			b.pressed = {r = 0, g = 1, b = 0, a = 1}
			b.disabledColor = b.hover
			b.duration = 0.5
			b:SetState(S.Hover, true)
			return b.a, b.duration, b.disabledColor.r, b.state == S.Hover, S.Normal, S.Disabled, S.IntToEnum(2)
		end
		function Press(b) b.state = S.Pressed end
		function Reset(b)
			b.isEnabled = false
			b.defaultColor = {r = 0, g = 0, b = 0, a = 1}
			b.state = S.Normal
			b:UpdateColor(true)
			return b.isEnabled, b.defaultColor.g
		end
		function Keys(k, k2, kb, kb2, lang)
			k.selectOnUp = k2
			k.selectOnClick = k2
			k.selectOnDown = k2
			k.onRight = k.onUp
			k:Upgrade()
			k.onLeft = k.onClick
			k.constraint = k2.constraint
			k.startsSelected = true
			kb.keyCode, kb.modifier, kb.action = kb2.keyCode, kb2.modifier, kb2.action
			lang:Refresh()
			return k.selectOnUp, k.selectOnDown, k.onLeft, k.startsSelected, UIKeyNavigation.list, kb.keyCode
		end";

	[Fact]
	public void FromLua_ButtonColourKeysNavigationBindingAndLanguage()
	{
		using (LuaState lua = new LuaState())
		{
			LuaBinder.Bind(lua);
			lua.DoString(Script);
			UIWidget target = new GameObject("target").AddComponent<UIWidget>();
			UIButtonColor b = new GameObject("button").AddComponent<UIButtonColor>();
			b.tweenTarget = target.gameObject;
			// a reads back 2 after 2.9 was written; disabledColor has the hover red; IntToEnum(2)
			// gives Pressed.
			Assert.Equal(new object[] { 2.0, 0.5, 1.0, true, UIButtonColor.State.Normal, UIButtonColor.State.Disabled, UIButtonColor.State.Pressed },
				lua.GetFunction("Colour").Call(b));
			// SetState with true applies the hover colour at once, with no fade.
			Assert.Equal(Color.red, target.color);

			lua.GetFunction("Press").Call(b);
			Frames.Step(15);
			// With duration 0.5, the fade from red to green is about half done after 15 frames, so
			// both channels sit near 0.5.
			Assert.InRange(target.color.g, 0.4f, 0.6f);
			Assert.InRange(target.color.r, 0.4f, 0.6f);
			Frames.RunFor(0.3f);
			Assert.Equal(new Color(0, 1, 0, 1), target.color);

			// Disabling the button and updating instantly shows the default colour, black, and
			// isEnabled reads false.
			Assert.Equal(new object[] { false, 0.0 }, lua.GetFunction("Reset").Call(b));
			Frames.Step();
			Assert.Equal(new Color(0, 0, 0, 1), target.color);

			UIButtonKeys k = new GameObject("k").AddComponent<UIButtonKeys>(), k2 = new GameObject("k2").AddComponent<UIButtonKeys>();
			k.onUp = k.gameObject;
			k2.constraint = UIKeyNavigation.Constraint.Vertical;
			UIKeyBinding kb = k.gameObject.AddComponent<UIKeyBinding>(), kb2 = k2.gameObject.AddComponent<UIKeyBinding>();
			kb2.keyCode = KeyCode.Escape;
			kb2.modifier = UIKeyBinding.Modifier.Shift;
			kb2.action = UIKeyBinding.Action.Select;
			object[] r = lua.GetFunction("Keys").Call(k, k2, kb, kb2, k.gameObject.AddComponent<LanguageSelection>());
			// After Upgrade, selectOnDown reads nil while onClick and onDown hold k2's object, and
			// onRight keeps the onUp object it copied before the call.
			Assert.Equal(new object[] { k2, null, k2.gameObject, true, UIKeyNavigation.list, KeyCode.Escape }, r);
			Assert.Equal(new object[] { k.gameObject, k2.gameObject, k2.gameObject, k.gameObject }, new object[] { k.onUp, k.onClick, k.onDown, k.onRight });
			Assert.Equal(UIKeyNavigation.Constraint.Vertical, k.constraint);
			Assert.Equal(new object[] { UIKeyBinding.Modifier.Shift, UIKeyBinding.Action.Select }, new object[] { kb.modifier, kb.action });
			// Both key components appear in UIKeyNavigation.list in creation order; only the first
			// size entries of its buffer are in use.
			Assert.Equal(new[] { k, k2 }, UIKeyNavigation.list.buffer.Take(UIKeyNavigation.list.size));
		}
	}

	[Fact]
	public void FromLua_WrongValuesAreLuaErrors_AndLeaveTheButtonAsItWas()
	{
		using (LuaState lua = new LuaState())
		{
			LuaBinder.Bind(lua);
			// Each wrong call or write must fail inside pcall; the C# asserts then check that the
			// button kept its state Normal, stayed enabled, and kept its 0.2 duration.
			lua.DoString(@"function Wrong(b)
				local S = UIButtonColor.State
				local function fails(f) return not pcall(f) end
				return fails(function() b:SetState(1, true) end), fails(function() b.isEnabled = 1 end),
					fails(function() b.duration = 'x' end), fails(function() S.Normal = S.Hover end), S.Normal
			end");
			UIButtonColor b = new GameObject("button").AddComponent<UIButtonColor>();
			Assert.Equal(new object[] { true, true, true, true, UIButtonColor.State.Normal }, lua.GetFunction("Wrong").Call(b));
			Assert.Equal(UIButtonColor.State.Normal, b.state);
			Assert.True(b.isEnabled);
			Assert.Equal(0.2f, b.duration);
		}
	}
}
