/*
 * A plain holder for a button texture, its URL and a visibility flag.
 */
using UnityEngine;

public class ShopButton {
	public Texture buttonTex;
	public string buttonURL;
	public bool showButton;
	
	public ShopButton(Texture tex, string url, bool enabled)
	{
		buttonTex=tex;
		buttonURL=url;
		showButton=enabled;
	}
}
