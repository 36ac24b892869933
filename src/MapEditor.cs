/*
 * Runs an in-game level editor: an 11 by 11 grid of Square objects parented under the scene object
 * named MapEdit, plus an immediate-mode GUI panel that edits the LevelDataTemp record held in
 * dataMap. OnGUI draws the panel chosen by guiShow on every GUI event, and its palette buttons
 * store the current square, jelly, item and combo picks. ClickOnSquare applies whichever tool flag
 * is on to a given square and keeps dataMap's default-item and tutorial lists in step with it.
 * GenSquares, LoadSquare and LoadMap rebuild the squares list in row-major order, and SaveMap
 * relies on that order when it copies each square's save code into dataMap.map before calling
 * save. LoadMap pulls a level from LevelData by dataMap.Level and must rebuild the squares before
 * LoadSquareDefault can find them.
 */
using System.Collections.Generic;
using UnityEngine;

public class MapEditor : MonoBehaviour {
	
	/// <summary>
	/// Palette sources for OnGUI: each SmartTexture supplies an id, which is cast to the matching
	/// enum when clicked, and either a text label (game modes) or a texture (all other palettes).
	/// </summary>
	public SmartTexture[] TextureGameMode;
	public SmartTexture[] TextureSquare;
	public SmartTexture[] TextureSquareJelly;
	public SmartTexture[] TextureSquareItem;
	public SmartTexture[] TextureItemChoose;
	public SmartTexture[] TextureItemChooseCombo;
	public SmartTexture[] TextureBoosterSelectLevel;
	public SmartTexture[] TextureBoosterPlay;
	
	/// <summary>
	/// Selects which panel OnGUI draws; Null draws nothing, and the S key switches only between
	/// Null and normal.
	/// </summary>
	public enum GUIShow
	{
		normal,
		addItemChoose,
		addBooster,
		addSquareTutorial,
		Null
	}
	/// <summary>
	/// Set in Awake to the most recently awoken editor.
	/// </summary>
	public static MapEditor Instance;
    /// <summary>
    /// Read only in Awake, and only when running inside the Unity editor on macOS or Windows.
    /// </summary>
    public bool isEnabled;
	/// <summary>
	/// Grid size used for every rebuild and for row-major indexing (index = row * maxCol + col).
	/// The map array below is sized from these when the instance is created, so 121 entries with
	/// the defaults.
	/// </summary>
	public static int maxCol = 11;
	public static int maxRow = 11;
	public static int MAP_START_Y = -200;
	public static int MAP_START_X = -240;
	
	/// <summary>
	/// Rebuilt in row-major order by GenSquares and LoadSquare, so squares[r * maxCol + c] is the
	/// square at row r, column c; SaveMap depends on this.
	/// </summary>
	[HideInInspector]
	public List<Square> squares = new List<Square>();
	public List<GameObject> hiddenObjects = new List<GameObject>();
	/// <summary>
	/// Filled with 1 in Awake when the editor mode is active.
	/// </summary>
	private int[] map = new int[maxCol*maxRow];
	
	// -- tool
	public SquareType squareTool = SquareType.normal;
	/// <summary>
	/// Together with squareTool, these hold the current palette picks; ClickOnSquare reads
	/// squareTool, jellyTool, itemTool and itemToolChooseCombo, while itemToolChoose feeds the Add
	/// Item Choose panel.
	/// </summary>
	public SquareJellyType jellyTool = SquareJellyType.No;
	public ItemType itemTool = ItemType.blue;
	public ItemType itemToolChoose = ItemType.blue;
	public ComboType itemToolChooseCombo = ComboType.normal;
	/// <summary>
	/// Behave as a radio group through mode_bool: checking one clears the other two, and unchecking
	/// leaves all three off, in which case ClickOnSquare only redraws the square.
	/// </summary>
	private bool toolSquareTool = true;
	private bool toolSquareToolJelly = false;
	private bool toolSquareItem = false;
	/// <summary>
	/// False shows the level-select booster palette, true shows the in-play booster palette; each
	/// writes to its own list in dataMap.
	/// </summary>
	private bool isboosterPlay = false;
	/// <summary>
	/// Parent of all grid squares; looked up by name on each rebuild, so GenSquare only works after
	/// GenSquares or LoadSquare has set it.
	/// </summary>
	private GameObject MapEdit;
	/// <summary>
	/// Amount for the next Add Item Choose; the GUI field clamps typed values to at least 1.
	/// </summary>
	public int amoutItemChoose;
	
	/// <summary>
	/// Swapped into the shared Button style per button, so the selected entry of a palette is drawn
	/// with toolSelected.
	/// </summary>
	public Texture2D toolSelected;
	public Texture2D toolNormal;
	public Texture2D toolHover;
	public GameObject xoa1;
	public GameObject face;
	public GameObject btn_op;
	/// <summary>
	/// Toggled with P; when on, the normal panel overlays a 20-pixel grid of buttons that log their
	/// pixel coordinates.
	/// </summary>
	private bool showXY;
	
	/// <summary>
	/// Clears all three tool flags and returns true, so "flag = mode_bool()" leaves only that flag
	/// set. Example: with Square on, checking Jelly sets Jelly true, mode_bool clears Square and
	/// Item, and Jelly is stored as true again.
	/// </summary>
	public bool mode_bool(){
		toolSquareTool = toolSquareToolJelly = toolSquareItem = false;
		return true;
	}
	
