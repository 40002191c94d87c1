/*
 * Handles the run score in the game context and the best score in the meta context. At startup the
 * score is zeroed and the highscore loaded, and the score rises whenever entities gain Collected.
 * Three systems act in their OnEnter: one records a new best, one moves the score into LastScore
 * and zeroes it, and one stores LastScore. If they react to the same state, the reset must run
 * after the highscore check and before the save, since it zeroes the score the check reads and
 * sets the LastScore the save reads.
 */
using System.Collections.Generic;
using Entitas;
using Zenject;

namespace Zalvevex
{
    public class InitScoreSystem : IInitializeSystem
    {
        private readonly Contexts _contexts;

        public InitScoreSystem(Contexts contexts)
        {
            _contexts = contexts;
        }

        public void Initialize()
        {
            _contexts.game.ReplaceScore(0);
        }
    }

    public class InitHighscoreSystem : IInitializeSystem
    {
        private readonly Contexts _contexts;
        [Inject] private readonly ScoreService _scoreService;

        public InitHighscoreSystem(Contexts contexts)
        {
            _contexts = contexts;
        }

        public void Initialize()
        {
            _contexts.meta.ReplaceHighscore(_scoreService.Highscore);
        }
    }

    public class AddScoreForCollectedEnemySystem : TriggeredSystem<GameEntity>
    {
        public AddScoreForCollectedEnemySystem(Contexts contexts) : base(contexts, contexts.game)
        {
        }

        protected override IMatcher<GameEntity> Trigger => GameMatcher.Collected;

        protected override void Execute(List<GameEntity> entities)
        {
            // Counts entities: three collected in one frame add 3, and an entity whose Collected
            // is replaced later counts again.
            _contexts.game.ReplaceScore(_contexts.game.score.value + entities.Count);
        }
    }

    public class SaveHighscoreSystem : EnterGameStateSystem
    {
        [Inject] private readonly ScoreService _scoreService;

        public SaveHighscoreSystem(Contexts contexts, GameState state) : base(contexts, state)
        {
        }

        protected override void OnEnter(GameState previous)
        {
            var score = _contexts.game.score.value;
            // A tie is not a new best: a score of 40 against a best of 40 returns early and
            // creates no NewHighscore entity.
            if (score <= _contexts.meta.highscore.value)
            {
                return;
            }
            _contexts.meta.ReplaceHighscore(score);
            _contexts.meta.CreateEntity().isNewHighscore = true;
            _scoreService.Highscore = score;
            _contexts.meta.flagSaveRequest = true;
        }
    }

    public class ResetScoreSystem : EnterGameStateSystem
    {
        public ResetScoreSystem(Contexts contexts, GameState state) : base(contexts, state)
        {
        }

        protected override void OnEnter(GameState previous)
        {
            _contexts.game.ReplaceLastScore(_contexts.game.score.value);
            _contexts.game.ReplaceScore(0);
        }
    }

    public class SaveScoreSystem : EnterGameStateSystem
    {
        [Inject] private readonly ScoreService _scoreService;

        public SaveScoreSystem(Contexts contexts, GameState state) : base(contexts, state)
        {
        }

        protected override void OnEnter(GameState previous)
        {
            _scoreService.LastScore = _contexts.game.lastScore.value;
            _contexts.meta.flagSaveRequest = true;
        }
    }
}
