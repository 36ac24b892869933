// Stand-in for NGUI, the UI library: the widgets keep what the game sets on them (sprite names, label
// text and colour, textures) for the host to show; nothing is drawn. UIButton.normalSprite shows on the
// button's sprite and UIGrid.Reposition lays its children out in rows. UIAtlas and EventDelegate are only
// field types to the game.
using UnityEngine;

public class UISprite : MonoBehaviour
{
	public string spriteName = "";
	public int height;
}

public class UILabel : MonoBehaviour
{
	public string text = "";
	public Color color = Color.white;
}

public class UITexture : MonoBehaviour
{
	public Texture mainTexture;
}

public class UIButton : MonoBehaviour
{
	string normal;
	public string hoverSprite, pressedSprite, disabledSprite;

	public string normalSprite
	{
		get { return normal; }
		set
		{
			normal = value;
			UISprite sprite = GetComponent<UISprite>();
			if (sprite != null)
				sprite.spriteName = value;
		}
	}
}

public class UIGrid : MonoBehaviour
{
	public float cellWidth = 200, cellHeight = 200;
	/// <summary>Children a row; 0 puts them all on one row.</summary>
	public int maxPerLine;

	public void Reposition()
	{
		int i = 0;
		foreach (Transform child in transform)
		{
			int x = maxPerLine > 0 ? i % maxPerLine : i, y = maxPerLine > 0 ? i / maxPerLine : 0;
			child.localPosition = new Vector3(x * cellWidth, -y * cellHeight, 0);
			i++;
		}
	}
}

public class UIAtlas : MonoBehaviour { }

public class EventDelegate { }
