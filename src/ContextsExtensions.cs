/*
 * Finds the one game entity whose key in the primary "Actor" entity index is the given actor
 * instance.
 */
using Entitas;
using Zalvevex.Actor;

public static class ContextsExtensions
{
    public static GameEntity GetEntityWithActor(this GameContext context, IActor instance)
    {
        return ((PrimaryEntityIndex<GameEntity, IActor>)context.GetEntityIndex("Actor")).GetEntity(instance);
    }
}
