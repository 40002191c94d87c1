/*
 * Says whether a state is being entered or left; Enter is 0.
 */
namespace Zalvevex.Common.StateBehaviours
{
    public enum StateAction
    {
        Enter,
        Exit
    }
}
