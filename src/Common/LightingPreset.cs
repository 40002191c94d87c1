/*
 * Copies a subset of the active RenderSettings ambient and fog values into an asset and writes
 * them back on demand. ReadCurrentSceneData fills the fields from RenderSettings and Apply copies
 * them back, so a preset captured in one scene can be reapplied elsewhere. Toggle attributes pair
 * each dependent field with a controlling field (ambientMode, fogEnabled or fogMode) and, where
 * given, the values of that field it belongs to, such as Trilight for the three gradient colors or
 * Linear for the fog distances.
 */
using Zalvevex.Common.PropertyDrawers;
using UnityEngine;

namespace Zalvevex.Common
{
    public class LightingPreset : ScriptableObject
    {
        //This isn't all rendersettings, just the ones we wanted to save/preset.
        public UnityEngine.Rendering.AmbientMode ambientMode;

        [Toggle("ambientMode", "Trilight")]
        public Color skyColor;

        [Toggle("ambientMode", "Trilight")]
        public Color equatorColor;

        [Toggle("ambientMode", "Trilight")]
        public Color groundColor;

        [Toggle("ambientMode", "Flat")]
        public Color ambientColor;

        /// <summary>
        /// Limits the inspector value to between 0 and 8.
        /// </summary>
        [Range(0f, 8f)]
        public float ambientIntensity;

        public bool fogEnabled;

        [Toggle("fogEnabled")]
        public Color fogColor;
        [Toggle("fogEnabled")]
        public FogMode fogMode;

        [Toggle("fogMode", new string[] { "Exponential", "ExponentialSquared" })]
        public float fogDensity;

        [Toggle("fogMode", "Linear")]
        public float fogStart;
        [Toggle("fogMode", "Linear")]
        public float fogEnd;


        /// <summary>
        /// Every field is read regardless of the current ambient or fog mode, so the asset also
        /// keeps values that those modes do not use.
        /// </summary>
        public void ReadCurrentSceneData()
        {
            ambientMode = RenderSettings.ambientMode;
            equatorColor = RenderSettings.ambientEquatorColor;
            skyColor = RenderSettings.ambientSkyColor;
            groundColor = RenderSettings.ambientGroundColor;
            ambientColor = RenderSettings.ambientLight;
            ambientIntensity = RenderSettings.ambientIntensity;

            fogEnabled = RenderSettings.fog;
            fogMode = RenderSettings.fogMode;
            fogColor = RenderSettings.fogColor;
            fogDensity = RenderSettings.fogDensity;

            fogStart = RenderSettings.fogStartDistance;
            fogEnd = RenderSettings.fogEndDistance;
        }

        /// <summary>
        /// All fields are written unconditionally; density and the linear start and end distances
        /// are set even when fogMode does not use them.
        /// </summary>
        public void Apply()
        {
            RenderSettings.ambientEquatorColor = equatorColor;
            RenderSettings.ambientSkyColor = skyColor;
            RenderSettings.ambientGroundColor = groundColor;
            RenderSettings.ambientLight = ambientColor;
            RenderSettings.ambientIntensity = ambientIntensity;

            RenderSettings.fog = fogEnabled;
            RenderSettings.fogMode = fogMode;
            RenderSettings.fogColor = fogColor;
            RenderSettings.fogDensity = fogDensity;
            
            RenderSettings.fogStartDistance = fogStart;
            RenderSettings.fogEndDistance = fogEnd;

            // The ambient mode is assigned after the colors and intensity rather than first.
            RenderSettings.ambientMode = ambientMode;
        }
    }
}
