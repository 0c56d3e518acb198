/*
 * Turns Rewired input for two players into latched flags and events for the rest of the game.
 * Awake builds fresh static events and registers axis delegates, and Update polls button up, then
 * button down, then clears the skip flags. Gameplay buttons latch per player in InputSet until the
 * button is released or a Reset method clears them; UI submit and cancel go to the row of
 * whichever player last pressed interact. Horizontal and vertical axes fire events with a repeat
 * delay for menu navigation. The control-swap event fires when player 0's last active device
 * changes between joystick and non-joystick.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Events;
using Rewired;

namespace LannoDor
{
    public class Game_InputManager : InputData
    {
        public static ControlSwapEvent _ControlSwapEvent;
        public static HorizontalAxisEvent _HorizontalAxisEvent;
        public static VerticalAxisEvent _VerticalAxisEvent;

        public static bool checking = false;
        
        /// <summary>
        /// Indexed by player number 0 or 1. A true entry makes the next Update skip CheckButtonDown
        /// for that player, so a press in that frame is not latched after a Reset call.
        /// </summary>
        public static bool[] skippingUIInput  = new bool[2];
        // 0 = accept, 1 = cancel, 2 = interact
        public static bool[][] UIInputSet = new bool[][] { new bool[3], new bool[3] };
        // 0 = melee, 1 = slam, 2 = dash, 3 = recall
        public static bool[][] InputSet = new bool[][] { new bool[4], new bool[4] };
        /// <summary>
        /// Player index (0 or 1) whose UIInputSet row receives and answers submit and cancel; set
        /// by the interact button.
        /// </summary>
        public static GameObject holding = null;
        public static int UIInteractor = 0;

        /// <summary>
        /// Rewired players 0 and 1, filled in Awake; every per-player array in this class uses the
        /// same 0/1 indexing.
        /// </summary>
        private Player[] players = new Player[2];

        public static Game_InputManager instance { get; private set; }

        /// <summary>
        /// The axis timers and last-frame values are shared by both players, so input from either
        /// one resets and feeds the same repeat logic.
        /// </summary>
        private float axisRepeatTimerHorizontal;
        private float axisRepeatTimerVertical;
        public float axisRepeatDelay = 0.25f;
        private float horizontalValueLastFrame;
        private float verticalValueLastFrame;

        /// <summary>
        /// Starts as Custom, so the first real controller seen always counts as a change and fires
        /// the control-swap event.
        /// </summary>
        private ControllerType controllerTypeLastFrame = ControllerType.Custom;

        public Player GetPlayer(int num)
        {
            // Only 0 and 1 are valid; any other index throws IndexOutOfRangeException.
            return players[num];
        }

        void Awake()
        {
            // Last Awake wins; the static instance points to the most recently awakened manager.
            instance = this;

            players[0] = ReInput.players.GetPlayer(0);
            // Clearing existing delegates before adding new ones keeps repeated Awakes, such as
            // after a scene reload, from stacking duplicate axis handlers.
            players[0].ClearInputEventDelegates();
            players[1] = ReInput.players.GetPlayer(1);
            players[1].ClearInputEventDelegates();


            ControlsType = ControlType.None;
            // Listeners on the old static events are dropped here and new event objects replace
            // them. Components that subscribe must do so after this Awake, or they will never be
            // called, and AddListener before the first Awake meets a null event.
            if (_ControlSwapEvent != null)
            {
                _ControlSwapEvent.RemoveAllListeners();
            }

            if (_HorizontalAxisEvent != null)
            {
                _HorizontalAxisEvent.RemoveAllListeners();
            }
            if (_VerticalAxisEvent != null)
            {
                _VerticalAxisEvent.RemoveAllListeners();
            }
            _ControlSwapEvent = new ControlSwapEvent();
            _HorizontalAxisEvent = new HorizontalAxisEvent();
            _VerticalAxisEvent = new VerticalAxisEvent();


            // The vertical handler is bound to action 13 and the horizontal handler to action 12
            // for both players. AxisActiveOrJustInactive also calls them on the frame the axis
            // goes idle, which updates the stored last value.
            players[0].AddInputEventDelegate(VerticalInput, UpdateLoopType.Update, InputActionEventType.AxisActiveOrJustInactive, 13);
            players[0].AddInputEventDelegate(HorizontalInput, UpdateLoopType.Update, InputActionEventType.AxisActiveOrJustInactive, 12);
            players[1].AddInputEventDelegate(VerticalInput, UpdateLoopType.Update, InputActionEventType.AxisActiveOrJustInactive, 13);
            players[1].AddInputEventDelegate(HorizontalInput, UpdateLoopType.Update, InputActionEventType.AxisActiveOrJustInactive, 12);

            SceneManager.sceneLoaded += SceneLoaded;
        }

        void OnDestroy()
        {
            SceneManager.sceneLoaded -= SceneLoaded;
        }

        void SceneLoaded(Scene scene, LoadSceneMode mode)
        {
            // Forcing the remembered type back to Custom makes the next ControllerCheck re-fire
            // the swap event, so icons in the new scene are set again.
            controllerTypeLastFrame = ControllerType.Custom;
        }


        #region Axis Invokes
        private void HorizontalInput(InputActionEventData obj)
        {

            // A sign flip counts as a fresh press: zeroing the last value lets a move straight
            // from left to right fire at once instead of waiting for the repeat delay.
            if ((horizontalValueLastFrame > 0 && obj.GetAxis() < 0) || (horizontalValueLastFrame < 0 && obj.GetAxis() > 0))
            {
                horizontalValueLastFrame = 0;
            }

            // Values within ±0.2 are ignored as dead zone and never fire the event.
            if (Mathf.Abs(obj.GetAxis()) > .2f)
            {
                // Example with a held stick at 0.8: the first call sees last value 0 and fires;
                // after that it fires again only once the unscaled timer reaches axisRepeatDelay
                // (0.25 s by default), about four times a second.
                if (axisRepeatTimerHorizontal >= axisRepeatDelay || horizontalValueLastFrame == 0)
                {
                    _HorizontalAxisEvent.Invoke(obj);
                    axisRepeatTimerHorizontal = 0;
                }
            }

            horizontalValueLastFrame = obj.GetAxis();
        }

        private void VerticalInput(InputActionEventData obj)
        {
            // Same sign-flip reset, dead zone and repeat rule as HorizontalInput, using the
            // vertical timer and last value.
            if ((verticalValueLastFrame > 0 && obj.GetAxis() < 0) || (verticalValueLastFrame < 0 && obj.GetAxis() > 0))
            {
                verticalValueLastFrame = 0;
            }



            if (Mathf.Abs(obj.GetAxis()) > .2f)
            {
                if (axisRepeatTimerVertical >= axisRepeatDelay || verticalValueLastFrame == 0)
                {
                    _VerticalAxisEvent.Invoke(obj);
                    axisRepeatTimerVertical = 0;
                }
            }

            verticalValueLastFrame = obj.GetAxis();
        }

        #endregion
        private void ControllerCheck(Controller controller)
        {
            // Returns with no change when Rewired reports no last active controller.
            if (controller == null) return;
            if (controllerTypeLastFrame != controller.type)
            {
                // Joystick maps to Controller; keyboard, mouse and any other type all map to
                // Keyboard. The event fires only when the device type differs from the previous
                // check.
                if (controller.type == ControllerType.Joystick)
                {
                    ControlsType = ControlType.Controller;
                }
                else
                {
                    ControlsType = ControlType.Keyboard;
                }
                _ControlSwapEvent.Invoke(ControlsType);
            }
            controllerTypeLastFrame = controller.type;
        }

        void Update()
        {
            if (Input.GetKeyDown(KeyCode.Mouse0))
            {
                // A left click while player 0 is not in mouse mode locks and hides the cursor.
                if (!PlayersManagementSystem.instance.GetPlayerController(0).mouseMode)
                {
                    //turn on mouse mode
                    Cursor.lockState = CursorLockMode.Locked;
                    Cursor.visible = false;
                }
            }



            // Only player 0's devices decide the control type shown to everyone.
            ControllerCheck(players[0].controllers.GetLastActiveController());
            // Unscaled time keeps menu repeat working when Time.timeScale is 0.
            axisRepeatTimerHorizontal += Time.unscaledDeltaTime;
            axisRepeatTimerVertical += Time.unscaledDeltaTime;

            // Releases are handled before presses, and releases are not gated by the skip flags,
            // so a button let go during a skipped frame still clears its latch.
            CheckButtonUp(0);
            CheckButtonUp(1);
            CheckButtonDown(0);
            CheckButtonDown(1);

            //if it's finishing this up, we want to disable this frame
            if (skippingUIInput[0] || skippingUIInput[1])
            {
                skippingUIInput[0] = false;
                skippingUIInput[1] = false;
            }
        }

        private void CheckButtonDown(int playerNum)
        {
            if (skippingUIInput[playerNum]) return;

            // Buttons 0 to 3 latch into the player's own InputSet slots 0 to 3 and stay true until
            // release or reset.
            if (players[playerNum].GetButtonDown(0))
            {
                InputSet[playerNum][0] = true;
            }
            if (players[playerNum].GetButtonDown(1))
            {
                InputSet[playerNum][1] = true;
            }
            if (players[playerNum].GetButtonDown(2))
            {
                InputSet[playerNum][2] = true;
            }
            if (players[playerNum].GetButtonDown(3))
            {
                InputSet[playerNum][3] = true;
            }
            // Submit (14) and cancel (15) from either player write to the current interactor's
            // row. They are read before button 18 updates UIInteractor, so in a frame where a
            // player presses both, submit goes to the previous interactor.
            if (players[playerNum].GetButtonDown(14))
            {
                UIInputSet[UIInteractor][0] = true;
            }
            if (players[playerNum].GetButtonDown(15))
            {
                UIInputSet[UIInteractor][1] = true;
            }
            // Interact writes the pressing player's own row and makes that player the UI
            // interactor for later submit and cancel.
            if (players[playerNum].GetButtonDown(18))
            {
                UIInputSet[playerNum][2] = true;
                UIInteractor = playerNum;
            }

        }

        private void CheckButtonUp(int playerNum)
        {

            if (players[playerNum].GetButtonUp(0))
            {
                InputSet[playerNum][0] = false;
            }
            if (players[playerNum].GetButtonUp(1))
            {
                InputSet[playerNum][1] = false;
            }
            if (players[playerNum].GetButtonUp(2))
            {
                InputSet[playerNum][2] = false;
            }
            if (players[playerNum].GetButtonUp(3))
            {
                InputSet[playerNum][3] = false;
            }
            // Like the press side, release of 14 or 15 clears the current interactor's row, which
            // may differ from the player who released.
            if (players[playerNum].GetButtonUp(14))
            {
                UIInputSet[UIInteractor][0] = false;
            }
            if (players[playerNum].GetButtonUp(15))
            {
                UIInputSet[UIInteractor][1] = false;
            }
            if (players[playerNum].GetButtonUp(18))
            {
                UIInputSet[playerNum][2] = false;
            }
        }


        /// <summary>
        /// Returns the latched flag without consuming it; callers use ResetGameActionInput to clear
        /// it. GameActions.None always returns false.
        /// </summary>
        public bool CheckGameActionInput(GameActions action, int playerNum)
        {
            if (action == GameActions.Melee)
            {
                return InputSet[playerNum][0];
            }
            else if (action == GameActions.Slam)
            {
                return InputSet[playerNum][1];
            }
            else if (action == GameActions.Dash)
            {
                return InputSet[playerNum][2];
            }
            else if (action == GameActions.Recall)
            {
                return InputSet[playerNum][3];
            }
            else
            {
                return false;
            }
        }

        public void ResetGameActionInput(GameActions action, int playerNum)
        {
            if (action == GameActions.Melee)
            {
                InputSet[playerNum][0] = false;
            }
            else if (action == GameActions.Slam)
            {
                InputSet[playerNum][1] = false;
            }
            else if (action == GameActions.Dash)
            {
                InputSet[playerNum][2] = false;
            }
            else if (action == GameActions.Recall)
            {
                InputSet[playerNum][3] = false;
            }

            // Every reset also clears that player's own UI cancel and interact flags (not submit)
            // and sets the player's skip flag for the next Update.
            UIInputSet[playerNum][1] = false;
            UIInputSet[playerNum][2] = false;

            skippingUIInput[playerNum] = true;
        }

        public bool CheckUIActionInput(UIActions action, int playerNum)
        {
            // Submit and cancel ignore playerNum and read the current interactor's row; only
            // Interact reads the given player's row.
            if (action == UIActions.Submit)
            {
                return UIInputSet[UIInteractor][0];
            }
            else if (action == UIActions.Cancel)
            {
                return UIInputSet[UIInteractor][1];
            }
            else if (action == UIActions.Interact)
            {
                return UIInputSet[playerNum][2];
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Example ResetUIActionInput(Submit, 1): skip[1] is set, the interactor's submit and
        /// player 1's interact clear, Melee is reset for players 0 and 1 (which also sets both skip
        /// flags and clears both players' cancel and interact), then Dash, Recall and Slam reset
        /// for player 1.
        /// </summary>
        public void ResetUIActionInput(UIActions action, int playerNum)
        {
            skippingUIInput[playerNum] = true;
            if (action == UIActions.Submit)
            {
                UIInputSet[UIInteractor][0] = false;
                UIInputSet[playerNum][2] = false;
                ResetGameActionInput(GameActions.Melee, 0);
                ResetGameActionInput(GameActions.Melee, 1);
            }
            else if (action == UIActions.Cancel)
            {
                UIInputSet[UIInteractor][1] = false;
                ResetGameActionInput(GameActions.Slam, 0);
                ResetGameActionInput(GameActions.Slam, 1);
            }
            else if (action == UIActions.Interact)
            {
                UIInputSet[UIInteractor][0] = false;
                UIInputSet[playerNum][2] = false;
                ResetGameActionInput(GameActions.Melee, 0);
                ResetGameActionInput(GameActions.Melee, 1);
            }
            ResetGameActionInput(GameActions.Dash, playerNum);
            ResetGameActionInput(GameActions.Recall, playerNum);
            ResetGameActionInput(GameActions.Slam, playerNum);
        }

        /// <summary>
        /// UnityEvent subclasses give each event a concrete, non-generic type with a fixed
        /// argument.
        /// </summary>
        public class ControlSwapEvent : UnityEvent<ControlType>
        {
        }

        public class HorizontalAxisEvent : UnityEvent<InputActionEventData>
        {
        }

        public class VerticalAxisEvent : UnityEvent<InputActionEventData>
        {
        }
    }
}
