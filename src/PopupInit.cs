/*
 * Fills the popup's title and message from the first two entries of param, records the file name,
 * then shows the popup.
 */
using UnityEngine;

public class PopupInit : SMonoBehaviour<PopupInit>
{
	public TextMesh title, message;
	public string fileName;

	public void OnPopupUpdate(string[] param, string fileName, GameObject button)
	{
		title.text = param[0];
		message.text = param[1];
		this.fileName = fileName;
		gameObject.SetActive(true);
	}
}
