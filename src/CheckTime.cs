/*
 * An empty MonoBehaviour component with only a parameterless constructor.
 */
using UnityEngine;

public class CheckTime: MonoBehaviour{
	
	public CheckTime(){}
}
