/*
 * Loads textures from the TEXTURES resource folder once per image id and keeps them cached until
 * ReleaseAllImages empties the cache and unloads unused assets.
 */
using System.Collections;
using UnityEngine;

public class Images : MonoBehaviour
{
	private static Hashtable imageCache = new Hashtable ();

	public static Texture2D getTexture(IMAGE_TYPE IMAGE_ID)
		{
		if (imageCache[IMAGE_ID] == null)			
		{
			// A missing key and a key holding null both read as null, so existing keys are
			// overwritten here, since Add would throw on a duplicate key.
			if (imageCache.ContainsKey (IMAGE_ID)) {
				imageCache[IMAGE_ID] = Resources.Load ("TEXTURES/"+IMAGE_ID) as Texture2D;
			} else {
				imageCache.Add (IMAGE_ID, Resources.Load ("TEXTURES/"+IMAGE_ID) as Texture2D);
			}
			
		}
		
		return imageCache[IMAGE_ID] as Texture2D;	
		
	}
	
	public static void ReleaseAllImages()
	{
		if(imageCache.Count > 0)
		{
			imageCache.Clear();
			Resources.UnloadUnusedAssets();

		}
	}
	
}