	private void Awake()
	{
		// GameObject.Find only returns active objects, so the share button is looked up here,
		// before the editor branch below deactivates it.
		btn_op = GameObject.Find("ShareFace");
		Instance = this;
        // The hiding below happens only in the editor; in a player build Awake just sets Instance
        // and btn_op.
        if(Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.WindowsEditor)
        {
            if (isEnabled)
            {
                GameObject obj = GameObject.Find("GamePlay");
                obj.SetActive(false);
                obj = GameObject.Find("MapManager");
                obj.SetActive(false);
                obj = GameObject.Find("Tutorial");
                obj.SetActive(false);
                btn_op.SetActive(false);
                face.SetActive(false);
                foreach(GameObject item in hiddenObjects)
                {
                    item.SetActive(false);
                }
                for (int i = 0; i < map.Length; i++)
                {
                    map[i] = 1;
                }
                xoa1.SetActive(false);

            }
        }

	}
	
    public void Start()
	{
		// Centers the grid on the origin through Map's statics (not this class's own MAP_START
		// fields). Example with a square width of 80: (80 * 11) / 2 - 80 / 2 = 440 - 40 = 400, so
		// the first cell's center is at -400. Integer division applies.
		Map.MAP_START_X = -((Square.SQUARE_WIDTH*maxCol)/2-Square.SQUARE_WIDTH/2);
		Map.MAP_START_Y = -((Square.SQUARE_WIDTH*maxRow)/2-Square.SQUARE_WIDTH/2);
	}
	
	public void Update()
	{
		// GetKeyDown is true only on the frame the key goes down, so each press flips the flag
		// once.
		if (Input.GetKeyDown (KeyCode.P)) {
			showXY = !showXY;
		}
        // Only normal and Null alternate; while a sub-panel (item choose, booster, tutorial) is
        // open, S does nothing.
        if (Input.GetKeyDown(KeyCode.S))
        {
            if(guiShow == GUIShow.normal)
                guiShow = GUIShow.Null;
            else if (guiShow == GUIShow.Null)
                guiShow = GUIShow.normal;
        }
	}
	
	private void GenSquares()
	{
		
		// Reset path: clears the grid and the default-item list, then creates a fresh 11 by 11
		// grid.
		MapEdit = GameObject.Find("MapEdit");
		
		foreach(Transform child in MapEdit.transform)
		{
			// Destroy is deferred until the end of the frame, so the old children remain briefly
			// alongside the new squares.
			Destroy (child.gameObject);
		}
		
		squares = new List<Square>();
		
		// Per-square default items belong to the old grid, so they are dropped here; other dataMap
		// settings are kept.
		dataMap.ListSquareDefault = new List<SquareItemDefault>();
		
		// Row-major order (row outer, column inner) is what makes squares[r * maxCol + c] match
		// the grid position.
		for (int r = 0; r < maxRow; r++) 
		{
			
			for (int c = 0; c < maxCol ; c++) 
			{
				GenSquare(r,c);
			}
		}
	}
	
	public void GenSquare(int row, int col)
	{
		// Every generated square gets type code 2 and is drawn immediately via LoadObjects.
		Square square = new Square(row,col,2);
		square.SetParent(MapEdit.transform);
		square.LoadObjects(true);
		squares.Add(square);
	}
	
	/// <summary>
	/// pMap must hold at least maxRow * maxCol = 121 entries, read in row-major order.
	/// </summary>
	public void LoadSquare(int[] pMap)
	{	
		// Same rebuild as GenSquares, but each square's type code comes from pMap, and
		// ListSquareDefault is left for the caller.
		MapEdit = GameObject.Find("MapEdit");
		
		foreach(Transform child in MapEdit.transform)
		{
			Destroy (child.gameObject);
		}
		
		squares = new List<Square>();
		
		for (int r = 0; r < maxRow; r++) 
		{
			for (int c = 0; c < maxCol ; c++) 
			{
				// Row-major lookup; for example r = 2, c = 3 reads pMap[2 * 11 + 3] = pMap[25].
				int sType = pMap[r*maxCol + c];
				
				Square square = new Square(r,c,sType);
				square.SetParent(MapEdit.transform);
				square.LoadObjects(true);
				squares.Add(square);
			}
		}
	}
	
	public void AddItemChoose(ItemType type, int amount){		
		bool isAdd = true;
		// Looks for the first entry of the same type. An equal amount leaves the list unchanged; a
		// different amount removes that entry so a new one is appended at the end.
		foreach(ChooseItemObj item in dataMap.ListChooseItem)
		{
			if(item.type == type)
			{
				if(item.amount!=amount)
				{
					// Removing inside the foreach is followed directly by break, so the enumerator
					// is not advanced after the list changes.
					dataMap.ListChooseItem.Remove(item);
				}else{
					isAdd = false;	
				}
				break;
			}
		}
		
			
		// Example: with [blue-3], adding (blue, 5) removes blue-3 and appends blue-5; adding
		// (blue, 3) changes nothing; adding a new type appends it.
		if(isAdd)
		{
			dataMap.ListChooseItem.Add(new ChooseItemObj(type,amount));
			createItemChoose();
		}
		
	}
	
	public void ItemChooseClear(){
		dataMap.ListChooseItem.Clear();
		createItemChoose();
	}
	
	
	public void createItemChoose(){
		
		int length = dataMap.ListChooseItem.Count;
		GUIContent[] itemsChoose_ = new GUIContent[length];
		
		for(int i = 0; i < length; i++)
		{
			 itemsChoose_[i] = new GUIContent(dataMap.ListChooseItem[i].type+"-"+dataMap.ListChooseItem[i].amount);
		}
		// An empty list yields a single placeholder entry labeled "null".
		if(itemsChoose_.Length==0)
		{
			itemsChoose_ = new GUIContent[1] { new GUIContent("null")};
		}
	}
	public void AddSquareDefault(Square square){
		// Keeps ListSquareDefault in step with the square's flag: a flagged square appends a
		// record of its row, column, item and combo; an unflagged one removes the first record at
		// its position, and nothing happens if none exists.
		if(square.isItemDefault){
			dataMap.ListSquareDefault.Add(new SquareItemDefault(square.row,square.col,square.ItemDefault, square.ItemComboDefault));
		}else{
			SquareItemDefault itemDefault = dataMap.ListSquareDefault.Find((obj)=>{return obj.row == square.row && obj.col == square.col;});
			if(itemDefault!=null){
				dataMap.ListSquareDefault.Remove(itemDefault);
			}
		}
	}
	
