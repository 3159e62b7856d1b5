/*
 * Shows a short effect overlay through its own camera. StartEffect turns on the glow, patch and
 * label renderers, puts the texture for the chosen EFFECTS value on the label and starts two
 * coroutines: one starts the blur sprite sheet and one hides everything after 1.4 seconds. While
 * showEffect is set, Update spins the glows and the patch. While startBlurEffect is also set,
 * Update steps the blur sheet through SetSpriteAnimation. Callers reach the scene's instance
 * through SharedInstance.
 */
using UnityEngine;
using System.Collections;

public class EffectHandler : MonoBehaviour 
{
	public GameObject glowRight;
	public GameObject glowLeft;
	public GameObject EffectType;
	public GameObject Yellow_Patch;
	public GameObject BlurEffect;
    public bool startBlurEffect;
	public bool showEffect;
	public Camera effectCamera;
    public Animation EffectUmpireDecision;
	public int Speed = 300;
	public int colCount = 3;
	public int rowCount = 3;
    public int rowNumber = 0;
    public int colNumber = 0;
    public int totalCells = 9;
	public int fps = 3;
	private float blurStartTime;
	
	/// <summary>
	/// Found with FindObjectOfType on first use and then cached; the getter returns null while no
	/// EffectHandler exists in the scene.
	/// </summary>
	private static EffectHandler _instance = null;
	public static EffectHandler SharedInstance
	{
		get{
			if(_instance == null)
			{
				_instance = FindObjectOfType(typeof(EffectHandler)) as EffectHandler;
			}
			
			return _instance;
		}
	}

	public void StartEffect(EFFECTS effect)
	{
		showEffect = true;
		
		glowRight.renderer.enabled = true;
		glowLeft.renderer.enabled = true;
		EffectType.renderer.enabled = true;
		Yellow_Patch.renderer.enabled = true;
		effectCamera.enabled = true;

		switch(effect)
		{
		case EFFECTS.EFFECT_RUN_OUT: case EFFECTS.EFFECT_WIDE: 
			EffectType.GetComponent<Animation>().animation.Play();
			break;
		default:
			EffectType.GetComponent<Animation>().animation.Play();
			break;
		}
		// The texture for an effect is found by adding the enum's integer value to TEX_EFFECT_1_RUN,
		// so EFFECTS and the IMAGE_TYPE effect textures must stay in the same order.
		EffectType.renderer.material.mainTexture = Images.getTexture(IMAGE_TYPE.TEX_EFFECT_1_RUN + (int)effect);;
		
		// The glow texture serves as a loaded-once marker. Neither hide path clears it, since only
		// EffectType's texture is set to null. So the four shared textures are fetched from Images
		// on the first StartEffect only.
		if(glowRight.renderer.material.mainTexture == null)
		{
			glowRight.renderer.material.mainTexture = Images.getTexture(IMAGE_TYPE.TEX_ROUND_GLOW_PATCH);
			glowLeft.renderer.material.mainTexture = Images.getTexture(IMAGE_TYPE.TEX_ROUND_GLOW_PATCH);
			BlurEffect.renderer.material.mainTexture = Images.getTexture(IMAGE_TYPE.TEX_BLUR_SPRITE);
			Yellow_Patch.renderer.material.mainTexture = Images.getTexture(IMAGE_TYPE.TEX_YELLOW_PATCH);
		}
		// A second StartEffect inside the 1.4 second window cancels the first timer.
		StopAllCoroutines();
		StartCoroutine(blurEffectWait(0.05f));		
		// The overlay hides itself 1.4 seconds after it starts.
		StartCoroutine(effectWaittime(1.4f));
	}

