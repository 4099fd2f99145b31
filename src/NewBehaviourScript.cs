/*
 * Downloads an image from a fixed address, resamples it to 100 by 100 pixels by nearest-pixel
 * lookup, and shows it as a sprite on img.
 */
using UnityEngine;
using UnityEngine.UI;

public class NewBehaviourScript : MonoBehaviour {

	public Image img;

	// Use this for initialization
	void Start () {
		string url = "https://avatar.example/head/0";
		AssetsLoad load = new AssetsLoad (url, HeadIconCallback);
		load.StartLoad ();
	}

	void HeadIconCallback(AssetsLoad obj)
	{
		Texture2D texture = obj.GetTexture2D ();
		Texture2D resized = new Texture2D (100, 100);

		// Example: for i = 50 on a 256-wide source, 256 * 0.5 = 128, so source column 128 is
		// copied; indexes stay below width.
		for (int i = 0; i < 100; i++) {
			for (int j = 0; j < 100; j++) {
				resized.SetPixel (i, j, texture.GetPixel ((int)(texture.width * (i / 100f)), (int)(texture.height * (j / 100f))));
			}
		}

		resized.Apply ();

		Sprite iconSprite = Sprite.Create(resized, new Rect(0, 0, resized.width, resized.height), Vector2.zero);
		img.sprite = iconSprite;
		obj.CleanUp ();
	}

	// Update is called once per frame
	void Update () {
	}
}
