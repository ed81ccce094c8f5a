// Plays the host: builds the scene, taps capture, runs two seconds of frames.
using System;
using SylaRiaFramework;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// Static so the tests can reach what Build wired up.
	/// </summary>
	public static PopupInit popup;
	public static CaptureScreenShotManager capture;

	/// <summary>
	/// Every AddComponent runs Awake, so the static Instance fields point at this call's
	/// SceneCreator and PopupInit; the popup starts hidden.
	/// </summary>
	public static GameObject Build(string scene, string text)
	{
		new GameObject().AddComponent<SceneCreator>().nowScene = new GameObject(scene);
		popup = new GameObject().AddComponent<PopupInit>();
		popup.title = new GameObject().AddComponent<TextMesh>();
		popup.message = new GameObject().AddComponent<TextMesh>();
		popup.gameObject.SetActive(false);
		capture = new GameObject().AddComponent<CaptureScreenShotManager>();
		capture.CSButton = new GameObject();
		var number = new GameObject();
		number.AddComponent<Renderer>();
		number.AddComponent<TextMesh>();
		number.AddComponent<DamageTemplate>();
		number.SendMessage("Init", new TextData { pos = new Vector3(0, 1, 0), mes = text, color = new Color(1, 0, 0, 1) });
		return number;
	}

	static void Main(string[] args)
	{
		var number = Build("GameScene", args.Length > 0 ? args[0] : "100");
		var text = number.GetComponent<TextMesh>();
		// Tapped before the loop so that, per the tests, the save at 0.5 s and the popup at 1.5 s
		// fall inside the run.
		capture.CaptureScreenShot();
		// 120 frames of 1/60 s make two seconds, and printing every 30th frame reports at 0.5, 1,
		// 1.5 and 2 s.
		for (int frame = 1; frame <= 120; frame++) {
			GameObject.Frame(1f / 60);
			if (frame % 30 == 0)
				Console.WriteLine(frame / 60f + "s: " + (number ? $"\"{text.text}\" at {number.transform.position}, alpha {text.color.a}" : "faded and gone"));
		}
		Console.WriteLine("Android calls: " + string.Join(", ", AndroidJavaObject.calls));
		Console.WriteLine($"Popup shown: {popup.gameObject.activeSelf}, {popup.title.text} / {popup.message.text} / {popup.fileName}");
	}
}
