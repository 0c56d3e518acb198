/*
 * Holds the UI state, which has only None, and the dialogue manager behind a static instance that
 * Awake sets.
 */
using UnityEngine;

namespace UI
{
    public class UI_Manager : MonoBehaviour
    {
        public enum UIState
        {
            None
        }

        public UIState currentState;
        public DialogueManager _DialogueManager;

        public static UI_Manager instance
        {
            get;
            private set;
        }

        void Awake()
        {
            instance = this;
        }
    }
}
