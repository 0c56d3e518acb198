// Stand-in for the Rewired input package's players and devices: a plain replacement written from
// this project's calls. SetButton, SetAxis and SetLastActiveController play the devices' part.
using System;
using System.Collections.Generic;
using Rewired.Platforms;

namespace Rewired
{
    public enum ControllerType { Keyboard, Mouse, Joystick, Custom }
    public enum UpdateLoopType { Update }
    public enum InputActionEventType { AxisActiveOrJustInactive }

    public class Controller
    {
        public ControllerType type { get; internal set; }
    }

    public struct InputActionEventData
    {
        public int actionId;
        float axis;
        internal InputActionEventData(int actionId, float axis) { this.actionId = actionId; this.axis = axis; }
        public float GetAxis() { return axis; }
    }

    public static class ReInput
    {
        // Null until an InputManager has started the input system.
        public static PlayerHelper players { get; private set; }
        public static Platform platform { get; private set; }

        internal static void Initialize(Platform detected)
        {
            platform = detected;
            players = new PlayerHelper();
        }

        internal static void Shutdown() { players = null; }

        public class PlayerHelper
        {
            /// <summary>
            /// Always two players here, where Rewired makes as many as its configuration defines.
            /// </summary>
            internal Player[] all = { new Player(), new Player() };
            public Player GetPlayer(int playerId) { return all[playerId]; }
        }
    }

    public class Player
    {
        public ControllerHelper controllers = new ControllerHelper();
        HashSet<int> held = new HashSet<int>(), now = new HashSet<int>(), before = new HashSet<int>();
        Dictionary<int, float> axes = new Dictionary<int, float>(), axesBefore = new Dictionary<int, float>();
        List<KeyValuePair<int, Action<InputActionEventData>>> axisDelegates = new List<KeyValuePair<int, Action<InputActionEventData>>>();

        public void ClearInputEventDelegates() { axisDelegates.Clear(); }

        public void AddInputEventDelegate(Action<InputActionEventData> callback, UpdateLoopType updateLoop, InputActionEventType eventType, int actionId)
        {
            // Only the action id and callback are kept; updateLoop and eventType are ignored,
            // unlike Rewired, which registers the delegate for that update loop and event type.
            axisDelegates.Add(new KeyValuePair<int, Action<InputActionEventData>>(actionId, callback));
        }

        public bool GetButtonDown(int actionId) { return now.Contains(actionId) && !before.Contains(actionId); }
        public bool GetButtonUp(int actionId) { return !now.Contains(actionId) && before.Contains(actionId); }

        public void SetButton(int actionId, bool down)
        {
            if (down) held.Add(actionId);
            else held.Remove(actionId);
        }

        public void SetAxis(int actionId, float value) { axes[actionId] = value; }
        public void SetLastActiveController(ControllerType type) { controllers.last = new Controller { type = type }; }

        // Button edges for this frame; an axis delegate is called while its axis is not 0, and once
        // more in the frame that it goes back to 0.
        internal void Tick()
        {
            before = now;
            now = new HashSet<int>(held);
            foreach (KeyValuePair<int, Action<InputActionEventData>> d in axisDelegates.ToArray())
            {
                float value, last;
                axes.TryGetValue(d.Key, out value);
                axesBefore.TryGetValue(d.Key, out last);
                if (value != 0f || last != 0f) d.Value(new InputActionEventData(d.Key, value));
            }
            axesBefore = new Dictionary<int, float>(axes);
        }

        public class ControllerHelper
        {
            internal Controller last;
            public Controller GetLastActiveController() { return last; }
        }
    }
}
