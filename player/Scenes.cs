// The scene and prefab builders: each layout is a tree in a small text notation, one node a line,
// indentation = depth: `Name : Comp1, Comp2 "text" [sprite] field=value`. "text" adds a Text, [sprite] an Image
// ([] without sprite), field=value sets a public field/property of a component on the node once the tree is
// built (@Path = a node of this tree or its component, a,b = array, names of sprites/clips = placeholders, the name
// of another layout here = a prefab asset built from it, @Path.Method = a button's inspector call,
// a;b = the fields of a [Serializable] object, 1+2 = an array in it).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using StandIn;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	/// <summary>
	/// LoadMain builds each of these lines as a scene root of its own, before Main.
	/// </summary>
	const string Singletons = @"
OnlineManager : OnlineManager
AccountManager : AccountManager
FacebookManager : FacebookManager";

	/// <summary>
	/// Build puts these lines in place of every ALERT line, at the ALERT's indentation, so they
	/// become children of the ALERT's parent.
	/// </summary>
	const string Alert = @"
TitleLabel """"
TextLabel """"
CancelButton ""Cancel""";

	const string Main = @"
Main : Canvas, Main worldCamera=@Camera
  Camera : Camera
  ScaleContainer sizeDelta=1280,720
  Common
    Alert
      Alert1Button []
        ALERT
      Alert2Button []
        ALERT
        OkButton """"
      Alert3Button []
        ALERT
        OkButton """"
        OkButton2 """"
    LoadingScreen []
      LoadingLabel """"
    ResourceLoader
    ScreenLock []
    Shop
      HintShop []
        TitleLabel """"
        CurrencyLabel """"
        Products
          hints_pack_0
            BuyBtn """"
          hints_pack_8
            BuyBtn """"
          hints_pack_18
            BuyBtn """"
          hints_pack_30
            BuyBtn """"
          hints_pack_unlim
            BuyBtn """"
        Advert
          Enabled
            AdvButton """"
          Disabled
            TextLabel """"
            TimerLabel """"
        CloseButton ""Close""
    Advertisement : AdvertisementUI
  AudioManager
  AdButton """"";

	/// <summary>
	/// One field=value token that both LanguageStateBtn nodes share.
	/// </summary>
	const string Languages = "spriteArray=ENGLISH,RUSSIAN,SPANISH,JAPAN,POLISH,FRENCH,GERMAN,KOREAN,PORTUGUESE";

	const string UserInterface = @"
