/*
 * Bundles the in-app purchase systems into one feature and defines the paying-user flag component.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using Zenject;

namespace Zalvevex
{
  /// <summary>
  /// Unique lets at most one meta entity carry this flag, and Event(Any) generates change
  /// notifications for listeners.
  /// </summary>
  [Meta, Unique, Event(EventTarget.Any)]
  public class PayingUserComponent : IComponent { }

  public class InAppPurchaseSystem : InjectableFeature
  {
    public InAppPurchaseSystem(Contexts contexts)
    {
      Add(new InitRemoveAdsSystem(contexts));
      Add(new PayingUserEventSystem(contexts));
      Add(new InAppPurchaseStartedEventSystem(contexts));
      Add(new InAppPurchaseCompletedEventSystem(contexts));
    }
  }
}
