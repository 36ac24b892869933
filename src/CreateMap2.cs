/*
 * Builds the level-select screen for one of five worlds. Awake reads ControlMap.world and clones
 * the lvMap prefab once per level into five named page containers of twenty buttons each. It
 * styles every button and its star image from DataGame.Instance.LevelMax and the saved star
 * records, then moves the five page objects to any positions kept in ControllerUI. Start sets the
 * world background and blanks the five page indicators. OnTriggerEnter turns the tag of an
 * entering page collider into the static currentPage, which FixedUpdate paints onto the
 * indicators, while Update keeps the coin label equal to the stored gold.
 */
using UnityEngine;

/// <summary>
/// Needs a scene holding active objects named map_20, map_40, map_60, map_80 and map_100, each with
/// a UIGrid. The builders find these containers by name, and a missing or inactive one makes its
/// pass fail on the first clone.
/// </summary>
public class CreateMap2 : MonoBehaviour {
	/// <summary>
	/// Prefab cloned once per level. Its root must carry a UIButton. Its children must follow the
	/// order the builders index: child 0 a UITexture for stars, child 1 a UILabel for the level
	/// number, child 2 a UISprite for the button face.
	/// </summary>
	public GameObject lvMap;
	/// <summary>
	/// Background whose texture Start replaces with the picture for the current world.
	/// </summary>
	public UITexture bg22;
	/// <summary>
	/// Label that Update rewrites every frame with the player's gold.
	/// </summary>
	public UILabel coin;
	/// <summary>
	/// First of five page indicators, vt11 for page 1 through vt55 for page 5. Start gives each the
	/// o1 texture, and FixedUpdate gives o2 to the indicator of currentPage.
	/// </summary>
	public UITexture vt11;
	public UITexture vt22;
	public UITexture vt33;
	public UITexture vt44;
	public UITexture vt55;
	
	/// <summary>
	/// Page objects that Awake moves to ControllerUI.xpo1 to xpo5, matched in order, posMap1 to
	/// xpo1 and so on.
	/// </summary>
	public GameObject posMap1;
	public GameObject posMap2;
	public GameObject posMap3;
	public GameObject posMap4;
	public GameObject posMap5;
	/// <summary>
	/// Static, so one value is shared by every instance and keeps its value across scene loads.
	/// OnTriggerEnter writes it, FixedUpdate reads it, and it starts at 1 when the class is first
	/// loaded.
	/// </summary>
	public static int currentPage=1;
	
