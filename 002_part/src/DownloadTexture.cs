using System.Collections;
using UnityEngine;

/// <summary>
/// Sample script showing how you can use a UITexture to download and display an image.
/// Note that Unity's DLL size is significantly smaller if you use WWW instead of HttpWebRequest.
/// </summary>

[RequireComponent(typeof(UITexture))]
public class DownloadTexture : MonoBehaviour
{
	Texture2D mTex;
	public string url = "http://www.yourwebsite.com/logo.png";
	public bool pixelPerfect = true;

	/// <summary>
	/// Runs as a coroutine, so the texture is read only after the download has finished.
	/// </summary>
	IEnumerator Start ()
	{
		WWW www = new WWW(url);
		yield return www;
		mTex = www.texture;

		if (mTex != null)
		{
			UITexture ut = GetComponent<UITexture>();
			ut.mainTexture = mTex;
			if (pixelPerfect) ut.MakePixelPerfect();
		}
		www.Dispose();
	}

	void OnDestroy ()
	{
		// This component owns the downloaded texture, and Unity does not free runtime textures on
		// its own.
		if (mTex != null) Destroy(mTex);
	}
}