UserInterface
  EnterGamePanel : EnterGamePanelUI rateUsLabel=@RateUsLabel followUsLabel=@FollowUsLabel
    PlayButton """"
    MusicToggle
    SfxToggle
    LanguageStateBtn : SpriteHolder [] " + Languages + @"
    QuitBtn """"
    RateUsLabel """"
    RateButton
    FollowUsLabel """"
    VkButton
    FacebookButton
  LevelsPanel
    Level_1 """"
    Level_2 """"
    Level_3 """"
    Level_4 """"
    Level_5 """"
    Level_6 """"
    Level_7 """"
    Level_8 """"
    CloseButton ""Back""";

	const string Game = @"
Game
  GuiControls
    LeftButton
    RightButton
    BackButton
    InteractiveLabel """"
  InventaryPanel : InventaryPanelUI [] infoPupupUI=@ItemInfoPanel
    InfoButton
    ItemPanel
      ItemsGrid
  TopMenu
    SettingsButton
    HintButton
      HintTween : UIColorTween []
        HintsCount """"
    HintsAlert []
      ALERT
  SettingsPanel []
    ContinueButton """"
    MusicToggle
    SfxToggle
    LanguageStateBtn : SpriteHolder [] " + Languages + @"
    QuitBtn """"
    AdButton """"
    RestoreButton """"
  Tutorial
    HelpComponent []
  FadeScreen []
  Hint : HintUI hintLoader=@HintLoader
    HintLoader : HintLoader
    LoadinScreen []
      LoadingLabel """"
      CancelButton """"
    HintPopup []
      TitleLabel """"
      PriceLabel """"
      CurrencyLabel """"
      TextLabel """"
      ShowButton """"
      CloseButton ""Close""
  ItemInfoPanel : InfoPopupUI []
    Item
      ItemImage []
    InfoItem
      ItemImage []
      PromoLabel """"
    NameLabel """"
  GameCompletePanel : GameCompletePanelUI [] interstitialPanelUI=@InterstitialPanel levelCompleteScreens=level_1,level_2,level_3,level_4,level_5,level_6,level_7,level_8
    TitleLabel """"
    TextLabel """"
    LevelImage []
    StarsPanel
      Star_1 [star]
      Star_2 [star]
      Star_3 [star]
      Star_4 [star]
      Star_5 [star]
    VkButton """"
    FbButton """"
    ShareButton : Button, SocialNetworkManager [] buttonShare=@ShareButton onClick=@ShareButton.share
    CloseButton """"
  InterstitialPanel : InterstitialPanelUI [] recommendLabel=@RecommendLabel downloadLabel=@DownloadLabel textLabel=@InterstitialPanel/TextLabel downloadButton=@DownloadButton contentImage=@ContentImage androidLogo=@AndroidLogo appleLogo=@AppleLogo
    RecommendLabel : LabelUI """"
    ContentImage [recommended_game]
    TextLabel : LabelUI """"
    DownloadButton : ButtonUI
      DownloadLabel : LabelUI """"
    AndroidLogo [android]
    AppleLogo [apple]
    CloseButton ""Close""";

	const string ItemToggle = @"
ItemToggle []
  ItemImage []";

	// Pieces of the levels' layouts that several windows share: a level's sounds (level 2 has its own), a code
	// window's four number buttons (the window sets their values), a keyboard window's keys and display, and the
	// drag area over four rings 100 px apart (a grip on each ring).
	const string Sounds = "Sounds : AudioHolder";

	const string Code4 = @"
    Buttons
      Button_1 """"
      Button_2 """"
      Button_3 """"
      Button_4 """"
    CloseButton ""Close""";

	const string Keyboard = @"
    Display
      InputLabel """"
      CorrectBg []
      InCorrectBg []
    NumberButtons
      Key_0 ""0""
      Key_1 ""1""
      Key_2 ""2""
      Key_3 ""3""
      Key_4 ""4""
      Key_5 ""5""
      Key_6 ""6""
      Key_7 ""7""
      Key_8 ""8""
      Key_9 ""9""
    ClearButton ""Clear""
    EnterButton ""Enter""";

	/// <summary>
	/// Level 1's rings are 200 to 500 wide round a 100 wide centre, so their edges lie at radii 50,
	/// 100, 150, 200 and 250. Each grip sits midway in one ring's band: Grip_1 at 75 lies between
	/// 50 and 100.
	/// </summary>
	const string RingGrips = @"
    DragArea [] sizeDelta=500,500
      Grip_1 anchoredPosition=75,0
      Grip_2 anchoredPosition=125,0
      Grip_3 anchoredPosition=175,0
      Grip_4 anchoredPosition=225,0";

	// The lines repeated n times, # = 1..n.
	static string Rows(string lines, int n)
	{
		// Every # in the lines is replaced, values included: Rows with sizeDelta=#00 and n = 4
		// gives 100, 200, 300 and 400.
		string text = "";
		for (int i = 1; i <= n; i++)
			text += lines.Replace("#", i.ToString());
		return text;
	}

	/// <summary>
	/// Row n-1 holds level n's view, tasks and sounds layouts.
	/// </summary>
	static readonly string[][] Levels = {
		new[] { Level1View, Level1Tasks, Sounds }, new[] { Level2View, Level2Tasks, Level2Sounds },
		new[] { Level3View, Level3Tasks, Sounds }, new[] { Level4View, Level4Tasks, Sounds },
		new[] { Level5View, Level5Tasks, Sounds }, new[] { Level6View, Level6Tasks, Sounds },
		new[] { Level7View, Level7Tasks, Sounds }, new[] { Level8View, Level8Tasks, Sounds } };

	public static void Register()
	{
		// Each builder runs only when its prefab is loaded.
		Host.RegisterPrefab("Prefabs/UserInterface", () => Build(UserInterface));
		Host.RegisterPrefab("Prefabs/Game", () => Build(Game));
		Host.RegisterPrefab("Prefabs/ItemToggle", () => Build(ItemToggle));
		for (int n = 1; n <= Levels.Length; n++)
		{
			// The lambdas run later, after the loop ends. A fresh local for each pass keeps every
			// level's own row, whereas capturing n would give every lambda n's final value.
			string[] level = Levels[n - 1];
			Host.RegisterPrefab("Prefabs/Level_" + n + "/GameView", () => Build(level[0]));
			Host.RegisterPrefab("Prefabs/Level_" + n + "/QuestTasks", () => Build(level[1]));
			Host.RegisterPrefab("Prefabs/Level_" + n + "/Sounds", () => Build(level[2]));
			// Each asset is built from its name alone: Key becomes "Key [Key]", a node with an
			// Image showing the sprite of the same name.
			foreach (string art in new[] { "/Screens", "/Items", "/InfoItems" })
				Host.RegisterPrefabs("Prefabs/Level_" + n + art, name => Build(name + " [" + name + "]"));
		}
	}

	public static GameObject LoadMain()
	{
		foreach (string line in Singletons.Trim().Split('\n'))
			Host.LoadScene(() => Build(line));
		return Host.LoadScene(() => Build(Main));
	}

	/// <summary>
	/// Filled on first use, with component types keyed by short name.
	/// </summary>
	static Dictionary<string, Type> types;

	static Type TypeOf(string name)
	{
		if (types == null)
		{
			types = new Dictionary<string, Type>();
			// Game types are added first and UnityEngine types second, so when two types share a
			// name the later one replaces the earlier.
			foreach (Type t in typeof(global::Main).Assembly.GetTypes().Concat(typeof(GameObject).Assembly.GetTypes()))
				if (typeof(Component).IsAssignableFrom(t))
					types[t.Name] = t;
		}
		// A name that is not a component type throws KeyNotFoundException.
		return types[name];
	}

	public static GameObject Build(string text)
	{
		// Text with no lines returns null.
		GameObject root = null;
		// The open ancestors of the current line, each stored with its indentation.
		var stack = new List<(int depth, GameObject go)>();
		// Field values wait until the whole tree exists, so an @ reference can point to a node
		// that comes later in the text.
		var sets = new List<(GameObject go, string key, string value)>();
		// Multiline mode lets the ^ anchor match at every line start, so each ALERT is replaced
		// with the Alert lines prefixed by that ALERT's own leading spaces.
		text = Regex.Replace(text, @"^( *)ALERT", m => m.Groups[1].Value + Alert.Trim().Replace("\n", "\n" + m.Groups[1].Value), RegexOptions.Multiline);
		foreach (string line in text.Split('\n'))
		{
			if (line.Trim().Length == 0)
				continue;
			// Depth is the count of leading whitespace characters, so only relative indentation
			// matters.
			int depth = line.Length - line.TrimStart().Length;
			// Tokens are "text", [sprite], key=value (the value runs to the next space, so commas
			// stay in it), or a bare word ending at a space, comma or colon. "Main : Canvas, Main
			// worldCamera=@Camera" gives Main, Canvas, Main and worldCamera=@Camera, and the lone
			// colon matches nothing.
			var tokens = Regex.Matches(line, @"""[^""]*""|\[[^\]]*\]|\w+=\S+|[^\s,:]+").Select(m => m.Value).ToList();
			var go = new GameObject(tokens[0]);
			// Popping every entry at the same or a deeper depth leaves the nearest shallower line
			// on top, which becomes the parent.
			while (stack.Count > 0 && stack[stack.Count - 1].depth >= depth)
				stack.RemoveAt(stack.Count - 1);
			if (stack.Count > 0)
				go.transform.SetParent(stack[stack.Count - 1].go.transform, false);
			else
				root = go;
			stack.Add((depth, go));
			foreach (string token in tokens.Skip(1))
			{
				if (token[0] == '"')
					go.AddComponent<Text>().text = token.Trim('"');
				else if (token[0] == '[')
					go.AddComponent<Image>().sprite = token.Length > 2 ? Resources.Load<Sprite>(token.Substring(1, token.Length - 2)) : null;
				else if (token.Contains('='))
					sets.Add((go, token.Substring(0, token.IndexOf('=')), token.Substring(token.IndexOf('=') + 1)));
				else
					typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(TypeOf(token)).Invoke(go, null);
			}
		}
		// Values are set in the order they appear in the text.
		foreach (var s in sets)
			Set(s.go, s.key, s.value, root.transform);
		return root;
	}

	/// <summary>
	/// Sets the first matching member on the first component that has it, with components taken in
	/// GetComponents order and a field winning over a property on the same component. Throws if no
	/// component has either.
	/// </summary>
	static void Set(GameObject go, string key, string value, Transform root)
	{
		foreach (Component c in go.GetComponents<Component>())
		{
			var field = c.GetType().GetField(key);
			var prop = c.GetType().GetProperty(key);
			// A derived property that overrides only the getter cannot be written; the base
			// declaration found through the getter's base definition may carry the setter.
			if (prop != null && !prop.CanWrite)
				prop = prop.GetMethod.GetBaseDefinition().DeclaringType.GetProperty(key);
			if (field != null)
			{
				field.SetValue(c, Value(field.FieldType, value, root));
				return;
			}
			if (prop != null && prop.CanWrite)
			{
				prop.SetValue(c, Value(prop.PropertyType, value, root));
				return;
			}
		}
		throw new ArgumentException("No field " + key + " on " + go.name);
	}

	static object Value(Type type, string v, Transform root)
	{
		// Arrays come first, so "a,b" is split before any other rule sees it, and each item goes
		// through Value again.
		if (type.IsArray)
		{
			Type elementType = type.GetElementType();
			// Empty items are dropped: "a,,b" gives 2 elements and an empty value gives an empty
			// array.
			var items = v.Split(',', StringSplitOptions.RemoveEmptyEntries);
			var array = Array.CreateInstance(elementType, items.Length);
			for (int i = 0; i < items.Length; i++)
				array.SetValue(Value(elementType, items[i], root), i);
			return array;
		}
		if (typeof(UnityEngine.Events.UnityEventBase).IsAssignableFrom(type))
		{
			// "@ShareButton.share" splits at the last dot: method share, target @ShareButton,
			// resolved to the GameObject. The call goes to the first component that has a public
			// share method, and First throws if none has it.
			var call = new UnityEngine.Events.PersistentCall { method = v.Substring(v.LastIndexOf('.') + 1) };
			var target = (GameObject)Value(typeof(GameObject), v.Substring(0, v.LastIndexOf('.')), root);
			call.target = target.GetComponents<Component>().First(c => c.GetType().GetMethod(call.method) != null);
			var unityEvent = (UnityEngine.Events.UnityEventBase)Activator.CreateInstance(type);
			unityEvent.persistentCalls.Add(call);
			return unityEvent;
		}
		// Matches only plain classes with [Serializable]: not from the core library and not Unity
		// objects.
		if (type.IsClass && type.Assembly != typeof(object).Assembly && type.IsDefined(typeof(SerializableAttribute), false) && !typeof(UnityEngine.Object).IsAssignableFrom(type))
		{
			// a;b;c = a [Serializable] object's fields in their order, 1+2 = an array inside it
			object o = Activator.CreateInstance(type);
			string[] parts = v.Split(';');
			for (int i = 0; i < parts.Length; i++)
				type.GetFields()[i].SetValue(o, Value(type.GetFields()[i].FieldType, parts[i].Replace('+', ','), root));
			return o;
		}
		// Each segment separated by / is searched depth-first below the node the previous segment
		// found. A GameObject target takes the node; any other type takes the node's first
		// component of that type.
		if (v.StartsWith("@"))
		{
			Transform node = root;
			foreach (string name in v.Substring(1).Split('/'))
				node = Node(node, name);
			return type == typeof(GameObject) ? node.gameObject : node.GetComponents<Component>().First(type.IsInstanceOfType);
		}
		// A component value without @ names a static field of Scenes that holds a layout, such as
		// the consts above. GetField does not find the level layouts, which are properties.
		if (typeof(Component).IsAssignableFrom(type))
		{
			var layout = (string)typeof(Scenes).GetField(v, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null);
			return Host.BuildAsset(() => Build(layout)).GetComponents<Component>().First(type.IsInstanceOfType);
		}
		if (type == typeof(Vector2) || type == typeof(Vector3))
		{
			// "200,200" gives a Vector2; a Vector3 needs three numbers.
			var xy = v.Split(',').Select(s => float.Parse(s, CultureInfo.InvariantCulture)).ToArray();
			return type == typeof(Vector2) ? new Vector2(xy[0], xy[1]) : new Vector3(xy[0], xy[1], xy[2]);
		}
		if (type == typeof(Sprite))
			return Resources.Load<Sprite>(v);
		if (type == typeof(AudioClip))
			return Resources.Load<AudioClip>(v);
		if (type.IsEnum)
			return Enum.Parse(type, v);
		// Everything else, such as false or 90, goes through Convert.ChangeType with invariant
		// culture.
		return Convert.ChangeType(v, type, CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// Pre-order search that checks t itself first, so a segment equal to the current node's name
	/// returns that node; null if no node has the name.
	/// </summary>
	static Transform Node(Transform t, string name)
	{
		if (t.name == name)
			return t;
		for (int i = 0; i < t.childCount; i++)
		{
			Transform found = Node(t.GetChild(i), name);
			if (found != null)
				return found;
		}
		return null;
	}
}
