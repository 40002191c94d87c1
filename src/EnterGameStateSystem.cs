/*
 * Base class for reactive systems that run when the meta context gains a game state component
 * whose current state matches the one given to the constructor. The collector gathers added game
 * state entities, Filter keeps the matching ones, and Execute passes the previous state to the
 * subclass's OnEnter.
 */
using System.Collections.Generic;
using Entitas;

namespace Zalvevex
{
    public abstract class EnterGameStateSystem : ReactiveSystem<MetaEntity>
    {
        private GameState _state;
        protected Contexts _contexts;

        protected abstract void OnEnter(GameState previous);

        public EnterGameStateSystem(Contexts contexts, GameState state) : base(contexts.meta)
        {
            _state = state;
            _contexts = contexts;
        }

        protected override ICollector<MetaEntity> GetTrigger(IContext<MetaEntity> context)
        {
            return context.CreateCollector(MetaMatcher.GameState.Added());
        }

        protected override bool Filter(MetaEntity entity)
        {
            return entity.hasGameState
                && entity.gameState.current == _state;
        }

        protected override void Execute(List<MetaEntity> entities)
        {
            // SingleEntity expects exactly one collected entity per run and fails otherwise.
            OnEnter(entities.SingleEntity().gameState.previous);
        }
    }
}
