using UnityEngine;
using System.IO;

public class TakePicture : MonoBehaviour {

	Texture2D photo;
	private static TakePicture take = null;
	public static TakePicture Take{
		get{
			// Each level scene has its own; looked up again once the last one is gone.
			if (take == null)
			{
				take = FindObjectOfType<TakePicture>();
			}
			return take;
		}
	}

	/// <summary>
	/// Grabs the whole screen into photo. save() writes the last grab.
	/// </summary>
	public void CaptureScreen()
	{
		photo = new Texture2D(Screen.width, Screen.height);
		photo.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
		photo.Apply();
	}

	/// <summary>
	/// Writes the last grab as a PNG into the picture folder, a new file each time.
	/// </summary>
	public void save()
	{
		string folder = Path.Combine(Application.persistentDataPath, "Pictures");
		Directory.CreateDirectory(folder);
		File.WriteAllBytes(Path.Combine(folder, "Photo" + System.DateTime.Now.Ticks + ".png"), photo.EncodeToPNG());
	}
}
