/*
 * Declares the enums shared by input code and one static ControlsType value that all input classes
 * and control-swap components read. It starts at None, and Game_InputManager resets it to None in
 * Awake.
 */
using UnityEngine;

namespace LannoDor
{
    public class InputData : MonoBehaviour
    {
        public enum ControlType
        {
            Controller,
            Keyboard,
            None
        }

        public enum GameActions
        {
            Melee,
            Slam,
            Dash,
            Recall,

            /// <summary>
            /// CheckGameActionInput returns false for None, and the reset methods change no
            /// gameplay flag for it.
            /// </summary>
            None
        }

        public enum UIActions
        {
            Submit,
            Cancel,
            Interact,
        }

        static ControlType _ControlsType = ControlType.None;
        public static ControlType ControlsType
        {
            get
            {
                return _ControlsType;
            }
            set
            {
                _ControlsType = value;
            }
        }
    }
}
