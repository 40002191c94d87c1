/*
 * Registers the stage systems in a fixed order: stage and distance setup first, then distance
 * tracking and stage progression, then the systems that react to stage, distance and result
 * changes.
 */
using Zalvevex.Level;
using UnityEngine;

namespace Zalvevex
{
    public class StageSystem : InjectableFeature
    {
        public StageSystem(Contexts contexts)
        {
            Add(new InitStageSystem(contexts));
            // Distance setup is tied to the Gameplay game state.
            Add(new InitStageDistanceSystem(contexts, GameState.Gameplay));
            Add(new StageDistanceSystem(contexts));
            Add(new ProgressStageSystem(contexts));
            Add(new StageDistanceTargetEventSystem(contexts));
            Add(new StageDistanceEventSystem(contexts));
            Add(new StageEventSystem(contexts));
            Add(new StageFinishedResultEventSystem(contexts));
        }
    }
}
