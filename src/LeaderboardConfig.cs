/*
 * Maps game-side leaderboard ids to platform ids, with a separate Android id for debug builds. The
 * lookup dictionary is filled from the serialized list on first query.
 */
using System.Collections.Generic;
using UnityEngine;

public class LeaderboardConfig : ScriptableObject
{
    [System.Serializable]
    public class Definition
    {
        public string id;
        public string iosId;
        public string androidId;
        public string devAndroidId;
    }

    public List<Definition> leaderboards = new List<Definition>();
    public Dictionary<string, Definition> leaderboardConfigMap = new Dictionary<string, Definition>();

    public void Init()
    {
        foreach (Definition leaderboard in leaderboards)
        {
            // With duplicate ids the first definition wins and later ones are skipped.
            if (!leaderboardConfigMap.ContainsKey(leaderboard.id))
            {
                leaderboardConfigMap.Add(leaderboard.id, leaderboard);
            }
        }
    }

    public string GetPlatformDependentId(string leaderboardId)
    {
        // An empty map triggers Init, so an empty list is rescanned on every call.
        if (leaderboardConfigMap.Count == 0)
        {
            Init();
        }

        if (leaderboardConfigMap.TryGetValue(leaderboardId, out Definition definition))
        {
            // The iOS player gets iosId; every other platform gets devAndroidId in debug builds
            // and androidId otherwise, so the editor, which counts as a debug build, resolves to
            // devAndroidId.
            return Application.platform == RuntimePlatform.IPhonePlayer ? definition.iosId
                : Debug.isDebugBuild ? definition.devAndroidId : definition.androidId;
        }

        Debug.LogError($"Leaderboard: {leaderboardId} not found in definition!");

        return null;
    }
}
