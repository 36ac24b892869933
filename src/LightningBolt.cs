using UnityEngine;

/// <summary>
/// The lightning of the last bonus, from its emitter to posTarget.
/// </summary>
public class LightningBolt : MonoBehaviour {
	public Vector3 posTarget;
}