	/// <summary>
	/// Buttons are built in Awake so they exist before any Start in the scene runs. ControlMap.world
	/// picks the world. A value outside 1 to 5 builds nothing and leaves ControllerUI.checklv and
	/// animWin unchanged.
	/// </summary>
	public void Awake ()
	{
		// Each branch calls the builder for its world and sets checklv to the same number as the
		// world. The animWin value is set per branch and, for worlds 1 to 5, is 2, -2, -2, 2 and
		// -2.
		if(ControlMap.world==1)
		{
			// Each world covers 100 levels, so world n holds levels 100(n-1)+1 to 100n. For
			// example, world 1 is 1 to 100 and world 3 is 201 to 300.
			createMap100();
			ControllerUI.checklv=1;
			ControllerUI.animWin=2;
		}
		else if(ControlMap.world==2)
		{
			createMap200 ();
			ControllerUI.checklv=2;
			ControllerUI.animWin=-2;
		}
		else if(ControlMap.world==3)
		{
			createMap300 ();
			ControllerUI.checklv=3;
			ControllerUI.animWin=-2;
		}
		else if(ControlMap.world==4)
		{
			createMap400 ();
			ControllerUI.checklv=4;
			ControllerUI.animWin=2;
		}
		else if(ControlMap.world==5)
		{
			createMap500 ();
			ControllerUI.checklv=5;
			ControllerUI.animWin=-2;
		}
		// Only xpo1 is tested. When it differs from the zero vector, all five saved positions are
		// applied, so the code relies on xpo2 to xpo5 being set whenever xpo1 is. Unity's Vector3
		// inequality is approximate, so an xpo1 within about 1e-5 of the origin counts as unsaved
		// and the scene layout is kept.
		if (ControllerUI.xpo1 != Vector3.zero)
		{
			// These are world-space positions, so each page returns to the same place in the world
			// whatever its parent's transform is.
			posMap1.transform.position = ControllerUI.xpo1;
			posMap2.transform.position = ControllerUI.xpo2;
			posMap3.transform.position = ControllerUI.xpo3;
			posMap4.transform.position = ControllerUI.xpo4;	
			posMap5.transform.position = ControllerUI.xpo5;	
		}
	}
	/// <summary>
	/// Runs after every Awake in the scene, so the level buttons for ControlMap.world already exist
	/// when the background and indicators are set here.
	/// </summary>
	void Start ()
	{
		// The path ends with the world number; for example, world 2 loads TextureUI/map/king2.
		// Resources.Load returns null when no asset has that path, which leaves the background
		// without a texture.
		bg22.mainTexture = Resources.Load<Texture>("TextureUI/map/king" + ControlMap.world);
		// Every indicator starts unhighlighted, and FixedUpdate then marks the page given by
		// currentPage.
		vt11.mainTexture = Resources.Load<Texture>("TextureUI/map/o1");
		vt22.mainTexture = Resources.Load<Texture>("TextureUI/map/o1");
		vt33.mainTexture = Resources.Load<Texture>("TextureUI/map/o1");
		vt44.mainTexture = Resources.Load<Texture>("TextureUI/map/o1");
		vt55.mainTexture = Resources.Load<Texture>("TextureUI/map/o1");
	}
	/// <summary>
	/// Builds world 1 in five passes of twenty clones: levels 1 to 20 under map_20, 21 to 40 under
	/// map_40, and so on up to 81 to 100 under map_100. Each pass numbers, names and styles its
	/// clones, then has the container's UIGrid lay them out. The other four builders repeat these
	/// steps with the level numbers shifted by 100 per world.
	/// </summary>
	void createMap100()
	{
		// i is zero-based and the level number is i+1, so this pass makes levels 1 to 20.
		for (int i = 0; i < 20; i++) {	//tạo bên map 20
			// Instantiate returns an Object, and the as cast gives the GameObject clone of lvMap.
			GameObject go = Instantiate (lvMap) as GameObject;
			// The container is looked up by name on every iteration. GameObject.Find sees only
			// active objects, so map_20 must exist and be active while Awake runs, or reading
			// .transform on the null result throws.
			go.transform.parent = GameObject.Find("map_20").transform;
			// Assigning transform.parent keeps the clone's world transform and rescales it against
			// the container. Resetting localScale to one makes the clone take on the container's
			// scale instead.
			go.transform.localScale = new Vector3(1,1,1);
			// The name is Level followed by the number with no padding; for example, i=0 gives
			// Level1 and i=19 gives Level20.
			go.transform.name = "Level"+(i+1);
			// Child 1 shows the same one-based number as the name, so the first clone reads 1.
			go.transform.GetChild (1).GetComponent<UILabel> ().text = (i+1).ToString ();
			// Child 0 receives the star image further down, only if the level turns out to be
			// below LevelMax.
			UITexture starTexture = go.transform.GetChild (0).GetComponent<UITexture> ();
			// The three branches compare the level with DataGame.Instance.LevelMax: below it gives
			// button-1, equal gives button-2, above gives button-3. With LevelMax 7, levels 1 to 6
			// get button-1, level 7 gets button-2 and levels 8 to 20 get button-3. The three
			// conditions cover every integer, so exactly one branch runs per clone.
			if(i+1<DataGame.Instance.LevelMax)
			{
				// The face sprite on child 2 and all four UIButton state sprites get the same
				// name, so the button shows one image whether idle, hovered, pressed or disabled.
				go.transform.GetChild (2).GetComponent<UISprite> ().spriteName="button-1";
				go.GetComponent<UIButton>().normalSprite ="button-1";
				go.GetComponent<UIButton>().hoverSprite ="button-1";
				go.GetComponent<UIButton>().disabledSprite ="button-1";
				go.GetComponent<UIButton>().pressedSprite ="button-1";
			}
			else if(i+1==DataGame.Instance.LevelMax)
			{
				// Only a level equal to LevelMax takes this branch, so at most one button in the
				// whole build gets button-2.
				go.transform.GetChild (2).GetComponent<UISprite> ().spriteName="button-2";
				go.GetComponent<UIButton>().normalSprite ="button-2";
				go.GetComponent<UIButton>().hoverSprite ="button-2";
				go.GetComponent<UIButton>().disabledSprite ="button-2";
				go.GetComponent<UIButton>().pressedSprite ="button-2";
			}
			else if(i+1>DataGame.Instance.LevelMax)
			{
				// Every level above LevelMax lands here. If LevelMax is 0 or below, every level in
				// the world takes this branch.
				go.transform.GetChild (2).GetComponent<UISprite> ().spriteName="button-3";
				go.GetComponent<UIButton>().normalSprite ="button-3";
				go.GetComponent<UIButton>().hoverSprite ="button-3";
				go.GetComponent<UIButton>().disabledSprite ="button-3";
				go.GetComponent<UIButton>().pressedSprite ="button-3";
			}
			
			// Stars are set only for levels below LevelMax, the same levels that got button-1. The
			// level equal to LevelMax and all levels above it keep whatever texture child 0 has in
			// the prefab.
			if(i+1<DataGame.Instance.LevelMax)
			{
				// Declared inside the loop body, so each iteration has its own variable for the
				// lambda to compare against.
				int indexLevel = i+1;
				// Finds the saved star record whose Level matches this level; the result is the
				// first match, or null when none exists.
				StarObj star = DataGame.Instance.Star.Find (a => a.Level == indexLevel);
				
				// A level below LevelMax with no saved record shows zero stars.
				int amount = 0;
				if(star!=null)
					amount = star.Amount;
				
				// The path ends in the star count. A record with Amount 3 loads TextureUI/star_3,
				// and a missing record loads TextureUI/star_0. A count with no matching asset
				// gives a null texture.
				starTexture.mainTexture = Resources.Load<Texture>("TextureUI/star_"+amount);
			}
		}
		// Called once after all twenty clones exist, so the grid lays out the whole page in one
		// pass.
		GameObject.Find ("map_20").GetComponent<UIGrid>().Reposition ();
		// Second page: i from 20 to 39 makes levels 21 to 40 under map_40. For example, i=20 gives
		// Level21 with label 21.
		for (int i = 20; i < 40; i++) {	//tạo bên map 40
			GameObject go = Instantiate (lvMap) as GameObject;
			go.transform.parent = GameObject.Find("map_40").transform;
			go.transform.localScale = new Vector3(1,1,1);
			go.transform.name = "Level"+(i+1);
			go.transform.GetChild (1).GetComponent<UILabel> ().text = (i+1).ToString ();
			UITexture starTexture = go.transform.GetChild (0).GetComponent<UITexture> ();
			// With LevelMax 23, levels 21 and 22 get button-1 and stars, level 23 gets button-2,
			// and levels 24 to 40 get button-3.
			if(i+1<DataGame.Instance.LevelMax)
			{
				go.transform.GetChild (2).GetComponent<UISprite> ().spriteName="button-1";
				go.GetComponent<UIButton>().normalSprite ="button-1";
				go.GetComponent<UIButton>().hoverSprite ="button-1";
				go.GetComponent<UIButton>().disabledSprite ="button-1";
				go.GetComponent<UIButton>().pressedSprite ="button-1";
			}
			else if(i+1==DataGame.Instance.LevelMax)
			{
				go.transform.GetChild (2).GetComponent<UISprite> ().spriteName="button-2";
				go.GetComponent<UIButton>().normalSprite ="button-2";
				go.GetComponent<UIButton>().hoverSprite ="button-2";
				go.GetComponent<UIButton>().disabledSprite ="button-2";
				go.GetComponent<UIButton>().pressedSprite ="button-2";
			}
			else if(i+1>DataGame.Instance.LevelMax)
			{
				go.transform.GetChild (2).GetComponent<UISprite> ().spriteName="button-3";
				go.GetComponent<UIButton>().normalSprite ="button-3";
				go.GetComponent<UIButton>().hoverSprite ="button-3";
				go.GetComponent<UIButton>().disabledSprite ="button-3";
				go.GetComponent<UIButton>().pressedSprite ="button-3";
			}
			
			if(i+1<DataGame.Instance.LevelMax)
			{
				int indexLevel = i+1;
				StarObj star = DataGame.Instance.Star.Find (a => a.Level == indexLevel);
				
				int amount = 0;
				if(star!=null)
					amount = star.Amount;
				
				starTexture.mainTexture = Resources.Load<Texture>("TextureUI/star_"+amount);
			}
		}
		// Lays out the second page only after its twenty clones are in place.
		GameObject.Find ("map_40").GetComponent<UIGrid>().Reposition ();
		
		// Third page, levels 41 to 60 under map_60. From here on, the star texture is fetched
		// after the sprite branches; the order has no effect because those branches only touch
		// child 2 and the button.
		for (int i = 40; i < 60; i++) {	//tạo bên map 60
			GameObject go = Instantiate (lvMap) as GameObject;
			go.transform.parent = GameObject.Find("map_60").transform;
			go.transform.localScale = new Vector3(1,1,1);
			go.transform.name = "Level"+(i+1);
			go.transform.GetChild (1).GetComponent<UILabel> ().text = (i+1).ToString ();
			// With LevelMax 60, levels 41 to 59 get button-1, and level 60, the last on this page,
			// gets button-2.
			if(i+1<DataGame.Instance.LevelMax)
			{
				go.transform.GetChild (2).GetComponent<UISprite> ().spriteName="button-1";
				go.GetComponent<UIButton>().normalSprite ="button-1";
				go.GetComponent<UIButton>().hoverSprite ="button-1";
				go.GetComponent<UIButton>().disabledSprite ="button-1";
				go.GetComponent<UIButton>().pressedSprite ="button-1";
			}
			else if(i+1==DataGame.Instance.LevelMax)
			{
				go.transform.GetChild (2).GetComponent<UISprite> ().spriteName="button-2";
				go.GetComponent<UIButton>().normalSprite ="button-2";
				go.GetComponent<UIButton>().hoverSprite ="button-2";
				go.GetComponent<UIButton>().disabledSprite ="button-2";
				go.GetComponent<UIButton>().pressedSprite ="button-2";
			}
			else if(i+1>DataGame.Instance.LevelMax)
			{
				go.transform.GetChild (2).GetComponent<UISprite> ().spriteName="button-3";
				go.GetComponent<UIButton>().normalSprite ="button-3";
				go.GetComponent<UIButton>().hoverSprite ="button-3";
				go.GetComponent<UIButton>().disabledSprite ="button-3";
				go.GetComponent<UIButton>().pressedSprite ="button-3";
			}
			UITexture starTexture = go.transform.GetChild (0).GetComponent<UITexture> ();
			
			if(i+1<DataGame.Instance.LevelMax)
			{
				int indexLevel = i+1;
				StarObj star = DataGame.Instance.Star.Find (a => a.Level == indexLevel);
				
				int amount = 0;
				if(star!=null)
					amount = star.Amount;
				
				starTexture.mainTexture = Resources.Load<Texture>("TextureUI/star_"+amount);
			}
		}
		// Lays out the third page.
		GameObject.Find ("map_60").GetComponent<UIGrid>().Reposition ();
		
		// Fourth page, levels 61 to 80 under map_80.
		for (int i = 60; i < 80; i++) {	//tạo bên map 80
			GameObject go = Instantiate (lvMap) as GameObject;
			go.transform.parent = GameObject.Find("map_80").transform;
			go.transform.localScale = new Vector3(1,1,1);
			go.transform.name = "Level"+(i+1);
			go.transform.GetChild (1).GetComponent<UILabel> ().text = (i+1).ToString ();
			// If LevelMax is 101, every level here is below it, so all twenty get button-1 and a
			// star image; button-2 then falls on level 101, the first button of world 2.
			if(i+1<DataGame.Instance.LevelMax)
			{
				go.transform.GetChild (2).GetComponent<UISprite> ().spriteName="button-1";
				go.GetComponent<UIButton>().normalSprite ="button-1";
				go.GetComponent<UIButton>().hoverSprite ="button-1";
				go.GetComponent<UIButton>().disabledSprite ="button-1";
				go.GetComponent<UIButton>().pressedSprite ="button-1";
			}
			else if(i+1==DataGame.Instance.LevelMax)
			{
				go.transform.GetChild (2).GetComponent<UISprite> ().spriteName="button-2";
				go.GetComponent<UIButton>().normalSprite ="button-2";
				go.GetComponent<UIButton>().hoverSprite ="button-2";
				go.GetComponent<UIButton>().disabledSprite ="button-2";
				go.GetComponent<UIButton>().pressedSprite ="button-2";
			}
			else if(i+1>DataGame.Instance.LevelMax)
			{
				go.transform.GetChild (2).GetComponent<UISprite> ().spriteName="button-3";
				go.GetComponent<UIButton>().normalSprite ="button-3";
				go.GetComponent<UIButton>().hoverSprite ="button-3";
				go.GetComponent<UIButton>().disabledSprite ="button-3";
				go.GetComponent<UIButton>().pressedSprite ="button-3";
			}
			UITexture starTexture = go.transform.GetChild (0).GetComponent<UITexture> ();
			
			if(i+1<DataGame.Instance.LevelMax)
			{
				int indexLevel = i+1;
				// A level can have the button-1 face and still show star_0 when no record in
				// DataGame.Instance.Star carries its number.
				StarObj star = DataGame.Instance.Star.Find (a => a.Level == indexLevel);
				
				int amount = 0;
				if(star!=null)
					amount = star.Amount;
				
				starTexture.mainTexture = Resources.Load<Texture>("TextureUI/star_"+amount);
			}
		}
		// Lays out the fourth page.
		GameObject.Find ("map_80").GetComponent<UIGrid>().Reposition ();
		
		// Last page of world 1, levels 81 to 100 under map_100; i=99 gives Level100.
		for (int i = 80; i < 100; i++) {	//tạo bên map 100
			GameObject go = Instantiate (lvMap) as GameObject;
			go.transform.parent = GameObject.Find("map_100").transform;
			go.transform.localScale = new Vector3(1,1,1);
			go.transform.name = "Level"+(i+1);
			go.transform.GetChild (1).GetComponent<UILabel> ().text = (i+1).ToString ();
			// Level 100 gets button-2 only when LevelMax is exactly 100.
			if(i+1<DataGame.Instance.LevelMax)
			{
				go.transform.GetChild (2).GetComponent<UISprite> ().spriteName="button-1";
				go.GetComponent<UIButton>().normalSprite ="button-1";
				go.GetComponent<UIButton>().hoverSprite ="button-1";
				go.GetComponent<UIButton>().disabledSprite ="button-1";
				go.GetComponent<UIButton>().pressedSprite ="button-1";
			}
			else if(i+1==DataGame.Instance.LevelMax)
			{
				go.transform.GetChild (2).GetComponent<UISprite> ().spriteName="button-2";
				go.GetComponent<UIButton>().normalSprite ="button-2";
				go.GetComponent<UIButton>().hoverSprite ="button-2";
				go.GetComponent<UIButton>().disabledSprite ="button-2";
				go.GetComponent<UIButton>().pressedSprite ="button-2";
			}
			else if(i+1>DataGame.Instance.LevelMax)
			{
				go.transform.GetChild (2).GetComponent<UISprite> ().spriteName="button-3";
				go.GetComponent<UIButton>().normalSprite ="button-3";
				go.GetComponent<UIButton>().hoverSprite ="button-3";
				go.GetComponent<UIButton>().disabledSprite ="button-3";
				go.GetComponent<UIButton>().pressedSprite ="button-3";
			}
			UITexture starTexture = go.transform.GetChild (0).GetComponent<UITexture> ();
			
			if(i+1<DataGame.Instance.LevelMax)
			{
				int indexLevel = i+1;
				StarObj star = DataGame.Instance.Star.Find (a => a.Level == indexLevel);
				
				int amount = 0;
				if(star!=null)
					amount = star.Amount;
				
				starTexture.mainTexture = Resources.Load<Texture>("TextureUI/star_"+amount);
			}
		}
		// After this call, all hundred buttons of world 1 exist, before any Start in the scene
		// runs.
		GameObject.Find ("map_100").GetComponent<UIGrid>().Reposition ();
	}
	/// <summary>
	/// Builds world 2 with the same layout shifted by 100. Levels 101 to 200 fill the same five
	/// containers map_20 to map_100, so a container's name gives its page position, not the level
	/// numbers it holds.
	/// </summary>
	void createMap200()
	{
		// i from 100 to 119 makes levels 101 to 120; i=100 gives the name Level101 and the label
		// 101.
		for (int i = 100; i < 120; i++) {	//tạo bên map 20
			GameObject go = Instantiate (lvMap) as GameObject;
			go.transform.parent = GameObject.Find("map_20").transform;
			go.transform.localScale = new Vector3(1,1,1);
			go.transform.name = "Level"+(i+1);
			go.transform.GetChild (1).GetComponent<UILabel> ().text = (i+1).ToString ();
			// LevelMax is compared with the global level number, not the position on the page.
			// With LevelMax 23, every level of world 2 is above it and gets button-3. With
			// LevelMax 105, levels 101 to 104 get button-1 and level 105 gets button-2.
			if(i+1<DataGame.Instance.LevelMax)
			{
				go.transform.GetChild (2).GetComponent<UISprite> ().spriteName="button-1";
				go.GetComponent<UIButton>().normalSprite ="button-1";
				go.GetComponent<UIButton>().hoverSprite ="button-1";
				go.GetComponent<UIButton>().disabledSprite ="button-1";
				go.GetComponent<UIButton>().pressedSprite ="button-1";
			}
			else if(i+1==DataGame.Instance.LevelMax)
			{
				go.transform.GetChild (2).GetComponent<UISprite> ().spriteName="button-2";
				go.GetComponent<UIButton>().normalSprite ="button-2";
				go.GetComponent<UIButton>().hoverSprite ="button-2";
				go.GetComponent<UIButton>().disabledSprite ="button-2";
				go.GetComponent<UIButton>().pressedSprite ="button-2";
			}
			else if(i+1>DataGame.Instance.LevelMax)
			{
				go.transform.GetChild (2).GetComponent<UISprite> ().spriteName="button-3";
				go.GetComponent<UIButton>().normalSprite ="button-3";
				go.GetComponent<UIButton>().hoverSprite ="button-3";
				go.GetComponent<UIButton>().disabledSprite ="button-3";
				go.GetComponent<UIButton>().pressedSprite ="button-3";
			}
			UITexture starTexture = go.transform.GetChild (0).GetComponent<UITexture> ();
			
			// Star lookups also use the global number, so level 101 reads the record whose Level
			// is 101.
			if(i+1<DataGame.Instance.LevelMax)
			{
				int indexLevel = i+1;
				StarObj star = DataGame.Instance.Star.Find (a => a.Level == indexLevel);
				
				int amount = 0;
				if(star!=null)
					amount = star.Amount;
				
				starTexture.mainTexture = Resources.Load<Texture>("TextureUI/star_"+amount);
			}
		}
		
		
		// Lays out the first page of world 2.
		GameObject.Find ("map_20").GetComponent<UIGrid>().Reposition ();
		// Levels 121 to 140 under map_40.
		for (int i = 120; i < 140; i++) {	//tạo bên map 40
			GameObject go = Instantiate (lvMap) as GameObject;
			go.transform.parent = GameObject.Find("map_40").transform;
			go.transform.localScale = new Vector3(1,1,1);
			go.transform.name = "Level"+(i+1);
			go.transform.GetChild (1).GetComponent<UILabel> ().text = (i+1).ToString ();
			if(i+1<DataGame.Instance.LevelMax)
			{
				go.transform.GetChild (2).GetComponent<UISprite> ().spriteName="button-1";
				go.GetComponent<UIButton>().normalSprite ="button-1";
				go.GetComponent<UIButton>().hoverSprite ="button-1";
				go.GetComponent<UIButton>().disabledSprite ="button-1";
				go.GetComponent<UIButton>().pressedSprite ="button-1";
			}
			else if(i+1==DataGame.Instance.LevelMax)
			{
				go.transform.GetChild (2).GetComponent<UISprite> ().spriteName="button-2";
				go.GetComponent<UIButton>().normalSprite ="button-2";
				go.GetComponent<UIButton>().hoverSprite ="button-2";
				go.GetComponent<UIButton>().disabledSprite ="button-2";
				go.GetComponent<UIButton>().pressedSprite ="button-2";
			}
			else if(i+1>DataGame.Instance.LevelMax)
			{
				go.transform.GetChild (2).GetComponent<UISprite> ().spriteName="button-3";
				go.GetComponent<UIButton>().normalSprite ="button-3";
				go.GetComponent<UIButton>().hoverSprite ="button-3";
				go.GetComponent<UIButton>().disabledSprite ="button-3";
				go.GetComponent<UIButton>().pressedSprite ="button-3";
			}
			UITexture starTexture = go.transform.GetChild (0).GetComponent<UITexture> ();
			
			if(i+1<DataGame.Instance.LevelMax)
			{
				int indexLevel = i+1;
				StarObj star = DataGame.Instance.Star.Find (a => a.Level == indexLevel);
				
				int amount = 0;
				if(star!=null)
					amount = star.Amount;
				
				starTexture.mainTexture = Resources.Load<Texture>("TextureUI/star_"+amount);
			}
		}
		
		// Lays out the second page of world 2.
		GameObject.Find ("map_40").GetComponent<UIGrid>().Reposition ();
		
		// Levels 141 to 160 under map_60.
		for (int i = 140; i < 160; i++) {	//tạo bên map 60
			GameObject go = Instantiate (lvMap) as GameObject;
			go.transform.parent = GameObject.Find("map_60").transform;
			go.transform.localScale = new Vector3(1,1,1);
			go.transform.name = "Level"+(i+1);
			go.transform.GetChild (1).GetComponent<UILabel> ().text = (i+1).ToString ();
			if(i+1<DataGame.Instance.LevelMax)
			{
				go.transform.GetChild (2).GetComponent<UISprite> ().spriteName="button-1";
				go.GetComponent<UIButton>().normalSprite ="button-1";
				go.GetComponent<UIButton>().hoverSprite ="button-1";
				go.GetComponent<UIButton>().disabledSprite ="button-1";
				go.GetComponent<UIButton>().pressedSprite ="button-1";
			}
			else if(i+1==DataGame.Instance.LevelMax)
			{
				go.transform.GetChild (2).GetComponent<UISprite> ().spriteName="button-2";
				go.GetComponent<UIButton>().normalSprite ="button-2";
				go.GetComponent<UIButton>().hoverSprite ="button-2";
				go.GetComponent<UIButton>().disabledSprite ="button-2";
				go.GetComponent<UIButton>().pressedSprite ="button-2";
			}
			else if(i+1>DataGame.Instance.LevelMax)
			{
				go.transform.GetChild (2).GetComponent<UISprite> ().spriteName="button-3";
				go.GetComponent<UIButton>().normalSprite ="button-3";
				go.GetComponent<UIButton>().hoverSprite ="button-3";
				go.GetComponent<UIButton>().disabledSprite ="button-3";
				go.GetComponent<UIButton>().pressedSprite ="button-3";
			}
			UITexture starTexture = go.transform.GetChild (0).GetComponent<UITexture> ();
			
			if(i+1<DataGame.Instance.LevelMax)
			{ 
				int indexLevel = i+1;
				// Find runs once for each level below LevelMax. In a world where every level is
				// below LevelMax, that is a hundred lookups during Awake.
				StarObj star = DataGame.Instance.Star.Find (a => a.Level == indexLevel);
				
				int amount = 0;
				if(star!=null)
					amount = star.Amount;
				
				starTexture.mainTexture = Resources.Load<Texture>("TextureUI/star_"+amount);
			}
		}
		// Lays out the third page of world 2.
		GameObject.Find ("map_60").GetComponent<UIGrid>().Reposition ();
		
		// Levels 161 to 180 under map_80.
		for (int i = 160; i < 180; i++) {	//tạo bên map 80
			GameObject go = Instantiate (lvMap) as GameObject;
			go.transform.parent = GameObject.Find("map_80").transform;
			go.transform.localScale = new Vector3(1,1,1);
			go.transform.name = "Level"+(i+1);
			go.transform.GetChild (1).GetComponent<UILabel> ().text = (i+1).ToString ();
			if(i+1<DataGame.Instance.LevelMax)
			{
				go.transform.GetChild (2).GetComponent<UISprite> ().spriteName="button-1";
				go.GetComponent<UIButton>().normalSprite ="button-1";
				go.GetComponent<UIButton>().hoverSprite ="button-1";
				go.GetComponent<UIButton>().disabledSprite ="button-1";
				go.GetComponent<UIButton>().pressedSprite ="button-1";
			}
			else if(i+1==DataGame.Instance.LevelMax)
			{
				go.transform.GetChild (2).GetComponent<UISprite> ().spriteName="button-2";
				go.GetComponent<UIButton>().normalSprite ="button-2";
				go.GetComponent<UIButton>().hoverSprite ="button-2";
				go.GetComponent<UIButton>().disabledSprite ="button-2";
				go.GetComponent<UIButton>().pressedSprite ="button-2";
			}
			else if(i+1>DataGame.Instance.LevelMax)
			{
				go.transform.GetChild (2).GetComponent<UISprite> ().spriteName="button-3";
				go.GetComponent<UIButton>().normalSprite ="button-3";
				go.GetComponent<UIButton>().hoverSprite ="button-3";
				go.GetComponent<UIButton>().disabledSprite ="button-3";
				go.GetComponent<UIButton>().pressedSprite ="button-3";
			}
			UITexture starTexture = go.transform.GetChild (0).GetComponent<UITexture> ();
			
			if(i+1<DataGame.Instance.LevelMax)
			{
				int indexLevel = i+1;
				StarObj star = DataGame.Instance.Star.Find (a => a.Level == indexLevel);
				
				int amount = 0;
				if(star!=null)
					amount = star.Amount;
				
				starTexture.mainTexture = Resources.Load<Texture>("TextureUI/star_"+amount);
			}
		}
		// Lays out the fourth page of world 2.
		GameObject.Find ("map_80").GetComponent<UIGrid>().Reposition ();
		
		// Levels 181 to 200 under map_100; i=199 gives Level200.
		for (int i = 180; i < 200; i++) {	//tạo bên map 100
			GameObject go = Instantiate (lvMap) as GameObject;
			go.transform.parent = GameObject.Find("map_100").transform;
			go.transform.localScale = new Vector3(1,1,1);
			go.transform.name = "Level"+(i+1);
			go.transform.GetChild (1).GetComponent<UILabel> ().text = (i+1).ToString ();
			if(i+1<DataGame.Instance.LevelMax)
			{
				go.transform.GetChild (2).GetComponent<UISprite> ().spriteName="button-1";
				go.GetComponent<UIButton>().normalSprite ="button-1";
				go.GetComponent<UIButton>().hoverSprite ="button-1";
				go.GetComponent<UIButton>().disabledSprite ="button-1";
				go.GetComponent<UIButton>().pressedSprite ="button-1";
			}
			else if(i+1==DataGame.Instance.LevelMax)
			{
				go.transform.GetChild (2).GetComponent<UISprite> ().spriteName="button-2";
				go.GetComponent<UIButton>().normalSprite ="button-2";
				go.GetComponent<UIButton>().hoverSprite ="button-2";
				go.GetComponent<UIButton>().disabledSprite ="button-2";
				go.GetComponent<UIButton>().pressedSprite ="button-2";
			}
			else if(i+1>DataGame.Instance.LevelMax)
			{
				go.transform.GetChild (2).GetComponent<UISprite> ().spriteName="button-3";
				go.GetComponent<UIButton>().normalSprite ="button-3";
				go.GetComponent<UIButton>().hoverSprite ="button-3";
				go.GetComponent<UIButton>().disabledSprite ="button-3";
				go.GetComponent<UIButton>().pressedSprite ="button-3";
			}
			UITexture starTexture = go.transform.GetChild (0).GetComponent<UITexture> ();
			
			if(i+1<DataGame.Instance.LevelMax)
			{
				int indexLevel = i+1;
				StarObj star = DataGame.Instance.Star.Find (a => a.Level == indexLevel);
				
				int amount = 0;
				if(star!=null)
					amount = star.Amount;
				
				starTexture.mainTexture = Resources.Load<Texture>("TextureUI/star_"+amount);
			}
		}
		// Lays out the last page, completing the hundred buttons of world 2.
		GameObject.Find ("map_100").GetComponent<UIGrid>().Reposition ();
	}
	/// <summary>
	/// Builds world 3, levels 201 to 300, in the same five passes; only the range of i differs from
	/// the other builders.
	/// </summary>
	void createMap300()
	{
		// i from 200 to 219 makes levels 201 to 220 under map_20.
		for (int i = 200; i < 220; i++) {	//tạo bên map 20
			GameObject go = Instantiate (lvMap) as GameObject;
			go.transform.parent = GameObject.Find("map_20").transform;
			go.transform.localScale = new Vector3(1,1,1);
			go.transform.name = "Level"+(i+1);
			go.transform.GetChild (1).GetComponent<UILabel> ().text = (i+1).ToString ();
			// With LevelMax 215, levels 201 to 214 get button-1, level 215 gets button-2, and
			// levels 216 to 220 get button-3.
			if(i+1<DataGame.Instance.LevelMax)
			{
				go.transform.GetChild (2).GetComponent<UISprite> ().spriteName="button-1";
				go.GetComponent<UIButton>().normalSprite ="button-1";
				go.GetComponent<UIButton>().hoverSprite ="button-1";
				go.GetComponent<UIButton>().disabledSprite ="button-1";
				go.GetComponent<UIButton>().pressedSprite ="button-1";
			}
			else if(i+1==DataGame.Instance.LevelMax)
			{
				go.transform.GetChild (2).GetComponent<UISprite> ().spriteName="button-2";
				go.GetComponent<UIButton>().normalSprite ="button-2";
				go.GetComponent<UIButton>().hoverSprite ="button-2";
				go.GetComponent<UIButton>().disabledSprite ="button-2";
				go.GetComponent<UIButton>().pressedSprite ="button-2";
			}
			else if(i+1>DataGame.Instance.LevelMax)
			{
				go.transform.GetChild (2).GetComponent<UISprite> ().spriteName="button-3";
				go.GetComponent<UIButton>().normalSprite ="button-3";
				go.GetComponent<UIButton>().hoverSprite ="button-3";
				go.GetComponent<UIButton>().disabledSprite ="button-3";
				go.GetComponent<UIButton>().pressedSprite ="button-3";
			}
			UITexture starTexture = go.transform.GetChild (0).GetComponent<UITexture> ();
			
			if(i+1<DataGame.Instance.LevelMax)
			{
				int indexLevel = i+1;
				StarObj star = DataGame.Instance.Star.Find (a => a.Level == indexLevel);
				
				int amount = 0;
				if(star!=null)
					amount = star.Amount;
				
				// For example, level 214 with a record of Amount 2 loads TextureUI/star_2.
				starTexture.mainTexture = Resources.Load<Texture>("TextureUI/star_"+amount);
			}
		}
		// Lays out the first page of world 3.
		GameObject.Find ("map_20").GetComponent<UIGrid>().Reposition ();
		// Levels 221 to 240 under map_40.
		for (int i = 220; i < 240; i++) {	//tạo bên map 40
			GameObject go = Instantiate (lvMap) as GameObject;
			go.transform.parent = GameObject.Find("map_40").transform;
			go.transform.localScale = new Vector3(1,1,1);
			go.transform.name = "Level"+(i+1);
			go.transform.GetChild (1).GetComponent<UILabel> ().text = (i+1).ToString ();
			if(i+1<DataGame.Instance.LevelMax)
			{
				go.transform.GetChild (2).GetComponent<UISprite> ().spriteName="button-1";
				go.GetComponent<UIButton>().normalSprite ="button-1";
				go.GetComponent<UIButton>().hoverSprite ="button-1";
				go.GetComponent<UIButton>().disabledSprite ="button-1";
				go.GetComponent<UIButton>().pressedSprite ="button-1";
			}
			else if(i+1==DataGame.Instance.LevelMax)
			{
				go.transform.GetChild (2).GetComponent<UISprite> ().spriteName="button-2";
				go.GetComponent<UIButton>().normalSprite ="button-2";
				go.GetComponent<UIButton>().hoverSprite ="button-2";
				go.GetComponent<UIButton>().disabledSprite ="button-2";
				go.GetComponent<UIButton>().pressedSprite ="button-2";
			}
			else if(i+1>DataGame.Instance.LevelMax)
			{
				go.transform.GetChild (2).GetComponent<UISprite> ().spriteName="button-3";
				go.GetComponent<UIButton>().normalSprite ="button-3";
				go.GetComponent<UIButton>().hoverSprite ="button-3";
				go.GetComponent<UIButton>().disabledSprite ="button-3";
				go.GetComponent<UIButton>().pressedSprite ="button-3";
			}
			UITexture starTexture = go.transform.GetChild (0).GetComponent<UITexture> ();
			
			if(i+1<DataGame.Instance.LevelMax)
			{
				int indexLevel = i+1;
				StarObj star = DataGame.Instance.Star.Find (a => a.Level == indexLevel);
				
				int amount = 0;
				if(star!=null)
					amount = star.Amount;
				
				starTexture.mainTexture = Resources.Load<Texture>("TextureUI/star_"+amount);
			}
		}
		
		// Lays out the second page of world 3.
		GameObject.Find ("map_40").GetComponent<UIGrid>().Reposition ();
		
		// Levels 241 to 260 under map_60.
		for (int i = 240; i < 260; i++) {	//tạo bên map 60
			GameObject go = Instantiate (lvMap) as GameObject;
			go.transform.parent = GameObject.Find("map_60").transform;
			go.transform.localScale = new Vector3(1,1,1);
			go.transform.name = "Level"+(i+1);
			go.transform.GetChild (1).GetComponent<UILabel> ().text = (i+1).ToString ();
			if(i+1<DataGame.Instance.LevelMax)
			{
				go.transform.GetChild (2).GetComponent<UISprite> ().spriteName="button-1";
				go.GetComponent<UIButton>().normalSprite ="button-1";
				go.GetComponent<UIButton>().hoverSprite ="button-1";
				go.GetComponent<UIButton>().disabledSprite ="button-1";
				go.GetComponent<UIButton>().pressedSprite ="button-1";
			}
			else if(i+1==DataGame.Instance.LevelMax)
			{
				go.transform.GetChild (2).GetComponent<UISprite> ().spriteName="button-2";
				go.GetComponent<UIButton>().normalSprite ="button-2";
				go.GetComponent<UIButton>().hoverSprite ="button-2";
				go.GetComponent<UIButton>().disabledSprite ="button-2";
				go.GetComponent<UIButton>().pressedSprite ="button-2";
			}
			else if(i+1>DataGame.Instance.LevelMax)
			{
				go.transform.GetChild (2).GetComponent<UISprite> ().spriteName="button-3";
				go.GetComponent<UIButton>().normalSprite ="button-3";
				go.GetComponent<UIButton>().hoverSprite ="button-3";
				go.GetComponent<UIButton>().disabledSprite ="button-3";
				go.GetComponent<UIButton>().pressedSprite ="button-3";
			}
			UITexture starTexture = go.transform.GetChild (0).GetComponent<UITexture> ();
			
			if(i+1<DataGame.Instance.LevelMax)
			{
				int indexLevel = i+1;
				StarObj star = DataGame.Instance.Star.Find (a => a.Level == indexLevel);
				
				int amount = 0;
				if(star!=null)
					amount = star.Amount;
				
				starTexture.mainTexture = Resources.Load<Texture>("TextureUI/star_"+amount);
			}
		}
		// Lays out the third page of world 3.
		GameObject.Find ("map_60").GetComponent<UIGrid>().Reposition ();
		
		// Levels 261 to 280 under map_80.
		for (int i = 260; i < 280; i++) {	//tạo bên map 80
			GameObject go = Instantiate (lvMap) as GameObject;
			go.transform.parent = GameObject.Find("map_80").transform;
			go.transform.localScale = new Vector3(1,1,1);
			go.transform.name = "Level"+(i+1);
			go.transform.GetChild (1).GetComponent<UILabel> ().text = (i+1).ToString ();
			if(i+1<DataGame.Instance.LevelMax)
			{
				go.transform.GetChild (2).GetComponent<UISprite> ().spriteName="button-1";
				go.GetComponent<UIButton>().normalSprite ="button-1";
				go.GetComponent<UIButton>().hoverSprite ="button-1";
				go.GetComponent<UIButton>().disabledSprite ="button-1";
				go.GetComponent<UIButton>().pressedSprite ="button-1";
			}
			else if(i+1==DataGame.Instance.LevelMax)
			{
				go.transform.GetChild (2).GetComponent<UISprite> ().spriteName="button-2";
				go.GetComponent<UIButton>().normalSprite ="button-2";
				go.GetComponent<UIButton>().hoverSprite ="button-2";
				go.GetComponent<UIButton>().disabledSprite ="button-2";
				go.GetComponent<UIButton>().pressedSprite ="button-2";
			}
			else if(i+1>DataGame.Instance.LevelMax)
			{
				go.transform.GetChild (2).GetComponent<UISprite> ().spriteName="button-3";
				go.GetComponent<UIButton>().normalSprite ="button-3";
				go.GetComponent<UIButton>().hoverSprite ="button-3";
				go.GetComponent<UIButton>().disabledSprite ="button-3";
				go.GetComponent<UIButton>().pressedSprite ="button-3";
			}
			UITexture starTexture = go.transform.GetChild (0).GetComponent<UITexture> ();
			
			if(i+1<DataGame.Instance.LevelMax)
			{
				int indexLevel = i+1;
				StarObj star = DataGame.Instance.Star.Find (a => a.Level == indexLevel);
				
				int amount = 0;
				if(star!=null)
					amount = star.Amount;
				
				starTexture.mainTexture = Resources.Load<Texture>("TextureUI/star_"+amount);
			}
		}
		// Lays out the fourth page of world 3.
		GameObject.Find ("map_80").GetComponent<UIGrid>().Reposition ();
		
		// Levels 281 to 300 under map_100.
		for (int i = 280; i < 300; i++) {	//tạo bên map 100
			GameObject go = Instantiate (lvMap) as GameObject;
			go.transform.parent = GameObject.Find("map_100").transform;
			go.transform.localScale = new Vector3(1,1,1);
			go.transform.name = "Level"+(i+1);
			go.transform.GetChild (1).GetComponent<UILabel> ().text = (i+1).ToString ();
			if(i+1<DataGame.Instance.LevelMax)
			{
				go.transform.GetChild (2).GetComponent<UISprite> ().spriteName="button-1";
				go.GetComponent<UIButton>().normalSprite ="button-1";
				go.GetComponent<UIButton>().hoverSprite ="button-1";
				go.GetComponent<UIButton>().disabledSprite ="button-1";
				go.GetComponent<UIButton>().pressedSprite ="button-1";
			}
			else if(i+1==DataGame.Instance.LevelMax)
			{
				go.transform.GetChild (2).GetComponent<UISprite> ().spriteName="button-2";
				go.GetComponent<UIButton>().normalSprite ="button-2";
				go.GetComponent<UIButton>().hoverSprite ="button-2";
				go.GetComponent<UIButton>().disabledSprite ="button-2";
				go.GetComponent<UIButton>().pressedSprite ="button-2";
			}
			else if(i+1>DataGame.Instance.LevelMax)
			{
				go.transform.GetChild (2).GetComponent<UISprite> ().spriteName="button-3";
				go.GetComponent<UIButton>().normalSprite ="button-3";
				go.GetComponent<UIButton>().hoverSprite ="button-3";
				go.GetComponent<UIButton>().disabledSprite ="button-3";
				go.GetComponent<UIButton>().pressedSprite ="button-3";
			}
			UITexture starTexture = go.transform.GetChild (0).GetComponent<UITexture> ();
			
			if(i+1<DataGame.Instance.LevelMax)
			{
				int indexLevel = i+1;
				
				StarObj star = DataGame.Instance.Star.Find (a => a.Level == indexLevel);
				
				int amount = 0;
				if(star!=null)
					amount = star.Amount;
				
				starTexture.mainTexture = Resources.Load<Texture>("TextureUI/star_"+amount);
			}
		}
		// Lays out the last page, completing world 3.
		GameObject.Find ("map_100").GetComponent<UIGrid>().Reposition ();
	}
	//map 4
	void createMap400()
	{
		// World 4 starts here: i from 300 to 319 makes levels 301 to 320 under map_20, and the
		// four passes below continue up to level 400.
		for (int i = 300; i < 320; i++) {	//tạo bên map 20
			GameObject go = Instantiate (lvMap) as GameObject;
			go.transform.parent = GameObject.Find("map_20").transform;
			go.transform.localScale = new Vector3(1,1,1);
			go.transform.name = "Level"+(i+1);
			go.transform.GetChild (1).GetComponent<UILabel> ().text = (i+1).ToString ();
			// When LevelMax is above 400, every level here takes button-1 and shows stars.
			if(i+1<DataGame.Instance.LevelMax)
			{
				go.transform.GetChild (2).GetComponent<UISprite> ().spriteName="button-1";
				go.GetComponent<UIButton>().normalSprite ="button-1";
				go.GetComponent<UIButton>().hoverSprite ="button-1";
				go.GetComponent<UIButton>().disabledSprite ="button-1";
				go.GetComponent<UIButton>().pressedSprite ="button-1";
			}
			else if(i+1==DataGame.Instance.LevelMax)
			{
				go.transform.GetChild (2).GetComponent<UISprite> ().spriteName="button-2";
				go.GetComponent<UIButton>().normalSprite ="button-2";
				go.GetComponent<UIButton>().hoverSprite ="button-2";
				go.GetComponent<UIButton>().disabledSprite ="button-2";
				go.GetComponent<UIButton>().pressedSprite ="button-2";
			}
			else if(i+1>DataGame.Instance.LevelMax)
			{
				go.transform.GetChild (2).GetComponent<UISprite> ().spriteName="button-3";
				go.GetComponent<UIButton>().normalSprite ="button-3";
				go.GetComponent<UIButton>().hoverSprite ="button-3";
				go.GetComponent<UIButton>().disabledSprite ="button-3";
				go.GetComponent<UIButton>().pressedSprite ="button-3";
			}
			UITexture starTexture = go.transform.GetChild (0).GetComponent<UITexture> ();
			
			if(i+1<DataGame.Instance.LevelMax)
			{
				int indexLevel = i+1;
				StarObj star = DataGame.Instance.Star.Find (a => a.Level == indexLevel);
				
				int amount = 0;
				if(star!=null)
					amount = star.Amount;
				
				starTexture.mainTexture = Resources.Load<Texture>("TextureUI/star_"+amount);
			}
		}
		// Lays out the first page of world 4.
		GameObject.Find ("map_20").GetComponent<UIGrid>().Reposition ();
		// Levels 321 to 340 under map_40.
		for (int i = 320; i < 340; i++) {	//tạo bên map 40
			GameObject go = Instantiate (lvMap) as GameObject;
			go.transform.parent = GameObject.Find("map_40").transform;
			go.transform.localScale = new Vector3(1,1,1);
			go.transform.name = "Level"+(i+1);
			go.transform.GetChild (1).GetComponent<UILabel> ().text = (i+1).ToString ();
			if(i+1<DataGame.Instance.LevelMax)
			{
				go.transform.GetChild (2).GetComponent<UISprite> ().spriteName="button-1";
				go.GetComponent<UIButton>().normalSprite ="button-1";
				go.GetComponent<UIButton>().hoverSprite ="button-1";
				go.GetComponent<UIButton>().disabledSprite ="button-1";
				go.GetComponent<UIButton>().pressedSprite ="button-1";
			}
			else if(i+1==DataGame.Instance.LevelMax)
			{
				go.transform.GetChild (2).GetComponent<UISprite> ().spriteName="button-2";
				go.GetComponent<UIButton>().normalSprite ="button-2";
				go.GetComponent<UIButton>().hoverSprite ="button-2";
				go.GetComponent<UIButton>().disabledSprite ="button-2";
				go.GetComponent<UIButton>().pressedSprite ="button-2";
			}
			else if(i+1>DataGame.Instance.LevelMax)
			{
				go.transform.GetChild (2).GetComponent<UISprite> ().spriteName="button-3";
				go.GetComponent<UIButton>().normalSprite ="button-3";
				go.GetComponent<UIButton>().hoverSprite ="button-3";
				go.GetComponent<UIButton>().disabledSprite ="button-3";
				go.GetComponent<UIButton>().pressedSprite ="button-3";
			}
			UITexture starTexture = go.transform.GetChild (0).GetComponent<UITexture> ();
			
			if(i+1<DataGame.Instance.LevelMax)
			{
				int indexLevel = i+1;
				StarObj star = DataGame.Instance.Star.Find (a => a.Level == indexLevel);
				
				int amount = 0;
				if(star!=null)
					amount = star.Amount;
				
				starTexture.mainTexture = Resources.Load<Texture>("TextureUI/star_"+amount);
			}
		}
		
		// Lays out the second page of world 4.
		GameObject.Find ("map_40").GetComponent<UIGrid>().Reposition ();
		
		// Levels 341 to 360 under map_60.
		for (int i = 340; i < 360; i++) {	//tạo bên map 60
			GameObject go = Instantiate (lvMap) as GameObject;
			go.transform.parent = GameObject.Find("map_60").transform;
			go.transform.localScale = new Vector3(1,1,1);
			go.transform.name = "Level"+(i+1);
			go.transform.GetChild (1).GetComponent<UILabel> ().text = (i+1).ToString ();
			if(i+1<DataGame.Instance.LevelMax)
			{
				go.transform.GetChild (2).GetComponent<UISprite> ().spriteName="button-1";
				go.GetComponent<UIButton>().normalSprite ="button-1";
				go.GetComponent<UIButton>().hoverSprite ="button-1";
				go.GetComponent<UIButton>().disabledSprite ="button-1";
				go.GetComponent<UIButton>().pressedSprite ="button-1";
			}
			else if(i+1==DataGame.Instance.LevelMax)
			{
				go.transform.GetChild (2).GetComponent<UISprite> ().spriteName="button-2";
				go.GetComponent<UIButton>().normalSprite ="button-2";
				go.GetComponent<UIButton>().hoverSprite ="button-2";
				go.GetComponent<UIButton>().disabledSprite ="button-2";
				go.GetComponent<UIButton>().pressedSprite ="button-2";
			}
			else if(i+1>DataGame.Instance.LevelMax)
			{
				go.transform.GetChild (2).GetComponent<UISprite> ().spriteName="button-3";
				go.GetComponent<UIButton>().normalSprite ="button-3";
				go.GetComponent<UIButton>().hoverSprite ="button-3";
				go.GetComponent<UIButton>().disabledSprite ="button-3";
				go.GetComponent<UIButton>().pressedSprite ="button-3";
			}
			UITexture starTexture = go.transform.GetChild (0).GetComponent<UITexture> ();
			
			if(i+1<DataGame.Instance.LevelMax)
			{
				int indexLevel = i+1;
				StarObj star = DataGame.Instance.Star.Find (a => a.Level == indexLevel);
				
				int amount = 0;
				if(star!=null)
					amount = star.Amount;
				
				starTexture.mainTexture = Resources.Load<Texture>("TextureUI/star_"+amount);
			}
		}
		// Lays out the third page of world 4.
		GameObject.Find ("map_60").GetComponent<UIGrid>().Reposition ();
		
		// Levels 361 to 380 under map_80.
		for (int i = 360; i < 380; i++) {	//tạo bên map 80
			GameObject go = Instantiate (lvMap) as GameObject;
			go.transform.parent = GameObject.Find("map_80").transform;
			go.transform.localScale = new Vector3(1,1,1);
			go.transform.name = "Level"+(i+1);
			go.transform.GetChild (1).GetComponent<UILabel> ().text = (i+1).ToString ();
			if(i+1<DataGame.Instance.LevelMax)
			{
				go.transform.GetChild (2).GetComponent<UISprite> ().spriteName="button-1";
				go.GetComponent<UIButton>().normalSprite ="button-1";
				go.GetComponent<UIButton>().hoverSprite ="button-1";
				go.GetComponent<UIButton>().disabledSprite ="button-1";
				go.GetComponent<UIButton>().pressedSprite ="button-1";
			}
			else if(i+1==DataGame.Instance.LevelMax)
			{
				go.transform.GetChild (2).GetComponent<UISprite> ().spriteName="button-2";
				go.GetComponent<UIButton>().normalSprite ="button-2";
				go.GetComponent<UIButton>().hoverSprite ="button-2";
				go.GetComponent<UIButton>().disabledSprite ="button-2";
				go.GetComponent<UIButton>().pressedSprite ="button-2";
			}
			else if(i+1>DataGame.Instance.LevelMax)
			{
				go.transform.GetChild (2).GetComponent<UISprite> ().spriteName="button-3";
				go.GetComponent<UIButton>().normalSprite ="button-3";
				go.GetComponent<UIButton>().hoverSprite ="button-3";
				go.GetComponent<UIButton>().disabledSprite ="button-3";
				go.GetComponent<UIButton>().pressedSprite ="button-3";
			}
			UITexture starTexture = go.transform.GetChild (0).GetComponent<UITexture> ();
			
			if(i+1<DataGame.Instance.LevelMax)
			{
				int indexLevel = i+1;
				StarObj star = DataGame.Instance.Star.Find (a => a.Level == indexLevel);
				
				int amount = 0;
				if(star!=null)
					amount = star.Amount;
				
				starTexture.mainTexture = Resources.Load<Texture>("TextureUI/star_"+amount);
			}
		}
		// Lays out the fourth page of world 4.
		GameObject.Find ("map_80").GetComponent<UIGrid>().Reposition ();
		
		// Levels 381 to 400 under map_100.
		for (int i = 380; i < 400; i++) {	//tạo bên map 100
			GameObject go = Instantiate (lvMap) as GameObject;
			go.transform.parent = GameObject.Find("map_100").transform;
			go.transform.localScale = new Vector3(1,1,1);
			go.transform.name = "Level"+(i+1);
			go.transform.GetChild (1).GetComponent<UILabel> ().text = (i+1).ToString ();
			if(i+1<DataGame.Instance.LevelMax)
			{
				go.transform.GetChild (2).GetComponent<UISprite> ().spriteName="button-1";
				go.GetComponent<UIButton>().normalSprite ="button-1";
				go.GetComponent<UIButton>().hoverSprite ="button-1";
				go.GetComponent<UIButton>().disabledSprite ="button-1";
				go.GetComponent<UIButton>().pressedSprite ="button-1";
			}
			else if(i+1==DataGame.Instance.LevelMax)
			{
				go.transform.GetChild (2).GetComponent<UISprite> ().spriteName="button-2";
				go.GetComponent<UIButton>().normalSprite ="button-2";
				go.GetComponent<UIButton>().hoverSprite ="button-2";
				go.GetComponent<UIButton>().disabledSprite ="button-2";
				go.GetComponent<UIButton>().pressedSprite ="button-2";
			}
			else if(i+1>DataGame.Instance.LevelMax)
			{
				go.transform.GetChild (2).GetComponent<UISprite> ().spriteName="button-3";
				go.GetComponent<UIButton>().normalSprite ="button-3";
				go.GetComponent<UIButton>().hoverSprite ="button-3";
				go.GetComponent<UIButton>().disabledSprite ="button-3";
				go.GetComponent<UIButton>().pressedSprite ="button-3";
			}
			
			UITexture starTexture = go.transform.GetChild (0).GetComponent<UITexture> ();
			
			if(i+1<DataGame.Instance.LevelMax)
			{
				int indexLevel = i+1;
				StarObj star = DataGame.Instance.Star.Find (a => a.Level == indexLevel);
				
				int amount = 0;
				if(star!=null)
					amount = star.Amount;
				
				starTexture.mainTexture = Resources.Load<Texture>("TextureUI/star_"+amount);
			}
		}
		// Lays out the last page, completing world 4.
		GameObject.Find ("map_100").GetComponent<UIGrid>().Reposition ();
	}
	/// <summary>
	/// Builds world 5, levels 401 to 500, the highest range any builder makes.
	/// </summary>
	void createMap500()
	{
		// Levels 401 to 420 under map_20.
		for (int i = 400; i < 420; i++) {	//tạo bên map 20
			GameObject go = Instantiate (lvMap) as GameObject;
			go.transform.parent = GameObject.Find("map_20").transform;
			go.transform.localScale = new Vector3(1,1,1);
			go.transform.name = "Level"+(i+1);
			go.transform.GetChild (1).GetComponent<UILabel> ().text = (i+1).ToString ();
			// With LevelMax above 500, every level of this world gets button-1, and no button in
			// any world gets button-2.
			if(i+1<DataGame.Instance.LevelMax)
			{
				go.transform.GetChild (2).GetComponent<UISprite> ().spriteName="button-1";
				go.GetComponent<UIButton>().normalSprite ="button-1";
				go.GetComponent<UIButton>().hoverSprite ="button-1";
				go.GetComponent<UIButton>().disabledSprite ="button-1";
				go.GetComponent<UIButton>().pressedSprite ="button-1";
			}
			else if(i+1==DataGame.Instance.LevelMax)
			{
				go.transform.GetChild (2).GetComponent<UISprite> ().spriteName="button-2";
				go.GetComponent<UIButton>().normalSprite ="button-2";
				go.GetComponent<UIButton>().hoverSprite ="button-2";
				go.GetComponent<UIButton>().disabledSprite ="button-2";
				go.GetComponent<UIButton>().pressedSprite ="button-2";
			}
			else if(i+1>DataGame.Instance.LevelMax)
			{
				go.transform.GetChild (2).GetComponent<UISprite> ().spriteName="button-3";
				go.GetComponent<UIButton>().normalSprite ="button-3";
				go.GetComponent<UIButton>().hoverSprite ="button-3";
				go.GetComponent<UIButton>().disabledSprite ="button-3";
				go.GetComponent<UIButton>().pressedSprite ="button-3";
			}
			UITexture starTexture = go.transform.GetChild (0).GetComponent<UITexture> ();
			
			if(i+1<DataGame.Instance.LevelMax)
			{
				int indexLevel = i+1;
				StarObj star = DataGame.Instance.Star.Find (a => a.Level == indexLevel);
				
				int amount = 0;
				if(star!=null)
					amount = star.Amount;
				
				starTexture.mainTexture = Resources.Load<Texture>("TextureUI/star_"+amount);
			}
		}
		// Lays out the first page of world 5.
		GameObject.Find ("map_20").GetComponent<UIGrid>().Reposition ();
		// Levels 421 to 440 under map_40.
		for (int i = 420; i < 440; i++) {	//tạo bên map 40
			GameObject go = Instantiate (lvMap) as GameObject;
			go.transform.parent = GameObject.Find("map_40").transform;
			go.transform.localScale = new Vector3(1,1,1);
			go.transform.name = "Level"+(i+1);
			go.transform.GetChild (1).GetComponent<UILabel> ().text = (i+1).ToString ();
			if(i+1<DataGame.Instance.LevelMax)
			{
				go.transform.GetChild (2).GetComponent<UISprite> ().spriteName="button-1";
				go.GetComponent<UIButton>().normalSprite ="button-1";
				go.GetComponent<UIButton>().hoverSprite ="button-1";
				go.GetComponent<UIButton>().disabledSprite ="button-1";
				go.GetComponent<UIButton>().pressedSprite ="button-1";
			}
			else if(i+1==DataGame.Instance.LevelMax)
			{
				go.transform.GetChild (2).GetComponent<UISprite> ().spriteName="button-2";
				go.GetComponent<UIButton>().normalSprite ="button-2";
				go.GetComponent<UIButton>().hoverSprite ="button-2";
				go.GetComponent<UIButton>().disabledSprite ="button-2";
				go.GetComponent<UIButton>().pressedSprite ="button-2";
			}
			else if(i+1>DataGame.Instance.LevelMax)
			{
				go.transform.GetChild (2).GetComponent<UISprite> ().spriteName="button-3";
				go.GetComponent<UIButton>().normalSprite ="button-3";
				go.GetComponent<UIButton>().hoverSprite ="button-3";
				go.GetComponent<UIButton>().disabledSprite ="button-3";
				go.GetComponent<UIButton>().pressedSprite ="button-3";
			}
			UITexture starTexture = go.transform.GetChild (0).GetComponent<UITexture> ();
			
			if(i+1<DataGame.Instance.LevelMax)
			{
				int indexLevel = i+1;
				StarObj star = DataGame.Instance.Star.Find (a => a.Level == indexLevel);
				
				int amount = 0;
				if(star!=null)
					amount = star.Amount;
				
				starTexture.mainTexture = Resources.Load<Texture>("TextureUI/star_"+amount);
			}
		}
		
		// Lays out the second page of world 5.
		GameObject.Find ("map_40").GetComponent<UIGrid>().Reposition ();
		
		// Levels 441 to 460 under map_60.
		for (int i = 440; i < 460; i++) {	//tạo bên map 60
			GameObject go = Instantiate (lvMap) as GameObject;
			go.transform.parent = GameObject.Find("map_60").transform;
			go.transform.localScale = new Vector3(1,1,1);
			go.transform.name = "Level"+(i+1);
			go.transform.GetChild (1).GetComponent<UILabel> ().text = (i+1).ToString ();
			if(i+1<DataGame.Instance.LevelMax)
			{
				go.transform.GetChild (2).GetComponent<UISprite> ().spriteName="button-1";
				go.GetComponent<UIButton>().normalSprite ="button-1";
				go.GetComponent<UIButton>().hoverSprite ="button-1";
				go.GetComponent<UIButton>().disabledSprite ="button-1";
				go.GetComponent<UIButton>().pressedSprite ="button-1";
			}
			else if(i+1==DataGame.Instance.LevelMax)
			{
				go.transform.GetChild (2).GetComponent<UISprite> ().spriteName="button-2";
				go.GetComponent<UIButton>().normalSprite ="button-2";
				go.GetComponent<UIButton>().hoverSprite ="button-2";
				go.GetComponent<UIButton>().disabledSprite ="button-2";
				go.GetComponent<UIButton>().pressedSprite ="button-2";
			}
			else if(i+1>DataGame.Instance.LevelMax)
			{
				go.transform.GetChild (2).GetComponent<UISprite> ().spriteName="button-3";
				go.GetComponent<UIButton>().normalSprite ="button-3";
				go.GetComponent<UIButton>().hoverSprite ="button-3";
				go.GetComponent<UIButton>().disabledSprite ="button-3";
				go.GetComponent<UIButton>().pressedSprite ="button-3";
			}
			UITexture starTexture = go.transform.GetChild (0).GetComponent<UITexture> ();
			
			if(i+1<DataGame.Instance.LevelMax)
			{
				int indexLevel = i+1;
				StarObj star = DataGame.Instance.Star.Find (a => a.Level == indexLevel);
				
				int amount = 0;
				if(star!=null)
					amount = star.Amount;
				
				starTexture.mainTexture = Resources.Load<Texture>("TextureUI/star_"+amount);
			}
		}
		// Lays out the third page of world 5.
		GameObject.Find ("map_60").GetComponent<UIGrid>().Reposition ();
		
		// Levels 461 to 480 under map_80.
		for (int i = 460; i < 480; i++) {	//tạo bên map 80
			GameObject go = Instantiate (lvMap) as GameObject;
			go.transform.parent = GameObject.Find("map_80").transform;
			go.transform.localScale = new Vector3(1,1,1);
			go.transform.name = "Level"+(i+1);
			go.transform.GetChild (1).GetComponent<UILabel> ().text = (i+1).ToString ();
			if(i+1<DataGame.Instance.LevelMax)
			{
				go.transform.GetChild (2).GetComponent<UISprite> ().spriteName="button-1";
				go.GetComponent<UIButton>().normalSprite ="button-1";
				go.GetComponent<UIButton>().hoverSprite ="button-1";
				go.GetComponent<UIButton>().disabledSprite ="button-1";
				go.GetComponent<UIButton>().pressedSprite ="button-1";
			}
			else if(i+1==DataGame.Instance.LevelMax)
			{
				go.transform.GetChild (2).GetComponent<UISprite> ().spriteName="button-2";
				go.GetComponent<UIButton>().normalSprite ="button-2";
				go.GetComponent<UIButton>().hoverSprite ="button-2";
				go.GetComponent<UIButton>().disabledSprite ="button-2";
				go.GetComponent<UIButton>().pressedSprite ="button-2";
			}
			else if(i+1>DataGame.Instance.LevelMax)
			{
				go.transform.GetChild (2).GetComponent<UISprite> ().spriteName="button-3";
				go.GetComponent<UIButton>().normalSprite ="button-3";
				go.GetComponent<UIButton>().hoverSprite ="button-3";
				go.GetComponent<UIButton>().disabledSprite ="button-3";
				go.GetComponent<UIButton>().pressedSprite ="button-3";
			}
			UITexture starTexture = go.transform.GetChild (0).GetComponent<UITexture> ();
			
			if(i+1<DataGame.Instance.LevelMax)
			{
				int indexLevel = i+1;
				StarObj star = DataGame.Instance.Star.Find (a => a.Level == indexLevel);
				
				int amount = 0;
				if(star!=null)
					amount = star.Amount;
				
				starTexture.mainTexture = Resources.Load<Texture>("TextureUI/star_"+amount);
			}
		}
		// Lays out the fourth page of world 5.
		GameObject.Find ("map_80").GetComponent<UIGrid>().Reposition ();
		
		// Levels 481 to 500 under map_100; i=499 gives Level500, the last level built.
		for (int i = 480; i < 500; i++) {	//tạo bên map 100
			GameObject go = Instantiate (lvMap) as GameObject;
			go.transform.parent = GameObject.Find("map_100").transform;
			go.transform.localScale = new Vector3(1,1,1);
			go.transform.name = "Level"+(i+1);
			go.transform.GetChild (1).GetComponent<UILabel> ().text = (i+1).ToString ();
			if(i+1<DataGame.Instance.LevelMax)
			{
				go.transform.GetChild (2).GetComponent<UISprite> ().spriteName="button-1";
				go.GetComponent<UIButton>().normalSprite ="button-1";
				go.GetComponent<UIButton>().hoverSprite ="button-1";
				go.GetComponent<UIButton>().disabledSprite ="button-1";
				go.GetComponent<UIButton>().pressedSprite ="button-1";
			}
			else if(i+1==DataGame.Instance.LevelMax)
			{
				go.transform.GetChild (2).GetComponent<UISprite> ().spriteName="button-2";
				go.GetComponent<UIButton>().normalSprite ="button-2";
				go.GetComponent<UIButton>().hoverSprite ="button-2";
				go.GetComponent<UIButton>().disabledSprite ="button-2";
				go.GetComponent<UIButton>().pressedSprite ="button-2";
			}
			else if(i+1>DataGame.Instance.LevelMax)
			{
				go.transform.GetChild (2).GetComponent<UISprite> ().spriteName="button-3";
				go.GetComponent<UIButton>().normalSprite ="button-3";
				go.GetComponent<UIButton>().hoverSprite ="button-3";
				go.GetComponent<UIButton>().disabledSprite ="button-3";
				go.GetComponent<UIButton>().pressedSprite ="button-3";
			}
			UITexture starTexture = go.transform.GetChild (0).GetComponent<UITexture> ();
			
			if(i+1<DataGame.Instance.LevelMax)
			{
				int indexLevel = i+1;
				StarObj star = DataGame.Instance.Star.Find (a => a.Level == indexLevel);
				
				int amount = 0;
				if(star!=null)
					amount = star.Amount;
				
				starTexture.mainTexture = Resources.Load<Texture>("TextureUI/star_"+amount);
			}
		}
		// Lays out the final page of world 5.
		GameObject.Find ("map_100").GetComponent<UIGrid>().Reposition ();
	}
	/// <summary>
	/// Runs once per frame, so a change to the stored gold shows on the label by the next frame.
	/// </summary>
	void Update ()
	{
		// Gold is written with plain ToString and no grouping; for example, 1500 shows as 1500.
		coin.text = DataGame.Instance.Store.Gold.ToString();
	}
	/// <summary>
	/// A page collider tagged map20 to map100 entering this object's trigger sets currentPage to that
	/// page's number, from 1 to 5. Unity sends this message only when one of the two colliders is a
	/// trigger and at least one side has a Rigidbody. Tags outside these five leave currentPage
	/// unchanged.
	/// </summary>
	void OnTriggerEnter(Collider other) {
		// The five checks are separate if statements, but a GameObject has exactly one tag, so at
		// most one assignment runs per contact.
		if (other.gameObject.tag == "map20") {
			currentPage = 1;
		}
		// map40 is the second page.
		if(other.gameObject.tag == "map40")
		{
			currentPage=2;
		}
		// map60 is the third page.
		if(other.gameObject.tag == "map60")
		{
			currentPage=3;
		}
		// map80 is the fourth page.
		if(other.gameObject.tag == "map80")
		{
			currentPage=4;
		}
		// map100 is the last page.
		if(other.gameObject.tag == "map100")
		{
			currentPage=5;
		}
	}
	/// <summary>
	/// The page currentPage gets texture o2 and its neighbours get o1. Only currentPage 1 resets all
	/// five indicators; for 2 to 5, only the pages next to currentPage are reset, and the others keep
	/// their last texture.
	/// </summary>
	void FixedUpdate ()
	{
		// Runs every physics step whether or not currentPage changed, loading the textures again
		// each time. A currentPage outside 1 to 5 matches no branch and leaves all indicators as
		// they are.
		if (currentPage == 1) {
			// Moving one page at a time keeps exactly one o2. This branch is the only one that
			// also clears vt44 and vt55.
			vt11.mainTexture = Resources.Load<Texture> ("TextureUI/map/o2");
			vt22.mainTexture = Resources.Load<Texture> ("TextureUI/map/o1");
			vt33.mainTexture = Resources.Load<Texture> ("TextureUI/map/o1");
			vt44.mainTexture = Resources.Load<Texture> ("TextureUI/map/o1");
			vt55.mainTexture = Resources.Load<Texture> ("TextureUI/map/o1");
		} 
		else if(currentPage==2)
		{
			// For example, coming from page 1, this branch clears vt11 and marks vt22, leaving one
			// o2.
			vt11.mainTexture = Resources.Load<Texture> ("TextureUI/map/o1");
			vt22.mainTexture = Resources.Load<Texture> ("TextureUI/map/o2");
			vt33.mainTexture = Resources.Load<Texture> ("TextureUI/map/o1");
		}
		else if(currentPage==3)
		{
			// For example, after a jump from page 1 straight to page 3, this branch resets vt22
			// and vt44 but leaves vt11 at o2. Two indicators then show o2 until page 1 or 2
			// becomes current.
			vt22.mainTexture = Resources.Load<Texture> ("TextureUI/map/o1");
			vt33.mainTexture = Resources.Load<Texture> ("TextureUI/map/o2");
			vt44.mainTexture = Resources.Load<Texture> ("TextureUI/map/o1");
		}
		else if(currentPage==4)
		{
			// Page 4 leaves vt11 and vt22 untouched.
			vt33.mainTexture = Resources.Load<Texture> ("TextureUI/map/o1");
			vt44.mainTexture = Resources.Load<Texture> ("TextureUI/map/o2");
			vt55.mainTexture = Resources.Load<Texture> ("TextureUI/map/o1");
		}
		else if(currentPage==5){
			// Page 5 has no next page, so only vt44 and vt55 are written.
			vt44.mainTexture = Resources.Load<Texture> ("TextureUI/map/o1");
			vt55.mainTexture = Resources.Load<Texture> ("TextureUI/map/o2");
		}
	}
	
}
