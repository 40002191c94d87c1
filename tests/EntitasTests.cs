/*
 * Exercises the entity plumbing on its own, with no frame loop: event systems that turn flag
 * changes into listener calls, cleanup systems that destroy or strip entities, a base system that
 * reacts once on entering one game state, and the lookup of an entity by its actor. Each test
 * builds entities and calls Execute or Cleanup by hand.
 */
using System.Collections.Generic;
using Xunit;
using Zalvevex;
using Zalvevex.Actor;

public class EntitasTests : EngineTest
{
    /// <summary>
    /// xUnit makes a new instance for each test, so every test gets its own Contexts and not the
    /// shared one.
    /// </summary>
    readonly Contexts _contexts = new Contexts();

    class PauseListener : IPausedListener, IPausedRemovedListener
    {
        public List<string> calls = new List<string>();
        public void OnPaused(GameEntity entity) => calls.Add("paused");
        public void OnPausedRemoved(GameEntity entity) => calls.Add("resumed");
    }

    [Fact]
    public void RemovedEventFollowsAddedEvent()
    {
        var listener = new PauseListener();
        var entity = _contexts.game.CreateEntity();
        entity.AddPausedListener(listener);
        entity.AddPausedRemovedListener(listener);
        var events = new GameEventSystems(_contexts);
        _contexts.game.isPaused = true;
        events.Execute();
        _contexts.game.isPaused = false;
        events.Execute();
        // The third Execute follows no change and must add nothing, so each transition is reported
        // exactly once.
        events.Execute();
        Assert.Equal(new[] { "paused", "resumed" }, listener.calls);
    }

    [Fact]
    public void CleanupDestroysOrRemovesComponents()
    {
        var collected = _contexts.game.CreateEntity();
        collected.isCollected = true;
        var highscore = _contexts.meta.CreateEntity();
        highscore.isNewHighscore = true;
        highscore.AddNewSkinUnlocked("red");
        new GameCleanupSystems(_contexts).Cleanup();
        new MetaCleanupSystems(_contexts).Cleanup();
        Assert.False(collected.isEnabled);
        Assert.True(highscore.isEnabled);
        Assert.False(highscore.isNewHighscore);
        Assert.True(highscore.hasNewSkinUnlocked);
    }

    class OnGameplay : EnterGameStateSystem
    {
        public List<GameState> entered = new List<GameState>();
        public OnGameplay(Contexts contexts) : base(contexts, GameState.Gameplay) { }
        protected override void OnEnter(GameState previous) => entered.Add(previous);
    }

    [Fact]
    public void EnterGameStateSystemFiresOnEnteringItsState()
    {
        var system = new OnGameplay(_contexts);
        foreach (var state in new[] { GameState.Menu, GameState.Gameplay, GameState.GameOver })
        {
            // The previous state is the current one before the replace, or the new state itself on
            // the first pass. Entering Gameplay therefore reports Menu, and entering GameOver
            // reports nothing.
            _contexts.meta.ReplaceGameState(state, _contexts.meta.hasGameState ? _contexts.meta.gameState.current : state);
            system.Execute();
        }
        Assert.Equal(new[] { GameState.Menu }, system.entered);
    }

    class Actor : IActor { }

    [Fact]
    public void EntityIsFoundByItsActor()
    {
        var actor = new Actor();
        var entity = _contexts.game.CreateEntity();
        entity.AddActor(actor);
        Assert.Same(entity, _contexts.game.GetEntityWithActor(actor));
        // A different actor instance finds no entity. Destroying the entity also removes it from
        // the lookup.
        Assert.Null(_contexts.game.GetEntityWithActor(new Actor()));
        entity.Destroy();
        Assert.Null(_contexts.game.GetEntityWithActor(actor));
    }
}
