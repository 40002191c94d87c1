/*
 * Core app name, version and define-symbol values stored as an asset; BuildVersion carries a
 * PlatformSpecific mark for the iOS player.
 */
using UnityEngine;

namespace Zalvevex.Builder {
    public class BuildSettings : ScriptableObject {
        [Header("Core")]
        public string AppName = "Your Game";
        public string BundleVersion = "1.0.0";
        [PlatformSpecific(platform = RuntimePlatform.IPhonePlayer)]
        public string BuildVersion = "1.0.0.0";
        public string ScriptingDefineSymbols = string.Empty;
    }
}
