/*
 * Each subclass T exposes, through the static Instance field, whichever of its instances ran Awake
 * last.
 */
using UnityEngine;

public class SMonoBehaviour<T> : MonoBehaviour where T : SMonoBehaviour<T>
{
	public static T Instance;

	protected void Awake()
	{
		Instance = (T)this;
	}
}
