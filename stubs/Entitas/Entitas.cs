// Stand-in for the Entitas ECS runtime (Entitas): entities keep their components by type, so the
// hand-written generated code stays short. Contexts, groups, matchers, collectors, reactive
// systems, features and the primary entity index.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Entitas
{
    public interface IComponent { }

    public interface ISystem { }

    public interface IInitializeSystem : ISystem { void Initialize(); }

    public interface IExecuteSystem : ISystem { void Execute(); }

    public interface ICleanupSystem : ISystem { void Cleanup(); }

    public class Entity
    {
        private readonly Dictionary<Type, IComponent> _components = new Dictionary<Type, IComponent>();
        internal Action<Entity, Type, bool> _changed;

        public bool isEnabled { get; internal set; } = true;

        public bool HasComponent(Type type) => _components.ContainsKey(type);

        public bool Has<T>() where T : IComponent => _components.ContainsKey(typeof(T));

        /// <summary>
        /// In this stub a missing component gives default, null for class components, whereas
        /// Entitas's GetComponent throws when the entity lacks the component.
        /// </summary>
        public T Get<T>() where T : IComponent => _components.TryGetValue(typeof(T), out var component) ? (T)component : default;

        public void AddComponent(IComponent component)
        {
            if (HasComponent(component.GetType()))
                throw new InvalidOperationException($"Entity already has a component of type {component.GetType().Name}");
            Replace(component);
        }

        // A replaced component counts as removed and added again.
        public void Replace(IComponent component)
        {
            var replaced = HasComponent(component.GetType());
            _components[component.GetType()] = component;
            _changed(this, component.GetType(), replaced);
        }

        public void Remove<T>() where T : IComponent => RemoveComponent(typeof(T));

        public void RemoveComponent(Type type)
        {
            if (!_components.Remove(type))
                throw new InvalidOperationException($"Entity has no component of type {type.Name}");
            _changed(this, type, false);
        }

        public void Flag<T>(bool value) where T : IComponent, new()
        {
            if (value == Has<T>()) return;
            if (value) AddComponent(new T());
            else Remove<T>();
        }

        /// <summary>
        /// In this stub the entity stays in the context's list, only disabled, and later Replace or
        /// AddComponent calls still work on it; Entitas removes a destroyed entity from its context
        /// and throws on any further change to it.
        /// </summary>
        public void Destroy()
        {
            foreach (var type in _components.Keys.ToList()) RemoveComponent(type);
            isEnabled = false;
        }
    }

    public interface IContext<TEntity> where TEntity : Entity { IGroup<TEntity> GetGroup(IMatcher<TEntity> matcher); }

    public class Context<TEntity> : IContext<TEntity> where TEntity : Entity, new()
    {
        private readonly List<TEntity> _entities = new List<TEntity>();
        private readonly Dictionary<string, Group<TEntity>> _groups = new Dictionary<string, Group<TEntity>>();
        private readonly Dictionary<string, IEntityIndex> _entityIndices = new Dictionary<string, IEntityIndex>();

        public TEntity CreateEntity()
        {
            var entity = new TEntity { _changed = Changed };
            _entities.Add(entity);
            return entity;
        }

        public TEntity[] GetEntities() => _entities.Where(e => e.isEnabled).ToArray();

        public IGroup<TEntity> GetGroup(IMatcher<TEntity> matcher)
        {
            var key = matcher.ToString();
            if (!_groups.TryGetValue(key, out var group))
            {
                _groups[key] = group = new Group<TEntity>(matcher);
                foreach (var entity in _entities) group.Handle(entity, null, false);
            }
            return group;
        }

        private void Changed(Entity entity, Type type, bool replaced) { foreach (var group in _groups.Values.ToList()) group.Handle((TEntity)entity, type, replaced); }

        public void AddEntityIndex(IEntityIndex entityIndex) => _entityIndices[entityIndex.name] = entityIndex;

        public IEntityIndex GetEntityIndex(string name) => _entityIndices[name];

        // For unique components: the one entity that has T, or null.
        public TEntity Unique<T>() where T : IComponent => GetGroup(Matcher<TEntity>.AllOf(typeof(T))).GetSingleEntity();

        public T GetUnique<T>() where T : IComponent => Unique<T>() is TEntity entity ? entity.Get<T>() : default;

        public bool HasUnique<T>() where T : IComponent => Unique<T>() != null;

        public void SetFlag<T>(bool value) where T : IComponent, new()
        {
            var entity = Unique<T>();
            if (value && entity == null) CreateEntity().Flag<T>(true);
            if (!value) entity?.Destroy();
        }

        public void SetUnique(IComponent component)
        {
            var entity = GetGroup(Matcher<TEntity>.AllOf(component.GetType())).GetSingleEntity() ?? CreateEntity();
            entity.Replace(component);
        }
    }

    public interface IGroup<TEntity> where TEntity : Entity
    {
        int count { get; }

        event Action<TEntity> OnEntityAdded;

        event Action<TEntity> OnEntityRemoved;

        TEntity[] GetEntities();

        TEntity GetSingleEntity();
    }

    public class Group<TEntity> : IGroup<TEntity> where TEntity : Entity
    {
        private readonly IMatcher<TEntity> _matcher;
        private readonly List<TEntity> _entities = new List<TEntity>();

        public Group(IMatcher<TEntity> matcher) { _matcher = matcher; }

        public event Action<TEntity> OnEntityAdded;
        public event Action<TEntity> OnEntityRemoved;

        public int count => _entities.Count;

        public TEntity[] GetEntities() => _entities.ToArray();

        public TEntity GetSingleEntity() =>
            _entities.Count <= 1 ? _entities.FirstOrDefault() : throw new InvalidOperationException($"{_matcher} has {_entities.Count} entities");

        internal void Handle(TEntity entity, Type changed, bool replaced)
        {
            if (changed != null && !_matcher.Involves(changed)) return;
            var matches = _matcher.Matches(entity);
            var contains = _entities.Contains(entity);
            if (contains && (!matches || replaced))
            {
                if (!matches) _entities.Remove(entity);
                OnEntityRemoved?.Invoke(entity);
            }
            if (matches && (!contains || replaced))
            {
                if (!contains) _entities.Add(entity);
                OnEntityAdded?.Invoke(entity);
            }
        }
    }

    public interface IMatcher<TEntity> where TEntity : Entity
    {
        Type[] Types { get; }

        bool Matches(TEntity entity);

        bool Involves(Type type);
    }

    public class Matcher<TEntity> : IMatcher<TEntity> where TEntity : Entity
    {
        private Type[] _all = new Type[0], _any = new Type[0];

        public Type[] Types => _all.Concat(_any).ToArray();

        public static Matcher<TEntity> AllOf(params Type[] types) => new Matcher<TEntity> { _all = types };

        public static Matcher<TEntity> AnyOf(params IMatcher<TEntity>[] matchers) =>
            new Matcher<TEntity> { _any = matchers.SelectMany(m => m.Types).ToArray() };

        public bool Matches(TEntity entity) =>
            _all.All(entity.HasComponent) && (_any.Length == 0 || _any.Any(entity.HasComponent));

        public bool Involves(Type type) => Types.Contains(type);

        public override string ToString() =>
            string.Join(",", _all.Select(t => t.FullName)) + "|" + string.Join(",", _any.Select(t => t.FullName));
    }

    public enum GroupEvent
    {
        Added,
        Removed
    }

    public struct TriggerOnEvent<TEntity> where TEntity : Entity
    {
        public IMatcher<TEntity> matcher;
        public GroupEvent groupEvent;
    }

    public interface ICollector<TEntity> where TEntity : Entity
    {
        int count { get; }

        IEnumerable<TEntity> collectedEntities { get; }

        void ClearCollectedEntities();
    }

    public class Collector<TEntity> : ICollector<TEntity> where TEntity : Entity
    {
        private readonly List<TEntity> _collected = new List<TEntity>();

        public Collector(IEnumerable<(IGroup<TEntity> group, GroupEvent groupEvent)> triggers)
        {
            foreach (var (group, groupEvent) in triggers)
            {
                if (groupEvent != GroupEvent.Removed) group.OnEntityAdded += Collect;
                if (groupEvent != GroupEvent.Added) group.OnEntityRemoved += Collect;
            }
        }

        private void Collect(TEntity entity) { if (!_collected.Contains(entity)) _collected.Add(entity); }

        public int count => _collected.Count;

        public IEnumerable<TEntity> collectedEntities => _collected;

        public void ClearCollectedEntities() => _collected.Clear();
    }

    public static class ContextExtensions
    {
        public static TriggerOnEvent<TEntity> Added<TEntity>(this IMatcher<TEntity> matcher) where TEntity : Entity =>
            new TriggerOnEvent<TEntity> { matcher = matcher, groupEvent = GroupEvent.Added };

        public static TriggerOnEvent<TEntity> Removed<TEntity>(this IMatcher<TEntity> matcher) where TEntity : Entity =>
            new TriggerOnEvent<TEntity> { matcher = matcher, groupEvent = GroupEvent.Removed };

        public static ICollector<TEntity> CreateCollector<TEntity>(this IContext<TEntity> context, IMatcher<TEntity> matcher) where TEntity : Entity =>
            context.CreateCollector(matcher.Added());

        public static ICollector<TEntity> CreateCollector<TEntity>(this IContext<TEntity> context, params TriggerOnEvent<TEntity>[] triggers) where TEntity : Entity =>
            new Collector<TEntity>(triggers.Select(t => (context.GetGroup(t.matcher), t.groupEvent)));

        public static TEntity SingleEntity<TEntity>(this ICollection<TEntity> collection)
        {
            if (collection.Count != 1) throw new InvalidOperationException($"Expected exactly one entity but found {collection.Count}");
            return collection.First();
        }
    }

    public abstract class ReactiveSystem<TEntity> : IExecuteSystem where TEntity : Entity
    {
        private readonly ICollector<TEntity> _collector;
        private readonly List<TEntity> _buffer = new List<TEntity>();

        protected ReactiveSystem(IContext<TEntity> context) { _collector = GetTrigger(context); }

        protected abstract ICollector<TEntity> GetTrigger(IContext<TEntity> context);

        protected abstract bool Filter(TEntity entity);

        protected abstract void Execute(List<TEntity> entities);

        public void Execute()
        {
            if (_collector.count == 0) return;
            _buffer.AddRange(_collector.collectedEntities.Where(Filter));
            _collector.ClearCollectedEntities();
            if (_buffer.Count == 0) return;
            try { Execute(_buffer); }
            finally { _buffer.Clear(); }
        }
    }

    public class Systems : IInitializeSystem, IExecuteSystem, ICleanupSystem
    {
        protected readonly List<ISystem> _systems = new List<ISystem>();

        public virtual Systems Add(ISystem system)
        {
            _systems.Add(system);
            return this;
        }

        public virtual void Initialize() { foreach (var system in _systems.OfType<IInitializeSystem>()) system.Initialize(); }

        public virtual void Execute() { foreach (var system in _systems.OfType<IExecuteSystem>()) system.Execute(); }

        public virtual void Cleanup() { foreach (var system in _systems.OfType<ICleanupSystem>()) system.Cleanup(); }
    }

    public class Feature : Systems
    {
        public Feature() { }

        public Feature(string name) { }
    }

    public interface IEntityIndex
    {
        string name { get; }
    }

    public class PrimaryEntityIndex<TEntity, TKey> : IEntityIndex where TEntity : Entity
    {
        private readonly Dictionary<TKey, TEntity> _index = new Dictionary<TKey, TEntity>();
        private readonly Dictionary<TEntity, TKey> _keys = new Dictionary<TEntity, TKey>();

        public PrimaryEntityIndex(string name, IGroup<TEntity> group, Func<TEntity, TKey> getKey)
        {
            this.name = name;
            foreach (var entity in group.GetEntities()) Add(entity, getKey(entity));
            group.OnEntityAdded += entity => Add(entity, getKey(entity));
            group.OnEntityRemoved += entity => { if (_keys.Remove(entity, out var key)) _index.Remove(key); };
        }

        public string name { get; }

        private void Add(TEntity entity, TKey key)
        {
            if (_keys.Remove(entity, out var old)) _index.Remove(old);
            if (_index.ContainsKey(key)) throw new InvalidOperationException($"{name} already has an entity for {key}");
            _index[key] = entity;
            _keys[entity] = key;
        }

        public TEntity GetEntity(TKey key) => _index.TryGetValue(key, out var entity) ? entity : null;
    }
}

namespace Entitas.CodeGeneration.Attributes
{
    public enum EventTarget { Any, Self }

    public enum EventType { Added, Removed }

    public enum CleanupMode { RemoveComponent, DestroyEntity }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface)]
    public class ContextAttribute : Attribute
    {
        public readonly string contextName;

        public ContextAttribute(string contextName) { this.contextName = contextName; }
    }

    public sealed class UniqueAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class EventAttribute : Attribute
    {
        /// <summary>
        /// The arguments are dropped in this stub, whereas Entitas's EventAttribute keeps the
        /// target, type and priority in public fields for its code generator.
        /// </summary>
        public EventAttribute(EventTarget eventTarget, EventType eventType = EventType.Added, int priority = 0) { }
    }

    public sealed class CleanupAttribute : Attribute
    {
        public readonly CleanupMode cleanupMode;

        public CleanupAttribute(CleanupMode cleanupMode) { this.cleanupMode = cleanupMode; }
    }

    public sealed class FlagPrefixAttribute : Attribute
    {
        public FlagPrefixAttribute(string prefix) { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class PrimaryEntityIndexAttribute : Attribute { }
}
