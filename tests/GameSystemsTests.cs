/*
 * Drives single game features through the frame loop of GameTest and checks their effect on the
 * contexts and on saved data. Each test seeds storage or state and starts only the features it
 * needs, with the cleanup features added after them. It then runs frames and asserts. Saved values
 * are read back through a new EncryptedFileStorage, so a value counts only once it has been
 * written to the data folder.
 */
using System;
using System.Collections.Generic;
using TMPro;
using Xunit;
using Zalvevex;
using Zalvevex.Common;

public class GameSystemsTests : GameTest
{
    class Listener : IGameStateListener, INewHighscoreListener
    {
        public List<string> calls = new List<string>();
        public void OnGameState(MetaEntity entity, GameState current, GameState previous) => calls.Add($"{previous}>{current}");
        public void OnNewHighscore(MetaEntity entity) => calls.Add("new highscore");
    }

    [Fact]
    public void GameStateStartsInMenuAndReachesListeners()
    {
        var listener = new Listener();
        _contexts.meta.CreateEntity().AddGameStateListener(listener);
        Start(new GameStateSystem(_contexts));
        Frame();
        SetState(GameState.Gameplay);
        Frame();
        // The first frame reports Menu with Menu as its previous state, because no state came
        // before it.
        Assert.Equal(new[] { "Menu>Menu", "Menu>Gameplay" }, listener.calls);
    }

    void Collect(int count)
    {
        // Each collected entity adds one to the score in that frame. The cleanup features then
        // destroy it, so it is not counted again.
        for (var i = 0; i < count; i++) _contexts.game.CreateEntity().isCollected = true;
        Frame();
    }

    [Fact]
    public void ScoreBecomesHighscoreOnlyWhenBetter()
    {
        Storage.SetInt("highscore", 5);
        var listener = new Listener();
        _contexts.meta.CreateEntity().AddListener<INewHighscoreListener>(listener);
        Start(new ScoreSystem(_contexts), new SaveSystem(_contexts), new MetaEventSystems(_contexts));
        Collect(3);
        Assert.Equal(3, _contexts.game.score.value);
        SetState(GameState.GameOver);
        Frame();
        // A score of 3 against a stored 5 leaves the highscore unchanged, moves 3 to lastScore and
        // resets the score to 0, with no listener call.
        Assert.Equal(5, _contexts.meta.highscore.value);
        Assert.Equal(3, _contexts.game.lastScore.value);
        Assert.Equal(0, _contexts.game.score.value);
        Assert.Empty(listener.calls);
        Collect(7);
        // Passing through Gameplay back to GameOver ends the second round. Its 7 beats 5, so one
        // highscore event fires and both saved values become 7.
        SetState(GameState.Gameplay);
        SetState(GameState.GameOver);
        Frame();
        Assert.Equal(new[] { "new highscore" }, listener.calls);
        Assert.Equal(7, new ScoreService(new EncryptedFileStorage()).Highscore);
        Assert.Equal(7, new ScoreService(new EncryptedFileStorage()).LastScore);
    }

    [Fact]
    public void StageDistanceGrowsInGameplayUntilTheStageIsFinished()
    {
        Start(new GameStateSystem(_contexts), new StageSystem(_contexts), new SaveSystem(_contexts));
        Frame();
        Assert.False(_contexts.meta.hasStageDistance);
        SetState(GameState.Gameplay);
        Frame(3);
        // Three frames of 0.1 seconds give 0.3, and the distance holds while the game is paused.
        Assert.Equal(0.3f, _contexts.meta.stageDistance.value, 3);
        _contexts.game.isPaused = true;
        Frame(3);
        Assert.Equal(0.3f, _contexts.meta.stageDistance.value, 3);
        _contexts.game.isPaused = false;
        // Three 10-second frames reach the target, so the stage finishes with result 1 and moves
        // to stage 2 with a target of 60. The new stage is saved.
        Frame(3, 10f);
        Assert.Equal(1, _contexts.meta.stageFinishedResult.value);
        Assert.Equal(2, _contexts.meta.stage.value);
        Assert.Equal(60f, _contexts.meta.stageDistanceTarget.value);
        Assert.Equal(2, new EncryptedFileStorage().GetInt("stage", 0));
    }

    [Fact]
    public void PauseAndResumeRequests()
    {
        Start(new PauseSystem(_contexts));
        _contexts.game.isPauseRequestEnable = true;
        Frame();
        Assert.True(_contexts.game.isPaused);
        // The request flag is used up once it has been handled.
        Assert.False(_contexts.game.isPauseRequestEnable);
        _contexts.game.isPauseRequestDisable = true;
        Frame();
        Assert.False(_contexts.game.isPaused);
    }

    [Fact]
    public void RewardedAdWatchedAddsOneAndTheLabelShowsIt()
    {
        Storage.SetInt("adsWatched", 2);
        Start(new CurrenciesSystem(_contexts), new SaveSystem(_contexts));
        var label = Add<AdCurrencyLabelView>();
        _container.Inject(label);
        var text = label.GetComponent<TextMeshProUGUI>();
        Assert.Equal("2", text.text);
        _contexts.meta.isRewardedAdWatched = true;
        Frame(2);
        Assert.Equal("3", text.text);
        Assert.Equal(3, new EncryptedFileStorage().GetInt("adsWatched", 0));
        // Once the label is destroyed, its text stays at 3 even though another ad is watched.
        UnityEngine.Object.Destroy(label.gameObject);
        _contexts.meta.isRewardedAdWatched = true;
        Frame(2);
        Assert.Equal("3", text.text);
    }

    /// <summary>
    /// With a run of 2: a login one day after the last makes it 3, a login on the same day keeps 2,
    /// and a three-day gap starts over at 1.
    /// </summary>
    [Theory]
    [InlineData(1, 3)]
    [InlineData(0, 2)]
    [InlineData(3, 1)]
    public void LoginsInARowByDaysSinceLastLogin(int daysAgo, int expected)
    {
        Storage.SetInt("loginsInARow", 2);
        _container.Resolve<LoginService>().LastLogin = DateTime.Now.AddDays(-daysAgo);
        Start(new LoginSystem(_contexts), new SaveSystem(_contexts));
        // The run is evaluated when the state changes to PostGameplay.
        SetState(GameState.PostGameplay);
        Frame();
        Assert.Equal(expected, _contexts.meta.loginsInARow.value);
        Assert.Equal(expected, new EncryptedFileStorage().GetInt("loginsInARow", 0));
    }

    [Fact]
    public void UnlockedSkinIsStoredAndSelected()
    {
        Start(new SkinsSystem(_contexts), new SaveSystem(_contexts));
        Assert.Equal("default", _contexts.meta.skin.value);
        _contexts.meta.CreateEntity().AddNewSkinUnlocked("red");
        Frame();
        var stored = new EncryptedFileStorage();
        Assert.Equal("red", _contexts.meta.skin.value);
        Assert.Equal("red", stored.GetString("skin", null));
        // The unlocked skin is selected and also stored in the unlocked list.
        Assert.Equal(new[] { "red" }, stored.GetStringList("unlockedSkins"));
    }
}
