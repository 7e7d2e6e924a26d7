using UnityEngine;
using UnityEngine.UI;

public class ScreenFader : MonoBehaviour 
{
    public string nextLevelName;
	public float fadeSpeed = 1.5f;
	
	private Image image;
	/// <summary>
	/// Despite the names, both colours are white; only alpha differs, 0 versus 255.
	/// </summary>
	private Color32 colorWhite = new Color32(255, 255, 255, 0);   
	private Color32 colorBlack = new Color32(255, 255, 255, 255);
	
	private bool up = true;

	public float showLogoDelay = 5.0f;

	void Awake()
	{
		image = GetComponent<Image>();

		image.color = colorWhite;

		// After showLogoDelay seconds the fade turns around and heads back toward transparent.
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
			image.color = Color.Lerp(image.color, colorBlack, fadeSpeed * Time.deltaTime);
        }
        else
        {
			image.color = Color.Lerp(image.color, colorWhite, fadeSpeed * Time.deltaTime);
			if (image.color.a <= 0.01f)
            {
                // When no scene name is set, the logo just stays transparent.
                if (nextLevelName != null && !nextLevelName.Equals(string.Empty))
                {
                    Application.LoadLevel(nextLevelName);
                }
            }
        }
    }
}
