/*
 * Turns pause requests in the game context into the unique Paused flag: an added
 * PauseRequestEnable sets it and an added PauseRequestDisable clears it, whichever entity carries
 * the request. StageDistanceSystem reads this flag to hold the distance.
 */
using System.Collections.Generic;
using Entitas;

namespace Zalvevex
{
    public class PauseGameSystem : TriggeredSystem<GameEntity>
    {
        public PauseGameSystem(Contexts contexts) : base(contexts, contexts.game)
        {
        }

        protected override IMatcher<GameEntity> Trigger => GameMatcher.PauseRequestEnable;

        protected override void Execute(List<GameEntity> entities)
        {
            _contexts.game.isPaused = true;
        }
    }

    public class ResumeGameSystem : TriggeredSystem<GameEntity>
    {
        public ResumeGameSystem(Contexts contexts) : base(contexts, contexts.game)
        {
        }

        protected override IMatcher<GameEntity> Trigger => GameMatcher.PauseRequestDisable;

        protected override void Execute(List<GameEntity> entities)
        {
            _contexts.game.isPaused = false;
        }
    }
}
