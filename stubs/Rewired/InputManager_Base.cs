// Stand-in for the Rewired input package's InputManager_Base, platforms and tools: a plain
// replacement; its Awake starts ReInput, its Update moves the players' input on each frame.
using UnityEngine;
using Rewired.Platforms;
using Rewired.Utils.Interfaces;

namespace Rewired
{
    public abstract class InputManager_Base : MonoBehaviour
    {
        protected EditorPlatform editorPlatform;
        protected Platform platform;
        protected WebplayerPlatform webplayerPlatform;
        protected bool isEditor;

        protected abstract void DetectPlatform();
        protected abstract void CheckRecompile();
        protected abstract IExternalTools GetExternalTools();

        void Awake()
        {
            DetectPlatform();
            CheckRecompile();
            GetExternalTools();
            ReInput.Initialize(platform);
        }

        void Update()
        {
            foreach (Player p in ReInput.players.all) p.Tick();
        }

        void OnDestroy() { ReInput.Shutdown(); }
    }
}

namespace Rewired.Platforms
{
    public enum Platform { Unknown, Windows }
    public enum EditorPlatform { None }
    public enum WebplayerPlatform { Unknown }
}

namespace Rewired.Utils
{
    public class ExternalTools : Interfaces.IExternalTools { }
}

namespace Rewired.Utils.Interfaces
{
    public interface IExternalTools { }
}

namespace Rewired.Config
{
    public class ConfigVars { }
}
