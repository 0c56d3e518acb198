/*
 * Holds a rumble on/off flag; Get looks up a ControllerRumble in the scene when none is cached and
 * keeps it.
 */
using UnityEngine;

public class ControllerRumble : MonoBehaviour
{
    private static ControllerRumble _system;
    public static ControllerRumble Get
    {
        get
        {
            if (_system == null)
            {
                _system = FindObjectOfType<ControllerRumble>();
            }
            return _system;
        }
    }

    public bool isOn;
}
