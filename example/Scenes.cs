// The engine's part: the game's scenes, built in code as Unity would load them from its scene files.
using System.Linq;
using StandIn;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

/// <summary>
/// Each builder makes its objects in code and then fills component fields with objects it has
/// already built. A builder must therefore create an object before wiring it, as Menu does with BGM
/// and AllSounds before SoundSystem.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Index k of this array picks the category everywhere in Wardrobe: the tab, the display and
	/// buy/select parents, the shirtshow fields filled from displays[k] and buyselects[k], and the
	/// script the switch adds (0 shirt up to 5 hairstyle). Reordering it would mismatch all of
	/// those.
	/// </summary>
	static readonly string[] categories = { "shirt", "pants", "shoes", "tatoo", "mask", "hairstyle" };

	/// <summary>
	/// Registers the scenes: splash (kept promo manager and sign-in), Menu (the main scene), test
	/// (TestScript) and rumble (RoyalRumbleManager), and the popup ad prefab.
	/// </summary>
	public static void Register()
	{
		// The scene builders are passed as delegates, so none of them runs here; PopupAd is the
		// only builder called now, while Register runs.
		Host.RegisterScene("splash", Splash);
		Host.RegisterScene("Menu", Menu);
		Host.RegisterScene("test", Test);
		Host.RegisterScene("rumble", Rumble);
		PopupAd();
	}

	/// <summary>
	/// Tag and parent are set while the object is still active, and SetActive comes last, so an
	/// inactive object is made active first and then switched off.
	/// </summary>
	static GameObject Obj(string name, GameObject parent = null, bool active = true, string tag = "Untagged")
	{
		GameObject go = new GameObject(name) { tag = tag };
		if (parent != null)
			go.transform.SetParent(parent.transform);
		go.SetActive(active);
		return go;
	}

	/// <summary>
	/// The position is assigned after parenting, so it is a world position: PopupCamera at (0, 100,
	/// -10) ends up 10 units behind PopupAd at (0, 100, 0).
	/// </summary>
	static GameObject Obj(string name, GameObject parent, Vector3 position, bool active = true, string tag = "Untagged")
	{
		GameObject go = Obj(name, parent, active, tag);
		go.transform.position = position;
		return go;
	}

	static GameObject[] Objs(string name, int count, GameObject parent = null, bool active = true)
	{
		// Names are numbered from 1, so Objs("Enemy", 3) gives Enemy1, Enemy2 and Enemy3, and a
		// count of 0 gives an empty array. ToArray builds the objects now; Select alone is lazy
		// and would build a new set on every enumeration.
		return Enumerable.Range(1, count).Select(i => Obj(name + i, parent, active)).ToArray();
	}

	/// <summary>
	/// Adds a component on every call without looking for an existing one; Anim is the helper that
	/// reuses one.
	/// </summary>
	static T With<T>(GameObject go) where T : Component { return go.AddComponent<T>(); }

	static Animator Anim(GameObject go, string state = null, float length = 1f, string endEvent = null)
	{
		// Reusing an existing Animator lets repeated calls collect several states on one object.
		// Player gets Throw at the default 1 second and Counter_1_Player to Counter_3_Player at 2
		// seconds each. A repeated state overwrites its length, and endEvent is recorded only
		// together with a state.
		Animator anim = go.GetComponent<Animator>() ?? With<Animator>(go);
		if (state != null) {
			anim.clipLengths[state] = length;
			if (endEvent != null)
				anim.stateEvents[state] = endEvent;
		}
		return anim;
	}

	/// <summary>
	/// No state name is passed, so each object gets an Animator with no states.
	/// </summary>
	static Animator[] Anims(GameObject[] gos) { return gos.Select(g => Anim(g)).ToArray(); }

	/// <summary>
	/// Center is in the object's local space. A size 2 high centered at y 1 spans the collider from
	/// the object's origin up to 2.
	/// </summary>
	static BoxCollider Box(GameObject go, Vector3 size, Vector3 center, bool trigger = false)
	{
		BoxCollider box = With<BoxCollider>(go);
		box.size = size;
		box.center = center;
		box.isTrigger = trigger;
		return box;
	}

	/// <summary>
	/// Only the name is set; the clip carries no sample data.
	/// </summary>
	static AudioClip Clip(string name) { return new AudioClip { name = name }; }

	static void Splash()
	{
		With<OBMENOAdsManager>(Obj("OBMENOAdsManager"));
		With<googlesignin>(Obj("googlesignin"));
	}

	/// <summary>
	/// The popup ad: a root renderer, an orthographic camera 10 units behind and six icons with
	/// colliders and renderers, 100 units above the ring.
	/// </summary>
	static void PopupAd()
	{
		GameObject root = Obj("PopupAd", null, new Vector3(0, 100, 0));
		OBMENOPopupAd popup = With<OBMENOPopupAd>(root);
		With<MeshRenderer>(root);
		popup.PopupCamera = With<Camera>(Obj("PopupCamera", root, new Vector3(0, 100, -10)));
		// Index i picks the layout. i % 3 gives x of -4, 4 or 0, and i < 3 puts the first three
		// icons at y 102 and the rest at 98. So LeftIcon sits at (-4, 102, 0) and MoreGames1 at
		// (0, 98, 0): two rows, 2 units above and below the root.
		GameObject[] icons = new[] { "LeftIcon", "RightIcon", "MoreGames", "LeftICon1", "RightICon1", "MoreGames1" }
			.Select((n, i) => Obj(n, root, new Vector3(i % 3 == 0 ? -4 : i % 3 == 1 ? 4 : 0, i < 3 ? 102 : 98, 0))).ToArray();
		foreach (GameObject icon in icons) {
			With<MeshRenderer>(icon);
			Box(icon, new Vector3(2, 2, 0.2f), Vector3.zero);
		}
		// These assignments follow the order of the names array; reordering one without the other
		// wires the wrong icon to a field.
		popup.LeftIcon = icons[0];
		popup.RightIcon = icons[1];
		popup.MoreGames = icons[2];
		popup.LeftICon1 = icons[3];
		popup.RightICon1 = icons[4];
		popup.MoreGames1 = icons[5];
		// Root goes to Host.Asset only after its camera, icons and popup fields are all set up.
		Host.Asset(root, "Prefabs/PopupAd");
	}

	static void Menu()
	{
		// Besides GameManage, this object carries TimerScript and GamePlayExample, and it is later
		// given to the player as TestScriptobj.
		GameObject manage = Obj("GameManage");
		GameManage gm = With<GameManage>(manage);
		With<TimerScript>(manage);
		With<GamePlayExample>(manage);
		With<AndroidAdMobBannerInterstitial>(Obj("ads"));

		gm.BGM = Obj("BGM");
		With<AudioSource>(gm.BGM);
		// With runs twice here, asking BGM for two AudioSource components.
		With<AudioSource>(gm.BGM);
		gm.mainmenusound = Clip("mainmenusound");
		gm.charactercustomsound = Clip("charactercustomsound");
		gm.Inappmenu = Clip("Inappmenu");
		gm.gameplaysound = Clip("gameplaysound");
		GameObject allSounds = Obj("AllSounds");
		With<AudioSource>(Obj("fight sounds", allSounds));
		With<AudioSource>(Obj("Bellsound", allSounds));

		// Screens.
		gm.Loading = Obj("Loading", null, false);
		// The screens created inactive above and below (Loading, StoreUI, popupstore and the match
		// screens) start hidden; MainMenu, MainMenuUI and crosspromo start shown.
		gm.MainMenu = Obj("MainMenu");
		gm.moregamesindcator = Obj("moregamesindcator", gm.MainMenu);
		// The orbit object starts at (0, 2, -8), and its pivot, MenuOrbitCenter, stays at the
		// origin because MainMenu is never moved.
		With<rotatearound>(Obj("MenuOrbit", gm.MainMenu, new Vector3(0, 2, -8))).pivot = Obj("MenuOrbitCenter", gm.MainMenu);
		gm.MainMenuCamera = Obj("MainMenuCamera");
		With<Camera>(gm.MainMenuCamera);
		gm.MainMenuUI = Obj("MainMenuUI");
		gm.mainmenuitems = Anims(Objs("MainMenuItem", 2, gm.MainMenuUI));
		gm.crosspromo = Obj("crosspromo");
		// Buttons PromoButton1 to PromoButton6 get adno 0 to 5, matching the six promo texture and
		// link statics that OBMENOReadXML fills from the XML.
		for (int i = 0; i < 6; i++) {
			GameObject button = Obj("PromoButton" + (i + 1), gm.crosspromo);
			With<Image>(button);
			With<SpriteButtonLeftPos4>(button).adno = i;
		}
		// The seventh button uses a different script, with its texture and game links fixed here
		// rather than taken from the XML.
		SpriteButtonLeftPos3 promo3 = With<SpriteButtonLeftPos3>(Obj("PromoButton7", gm.crosspromo));
		promo3.textureurl = "https://promo.example/buttons/game7.png";
		promo3.gameurl = "https://promo.example/games/sample-game-7";
		gm.VideoManager = Obj("VideoManager");
		gm.StoreUI = Obj("StoreUI", null, false);
		gm.storeitems = Anims(Objs("StoreItem", 2, gm.StoreUI));
		gm.popupstore = Obj("popupstore", null, false);
		gm.AudienceManager = Obj("AudienceManager", null, false);
		gm.HealthPopup = Obj("HealthPopup", null, false);
		Anim(gm.HealthPopup, "regainanim");
		gm.LevelComplete = Obj("LevelComplete", null, false);
		GameObject wins = Obj("Matcheswin", gm.LevelComplete);
		With<UILabel>(wins);
		With<MatcheswinScript>(wins);
		gm.LevelFailed = Obj("LevelFailed", null, false);
		gm.playerNameBoard = Obj("playerNameBoard", null, false);
		Anim(gm.playerNameBoard, "Entrance_anim");
		gm.Enemy1NameBoard = Obj("Enemy1NameBoard", null, false);
		Anim(gm.Enemy1NameBoard, "Entrance_anim");
		gm.TimerBoard = Obj("TimerBoard", null, false);
		With<UILabel>(gm.TimerBoard);
		gm.entryenemyUI = Objs("entryenemyUI", 10, null, false);

		// Settings.
		gm.Settingsmenu = Obj("Settingsmenu");
		// SoundSystem sits on its own object but points at the settings menu, its four toggles and
		// the BGM and AllSounds objects, all of which must be built before this wiring.
		SoundSystem sound = With<SoundSystem>(Obj("SoundSystem"));
		sound.Soundsystem = gm.Settingsmenu;
		sound.MusicOnslider = Obj("MusicOn", gm.Settingsmenu);
		sound.MusicOffSlider = Obj("MusicOff", gm.Settingsmenu);
		sound.SoundOnSlider = Obj("SoundOn", gm.Settingsmenu);
		sound.SoundoffSlider = Obj("SoundOff", gm.Settingsmenu);
		sound.BGM = gm.BGM;
		sound.AllSounds = allSounds;

		Wardrobe(gm);

		// Entrances: slots 0 to 9 for the opponents, 10 for the player.
		gm.wrestlingentry = Obj("wrestlingentry", null, false);
		// Eleven walkers, Walkingwrestler1 to Walkingwrestler11, each with a movementscript;
		// Walkingwrestler11 at index 10 is the player's.
		gm.Walkingwrestlers = Objs("Walkingwrestler", 11, gm.wrestlingentry, false);
		foreach (GameObject walker in gm.Walkingwrestlers)
			With<movementscript>(walker);
		gm.Wrestlingringentry = Obj("Wrestlingringentry", null, false);
		gm.ringentrywreslters = Objs("Ringentrywrestler", 11, gm.Wrestlingringentry, false);
		foreach (GameObject entrant in gm.ringentrywreslters)
			Anim(entrant, "Entry", 3f);
		gm.Matchstart = Obj("Matchstart");

		// The match: ring positions, the player, the referee, the props and the ten opponents.
		gm.playerposition = Obj("playerposition");
		// Opponents are placed here when created, 1.8 units along z from playerposition at the
		// origin.
		gm.enemyposition = Obj("enemyposition", null, new Vector3(0, 0, 1.8f));
		gm.Gamemanager = Obj("GameManager", null, false, "GameController");
		With<GameManager>(gm.Gamemanager);
		gm.cf = Obj("cf", null, false, "cf");
		// Select builds five separate TouchZone objects; the index i is unused.
		With<TouchController>(gm.cf).touchZones = Enumerable.Range(0, 5).Select(i => new TouchZone()).ToArray();
		gm.Match = Obj("Match", null, false);

		GameObject particle = Host.Asset(Obj("particle"));
		// Each weapon exists twice. The unparented chair and ladder become throwable assets, while
		// Chair and Ladder under Match stay in the ring at (1.5, 0, 0) and (-3, 0, 0). All four
		// get Prop's trigger collider and TakeAwayWeapon.
		GameObject chair = Prop("chair", "chair", null);
		GameObject ladder = Prop("ladder", "Ladder", null);
		Prop("Chair", "chair", gm.Match).transform.position = new Vector3(1.5f, 0, 0);
		Prop("Ladder", "Ladder", gm.Match).transform.position = new Vector3(-3, 0, 0);
		foreach (GameObject thrown in new[] { chair, ladder }) {
			// The throwables' collider is recentered from Prop's (0, 1, 0) to the object's origin
			// before the object goes to Host.Asset.
			thrown.GetComponent<BoxCollider>().center = Vector3.zero;
			With<Rigidbody>(thrown);
			With<throwObject>(thrown).thrust = 300;
			thrown.transform.position = Vector3.zero;
			Host.Asset(thrown);
		}
		// The flame object is tagged flame and passed through Host.Asset before FlameThrowScript
		// receives it.
		With<FlameThrowScript>(Obj("FlameThrow", gm.Match)).flame = Host.Asset(Obj("flame", null, true, "flame"));

		GameObject player = Obj("Player", gm.Match, true, "Player");
		gm.Player = player;
		Animator playerAnim = Anim(player, "Throw");
		HandleAnimations pairs = With<HandleAnimations>(player);
		// Each pair links Counter_n_Player with Counter_n_Enemy for n from 1 to 3. Only the
		// player's name becomes a state here: 2 seconds long, raising stopcurrentattacking at its
		// end.
		for (int i = 1; i <= 3; i++) {
			pairs.AnimationsList.Add(new HandleAnimations.Animations { playerAnimName = "Counter_" + i + "_Player", enemAnimName = "Counter_" + i + "_Enemy" });
			Anim(player, "Counter_" + i + "_Player", 2f, "stopcurrentattacking");
		}
		Rigidbody body = With<Rigidbody>(player);
		body.drag = 5;
		// A 1 by 2 by 1 box centered at y 1 stands on the player's origin and reaches 2 units up.
		Box(player, new Vector3(1, 2, 1), new Vector3(0, 1, 0));
		CharacterMovement fighter = With<CharacterMovement>(player);
		fighter.Health = fighter.DestinationHealth = 100;
		fighter.TeaseNames = new[] { "Tease_1", "Tease_2" };
		fighter.particle1 = particle;
		fighter.chair = chair;
		fighter.ladder = ladder;
		fighter.dummyHandchair = Obj("dummyHandchair", player);
		fighter.dummyladder = Obj("dummyladder", player);
		fighter.TestScriptobj = manage;
		fighter.punchclip = Clip("punch");
		fighter.endbell = Clip("endbell");
		fighter.deadsound = Clip("dead");
		fighter.gethitsoundclip = Clip("gethit");
		fighter.chairsoundclip = Clip("chair");
		fighter.playerhealth = With<Image>(Obj("PlayerHealth", gm.Match));

		GameObject referee = Obj("Refree", gm.Match, new Vector3(4, 0, 4));
		Anim(referee);
		With<NavMeshAgent>(referee);
		RefreeAI refereeAI = With<RefreeAI>(referee);
		// The referee starts at (4, 0, 4), and both of its targets are the player's transform.
		refereeAI.targetEnemy = refereeAI.targetDestination = player.transform;
		refereeAI.EvadeMode = true;
		fighter.Refree = referee;

		gm.Enemys = new GameObject[10];
		for (int i = 0; i < 10; i++) {
			// All ten opponents share the name Enemy and the Enemy tag. They start inactive at
			// enemyposition, are not parented to Match, and have kinematic bodies, so physics
			// forces do not move them.
			GameObject enemy = Obj("Enemy", null, gm.enemyposition.transform.position, false, "Enemy");
			Anim(enemy, "fall", 2f);
			With<NavMeshAgent>(enemy);
			With<Rigidbody>(enemy).isKinematic = true;
			Box(enemy, new Vector3(1, 2, 1), new Vector3(0, 1, 0));
			EnemyAI ai = With<EnemyAI>(enemy);
			ai.targetEnemy = ai.targetDestination = player.transform;
			// Each opponent gets its own inactive particle child, separate from the shared
			// particle asset given to the player.
			ai.particle = Obj("particle", enemy, false);
			gm.Enemys[i] = enemy;
		}

		// The camera rig follows the player; the camera sits two levels under it.
		Pivot rig = With<Pivot>(Obj("Pivot", null, new Vector3(0, 0, -6)));
		// Pivot sits at (0, 0, -6), while PivotPoint and Main Camera are both placed at the world
		// point (0, 2, -6), so the camera has no offset from PivotPoint. MainCamera is the tag
		// Unity's Camera.main looks up.
		With<Camera>(Obj("Main Camera", Obj("PivotPoint", rig.gameObject, new Vector3(0, 2, -6)), new Vector3(0, 2, -6), true, "MainCamera"));

		// The final cutscene: ThrowingScript on its second child, player and opponent slots 0 to 10.
		gm.finalcutscene = Obj("finalcutscene");
		Obj("CutsceneCamera", gm.finalcutscene);
		ThrowingScript throwing = With<ThrowingScript>(Obj("Throwing", gm.finalcutscene));
		// Eleven cutscene players and eleven opponents, each with a stateless Animator; only their
		// GameObjects are kept in the arrays.
		throwing.player = Anims(Objs("CutscenePlayer", 11, throwing.gameObject)).Select(a => a.gameObject).ToArray();
		throwing.enemy = Anims(Objs("CutsceneEnemy", 11, throwing.gameObject)).Select(a => a.gameObject).ToArray();

		// Cross-promotion, Facebook Pay and the equipment example.
		With<Facebook.Unity.Example.Pay>(Obj("Pay"));
		GameObject equip = Obj("EquipItems");
		// Three items with ids 1 to 3 and levels 1 to 10; EquipItems also lists id 99, which
		// matches none of them.
		With<InvDatabase>(equip).items = Enumerable.Range(1, 3).Select(i => new InvBaseItem { id = i, name = "item" + i, minItemLevel = 1, maxItemLevel = 10 }).ToList();
		With<EquipItems>(equip).itemIDs = new[] { 1, 2, 99 };
	}

	static GameObject Prop(string name, string tag, GameObject parent)
	{
		GameObject prop = Obj(name, parent, true, tag);
		// Every prop gets a trigger box 1.5 by 2 by 1.5 standing on its origin, so it reports
		// overlaps without blocking other colliders.
		Box(prop, new Vector3(1.5f, 2, 1.5f), new Vector3(0, 1, 0), true);
		With<TakeAwayWeapon>(prop);
		return prop;
	}

	/// <summary>
	/// The upgrades screen: six category tabs of six items, their buy/select buttons, the model with
	/// its body and head materials, the rewarded-video ad prefabs and the prices.
	/// </summary>
	static void Wardrobe(GameManage gm)
	{
		gm.upgradesUI = Obj("upgradesUI", null, false);
		gm.upgradeitems = Anims(Objs("UpgradeItem", 2, gm.upgradesUI));
		gm.upgradedisplaycamera = Obj("upgradedisplaycamera", null, false);
		With<camerLook>(gm.upgradedisplaycamera);
		// One tab, display parent and buy/select parent per category, in category order, named for
		// example shirtTab, shirtDisplay and shirtBuySelect.
		gm.customizedUI = categories.Select(c => Obj(c + "Tab", gm.upgradesUI)).ToArray();
		gm.customizedUIdisplay = categories.Select(c => Obj(c + "Display", gm.upgradedisplaycamera)).ToArray();
		gm.customizedUIbuyselect = categories.Select(c => Obj(c + "BuySelect", gm.upgradesUI)).ToArray();
		// Six prices per category. Index i lines up with item i + 1 of that tab, so shirtprice[2]
		// = 400 goes with shirt3.
		gm.shirtprice = new[] { 100, 200, 400, 800, 1200, 1600 };
		gm.jeansprice = new[] { 150, 300, 450, 700, 1000, 1500 };
		gm.shoesprice = new[] { 120, 250, 400, 650, 900, 1300 };
		gm.tatooprice = new[] { 200, 350, 500, 750, 1100, 1500 };
		gm.maskprice = new[] { 150, 300, 500, 800, 1200, 1800 };
		gm.hairstyleprice = new[] { 100, 250, 400, 600, 900, 1400 };

		GameObject model = Obj("Model");
		shirtshow show = With<shirtshow>(model);
		// The same Material instances go to shirtshow and to the body and head renderers, so a
		// change made through show.body or show.head shows on those renderers.
		show.body = new Material { name = "body" };
		show.head = new Material { name = "head" };
		With<MeshRenderer>(Obj("body", model)).sharedMaterial = show.body;
		With<MeshRenderer>(Obj("head", model)).sharedMaterial = show.head;
		// Tattoos and masks are six 256 by 256 textures each, while tops, pants, shoes and
		// hairstyles are six child objects each under the model.
		show.tatoos = Enumerable.Range(1, 6).Select(i => new Texture2D(256, 256) { name = "tatoo" + i }).ToArray();
		show.Mask = Enumerable.Range(1, 6).Select(i => new Texture2D(256, 256) { name = "mask" + i }).ToArray();
		show.shirtselect = new UISprite[0];
		show.tops = Objs("top", 6, model);
		show.pants = Objs("pant", 6, model);
		show.shoes = Objs("shoe", 6, model);
		show.hairstyle = Objs("hair", 6, model);
		// For category k, six objects such as pantsDisplay1 to pantsDisplay6 are created under
		// that category's display parent.
		GameObject[][] displays = categories.Select((c, k) => Objs(c + "Display", 6, gm.customizedUIdisplay[k])).ToArray();
		show.TopsDisplay = displays[0];
		show.pantsDisplay = displays[1];
		show.shoesDisplay = displays[2];
		show.tatoosDisplay = displays[3];
		show.MaskDisplay = displays[4];
		show.hairstyleDisplay = displays[5];

		GameObject[][] buyselects = new GameObject[6][];
		for (int k = 0; k < 6; k++) {
			buyselects[k] = new GameObject[6];
			for (int i = 0; i < 6; i++) {
				// Each item, for example pants2 under pantsTab, gets a pants2BuySelect object with
				// buy and select children; select holds selectsprite and selectedsprite.
				GameObject item = Obj(categories[k] + (i + 1), gm.customizedUI[k]);
				GameObject buyselect = Obj(categories[k] + (i + 1) + "BuySelect", gm.customizedUIbuyselect[k]);
				GameObject buy = Obj("buy", buyselect), select = Obj("select", buyselect);
				GameObject selectsprite = Obj("selectsprite", select), selectedsprite = Obj("selectedsprite", select);
				buyselects[k][i] = buyselect;
				// Shirts use shirtScript and set its own fields, then skip the shared WardrobeItem
				// wiring below.
				if (k == 0) {
					shirtScript shirt = With<shirtScript>(item);
					shirt.shirtno = i;
					shirt.buy = buy; shirt.select = select; shirt.selectsprite = selectsprite; shirt.selectedsprite = selectedsprite; shirt.buyselect = buyselect;
					continue;
				}
				switch (k) {
				case 1: With<PantScript>(item).pantno = i; break;
				case 2: With<ShoesScript>(item).shoesno = i; break;
				case 3: With<TatooScript>(item).tatoono = i; break;
				case 4: With<MaskScript>(item).maskno = i; break;
				// default covers k = 5, hairstyle.
				default: With<hairstyleScript>(item).hairstyleno = i; break;
				}
				// GetComponent must find the script just added, so PantScript, ShoesScript,
				// TatooScript, MaskScript and hairstyleScript have to be WardrobeItem components;
				// otherwise ware is null here.
				WardrobeItem ware = item.GetComponent<WardrobeItem>();
				ware.buy = buy; ware.select = select; ware.selectsprite = selectsprite; ware.selectedsprite = selectedsprite; ware.buyselect = buyselect;
			}
		}
		show.shirtbuyselect = buyselects[0];
		show.pantbuyselect = buyselects[1];
		show.shoesbuyselect = buyselects[2];
		show.tatoobuyselect = buyselects[3];
		show.maskbuyselect = buyselects[4];
		show.hairstylebuyselect = buyselects[5];

		AdsDisplay ads = With<AdsDisplay>(Obj("AdsDisplay"));
		// Each ad object is passed through Host.Asset, the returned object is stored, and it then
		// gets its own rewarded-video script.
		ads.adforshirt = Host.Asset(Obj("adforshirt"));
		With<rewardedvideoads>(ads.adforshirt);
		ads.adfortatoo = Host.Asset(Obj("adfortatoo"));
		With<rewardedvideoads1>(ads.adfortatoo);
		ads.adformask = Host.Asset(Obj("adformask"));
		With<rewardedvideoads2>(ads.adformask);
		ads.adforhairstyle = Host.Asset(Obj("adforhairstyle"));
		With<rewardedvideoads3>(ads.adforhairstyle);
		ads.reward2videos = Host.Asset(Obj("reward2videos"));
		With<rewarded2videoads>(ads.reward2videos);
	}

	/// <summary>
	/// TestScript's scene: its entry chain, ten opponents with ten looks each (the groups), and the
	/// cutscene.
	/// </summary>
	static void Test()
	{
		TestScript test = With<TestScript>(Obj("TestScript"));
		test.wrestlingentry = Obj("wrestlingentry", null, false);
		test.Wrestlingringentry = Obj("Wrestlingringentry", null, false);
		test.Matchstart = Obj("Matchstart");
		test.Gamemanager = Obj("Gamemanager", null, false);
		test.Player = Obj("Player", null, false);
		test.finalcutscene = Obj("finalcutscene", null, false);
		test.WalkingCamera = new GameObject[0];
		// This scene has only ten walkers and ten ring entrants, with no player slot, and
		// WalkingCamera is empty.
		test.Walkingwrestlers = Objs("Walkingwrestler", 10, test.wrestlingentry, false);
		foreach (GameObject walker in test.Walkingwrestlers)
			With<movementscript>(walker);
		test.ringentrywreslters = Anims(Objs("Ringentrywrestler", 10, test.Wrestlingringentry, false)).Select(a => a.gameObject).ToArray();
		test.Enemys = Objs("Enemy", 10, null, false);
		test.Playergroup = Objs("PlayerLook", 10, test.Player, false);
		// Opponent k, counted from 0, gets ten inactive looks as its children; for k = 2 these are
		// Enemy3Look1 to Enemy3Look10 under Enemy3. groups[k] then fills the matching EnemyNgroup
		// field.
		GameObject[][] groups = test.Enemys.Select((e, k) => Objs("Enemy" + (k + 1) + "Look", 10, e, false)).ToArray();
		test.Enemy1group = groups[0];
		test.Enemy2group = groups[1];
		test.Enemy3group = groups[2];
		test.Enemy4group = groups[3];
		test.Enemy5group = groups[4];
		test.Enemy6group = groups[5];
		test.Enemy7group = groups[6];
		test.Enemy8group = groups[7];
		test.Enemy9group = groups[8];
		test.Enemy10group = groups[9];
	}

	static void Rumble()
	{
		// Five inactive opponents, Enemy1 to Enemy5, with no components of their own.
		With<RoyalRumbleManager>(Obj("RoyalRumbleManager")).enemies = Objs("Enemy", 5, null, false);
	}
}
