using Entitas;

namespace Zalvevex
{
    // A reactive system on the entities that its trigger matcher gains (added or replaced).
    public abstract class TriggeredSystem<TEntity> : ReactiveSystem<TEntity> where TEntity : Entity
    {
        protected readonly Contexts _contexts;

        protected TriggeredSystem(Contexts contexts, IContext<TEntity> context) : base(context)
        {
            _contexts = contexts;
        }

        protected abstract IMatcher<TEntity> Trigger { get; }

        protected override ICollector<TEntity> GetTrigger(IContext<TEntity> context) => context.CreateCollector(Trigger);

        protected override bool Filter(TEntity entity) => Trigger.Matches(entity);
    }
}
