/*
 * The four phases of play, stored as current and previous states.
 */
namespace Zalvevex
{
    public enum GameState
    {
        Menu,
        Gameplay,
        GameOver,
        PostGameplay
    }
}
