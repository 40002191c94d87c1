/*
 * Checks services resolved from the installed container: in-app purchases through a provider
 * interface, local reminders, music driven by game and ad state, and the music toggle with its
 * saved setting and localization. A test can bind its own provider before Start. Results are read
 * through NotificationCenter and through the AudioSource on the sound service.
 */
using System;
using System.Collections.Generic;
using Notifications;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Zalvevex;
using Zalvevex.Common;
using Zalvevex.GUI;

public class ServicesTests : GameTest
{
    class PaidProvider : IInAppProvider
    {
        /// <summary>
        /// Records each product bought, so IsBought is true only for products bought through this
        /// provider.
        /// </summary>
        readonly HashSet<string> _bought = new HashSet<string>();
        public void BuyInApp(string product) => _bought.Add(product);
        public bool IsBought(string product) => _bought.Contains(product);
        public void RestorePurchases() { }
        public string GetPriceString(string product) => "";
        public float GetPrice(string product) => 0;
        public string GetPriceCode(string product) => "";
    }

    [Fact]
    public void UnpaidStandInBuysNothing()
    {
        Start(new InAppPurchaseSystem(_contexts));
        _container.Resolve<InAppService>().Buy("remove_ads");
        // With the provider bound by the installer, the purchase starts but never completes, so
        // the user is not marked as paying. The price string also comes from that provider.
        Assert.True(_contexts.meta.isInAppPurchaseStarted);
        Assert.False(_contexts.meta.isInAppPurchaseCompleted);
        Assert.False(_contexts.meta.isPayingUser);
        Assert.Equal("$3", _container.Resolve<IInAppProvider>().GetPriceString("remove_ads"));
    }

    [Fact]
    public void PaidPurchaseMakesAPayingUser()
    {
        _container.Bind<IInAppProvider>().To<PaidProvider>().AsSingle();
        Start(new InAppPurchaseSystem(_contexts));
        _container.Resolve<InAppService>().Buy("coins");
        Assert.True(_contexts.meta.isInAppPurchaseCompleted);
        // Buying coins completes but does not mark a paying user; only remove_ads does.
        Assert.False(_contexts.meta.isPayingUser);
        _container.Resolve<InAppService>().Buy("remove_ads");
        Assert.True(_contexts.meta.isPayingUser);
        _contexts.meta.isPayingUser = false;
        // Starting the feature again with the flag cleared sets it back from the provider's record
        // of purchases.
        Start(new InAppPurchaseSystem(_contexts));
        Assert.True(_contexts.meta.isPayingUser);
    }

    [Fact]
    public void RemindersAreClearedAtStartAndScheduledInTheBackground()
    {
        NotificationCenter.Schedule("old", "", DateTime.Now);
        Start(new NotificationsSystem(_contexts));
        // A reminder scheduled before start is cleared when the feature initializes.
        Assert.Empty(NotificationCenter.Scheduled);
        Engine.SendApplicationPause(false);
        Assert.Empty(NotificationCenter.Scheduled);
        // Resuming schedules nothing. Going to the background schedules exactly one reminder, set
        // in the future.
        Engine.SendApplicationPause(true);
        Assert.True(Assert.Single(NotificationCenter.Scheduled).fireTime > DateTime.Now);
    }

    [Fact]
    public void MusicFollowsTheStateAndPausesForAds()
    {
        var music = _container.Resolve<SoundsService>().GetComponent<AudioSource>();
        Start(new GameStateSystem(_contexts), new SoundsSystem(_contexts));
        Frame();
        // The music clip is chosen by state name: Menu here, then Gameplay.
        Assert.Equal(("Menu", true), (music.clip.name, music.isPlaying));
        SetState(GameState.Gameplay);
        Frame();
        Assert.Equal("Gameplay", music.clip.name);
        // Music stops while any ad runs and resumes when the ad ends, whether the rewarded ad
        // failed to load or the interstitial was watched.
        foreach (var (start, end) in new (Action, Action)[] {
            (() => _contexts.meta.isRewardedAdStarted = true, () => _contexts.meta.isRewardedAdLoadFailed = true),
            (() => _contexts.meta.isInterstitialAdStarted = true, () => _contexts.meta.isInterstitialAdWatched = true) })
        {
            start();
            Frame();
            Assert.False(music.isPlaying);
            end();
            Frame();
            Assert.True(music.isPlaying);
        }
    }

    [Fact]
    public void MusicToggleMutesIsStoredAndLocalized()
    {
        var toggle = Add<MusicToggle>("toggle");
        toggle.gameObject.AddComponent<Toggle>();
        toggle.label = Add<TextMeshProUGUI>("label", toggle.transform);
        _container.InjectGameObject(toggle.gameObject);
        Frame();
        Assert.Equal("On", toggle.label.text);
        // Switching the toggle off relabels it at once, mutes the music source and saves the
        // setting as false.
        toggle.GetComponent<Toggle>().isOn = false;
        Assert.Equal("Off", toggle.label.text);
        Assert.True(_container.Resolve<SoundsService>().GetComponent<AudioSource>().mute);
        Assert.False(new EncryptedFileStorage().GetBool("musicEnabled", true));
        // Changing the language relabels the toggle without another frame.
        _container.Resolve<LocalizationService>().SetLanguage(LocalizationService.Language.Polish);
        Assert.Equal("Wył.", toggle.label.text);
    }
}

public class StartTests : GameTest
{
    protected override bool WithController => true;

    [Fact]
    public void GameStartsInMenuWithStoredValuesAndSavesOnRequest()
    {
        Storage.SetInt("adsWatched", 4);
        Storage.SetInt("highscore", 9);
        var log = Log(() => Engine.RunFrame());
        Assert.Contains("GameCenter: Authenticate()", log);
        Assert.Equal(GameState.Menu, _contexts.meta.gameState.current);
        Assert.Equal((4, 9), (_contexts.meta.adsWatched.value, _contexts.meta.highscore.value));
        Storage.SetInt("coins", 3);
        _contexts.meta.flagSaveRequest = true;
        Engine.RunFrame();
        Assert.False(_contexts.meta.flagSaveRequest);
        Assert.Equal(3, new EncryptedFileStorage().GetInt("coins", 0));
    }

    [Fact]
    public void GameCenterAuthenticatesSyncsAndReports()
    {
        var log = Log(() =>
        {
            Engine.RunFrame();
            _contexts.game.ReplaceScore(7);
            SetState(GameState.GameOver);
            _contexts.meta.ReplaceStage(3);
            Engine.RunFrame();
        });
        foreach (var call in new[] { "Authenticate()", "SyncAchievements()", "SyncLeaderBoards()", "ReportScore(7, leaderboard_highscore)", "ReportScore(3, leaderboard_stage)" })
        {
            Assert.Contains("GameCenter: " + call, log);
        }
    }
}
