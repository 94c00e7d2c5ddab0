// The start: a short example that does the engine player's part and no more. It loads the scene
// in place of the scene file (which is not written), runs frames and passes on the taps, keys and
// GUI clicks typed on its standard input, one command a line.
//   options:  --seed N  --data DIR  --smart-check URL  --installed PKG,PKG  --scene game|ads-sample|inventory
//   commands: frames N | send PATH METHOD [ARG] | key escape | gui LABEL | enable PATH | disable PATH
//             | show PATH | state | quit
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;

public static class Program
{
	// Nothing listens on this port of this machine, so the smart-check request fails at once.
	const string NO_SMART_CHECK = "http://127.0.0.1:9/";

	public static int Main(string[] args)
	{
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
		Load(args);
		string line;
		while (!Application.m_Quit && (line = Console.ReadLine()) != null)
		{
			if (line.Trim() == "quit") break;
			Command(line);
		}
		Scene.Quit();
		return 0;
	}

	/// <summary>Takes the options, then loads the scene's root objects in the scene's order.</summary>
	public static void Load(params string[] args)
	{
		string scene = "game";
		UnityEngine.Random.m_Random = new System.Random(1);
		DEF.ANDROID_SMART_CHECK_URL = DEF.IOS_SMART_CHECK_URL = NO_SMART_CHECK;
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			string value = args[i + 1];
			if (args[i] == "--seed") UnityEngine.Random.m_Random = new System.Random(int.Parse(value));
			else if (args[i] == "--data") Application.persistentDataPath = value;
			else if (args[i] == "--smart-check") DEF.ANDROID_SMART_CHECK_URL = DEF.IOS_SMART_CHECK_URL = value;
			else if (args[i] == "--installed") UnityPlayerActivity.Installed.AddRange(value.Split(','));
			else if (args[i] == "--scene") scene = value;
		}
		Directory.CreateDirectory(Application.persistentDataPath);

