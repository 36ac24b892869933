// Stand-in for iTween, the tweening library: MoveBy, MoveTo and FadeTo move an object in world space, or
// fade its label, over the given game time. A new move on an object replaces the move it was running.
using UnityEngine;

public class iTween : MonoBehaviour
{
	Vector3 from, to;
	float fromAlpha, toAlpha, moveTime, fadeTime, moveElapsed, fadeElapsed;
	bool moving, fading;

	public static void MoveBy(GameObject target, Vector3 amount, float time)
	{
		MoveTo(target, target.transform.position + amount, time);
	}

	public static void MoveTo(GameObject target, Vector3 position, float time)
	{
		iTween t = Get(target);
		t.from = target.transform.position;
		t.to = position;
		t.moveTime = time;
		t.moveElapsed = 0;
		t.moving = true;
	}

	public static void FadeTo(GameObject target, float alpha, float time)
	{
		iTween t = Get(target);
		UILabel label = target.GetComponent<UILabel>();
		t.fromAlpha = label == null ? 1 : label.color.a;
		t.toAlpha = alpha;
		t.fadeTime = time;
		t.fadeElapsed = 0;
		t.fading = true;
	}

	static iTween Get(GameObject target)
	{
		iTween t = target.GetComponent<iTween>();
		return t != null ? t : target.AddComponent<iTween>();
	}

	static float Progress(float elapsed, float time)
	{
		return time <= 0 || elapsed >= time ? 1 : elapsed / time;
	}

	void Update()
	{
		if (moving)
		{
			moveElapsed += Time.deltaTime;
			float k = Progress(moveElapsed, moveTime);
			transform.position = from + (to - from) * k;
			moving = k < 1;
		}
		if (fading)
		{
			fadeElapsed += Time.deltaTime;
			float k = Progress(fadeElapsed, fadeTime);
			UILabel label = GetComponent<UILabel>();
			if (label != null)
				label.color.a = fromAlpha + (toAlpha - fromAlpha) * k;
			fading = k < 1;
		}
	}
}
