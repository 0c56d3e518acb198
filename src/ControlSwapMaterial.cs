/*
 * Keeps a Projector's material matched to the active input device. Awake subscribes SwapInput to
 * the shared control-swap event, and OnEnable reapplies the current ControlsType so the projector
 * is correct after being re-enabled. Controller input picks the Xbox or PS4 material from
 * ControlsManager's controller setting. Every other type uses the mouse material.
 */
using UnityEngine;
using LannoDor;

[RequireComponent(typeof(Projector))]
public class ControlSwapMaterial : MonoBehaviour
{
	public Material ControllerMat;
	public Material PS4ControllerMat;
	public Material MouseControlsMat;

	private Projector projector;

	void OnEnable()
	{
		if (projector == null)
		{
			projector = GetComponent<Projector>();
		}
		SwapInput(InputData.ControlsType);
	}

	void Awake()
	{
		projector = GetComponent<Projector>();
		Game_InputManager._ControlSwapEvent.AddListener(SwapInput);
	}

	void OnDestroy()
	{
		Game_InputManager._ControlSwapEvent.RemoveListener(SwapInput);
	}

	public void SwapInput(InputData.ControlType type)
	{
		if (type == InputData.ControlType.Controller)
		{
			// If the material for the current controller brand is unassigned, neither branch runs
			// and the projector keeps whatever material it already had.
			if (ControllerMat != null && ControlsManager.Get.curControllerInput == ControlsManager.ControllerInput.Xbox)
			{
				projector.material = ControllerMat;
			}
			else if (PS4ControllerMat != null && ControlsManager.Get.curControllerInput == ControlsManager.ControllerInput.PS4)
			{
				projector.material = PS4ControllerMat;
			}
		}
		else
		{
			// Keyboard and None both land here, so the startup value None also shows the mouse
			// material; a null MouseControlsMat is assigned as it is.
			projector.material = MouseControlsMat;
		}
	}
}
