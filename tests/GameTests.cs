/*
 * Checks the screenshot flow and the damage number over stubbed frames; the constructor gives each
 * test its own temporary persistentDataPath.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class GameTests
{
	public GameTests() { Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName; }

	[Fact]
	public void CaptureSavesScansAndSharesAfterASecond()
	{
		Program.Build("GameScene", "250");
		var popup = Program.popup;
		string path = Application.persistentDataPath + "/Img/src.png";
		// Two passes: by 0.5 s the file is saved and scanned, at 1 s the popup is still hidden,
		// and at 1.5 s it is shown.
		for (int capture = 0; capture < 2; capture++) {
			popup.gameObject.SetActive(false);
			Program.capture.CaptureScreenShot();
			GameObject.Frame(0.5f);
			Assert.True(File.Exists(path));
			Assert.Contains("scanFile " + path + " image/png", AndroidJavaObject.calls);
			GameObject.Frame(0.5f);
			Assert.False(popup.gameObject.activeSelf);
			GameObject.Frame(0.5f);
			Assert.Equal((true, "シェアしてブースト！", "src.png"), (popup.gameObject.activeSelf, popup.title.text, popup.fileName));
			Assert.StartsWith("SNSにシェア", popup.message.text);
		}
	}

	/// <summary>
	/// A GameScene number vanishes after 101 more 1/60 s frames or after one 5 s frame; other
	/// scenes end it on the first frame.
	/// </summary>
	[Theory]
	[InlineData("GameScene", 101, 1f / 60)]
	[InlineData("GameScene", 1, 5)]
	[InlineData("PurchaseScene", 0, 0)]
	[InlineData("StatusScene", 0, 0)]
	public void DamageNumberRisesFadesAndGoes(string scene, int frames, float seconds)
	{
		var number = Program.Build(scene, "250");
		var text = number.GetComponent<TextMesh>();
		GameObject.Frame(1f / 60);
		// One 1/60 s frame lifts y from 1 to 1.01, drops alpha to 0.99 and sets z to -2.
		Assert.Equal(("250", new Color(1, 0, 0, 0.99f), new Vector3(0, 1.01f, -2)), (text.text, text.color, number.transform.position));
		Assert.Equal(scene == "GameScene", (bool)number);
		for (int frame = 0; frame < frames; frame++)
			GameObject.Frame(seconds);
		Assert.False(number);
	}
}
