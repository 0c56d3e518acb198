using System.Text.RegularExpressions;
using UnityEngine;
using Rewired.Config;
using Rewired.Platforms;
using Rewired.Utils;
using Rewired.Utils.Interfaces;

namespace Rewired {
    /// <summary>
    /// <para>NOTE: Editing this file is not recommended as any changes will be overwritten if the package is reimported and may break the Rewired upgrade process in the future.</para>
    /// <para>Initializes and updates the Rewired input system via the InputManager_Base class. Many public methods and properties are promoted to this root level by subclassing ReInput.</para>
    /// <para>All methods and properties are supported in this sealed class.</para>
    /// </summary>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)] // hide this from intellisense
    public sealed class InputManager : InputManager_Base {
       
        #region Private Methods

        /// <summary>
        /// Resets every platform field, then reports Windows whatever the device is. After this
        /// runs, isEditor is always false and platform is always Windows.
        /// </summary>
        protected override void DetectPlatform() {
            editorPlatform = EditorPlatform.None;
            platform = Platform.Unknown;
            webplayerPlatform = WebplayerPlatform.Unknown;
            isEditor = false;

            platform = Platform.Windows;
        }

        protected override void CheckRecompile() { }

        protected override IExternalTools GetExternalTools() {
            return new ExternalTools();
        }

        /// <summary>
        /// True when the pattern matches either the device name or the model, ignoring case. The
        /// pattern is a regular expression, so literal dots or brackets need escaping.
        /// </summary>
        private bool CheckDeviceName(string searchPattern, string deviceName, string deviceModel) {
            return Regex.IsMatch(deviceName, searchPattern, RegexOptions.IgnoreCase) || Regex.IsMatch(deviceModel, searchPattern, RegexOptions.IgnoreCase);
        }

        #endregion
    }
}
