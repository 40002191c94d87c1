/*
 * Maps game-side achievement ids to per-platform ids kept in an editable asset. The lookup
 * dictionary is filled from the serialized list the first time it is queried, so callers need not
 * call Init themselves.
 */
using System.Collections.Generic;
using UnityEngine;

public class AchievementConfig : ScriptableObject
{
    [System.Serializable]
    public class Definition
    {
        public string id;
        [Tooltip("Remember about namespaces!")]
        public string iosId;
        public string androidId;
    }

    public List<Definition> achievements = new List<Definition>();
    public Dictionary<string, Definition> achievementConfigMap = new Dictionary<string, Definition>();

    public void Init()
    {
        foreach (Definition achievement in achievements)
        {
            // With duplicate ids the first definition is kept and later ones are skipped instead
            // of making Add throw.
            if (!achievementConfigMap.ContainsKey(achievement.id))
            {
                achievementConfigMap.Add(achievement.id, achievement);
            }
        }
    }

    public string GetPlatformDependentId(string achievementId)
    {
        // The map is rebuilt whenever it is empty, so an empty achievements list is rescanned on
        // every call.
        if (achievementConfigMap.Count == 0)
        {
            Init();
        }

        if (achievementConfigMap.TryGetValue(achievementId, out Definition achievement))
        {
            // Every platform other than the iOS player, the editor included, gets the Android id.
            return Application.platform == RuntimePlatform.IPhonePlayer ? achievement.iosId : achievement.androidId;
        }

        Debug.LogError($"Achievement: {achievementId} not found in definition!");

        return null;
    }
}
