/*
 * Marker interface with no members, used as the key type of ActorComponent.
 */
namespace Zalvevex.Actor
{
    public interface IActor
    {
    }
}