		if (scene == "ads-sample") new GameObject("IgawDASampleScene").AddComponent<IgawDASampleScene>();
		else if (scene == "inventory") LoadInventory();
		else LoadGame();
	}

	static void LoadGame()
	{
		Transform root = new GameObject("UI Root").transform;
		// NGUI's root scales a 720-high layout to two world units.
		root.localScale = new Vector3(2f / 720, 2f / 720, 2f / 720);

		// What the scene keeps hidden at start, made inactive before anything looks it up.
		Hide<pop_end_android>(root, "pop_end_android");
		Hide<screen_result>(root, "screen_result");
		Hide<screen_get_coin>(root, "screen_get_coin");
		Hide<screen_gatcha_result>(root, "screen_gatcha_result");
		Hide<pop_all_iap>(root, "pop_all_iap");
		Hide<MyLoading>(root, "MyLoading");
		Hide<screen_upgrade>(root, "screen_upgrade");
		Hide<screen_select>(root, "screen_select");
		Hide<coin_ad>(root, "coin_ad");
		Hide<reward_pop>(root, "reward_pop");
		Hide<pop_setting>(root, "screen_intro/pop_setting");
		Hide<pop_melneren>(root, "screen_intro/pop_melneren");
		Hide<UITexture>(root, "MyInHouse/Banner");
		Hide<pop_shop_buy>(root, "screen_shop/pop_shop_buy");
		Hide<pop_rate>(root, "screen_result/touch/rate_pop");

		// The components that nothing else creates, in the scene's order.
		root.Find("screen_game").gameObject.AddComponent<screen_game>();
		root.Find("MyInHouse").gameObject.AddComponent<MyInHouse>();
		new GameObject("MyIgaw").AddComponent<MyIgaw>();
		new GameObject("MyUnityAds").AddComponent<MyUnityAds>();
		root.Find("screen_intro").gameObject.AddComponent<screen_intro>();
	}

	static void Hide<T>(Transform root, string path) where T : Component
	{
		GameObject go = root.Find(path).gameObject;
		go.SetActive(false);
		go.AddComponent<T>();
	}

	static void LoadInventory()
	{
		InvDatabase db = new GameObject("Database").AddComponent<InvDatabase>();
		db.items.Add(new InvBaseItem { id = 1, name = "Sword", slot = InvBaseItem.Slot.Weapon, minItemLevel = 1, maxItemLevel = 10 });
		db.items.Add(new InvBaseItem { id = 2, name = "Shield", slot = InvBaseItem.Slot.Shield, minItemLevel = 1, maxItemLevel = 10 });
		db.items.Add(new InvBaseItem { id = 3, name = "Armor", slot = InvBaseItem.Slot.Body, minItemLevel = 5, maxItemLevel = 20 });
		db.items.Add(new InvBaseItem { id = 4, name = "Boots", slot = InvBaseItem.Slot.Boots, minItemLevel = 5, maxItemLevel = 20 });

		GameObject character = new GameObject("Character");
		InvEquipment equipment = character.AddComponent<InvEquipment>();
		character.AddComponent<EquipItems>().itemIDs = new[] { 1, 3 };

		new GameObject("RandomItem").AddComponent<EquipRandomItem>().equipment = equipment;

		foreach (InvBaseItem.Slot slot in new[] { InvBaseItem.Slot.Weapon, InvBaseItem.Slot.Shield, InvBaseItem.Slot.Body, InvBaseItem.Slot.Boots })
		{
			UIEquipmentSlot ui = new GameObject("Slot_" + slot).AddComponent<UIEquipmentSlot>();
			ui.equipment = equipment;
			ui.slot = slot;
		}
	}

	/// <summary>Runs one typed command and answers it on standard output.</summary>
	public static void Command(string line)
	{
		string[] w = line.Trim().Split(' ');
		string cmd = w[0];
		if (cmd == "frames")
		{
			int n = int.Parse(w[1]);
			for (int i = 0; i < n && !Application.m_Quit; i++) Scene.Frame();
			Console.WriteLine("[start] frame " + Scene.FrameCount);
			return;
		}
		if (cmd == "key" && w.Length > 1 && w[1] == "escape") { Input.Press(KeyCode.Escape); return; }
		if (cmd == "gui") { GUI.Click(line.Trim().Substring(4)); return; }
		if (cmd == "state") { Console.WriteLine(State()); return; }
		if (cmd == "" || w.Length < 2) { Console.WriteLine("[start] ?"); return; }

		// PATH may hold spaces ("UI Root/..."): the method is the first word after a part with a '/'
		// or after the whole path that names an object.
		int end = 1;
		while (end < w.Length && Scene.Lookup(string.Join(" ", w, 1, end)) == null) end++;
		GameObject go = end < w.Length ? Scene.Lookup(string.Join(" ", w, 1, end)) : null;
		if (go == null) { Console.WriteLine("[start] no object " + string.Join(" ", w, 1, w.Length - 1)); return; }

		if (cmd == "send")
		{
			string arg = end + 2 < w.Length ? string.Join(" ", w, end + 2, w.Length - end - 2) : null;
			object value = arg;
			if (int.TryParse(arg, out int number)) value = number;
			Console.WriteLine("[start] send " + w[end + 1] + (arg == null ? "" : " " + arg) + " to " + go.name);
			go.SendMessage(w[end + 1], value);
		}
		else if (cmd == "enable") go.SetActive(true);
		else if (cmd == "disable") go.SetActive(false);
		else if (cmd == "show") Show(go.transform, "");
	}

	static string State()
	{
		var open = new List<string>();
		for (int i = 0; i < DEF.HERO_MAX; i++)
			if (DEF.GetHeroOpen(i) >= 100) open.Add(i.ToString());
		string free = DEF.gFreeGatcha > 0 ? DEF.GET_TIME_STRING(DEF.gFreeGatcha, 180, 2) : "ready";
		return "coins=" + DEF.GetCoin() + " score=" + DEF.GetScore() + " best=" + DEF.gBestScore + " level=" + DEF.GetLevel()
			+ " hero=" + DEF.GetHeroIndex() + " open=" + string.Join(",", open)
			+ " upgrades=" + DEF.GetScoreLevel() + "/" + DEF.GetCoinLevel() + "/" + DEF.GetSuperLevel()
			+ " plays=" + DEF.gPlay_Count + " sound=" + DEF.gSound_ON + " ads=" + DEF.ADMOB + " freedraw=" + free;
	}

	static void Show(Transform t, string indent)
	{
		string text = indent + t.gameObject.name + " active=" + t.gameObject.activeSelf
			+ " pos=" + t.localPosition + " scale=" + t.localScale;
		foreach (Component c in t.gameObject.m_Components)
		{
			if (c is UISprite s) text += " sprite=" + s.spriteName + " fill=" + s.fillAmount + " grey=" + s.isGrey;
			if (c is UILabel l) text += " text=\"" + l.text.Replace("\n", "\\n") + "\"";
			if (c is UIWidget u) text += " alpha=" + u.alpha + " color=" + u.color + " size=" + u.width + "x" + u.height
				+ " anchors=" + u.leftAnchor.absolute + "," + u.rightAnchor.absolute;
			if (c is MonoBehaviour && !(c is UIWidget)) text += " [" + c.GetType().Name + "]";
		}
		Console.WriteLine(text);
		foreach (Transform child in t.m_Children) Show(child, indent + "  ");
	}
}
