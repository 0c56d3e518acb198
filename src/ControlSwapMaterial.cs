using UnityEngine;
using LannoDor;

[RequireComponent(typeof(Projector))]
public class ControlSwapMaterial : MonoBehaviour
{
	public Material ControllerMat;
	public Material PS4ControllerMat;
	public Material MouseControlsMat;

	private Projector i;

	void OnEnable()
	{
		if (i == null)
		{
			i = GetComponent<Projector>();
		}
		SwapInput(InputData.ControlsType);
	}

	void Awake()
	{
		i = GetComponent<Projector>();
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
			if (ControllerMat != null && ControlsManager.Get.curControllerInput == ControlsManager.ControllerInput.Xbox)
			{
				i.material = ControllerMat;
			}
			else if (PS4ControllerMat != null && ControlsManager.Get.curControllerInput == ControlsManager.ControllerInput.PS4)
			{
				i.material = PS4ControllerMat;
			}
		}
		else
		{
			i.material = MouseControlsMat;
		}
	}
}