	public void LoadSquareDefault(){
		// Re-applies each stored default item to the square at the same row and column. Records
		// with no matching square are skipped, so squares must already be rebuilt.
		foreach(SquareItemDefault itemDefault in dataMap.ListSquareDefault)
		{
			Square sq = squares.Find((obj)=>{return obj.row == itemDefault.row && obj.col == itemDefault.col;});
			
			if(sq!=null){
				// Existing objects are cleared before the default fields are set, and the square
				// is redrawn afterwards.
				sq.RemoveAllObjects(false);
				sq.isItemDefault = true;
				sq.ItemDefault = itemDefault.type;
				sq.ItemComboDefault = itemDefault.combo;
				sq.LoadObjects(true);
			}
		}
	}
	
	/// <summary>
	/// Starts as Null, so nothing is drawn until S is pressed.
	/// </summary>
	public GUIShow guiShow = GUIShow.Null;
	
	/// <summary>
	/// The level being edited; every panel field reads and writes it, and SaveMap and LoadMap move
	/// it to and from storage.
	/// </summary>
	private LevelDataTemp dataMap = new LevelDataTemp();
	public GUISkin tempSkin;
	
	private void OnGUI()
	{
		// OnGUI runs several times per frame (layout and repaint events), so everything below,
		// including sprite changes, repeats on each call.
		GUI.skin = tempSkin;
		int amount_;
		string text;
		
		
		SmartTexture[] texture_ = TextureSquare;
		SquareType squareTool_ = squareTool; // cái này dùng chọn squaretype
		
		int length = texture_.Length;
		int colCount = 5;
		// Rows needed for a palette; one row more than full rows. Example: 7 textures at 5 per row
		// gives 7 / 5 + 1 = 2 rows, and the xIndex check skips slots 7 to 9. An exact multiple,
		// such as 8 at 4 per row, gives an empty third row.
		int rowCount = length / colCount + 1 ;
		
		int xIndex = 0;
		int startX = 80;
		int startY = 20;
		int width = 30;
		int height = 30;
		int space = 3;
		int space2 = 3;
		
		GUIStyle b;
		// The skin's Button style is shared by all buttons, so each palette sets its backgrounds
		// before every button to mark the selection.
		b = GUI.skin.GetStyle("Button");
		
		switch(guiShow) 
		{
			case GUIShow.Null:
			break;
			case GUIShow.normal:
				GUI.BeginGroup(new Rect(0,0,Screen.width,Screen.height));
				GUI.Box(new Rect(0,0,340,Screen.height), "Map Editer");
				int cellWidth = 20;
				int cellHeight = 20;
				int columns = 30;
				int rows = Screen.height/cellHeight;
				// 30 columns of 20-pixel cells and as many rows as fit the screen height, e.g. 600
				// / 20 = 30 rows; a click logs that cell's top-left pixel position.
				if(showXY)
				{
					for(int hy = 0; hy < rows; hy ++)
					{
						for(int wx = 0; wx < columns; wx++)
						{
							if(GUI.Button(new Rect(wx*cellWidth,hy*cellHeight,cellWidth,cellHeight),""))
							{
								Debug.Log(wx*cellWidth+"-"+hy*cellHeight);
							}
						}
					}
				}
				GUI.Label(new Rect(0,0,80,20),"Game Mode:");
			
				texture_ = TextureGameMode;
				length = texture_.Length;
				colCount = 3;
				rowCount = length / colCount + 1 ;
				
				xIndex = 0;
				startX = 80;
				startY = 0;
				width = 80;
				height = 30;
			
				// Comparisons in every palette use the underlying integer ids, so the mode and the
				// texture id are both cast to SquareType just for the equality test.
				squareTool_ = (SquareType)dataMap.mode;
				for (int r = 0; r < rowCount; r++) 
				{
					for (int c = 0; c < colCount ; c++) 
					{
						if (xIndex < length) 
						{
							// Example: column c = 2 with width 30 and space 3 gives x = 80 + 33 *
							// 2 = 146; rows step down by 33 the same way.
							int x = startX + (width + space) * c;
							int y = startY + (height + space2) * r;
							int w = width;
							int h = height;
							
							if(squareTool_ == (SquareType)texture_[xIndex].id)	
							{
								b.normal.background = toolSelected;
								b.hover.background = toolSelected;
								b.normal.textColor = Color.red;
							}
							else
							{
								b.normal.background = toolNormal;
								b.normal.textColor = Color.white;
							}
							if(GUI.Button(new Rect(x,y,w,h),texture_[xIndex].text)) 
							{
								dataMap.mode = (GameMode)texture_[xIndex].id;
							}
						}
						
						xIndex++;
					}
				}
				// Restores white text so the red selection color does not carry over to later
				// controls.
				b.normal.textColor = Color.white;
				
				// Each toggle that ends up checked calls mode_bool, so at most one of the three
				// stays on after this block.
				toolSquareTool = GUI.Toggle(new Rect(0,60,80,20),toolSquareTool,"Square");
				if(toolSquareTool) {toolSquareTool = mode_bool();}
			
				toolSquareToolJelly = GUI.Toggle(new Rect(0,80,80,20),toolSquareToolJelly,"Jelly");
				if(toolSquareToolJelly) {toolSquareToolJelly = mode_bool();}
			
				toolSquareItem = GUI.Toggle(new Rect(0,100,80,20),toolSquareItem,"Item");
				if(toolSquareItem) {toolSquareItem = mode_bool();}
			
				if(toolSquareTool)
				{
				GUI.Label(new Rect(0,120,80,20),"Square Tool:");
				// Square types palette, seven per row; a click makes that type the one
				// ClickOnSquare assigns.
				texture_ = TextureSquare;
				length = texture_.Length;
				colCount = 7;
				rowCount = length / colCount + 1 ;
				
				xIndex = 0;
				startX = 80;
				startY = 80;
				width = 30;
				height = 30;
			
				squareTool_ = squareTool;
				for (int r = 0; r < rowCount; r++) 
				{
					for (int c = 0; c < colCount ; c++) 
					{
						if (xIndex < length) 
						{
							int x = startX + (width + space) * c;
							int y = startY + (height + space2) * r;
							int w = width;
							int h = height;
							if(squareTool_ == (SquareType)texture_[xIndex].id)	
							{
								b.normal.background = toolSelected;
								b.hover.background = toolSelected;
							}
							else
							{
								b.normal.background = toolNormal;
								b.hover.background = toolHover;
							}
							if(GUI.Button(new Rect(x,y,w,h),texture_[xIndex].texture)) 
							{
								squareTool = (SquareType)texture_[xIndex].id;
							}
						}
						
						xIndex++;
					}
				}
				}
			
				if(toolSquareToolJelly)
				{
				GUI.Label(new Rect(0,120,80,20),"Jelly Tool:");
				texture_ = TextureSquareJelly;
				length = texture_.Length;
				colCount = 7;
				rowCount = length / colCount + 1 ;
				
				xIndex = 0;
				startX = 80;
				startY = 80;
				width = 30;
				height = 30;
			
				// The jelly pick is cast to SquareType only so it can be compared with the integer
				// texture ids.
				squareTool_ = (SquareType)jellyTool;
				for (int r = 0; r < rowCount; r++) 
				{
					for (int c = 0; c < colCount ; c++) 
					{
						if (xIndex < length) 
						{
							int x = startX + (width + space) * c;
							int y = startY + (height + space2) * r;
							int w = width;
							int h = height;
							if(squareTool_ == (SquareType)texture_[xIndex].id)	
							{
								b.normal.background = toolSelected;
								b.hover.background = toolSelected;
							}
							else
							{
								b.normal.background = toolNormal;
								b.hover.background = toolHover;
							}
							if(GUI.Button(new Rect(x,y,w,h),texture_[xIndex].texture)) 
							{
								jellyTool = (SquareJellyType)texture_[xIndex].id;
							}
						}
						
						xIndex++;
					}
				}
				}
				if(toolSquareItem)
				{
				GUI.Label(new Rect(0,120,80,20),"Item Tool:");
				texture_ = TextureSquareItem;
				length = texture_.Length;
				colCount = 4;
				rowCount = length / colCount + 1 ;
				
				xIndex = 0;
				startX = 80;
				startY = 80;
				width = 30;
				height = 30;
			
				squareTool_ = (SquareType)itemTool;
				for (int r = 0; r < rowCount; r++) 
				{
					for (int c = 0; c < colCount ; c++) 
					{
						if (xIndex < length) 
						{
							int x = startX + (width + space) * c;
							int y = startY + (height + space2) * r;
							int w = width;
							int h = height;
							if(squareTool_ == (SquareType)texture_[xIndex].id)	
							{
								b.normal.background = toolSelected;
								b.hover.background = toolSelected;
							}
							else
							{
								b.normal.background = toolNormal;
								b.hover.background = toolHover;
							}
							if(GUI.Button(new Rect(x,y,w,h),texture_[xIndex].texture)) 
							{
								itemTool = (ItemType)texture_[xIndex].id;
							}
						}
						
						xIndex++;
					}
				}
				// -- item tool combo -- //
				
				GUI.Label(new Rect(240,60,80,20),"Combine:");
				// Combo palette shown beside the item palette; its pick is stored with each
				// default item.
				texture_ = TextureItemChooseCombo;
				length = texture_.Length;
				colCount = 4;
				rowCount = length / colCount + 1 ;
				
				xIndex = 0;
				startX = 240;
				startY = 80;
				width = 30;
				height = 30;
			
				squareTool_ = (SquareType)itemToolChooseCombo;
				for (int r = 0; r < rowCount; r++) 
				{
					for (int c = 0; c < colCount ; c++) 
					{
						if (xIndex < length) 
						{
							int x = startX + (width + space) * c;
							int y = startY + (height + space2) * r;
							int w = width;
							int h = height;
							if(squareTool_ == (SquareType)texture_[xIndex].id)	
							{
								b.normal.background = toolSelected;
								b.hover.background = toolSelected;
							}
							else
							{
								b.normal.background = toolNormal;
								b.hover.background = toolHover;
							}
							if(GUI.Button(new Rect(x,y,w,h),texture_[xIndex].texture)) 
							{
								itemToolChooseCombo = (ComboType)texture_[xIndex].id;
							}
						}
						
						xIndex++;
					}
				}
				}
				//choose
				GUI.skin.button.normal.background = toolNormal;
				GUI.skin.button.hover.background = toolHover;
				GUI.Label(new Rect(0,180,140,20),"Max Item:");	
				// Each numeric field follows the same pattern: text that does not parse leaves the
				// stored value unchanged, and the next call shows the stored value again. Here
				// anything at most 1 becomes 1, so typing 0 turns into 1.
				text = GUI.TextField(new Rect(80, 180 ,50,20), dataMap.MaxItem.ToString());
				amount_ = 0;
				if ( int.TryParse(text, out amount_) ){	
					if(amount_ <= 1){
						dataMap.MaxItem = 1;
					} else if(amount_ > 1){
						dataMap.MaxItem = amount_;
					}
				}	
				GUI.Label(new Rect(0,200,140,20),"Item Choose:");
				if(GUI.Button(new Rect(80,200,40,20), "Add"))
				{
					guiShow = GUIShow.addItemChoose;
				}
				if(GUI.Button(new Rect(120,200,40,20), "Clear"))
				{
					ItemChooseClear();
				}
			
				// Shows each chosen item as a button with its amount and the TextureItemChoose
				// picture whose id equals the item type; clicking only logs it.
				length = dataMap.ListChooseItem.Count;
				colCount = 5;
				rowCount = length / colCount + 1 ;
				
				xIndex = 0;
				startX = 80;
				startY = 220;
				width = 40;
				height = 30;
			
				squareTool_ = squareTool;
				for (int r = 0; r < rowCount; r++) 
				{
					for (int c = 0; c < colCount ; c++) 
					{
						if (xIndex < length) 
						{
							int x = startX + (width + space) * c;
							int y = startY + (height + space2) * r;
							int w = width;
							int h = height;
							// No picture when no TextureItemChoose id matches the item type.
							Texture2D temp = null;
							// The loop does not stop on a match, so if several ids match, the last
							// one's texture is used.
							foreach(SmartTexture item in TextureItemChoose){
								if(item.id == (int)dataMap.ListChooseItem[xIndex].type){
									temp = item.texture;
								}
							}
							
							if(GUI.Button(new Rect(x,y,w,h),new GUIContent(dataMap.ListChooseItem[xIndex].amount+"",temp))) 
							{
								Debug.Log(dataMap.ListChooseItem[xIndex].type + "-" + dataMap.ListChooseItem[xIndex].amount);
							}
						}
						
						xIndex++;
					}
				}
			
				//score star
				GUI.Label(new Rect(0,230,140,20),"Score Star:");
				// First star threshold; zero or negative becomes 1.
				text = GUI.TextField(new Rect(80, 230 , 50, 20), dataMap.TargetStar[0].ToString());
				amount_ = 0;
				if ( int.TryParse(text, out amount_) ){	
					if(amount_ <= 0){
						dataMap.TargetStar[0] = 1;
					} else {
						dataMap.TargetStar[0] = amount_;
					}
				}
				// The second and third thresholds store any parsed integer, with no floor.
				text = GUI.TextField(new Rect(130, 230 , 50, 20), dataMap.TargetStar[1].ToString());
				amount_ = 0;
				if ( int.TryParse(text, out amount_) ){	
					if(dataMap.TargetStar[1] < dataMap.TargetStar[0]){
						dataMap.TargetStar[1] = amount_;
					} else {
						dataMap.TargetStar[1] = amount_;
					}
				}
				text = GUI.TextField(new Rect(180, 230 , 50, 20), dataMap.TargetStar[2].ToString());
				amount_ = 0;
				if ( int.TryParse(text, out amount_) ){	
					if(dataMap.TargetStar[2] < dataMap.TargetStar[1]){
						dataMap.TargetStar[2] = amount_;
					} else {
						dataMap.TargetStar[2] = amount_;
					}
				}
			
				// Limit
				GUI.Label(new Rect(0,260,140,20),"Limit(Move/Time):");
				text = GUI.TextField(new Rect(110, 260 ,50,20), dataMap.LimitMove.ToString());
				amount_ = 0;
				if ( int.TryParse(text, out amount_) ){	
					if(amount_ <= 0){
						dataMap.LimitMove = 1;
					} else {
						dataMap.LimitMove = amount_;
					}
				}
			
				GUI.Label(new Rect(0,290,140,20),"Title Question in Map:");	
				GUI.Label(new Rect(10,310,140,20),"Square:");	
				// Slots 3 to 6 of TargetStar hold the Square, Jelly, Fruit and Lock counts, so
				// TargetStar must have at least seven entries; these store any parsed integer.
				text = GUI.TextField(new Rect(55, 310 ,40,20), dataMap.TargetStar[3].ToString());
				amount_ = 0;
				if ( int.TryParse(text, out amount_) ){	
					dataMap.TargetStar[3] = amount_;
				}
			
			
			
				GUI.Label(new Rect(90,310,50,20),"Jelly:");
				text = GUI.TextField(new Rect(120, 310 ,40,20), dataMap.TargetStar[4].ToString());
				amount_ = 0;
				if ( int.TryParse(text, out amount_) ){	
					dataMap.TargetStar[4] = amount_;
				}
			
				GUI.Label(new Rect(160,310,50,20),"Fruit:");
				text = GUI.TextField(new Rect(190, 310 ,40,20), dataMap.TargetStar[5].ToString());
				amount_ = 0;
				if ( int.TryParse(text, out amount_) ){	
					dataMap.TargetStar[5] = amount_;
				}
			
				GUI.Label(new Rect(230,310,50,20),"Lock:");
				text = GUI.TextField(new Rect(260, 310 ,40,20), dataMap.TargetStar[6].ToString());
				amount_ = 0;
				if ( int.TryParse(text, out amount_) ){	
					dataMap.TargetStar[6] = amount_;
				}
			
				// Fruit amounts are shown only in Fall_Fruit mode; a negative value becomes 1,
				// while 0 is kept.
				if(dataMap.mode == GameMode.Fall_Fruit)
				{
					GUI.Label(new Rect(0,340,140,20),"Question in Map:");	
					GUI.Label(new Rect(0,360,140,20),"Fruit 1:");
					text = GUI.TextField(new Rect(80, 360 , 50, 20), dataMap.AmoutFruit1.ToString());
					amount_ = 0;
					if ( int.TryParse(text, out amount_) ){	
						if(amount_ < 0){
							dataMap.AmoutFruit1 = 1;
						} else {
							dataMap.AmoutFruit1 = amount_;
						}
					}
					GUI.Label(new Rect(0,380,140,20),"Fruit 2:");
					text = GUI.TextField(new Rect(80, 380 , 50, 20), dataMap.AmoutFruit2.ToString());
					amount_ = 0;
					if ( int.TryParse(text, out amount_) ){	
						if(amount_ < 0){
							dataMap.AmoutFruit2 = 1;
						} else {
							dataMap.AmoutFruit2 = amount_;
						}
					}
				}
			
				if(dataMap.mode == GameMode.Score || dataMap.mode == GameMode.Score_BlockTarget)
				{
					GUI.Label(new Rect(0,400,80,20),"TargetScore:");
					text = GUI.TextField(new Rect(80, 400 , 50, 20), dataMap.TargetScore.ToString());
					amount_ = 0;
					if ( int.TryParse(text, out amount_) ){	
						// TargetScore is kept at or above the first star threshold. Example with
						// TargetStar[0] = 1000: typing 500 stores 1000, 1500 stores 1500, and
						// exactly 1000 leaves the stored value unchanged.
						if(amount_ < dataMap.TargetStar[0])
						{
							dataMap.TargetScore = dataMap.TargetStar[0];
						}
						else if(amount_ > dataMap.TargetStar[0])
						{
							dataMap.TargetScore = amount_;
						}
						
					}
				}
				GUI.Label(new Rect(0,420,80,20),"Level:");
				text = GUI.TextField(new Rect(80,420,50,20), dataMap.Level.ToString());
				amount_ = 0;
				// A negative level becomes 1; 0 is kept. LoadMap uses this number to pick the
				// level to read.
				if ( int.TryParse(text, out amount_) ){	
					if(amount_ < 0){
						dataMap.Level = 1;
					} else {
						dataMap.Level = amount_;
					}
				}
			
				//booster
				GUI.Label(new Rect(0,450,80,20),"Booster:");	
				// Chooses which booster palette and list the buttons below edit.
				isboosterPlay = GUI.Toggle(new Rect(0,470,80,20),isboosterPlay,"LV/Play");
			
				Booster tempBoosterChoose;
				BoosterObj boosterObj;
			
				if(!isboosterPlay)
				{
				texture_ = TextureBoosterSelectLevel;
				length = texture_.Length;
				colCount = 4;
				rowCount = length / colCount + 1 ;
				
				xIndex = 0;
				startX = 80;
				startY = 450;
				width = 30;
				height = 30;
				
				for (int r = 0; r < rowCount; r++) 
				{
					for (int c = 0; c < colCount ; c++) 
					{
						if (xIndex < length) 
						{
							int x = startX + (width + space) * c;
							int y = startY + (height + space2) * r;
							int w = width;
							int h = height;
							
							tempBoosterChoose = (Booster)texture_[xIndex].id;
							// A booster is highlighted when a BoosterObj of its type is already in
							// the list.
							boosterObj = dataMap.ListBoosterSelectLevel.Find(obj=>obj.type == tempBoosterChoose);
								
							if(boosterObj != null)	
							{
								b.normal.background = toolSelected;
								b.hover.background = toolSelected;
							}
							else
							{
								b.normal.background = toolNormal;
								b.hover.background = toolHover;
							}
							if(GUI.Button(new Rect(x,y,w,h),texture_[xIndex].texture)) 
							{
									
								tempBoosterChoose = (Booster)texture_[xIndex].id;
								boosterObj = dataMap.ListBoosterSelectLevel.Find(obj=>obj.type == tempBoosterChoose);
								
								// Clicking toggles membership: a missing type is added as a new
								// BoosterObj, a present one is removed.
								if(boosterObj==null){
									boosterObj = new BoosterObj();
									boosterObj.type = tempBoosterChoose;
									dataMap.ListBoosterSelectLevel.Add(boosterObj);
								}
								else
								{
									dataMap.ListBoosterSelectLevel.Remove(boosterObj);
								}
							}
						}
						
						xIndex++;
					}
				}
				}
				else
				{
				texture_ = TextureBoosterPlay;
				length = texture_.Length;
				colCount = 4;
				rowCount = length / colCount + 1 ;
				
				xIndex = 0;
				startX = 80;
				startY = 450;
				width = 30;
				height = 30;
				
				for (int r = 0; r < rowCount; r++) 
				{
					for (int c = 0; c < colCount ; c++) 
					{
						if (xIndex < length) 
						{
							int x = startX + (width + space) * c;
							int y = startY + (height + space2) * r;
							int w = width;
							int h = height;
							
							tempBoosterChoose = (Booster)texture_[xIndex].id;
							boosterObj = dataMap.ListBoosterPlay.Find(obj=>obj.type == tempBoosterChoose);
							
							if(boosterObj != null)	
							{
								b.normal.background = toolSelected;
								b.hover.background = toolSelected;
							}
							else
							{
								b.normal.background = toolNormal;
								b.hover.background = toolHover;
							}
							if(GUI.Button(new Rect(x,y,w,h),texture_[xIndex].texture)) 
							{
								
								tempBoosterChoose = (Booster)texture_[xIndex].id;
								boosterObj = dataMap.ListBoosterPlay.Find(obj=>obj.type == tempBoosterChoose);
								
								if(boosterObj==null){
									boosterObj = new BoosterObj();
									boosterObj.type = tempBoosterChoose;
									dataMap.ListBoosterPlay.Add(boosterObj);
								}
								else
								{
									dataMap.ListBoosterPlay.Remove(boosterObj);
								}
							}
						}
						
						xIndex++;
					}
				}
				}
				GUI.skin.button.normal.background = toolNormal;
				GUI.skin.button.hover.background = toolHover;
			
				// Add and Clear appear only while Tutorial is checked; Clear replaces the list
				// with an empty one.
				dataMap.isTutorial = GUI.Toggle(new Rect(0,500,80,20),dataMap.isTutorial,"Tutorial");
				
				if(dataMap.isTutorial)
				{
				if(GUI.Button(new Rect(80,500,50,20), "Add"))
				{
					guiShow = GUIShow.addSquareTutorial;
				}
				if(GUI.Button(new Rect(140,500,50,20), "Clear"))
				{
					dataMap.ListSquareTutorial = new List<SquareTutorialObj>();
				}
				}
				
				foreach(Square sq in squares)
				{
					// Squares whose type hash code is 0 or 1 are skipped. For an int-backed enum
					// the hash code is the numeric value. The rest get a checkerboard: even row +
					// col uses border_full, odd uses border_full2, e.g. (0,0) and (1,1) full,
					// (0,1) full2. This also undoes the tutorial tint on returning from that
					// panel.
					if(sq.type.GetHashCode() <= 1) continue;
					if(sq.row % 2 == 0)
					{
						if(sq.col % 2 ==0)
						{
							sq.squareObject.GetComponent<UISprite>().spriteName = "border_full";	
						}else
						{
							sq.squareObject.GetComponent<UISprite>().spriteName = "border_full2";	
						}
					}else{
						if(sq.col % 2 ==0)
						{
							sq.squareObject.GetComponent<UISprite>().spriteName = "border_full2";	
						}else
						{
							sq.squareObject.GetComponent<UISprite>().spriteName = "border_full";	
						}
					}
				}
				if(GUI.Button(new Rect(0,540,50,40), "Save"))
				{
					SaveMap();
				}
				if(GUI.Button(new Rect(60,540,50,40), "Load"))
				{
					LoadMap();
				}
				if(GUI.Button(new Rect(120,540,50,40), "Reset"))
				{
					// Reset rebuilds the grid and clears default items but keeps all other dataMap
					// settings.
					GenSquares();
				}
				GUI.EndGroup();
			break;
			case GUIShow.addItemChoose:
				
				// C# scopes these to the whole switch block, so the tutorial section below assigns
				// them again before use.
				int width_ = 300;
				int height_ = 200;
				
				GUI.BeginGroup(new Rect(10,10,width_,height_));
			
				texture_ = TextureItemChoose;
				length = texture_.Length;
				colCount = 4;
				rowCount = length / colCount + 1 ;
				
				xIndex = 0;
				startX = 80;
				startY = 80;
				width = 30;
				height = 30;
			
				// Item palette for the choose list; the selection is stored in itemToolChoose, not
				// in itemTool.
				squareTool_ = (SquareType)itemToolChoose;
				for (int r = 0; r < rowCount; r++) 
				{
					for (int c = 0; c < colCount ; c++) 
					{
						if (xIndex < length) 
						{
							int x = startX + (width + space) * c;
							int y = startY + (height + space2) * r;
							int w = width;
							int h = height;
							if(squareTool_ == (SquareType)texture_[xIndex].id)	
							{
								b.normal.background = toolSelected;
								b.hover.background = toolSelected;
							}
							else
							{
								b.normal.background = toolNormal;
								b.hover.background = toolHover;
							}
							if(GUI.Button(new Rect(x,y,w,h),texture_[xIndex].texture)) 
							{
								itemToolChoose = (ItemType)texture_[xIndex].id;
							}
						}
						
						xIndex++;
					}
				}
				
				text = GUI.TextField(new Rect(50,0,50,20), amoutItemChoose.ToString());
				amount_ = 0;
				// Amount for the next Add; values at most 0 become 1.
				if ( int.TryParse(text, out amount_) ){	
					if(amount_ <= 0){
						amoutItemChoose = 1;
					} else {
						amoutItemChoose = amount_;
					}
				}
				
				// Returns to the normal panel and adds or replaces the entry for the chosen type.
				if(GUI.Button(new Rect(100,0,40,20), "Add")) 
				{
						guiShow = GUIShow.normal;
						AddItemChoose(itemToolChoose,amoutItemChoose);
				}
				if(GUI.Button(new Rect(140,0,50,20), "Cancel")) 
				{
						guiShow = GUIShow.normal;
				}
				GUI.EndGroup();
			break;
			
			case GUIShow.addSquareTutorial:
				
				width_ = 300;
				height_ = Screen.height;
				
				// While this panel is open, ClickOnSquare toggles tutorial squares instead of
				// editing them.
				GUI.BeginGroup(new Rect(10,10,width_,height_));
			
				if(GUI.Button(new Rect(140,0,50,20), "Cancel")) 
				{
						guiShow = GUIShow.normal;
				}
			
				length = dataMap.ListSquareTutorial.Count;
				colCount = 4;
				rowCount = length / colCount + 1 ;
				
				xIndex = 0;
				startX = 80;
				startY = 80;
				width = 30;
				height = 30;
			
				for (int r = 0; r < rowCount; r++) 
				{
					for (int c = 0; c < colCount ; c++) 
					{
						if (xIndex < length) 
						{
							int x = startX + (width + space) * c;
							int y = startY + (height + space2) * r;
							int w = width;
							int h = height;
							SquareTutorialObj obj = dataMap.ListSquareTutorial[xIndex];
							// Each tutorial square is listed by its row-col label; clicking only
							// logs it.
							if(GUI.Button(new Rect(x,y,w,h),obj.row+"-"+obj.col)) 
							{
								Debug.Log(obj.row+"-"+obj.col);
							}
						}
						
						xIndex++;
					}
				}
				
				GUI.EndGroup();
			
				// Draws the checkerboard as in the normal panel, then overrides tutorial squares
				// with the tutorial sprites under the same parity rule.
				foreach(Square square in squares)
				{	
					if(square.type.GetHashCode() <= 1) continue;
					
					if(square.row % 2 == 0)
					{
						if(square.col % 2 ==0)
						{
							square.squareObject.GetComponent<UISprite>().spriteName = "border_full";	
						}else
						{
							square.squareObject.GetComponent<UISprite>().spriteName = "border_full2";	
						}
					}else{
						if(square.col % 2 ==0)
						{
							square.squareObject.GetComponent<UISprite>().spriteName = "border_full2";	
						}else
						{
							square.squareObject.GetComponent<UISprite>().spriteName = "border_full";	
						}
					}
					
					SquareTutorialObj tutorialSquare = dataMap.ListSquareTutorial.Find(obj=>obj.row == square.row&&obj.col == square.col);
				
					if(tutorialSquare!=null)
					{
						if(tutorialSquare.row % 2 == 0)
						{
							if(tutorialSquare.col % 2 ==0)
							{
								square.squareObject.GetComponent<UISprite>().spriteName = "square_background_tutorial";	
							}else
							{
								square.squareObject.GetComponent<UISprite>().spriteName = "square_background_tutorial_2";	
							}
						}else{
							if(tutorialSquare.col % 2 ==0)
							{
								square.squareObject.GetComponent<UISprite>().spriteName = "square_background_tutorial_2";	
							}else
							{
								square.squareObject.GetComponent<UISprite>().spriteName = "square_background_tutorial";	
							}
						}
					}
					
					
				}
			break;
		}
		
		
	}
	public void ClickOnSquare(Square square)
	{
		// In tutorial mode a click only toggles the square's membership in ListSquareTutorial and
		// returns, leaving the square itself unchanged.
		if(guiShow == GUIShow.addSquareTutorial)
		{
			SquareTutorialObj tutorialSquare = dataMap.ListSquareTutorial.Find(obj=>obj.row == square.row && obj.col == square.col);
			if(tutorialSquare == null)
			{
				dataMap.ListSquareTutorial.Add(new SquareTutorialObj(square.row,square.col));
			}else{
				dataMap.ListSquareTutorial.Remove(tutorialSquare);
			}
			return;
		}
		
		if(toolSquareTool)
			{
			square.type = squareTool;
			// These five types clear the square's jelly and default item, and AddSquareDefault
			// then drops any stored record for that position.
			if (squareTool == SquareType.empty_no_through || squareTool == SquareType.empty || squareTool == SquareType.tree || squareTool == SquareType.gato || squareTool == SquareType.gato2)
			{
				square.jellyType = SquareJellyType.No;
				square.isItemDefault = false;
				Debug.Log(square.ItemDefault);
				AddSquareDefault(square);				
			}
			}
		if(toolSquareToolJelly) 
		{
			square.jellyType = jellyTool;
		}
		if(toolSquareItem)
		{
			// Each click flips the flag. Example: the first click on a square stores a record with
			// the current item and combo; a second click clears the flag and removes it.
			square.isItemDefault = !square.isItemDefault;
			square.ItemDefault = itemTool;
			square.ItemComboDefault = itemToolChooseCombo;
			AddSquareDefault(square);
		}
		
		// Redraws the square after every non-tutorial click, even when no tool flag is on.
		square.RemoveAllObjects(false);
		square.LoadObjects(true);
	}
	
	
	public void LoadMap()
	{
		// Reads the level numbered dataMap.Level into LevelData's statics, then copies each
		// setting and list into dataMap.
		dataMap.ListSquareDefault = new List<SquareItemDefault>();
		LevelData.LoadDataFromLocal(dataMap.Level);
		dataMap.mode = LevelData.mode;
		dataMap.MaxItem = LevelData.MaxItem;
		dataMap.LimitMove = LevelData.LimitMove;
		dataMap.TargetStar = LevelData.TargetStar;
		dataMap.ListChooseItem = LevelData.ListChooseItem;
		dataMap.AmoutFruit1 = LevelData.GetMission(MissionType.Fruit1).amount;
		dataMap.AmoutFruit2 = LevelData.GetMission(MissionType.Fruit2).amount;
		dataMap.TargetScore = LevelData.GetMission(MissionType.Score).amount;
		dataMap.ListSquareDefault = LevelData.ListSquareDefault;
		dataMap.ListBoosterSelectLevel = LevelData.ListBoosterSelectLevel;
		dataMap.ListBoosterPlay = LevelData.ListBoosterPlay;
		dataMap.isTutorial = LevelData.isTutorial;
		dataMap.ListSquareTutorial = LevelData.ListSquareTutorial;
		
		createItemChoose();
		// The squares are rebuilt from the loaded map first, because LoadSquareDefault looks
		// squares up by row and column in the new list.
		LoadSquare(LevelData.map);
		LoadSquareDefault();

	}
	
	public void SaveMap(){	
		// Index i = r * maxCol + c matches the row-major order of squares, e.g. r = 1, c = 0 gives
		// 11. Both squares and dataMap.map need at least 121 entries.
		for (int r = 0; r < maxRow; r++) 
		{		
			for (int c = 0; c < maxCol ; c++) 
			{
				int i = r * maxCol + c;
				dataMap.map[i] = squares[i].getSquareSave();
			}
		}
		// The map codes are written into dataMap before save is called.
		dataMap.save();
	}	
}
