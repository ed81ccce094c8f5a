/*
 * A singleton holding the current scene object, reached through SceneCreator.Instance.
 */
using UnityEngine;

public class SceneCreator : SMonoBehaviour<SceneCreator>
{
	public GameObject nowScene;
}
