// Stands for the output of the Entitas code generator, written by hand in short form: at the end of
// each frame, every [Cleanup] component of a context is removed, or its entities destroyed.
using System;
using System.Linq;
using System.Reflection;
using Entitas;
using Entitas.CodeGeneration.Attributes;

public sealed class CleanupSystem<TEntity> : ICleanupSystem where TEntity : Entity
{
    private readonly IGroup<TEntity> _group;
    private readonly Type _component;
    private readonly bool _destroyEntity;

    public CleanupSystem(IContext<TEntity> context, Type component)
    {
        _group = context.GetGroup(Matcher<TEntity>.AllOf(component));
        _component = component;
        _destroyEntity = component.GetCustomAttribute<CleanupAttribute>().cleanupMode == CleanupMode.DestroyEntity;
    }

    public void Cleanup()
    {
        foreach (var entity in _group.GetEntities())
        {
            if (_destroyEntity) entity.Destroy();
            else entity.RemoveComponent(_component);
        }
    }

    public static Systems For<TContext>(IContext<TEntity> context) where TContext : ContextAttribute
    {
        var systems = new Feature();
        foreach (var type in typeof(CleanupSystem<>).Assembly.GetTypes().Where(t => t.IsDefined(typeof(TContext)) && t.IsDefined(typeof(CleanupAttribute))))
        {
            systems.Add(new CleanupSystem<TEntity>(context, type));
        }
        return systems;
    }
}

public sealed class GameCleanupSystems : Feature
{
    public GameCleanupSystems(Contexts contexts)
    {
        Add(CleanupSystem<GameEntity>.For<GameAttribute>(contexts.game));
    }
}

public sealed class MetaCleanupSystems : Feature
{
    public MetaCleanupSystems(Contexts contexts)
    {
        Add(CleanupSystem<MetaEntity>.For<MetaAttribute>(contexts.meta));
    }
}
