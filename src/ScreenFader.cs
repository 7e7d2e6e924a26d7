/*
 * Fades an Image in, then out, and afterwards loads nextLevelName when one is set. showLogoDelay
 * seconds after Awake, the Invoke flips the fade direction.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScreenFader : MonoBehaviour 
{
    public string nextLevelName;
	public float fadeSpeed = 1.5f;
	
	private Image image;
	private Color32 colorTransparent = new Color32(255, 255, 255, 0);   
	private Color32 colorOpaque = new Color32(255, 255, 255, 255);
	
	private bool up = true;

	public float showLogoDelay = 5.0f;

	void Awake()
	{
		image = GetComponent<Image>();

		image.color = colorTransparent;

		Invoke("ShowLogo", showLogoDelay);
	}
	
	void ShowLogo()
	{
		up = false;
	}

    void Update()
    {
        if (up)
        {
			// Lerping by fadeSpeed * deltaTime closes a fixed share of the gap each frame (2.5% at
			// 60 fps with 1.5), so the colour only nears its target; this is why fading out ends
			// at an alpha of 0.01.
			image.color = Color.Lerp(image.color, colorOpaque, fadeSpeed * Time.deltaTime);
        }
        else
        {
			image.color = Color.Lerp(image.color, colorTransparent, fadeSpeed * Time.deltaTime);
			if (image.color.a <= 0.01f)
            {
                if (nextLevelName != null && !nextLevelName.Equals(string.Empty))
                {
                    Application.LoadLevel(nextLevelName);
                }
            }
        }
    }
}
