/*
 * Groups three login systems into one feature in init, check, save order, and passes
 * GameState.PostGameplay to the check system.
 */
using Zenject;

namespace Zalvevex
{
  public class LoginSystem : InjectableFeature
  {
    public LoginSystem(Contexts contexts)
    {
      Add(new InitLoginDateTimeSystem(contexts));
      Add(new CheckLoginsInARowSystem(contexts, GameState.PostGameplay));
      Add(new SaveLoginsInARowSystem(contexts));
    }
  }
}