	private void Update ()
	{
		if(showEffect)
		{
			// Rates are degrees per second. With Speed 300 the two glows turn 300 degrees a second
			// in opposite directions and the yellow patch turns at 600.
			glowRight.transform.Rotate(Vector3.up*Time.deltaTime*Speed);
			glowLeft.transform.Rotate(Vector3.down*Time.deltaTime*Speed);
			Yellow_Patch.transform.Rotate(Vector3.down*Time.deltaTime*Speed*2);
			if(startBlurEffect)
			{
				SetSpriteAnimation(colCount,rowCount,rowNumber,colNumber,totalCells,fps, BlurEffect.transform);
			}
		}
	}
	
	/// <summary>
	/// Records the start time at once, so SetSpriteAnimation counts frames from this call. The blur
	/// renderer is turned on only after sec.
	/// </summary>
	private IEnumerator blurEffectWait(float sec)
	{
		startBlurEffect = true;
		blurStartTime = Time.time;
		yield return new WaitForSeconds(sec);
		BlurEffect.renderer.enabled = true;
	}
	
	public void resetEffectVariables()
	{
		showEffect = false;
		
		glowRight.renderer.enabled = false;
		glowLeft.renderer.enabled = false;
		EffectType.renderer.enabled = false;
		Yellow_Patch.renderer.enabled = false;
		BlurEffect.renderer.enabled = false;
		effectCamera.enabled = false;

		EffectType.renderer.material.mainTexture = null;
		EffectType.GetComponent<Animation>().animation.Play();
	}
	
	/// <summary>
	/// Runs the same hide steps as resetEffectVariables once the wait ends, unless
	/// StopAllCoroutines in a later StartEffect stops it first.
	/// </summary>
	private IEnumerator effectWaittime(float sec)
	{
		yield return new WaitForSeconds(sec);
		
		showEffect = false;
		
		glowRight.renderer.enabled = false;
		glowLeft.renderer.enabled = false;
		EffectType.renderer.enabled = false;
		Yellow_Patch.renderer.enabled = false;
		BlurEffect.renderer.enabled = false;
		effectCamera.enabled = false;
		
		EffectType.renderer.material.mainTexture = null;
		EffectType.GetComponent<Animation>().animation.Play();
		CancelInvoke("UpdateEffect");
	}
	
	/// <summary>
	/// The parameters hide the fields of the same names; Update passes those fields in. The frame
	/// is picked from the time elapsed since blurEffectWait set blurStartTime.
	/// </summary>
	private void SetSpriteAnimation(int colCount ,int rowCount, int rowNumber ,int colNumber, int totalCells, int fps, Transform effectTransform)
	{
		// Calculate index
		int index = (int)((Time.time - blurStartTime) * fps);
		
		// Repeat when exhausting all cells
		index = index % totalCells;

		// Tested on the frame index before it is split into row and column. Once the index passes
		// 5, Update stops calling this method, and the last offset stays on the material. With fps
		// 3 that happens 2 seconds in, at index 6.
		if(index>5)
			startBlurEffect = false;
		
		// Size of every cell
		float sizeX = 1.0f / colCount;
		float sizeY = 1.0f / rowCount;
		Vector2 size = new Vector2(sizeX,sizeY);
		
		// split into horizontal and vertical index
		int uIndex = index % colCount;
		int vIndex = index / colCount;
		
		// build offset
		// v coordinate is the bottom of the image in opengl so we need to invert.
		float offsetX = (uIndex+colNumber) * size.x;
		// For example, with a 3 by 3 sheet and index 4: uIndex 1 and vIndex 1, so the offset is
		// (0.333, 0.667 - 0.333 = 0.333), which is the centre cell. Index 0 gives (0, 0.667), the
		// top-left cell.
		float offsetY = (1.0f - size.y) - (vIndex + rowNumber)	* size.y;
		Vector2 offset = new Vector2(offsetX,offsetY);
		
		effectTransform.renderer.material.SetTextureOffset ("_MainTex", offset);
		effectTransform.renderer.material.SetTextureScale ("_MainTex", size);

		BlurEffect.renderer.enabled = true;
	}	
}
