/*
 * Carries a position, message and color together as one value, passed to Init.
 */
using UnityEngine;

namespace SylaRiaFramework;

public struct TextData
{
	public Vector3 pos;
	public string mes;
	public Color color;
}
