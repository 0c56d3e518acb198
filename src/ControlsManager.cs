/*
 * Holds the selected controller brand (Xbox or PS4) and the platform, which the control-swap
 * components read through the static Get accessor. Only the controller brand can be changed from
 * outside; the platform is fixed in Awake.
 */
using UnityEngine;

public class ControlsManager : MonoBehaviour
{
    private static ControlsManager _system;


    [SerializeField] private ControllerInput _curControllerType;
    public ControllerInput curControllerInput
    {
        get
        {
            return _curControllerType;
        }

        set
        {
            _curControllerType = value;
        }
    }

    [SerializeField] private Platform _curPlatform;
    public Platform curPlatform
    {
        get
        {
            return _curPlatform;
        }
        private set
        {
            _curPlatform = value;
        }
    }

    public static ControlsManager Get
    {
        get
        {
            // The first lookup caches whichever ControlsManager FindObjectOfType returns; with
            // none in the scene this returns null and searches again on the next call.
            if (_system == null)
            {
                _system = FindObjectOfType<ControlsManager>();
            }
            return _system;
        }
    }

    void Awake()
    {
        SetUpControls();
    }

    private void SetUpControls()
    {
        // Overwrites any platform set in the inspector, so curPlatform is always PC once Awake has
        // run.
        _curPlatform = Platform.PC;
    }

    public void MouseMode(bool on)
    {
    }

    public enum ControllerInput
    {
        Xbox,
        PS4
    }

    public enum Platform
    {
        MAC,
        PC,
        LINUX
    }
}
