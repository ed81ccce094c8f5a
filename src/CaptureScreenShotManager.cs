/*
 * Takes a screenshot into an Img folder, asks Android's media scanner to index the image as a PNG,
 * then opens a share popup through PopupInit with the file name and CSButton. CaptureScreenShot
 * starts one coroutine, which requests the capture, waits a frame and then starts ScanMedia.
 * ScanMedia uses the shared isSave flag to wait about one second before showing the popup, then
 * resets the flag.
 */
#define DEBUG
using UnityEngine;
using System.Collections;
using System.IO;
using System.Runtime.InteropServices;



public class CaptureScreenShotManager : SMonoBehaviour<CaptureScreenShotManager>
{
	private const string temporaryScreenshotFilename = "src.png";
	public GameObject CSButton;
	/// <summary>
	/// Gates the one-second wait in ScanMedia and is set back to false at its end, so each capture
	/// waits again.
	/// </summary>
	private bool isSave=false;

	// iOS
	[DllImport("__Internal", EntryPoint="_PlaySystemShutterSound")]
	static extern void _PlaySystemShutterSound();
	// 画像を保存
	[DllImport("__Internal", EntryPoint="_WriteImageToAlbum")]
	static extern void _WriteImageToAlbum(string path);

	public void CaptureScreenShot ()
	{
		Debug.Log("CaptureScreenShot ()");
		StartCoroutine (AndroidCaptureScreenShot ());
	}

	private IEnumerator AndroidCaptureScreenShot ()
	{
		Application.CaptureScreenshot ("/Img/"+temporaryScreenshotFilename);
		// Unity writes the screenshot later in the frame, so scanning waits at least one frame.
		yield return 0;
		StartCoroutine (ScanMedia (temporaryScreenshotFilename));
	}

	private IEnumerator ScanMedia (string fileName)
	{
		using (var jcUnityPlayer = new AndroidJavaClass ("com.unity3d.player.UnityPlayer")) 
		{
			using (var joActivity = jcUnityPlayer.GetStatic<AndroidJavaObject> ("currentActivity")) 
			{
				using (var joContext = joActivity.Call<AndroidJavaObject> ("getApplicationContext")) 
				{
					using (var jcMediaScannerConnection = new AndroidJavaClass ("android.media.MediaScannerConnection")) 
					{
						using (var jcEnvironment = new AndroidJavaClass ("android.os.Environment")) 
						{
							using (var joFile = jcEnvironment.CallStatic<AndroidJavaObject> ("getExternalStorageDirectory")) 
							{
								string path=Application.persistentDataPath+"/Img/"+fileName;
								
								Debug.Log ("search path : " + path);
								jcMediaScannerConnection.CallStatic ("scanFile", joContext, new string[] {path}, new string[] {"image/png"},null);
								// The body runs once: it waits one second, then sets isSave, so
								// the popup appears about a second after scanFile is called.
								while(!isSave)
								{
									yield return new WaitForSeconds(1f);
									isSave=true;
								}
								string[] param= new string[]{"シェアしてブースト！",
									"SNSにシェアすると\n1分間生産スピードが\n2倍にアップする\nOnG栄養剤がもらえる！",
									string.Empty,"screenshot"};
								PopupInit.Instance.OnPopupUpdate(param,fileName,CSButton);
							}
						}
					}
				}
			}
		}
		// Reset only after all the Java references above are disposed.
		isSave=false;
	}

	private void ShareScreenShot ()
	{
		string[] param= new string[]{"シェアしてブースト！",
			"SNSにシェアすると\n1分間生産スピードが\n2倍にアップできる\nOnG栄養剤がもらえる！",
			string.Empty,"screenshot"};
		PopupInit.Instance.OnPopupUpdate(param,temporaryScreenshotFilename,CSButton);

	}

	private string TemporaryScreenshotPath ()
	{
		return string.Empty;
	}

	IEnumerator WaitUntilFinishedWriting (System.Action callback)
	{
		// Polls once per frame and invokes callback a single time, once the file exists.
		while (!File.Exists (TemporaryScreenshotPath())) {
			Debug.Log (">>>>> Temporary Screenshot have not been written yet.");
			yield return null;
		}
		
		Debug.Log (">>>> Temporary Screenshot have been Written.");
		callback ();
		yield break;
	}
}
