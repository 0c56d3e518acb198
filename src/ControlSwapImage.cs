using UnityEngine;
using UnityEngine.UI;
using LannoDor;

/// <summary>
/// Refreshes on enable from the static control type, so the icon is right even if no swap event
/// fired while this was off.
/// </summary>
[RequireComponent(typeof(Image))]
public class ControlSwapImage : MonoBehaviour
{
	public Sprite ControllerIcon;
	public Sprite PS4ControllerIcon;
	public Sprite KeyboardIcon;
	public Sprite MouseControlsIcon;

	//Cache the image that is applied to
	private Image image;

	void OnEnable()
	{
		if (image == null)
		{
			image = GetComponent<Image>();
		}
		SwapInput(InputData.ControlsType);
	}

	void Awake()
	{
		image = GetComponent<Image>();
		// Subscribed in Awake and removed only in OnDestroy, so swaps are applied even while
		// disabled.
		Game_InputManager._ControlSwapEvent.AddListener(SwapInput);
	}

	void OnDestroy()
	{
		Game_InputManager._ControlSwapEvent.RemoveListener(SwapInput);
	}

	/// <summary>
	/// Swaps the input icons depending on what device the user is using
	/// </summary>
	/// <param name="type">The type of device the user is using</param>
	public void SwapInput(InputData.ControlType type)
	{
		// With a controller, an unassigned icon for the current pad leaves the old sprite;
		// Keyboard and None both show the mouse icon.
		if (type == InputData.ControlType.Controller)
		{
			if (ControllerIcon != null && ControlsManager.Get.curControllerInput == ControlsManager.ControllerInput.Xbox)
			{
				image.sprite = ControllerIcon;
			}
			else if (PS4ControllerIcon != null && ControlsManager.Get.curControllerInput == ControlsManager.ControllerInput.PS4)
			{
				image.sprite = PS4ControllerIcon;
			}
		}
		else
		{
			image.sprite = MouseControlsIcon;
		}
	}
}
