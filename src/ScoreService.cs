/*
 * Wraps storage for the best and the last score under two fixed keys, with 0 as the default
 * passed; SaveHighscoreSystem is what keeps the stored best from dropping.
 */
using Zalvevex.Common;

namespace Zalvevex
{
    public class ScoreService
    {
        private const string HighscoreKey = "highscore";
        private const string LastScoreKey = "lastScore";

        private readonly IStorageService _storage;

        public ScoreService(IStorageService storage)
        {
            _storage = storage;
        }

        public int Highscore
        {
            get => _storage.GetInt(HighscoreKey, 0);
            set => _storage.SetInt(HighscoreKey, value);
        }

        public int LastScore
        {
            get => _storage.GetInt(LastScoreKey, 0);
            set => _storage.SetInt(LastScoreKey, value);
        }
    }
}
