/*
 * Tracks stage progress in the meta context. The stage number is loaded from storage at startup.
 * When InitStageDistanceSystem's OnEnter runs, the distance resets to zero and the target becomes
 * 30 per stage. While the Gameplay state runs unpaused, the distance grows by frame time. Once the
 * distance reaches its target, ProgressStageSystem records the finished stage, moves to the next
 * one, stores it, and restarts the distance. StageKey is shared so that the loader and the
 * progress system use the same storage entry.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;
using Zalvevex.Common;
using Zenject;

namespace Zalvevex.Level
{
    public class InitStageSystem : IInitializeSystem
    {
        public const string StageKey = "stage";

        private readonly Contexts _contexts;
        [Inject] private readonly IStorageService _storage;

        public InitStageSystem(Contexts contexts)
        {
            _contexts = contexts;
        }

        public void Initialize()
        {
            // 1 is the default passed for the stored stage number.
            _contexts.meta.ReplaceStage(_storage.GetInt(StageKey, 1));
        }
    }

    public class InitStageDistanceSystem : EnterGameStateSystem
    {
        /// <summary>
        /// The distance grows by Time.deltaTime, so this is seconds of play: stage 3 needs a target
        /// of 90, which takes 90 seconds.
        /// </summary>
        private const float DistancePerStage = 30f;

        public InitStageDistanceSystem(Contexts contexts, GameState state) : base(contexts, state)
        {
        }

        protected override void OnEnter(GameState previous)
        {
            Start(_contexts, _contexts.meta.stage.value);
        }

        /// <summary>
        /// Also called by ProgressStageSystem, so every stage starts the same way: distance 0 and a
        /// target of DistancePerStage times stage, for example 60 for stage 2.
        /// </summary>
        public static void Start(Contexts contexts, int stage)
        {
            contexts.meta.ReplaceStageDistance(0f);
            contexts.meta.ReplaceStageDistanceTarget(DistancePerStage * stage);
        }
    }

    // The distance grows with time while the game is played and not paused.
    public class StageDistanceSystem : IExecuteSystem
    {
        private readonly Contexts _contexts;

        public StageDistanceSystem(Contexts contexts)
        {
            _contexts = contexts;
        }

        public void Execute()
        {
            var meta = _contexts.meta;
            // The has-checks skip frames before the state and the distance exist, and a paused
            // game holds the distance where it is.
            if (meta.hasGameState && meta.gameState.current == GameState.Gameplay && !_contexts.game.isPaused && meta.hasStageDistance)
            {
                meta.ReplaceStageDistance(meta.stageDistance.value + Time.deltaTime);
            }
        }
    }

    public class ProgressStageSystem : TriggeredSystem<MetaEntity>
    {
        [Inject] private readonly IStorageService _storage;

        public ProgressStageSystem(Contexts contexts) : base(contexts, contexts.meta)
        {
        }

        protected override IMatcher<MetaEntity> Trigger => MetaMatcher.StageDistance;

        /// <summary>
        /// Reads the unique meta values: with a target of 30, a distance of 30.01 passes and 29.99
        /// does not.
        /// </summary>
        protected override bool Filter(MetaEntity entity) =>
            entity.hasStageDistance && _contexts.meta.stageDistance.value >= _contexts.meta.stageDistanceTarget.value;

        protected override void Execute(List<MetaEntity> entities)
        {
            // The stage is read before ReplaceStage, so finishing stage 4 records 4 as the result
            // and then moves on to 5. The distance reset by Start is collected again next frame,
            // but Filter rejects it because 0 is below the new target.
            var stage = _contexts.meta.stage.value;
            _contexts.meta.ReplaceStageFinishedResult(stage);
            _contexts.meta.ReplaceStage(stage + 1);
            _storage.SetInt(InitStageSystem.StageKey, stage + 1);
            _contexts.meta.flagSaveRequest = true;
            InitStageDistanceSystem.Start(_contexts, stage + 1);
        }
    }
}
