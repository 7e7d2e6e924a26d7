/*
 * Applies and remembers the control scheme. Start restores the Controls preference (0 for
 * joystick, anything else for keypad). Each handler stores its choice, sets the mode on the
 * scene's ThirdPersonController and shows the matching UI, with the zoom button shown only for the
 * joystick.
 */
using UnityEngine;
using UnityEngine.UI;

public class ToggleControls : MonoBehaviour 
{
	public GameObject joystick;
	public GameObject keypad;
	public GameObject buttonZoom;

	void Start () 
	{
		int controls = PlayerPrefs.GetInt("Controls", 0);
		if (controls == 0)
		{
			OnJoystickSelected();
		}
		else
		{
			OnKeypadSelected();
		}
	}

	public void OnJoystickSelected()
	{
		PlayerPrefs.SetInt("Controls", 0);
		FindObjectOfType<CoverShooter.ThirdPersonController>().controls = CoverShooter.ThirdPersonController.Controls.joystick;

		joystick.SetActive(true);
		buttonZoom.SetActive(true);
		keypad.SetActive(false);
	}


	public void OnKeypadSelected()
	{
		PlayerPrefs.SetInt("Controls", 1);
		FindObjectOfType<CoverShooter.ThirdPersonController>().controls = CoverShooter.ThirdPersonController.Controls.keyboard;

		joystick.SetActive(false);
		buttonZoom.SetActive(false);
		keypad.SetActive(true);
	}
}
