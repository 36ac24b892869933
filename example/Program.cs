/*
 * Runs the game as a console program: it registers the scene builders, loads Loading, then reads
 * standard input one line at a time. Each line is split on spaces, and blank lines and lines
 * starting with "#" are skipped. The rest go to Run. Run either drives Engine (frames, keys,
 * clicks, GUI input) or sends Unity messages to objects looked up by name. Print dumps the
 * widgets, the board grid and the drawn GUI. A failing line is reported and the loop goes on; quit
 * or the end of input ends it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Does the engine host's part: builds the scenes (Scenes), runs the frame loop and reads commands from
/// standard input, one a line; "help" lists them. The screen is printed as text.
/// </summary>
public static class Program
{
	const string Help = @"commands:
  load <scene> [editor] [<level>]   Loading, MainMenu, SelectLevel, PlayGame (editor: the level editor;
                               level: the level to play, else the one the level select chose)
  boosters <Booster>...        the boosters a pre-level screen would pick (ItemFive, ItemFourX, ItemFish)
  frames <n> | seconds <s>     run the frame loop (a frame is 0.02 s of game time)
  key <KeyCode>                hold a key for one frame (Escape, K, P, S)
  click                        the left mouse button, for one frame
  press <object>               NGUI's press on an object (items are Item<row>-<col>, cells Square<row>-<col>)
  message <object> <method> [<button>]   a button message, with the button object as its argument
  trigger <object> <collider>  the collider enters the object's trigger
  leave <object> <collider>    the collider leaves it
  gui click <x> <y> | gui type <x> <y> <text>   the immediate-mode GUI, for one frame
  notify <text>                a push notification arrives
  print                        the screen as text
  quit";

	public static void Main()
	{
		// A fixed seed gives the same random draws, such as the fish's target, for the same
		// command input.
		UnityEngine.Random.seed = 1;
		// Must run before any Load, because Load and the "load" command look scenes up in
		// Engine.scenes.
		Scenes.Register();
		Engine.Load("Loading");
		Console.WriteLine("Loading scene; type help for the commands.");
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0 || words[0].StartsWith("#"))
				continue;
			try
			{
				// Run returns false only for quit.
				if (!Run(words))
					return;
			}
			catch (IndexOutOfRangeException)
			{
				// Reached when a command reads a word that is not there, e.g. "frames" alone
				// indexing w[1].
				Console.WriteLine("missing argument: " + line + " (help lists the commands)");
			}
			catch (Exception e)
			{
				// Shows the inner exception's message when there is one, so the cause of a wrapped
				// error is printed.
				Console.WriteLine("error: " + (e.InnerException ?? e).Message);
			}
		}
	}

	static bool Run(string[] w)
	{
		// Only "gui" takes its second word into the key, so "gui click 10 20" matches "gui click".
		// A bare "gui" stays "gui" and falls to default.
		switch (w[0] + (w.Length > 1 && w[0] == "gui" ? " " + w[1] : ""))
		{
			case "load":
				// Any word equal to "editor" sets the flag, and a load without it clears the flag
				// again.
				Scenes.editor = w.Contains("editor");
				int level;
				// The level is taken from the last word only. "load PlayGame editor 3" sets 3,
				// while "load PlayGame" fails the parse and keeps the current level.
				if (int.TryParse(w.Last(), out level))
					GamePlay.currentLevel = level;
				if (Engine.scenes.ContainsKey(w[1]))
					Engine.Load(w[1]);
				else
					Console.WriteLine("no scene " + w[1]);
				break;
			case "boosters":
				foreach (string name in w.Skip(1))
					Config.BoosterSelectLevel.Add((Booster)Enum.Parse(typeof(Booster), name));
				break;
			case "frames":
				// The count is parsed once, so zero or a negative number runs no frames.
				for (int i = int.Parse(w[1]); i > 0; i--)
					Engine.Frame();
				break;
			case "seconds":
				Engine.RunSeconds(float.Parse(w[1]));
				break;
			case "key":
				KeyCode key;
				if (!Enum.TryParse(w[1], out key))
				{
					Console.WriteLine("no key " + w[1]);
					break;
				}
				// The key is queued and then one frame is run, so scripts reading input in that
				// frame see it.
				Engine.PressKey(key);
				Engine.Frame();
				break;
			case "click":
				Engine.Click();
				Engine.Frame();
				break;
			case "press":
				// No frame runs here. On an item this reaches ItemObject.OnPress and then
				// GamePlay.PressItem, and the coroutines it starts advance only on later frames or
				// seconds.
				Find(w[1]).SendMessage("OnPress", true);
				break;
			case "message":
				// The optional third word names an object that is passed as the argument. For
				// example, "message ControllerUI levelButtonHandler Level3" parses level 3 from
				// the button's name.
				Find(w[1]).SendMessage(w[2], w.Length > 3 ? Find(w[3]) : null);
				break;
			case "trigger":
			case "leave":
				// The second word names an object, and its Collider component is what the first
				// object's trigger receives.
				Find(w[1]).SendMessage(w[0] == "trigger" ? "OnTriggerEnter" : "OnTriggerExit", Find(w[2]).GetComponent<Collider>());
				break;
			case "gui click":
				GUI.QueueClick(float.Parse(w[2]), float.Parse(w[3]));
				Engine.Frame();
				break;
			case "gui type":
				// The text is every word from the fifth on, joined by single spaces, so runs of
				// spaces collapse to one.
				GUI.QueueText(float.Parse(w[2]), float.Parse(w[3]), string.Join(" ", w.Skip(4)));
				Engine.Frame();
				break;
			case "notify":
				GameThrive.Receive(string.Join(" ", w.Skip(1)));
				break;
			case "print":
				Print();
				break;
			case "help":
				Console.WriteLine(Help);
				break;
			case "quit":
				return false;
			default:
				Console.WriteLine("unknown command: " + string.Join(" ", w) + " (help lists them)");
				break;
		}
		return true;
	}

	/// <summary>
	/// GameObject.Find returns only active objects. A miss throws, and Main prints it as an error
	/// line.
	/// </summary>
	static GameObject Find(string name)
	{
		GameObject go = GameObject.Find(name);
		if (go == null)
			throw new ArgumentException("no active object " + name);
		return go;
	}

	/// <summary>The widgets of every active object, the board as a grid, then what the GUI drew.</summary>
	public static void Print()
	{
		// Header line with the scene name and the game time to two decimals.
		Console.WriteLine("== " + Application.loadedLevelName + " at " + Time.time.ToString("0.00") + " s");
		foreach (Transform t in UnityEngine.Object.FindObjectsOfType<Transform>())
		{
			// A board container prints as a grid in place of its item and square children.
			if (t.name == "MapItem" || t.name == "MapEdit")
			{
				PrintBoard(t.name == "MapItem" ? Map.Instance.squares : MapEditor.Instance.squares);
				continue;
			}
			// Descendants of a grid or board are skipped, since they appear inside their grid's
			// line or the board print.
			if (UnderGridOrBoard(t.parent))
				continue;
			string line = Describe(t);
			// Each child of a grid is added as name{...}, listing the descriptions of that child's
			// own children and dropping empty ones.
			if (t.GetComponent<UIGrid>() != null)
				foreach (Transform button in t)
					line += " " + button.name + "{" + string.Join(" ", button.Cast<Transform>().Select(Describe).Where(d => d != "")) + "}";
			// Objects with none of the described components print nothing.
			if (line != "")
				Console.WriteLine(t.name + ":" + line);
		}
		foreach (string control in GUI.drawn)
			Console.WriteLine("gui " + control);
	}

	static bool UnderGridOrBoard(Transform t)
	{
		// Walks up from t through every ancestor; it is true if any of them is a UIGrid or a board
		// container. A null t (the root) ends the walk with false.
		return t != null && (t.GetComponent<UIGrid>() != null || t.name == "MapItem" || t.name == "MapEdit" || UnderGridOrBoard(t.parent));
	}

	/// <summary>
	/// Builds space-led fragments, one for each component present. The result is "" when there is
	/// none, which is what Print tests for.
	/// </summary>
	static string Describe(Transform t)
	{
		string s = "";
		if (t.GetComponent<UILabel>() != null)
			s += " \"" + t.GetComponent<UILabel>().text + "\"";
		if (t.GetComponent<UISprite>() != null)
			s += " [" + t.GetComponent<UISprite>().spriteName + "]" + (t.GetComponent<UISprite>().height > 0 ? " height " + t.GetComponent<UISprite>().height : "");
		if (t.GetComponent<UITexture>() != null && t.GetComponent<UITexture>().mainTexture != null)
			s += " <" + t.GetComponent<UITexture>().mainTexture.name + ">";
		if (t.GetComponent<Animator>() != null && t.GetComponent<Animator>().state != "")
			s += " animation " + t.GetComponent<Animator>().state;
		if (t.GetComponent<AudioSource>() != null)
			s += t.GetComponent<AudioSource>().isPlaying ? " playing" : " silent";
		return s;
	}

	/// <summary>
	/// Indexed by (int)SquareType, so its order must follow that enum. Each code is two characters
	/// wide so that the columns line up.
	/// </summary>
	static readonly string[] SquareCodes = { "  ", "..", "__", "##", "TT", "LL", "vv", "c1", "c2" };

	/// <summary>Row 10 at the top. A cell shows its item (colour or fruit letter, then . plain, | or -
	/// a four, x, 5 or f), else its type, then L for a lock or the jelly level.</summary>
	static void PrintBoard(List<Square> squares)
	{
		// An empty list, e.g. before LoadMap has filled it, prints nothing.
		if (squares.Count == 0)
			return;
		// Rows count down, so row 0 prints at the bottom.
		for (int row = Map.maxRow - 1; row >= 0; row--)
		{
			string line = row.ToString().PadLeft(2) + " ";
			for (int col = 0; col < Map.maxCol; col++)
			{
				// Squares are stored row-major. With maxCol 9, row 2 col 3 is index 2*9+3 = 21.
				Square s = squares[row * Map.maxCol + col];
				string code = SquareCodes[(int)s.type];
				if (s.item != null)
					code = ItemCode(s.item.type, s.item.typeCombo);
				else if (s.isItemDefault)
					code = ItemCode(s.ItemDefault, s.ItemComboDefault);
				// Every cell is three characters: the two-character code plus L for buckle, else
				// the jelly number when above No, else a space.
				line += code + (s.type == SquareType.buckle ? "L" : s.jellyType > SquareJellyType.No ? ((int)s.jellyType).ToString() : " ");
			}
			Console.WriteLine(line);
		}
		// Column numbers are padded to three characters to sit under the cells.
		Console.WriteLine("   " + string.Concat(Enumerable.Range(0, Map.maxCol).Select(c => c.ToString().PadRight(3))));
	}

	static string ItemCode(ItemType type, ComboType combo)
	{
		string name = type.ToString();
		// A fruit drops the "fruit" prefix and other types keep their first letter. The combo
		// number then indexes ".|-x5f", so red four_horizontal gives "r-" and fruit1 normal gives
		// "1.".
		return (name.StartsWith("fruit") ? name.Substring(5) : name.Substring(0, 1)) + ".|-x5f"[(int)combo];
	}
}
