using System.Collections.Generic;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.UI;
using Xunit;
using Zalvevex;
using Zalvevex.Common;
using Zalvevex.Common.CSV;
using Zalvevex.Common.GUI;
using Zalvevex.Common.StateBehaviours;

public class CommonTests : EngineTest
{
    [Fact]
    public void CosmicRayTouchesTheCircleAndStartsAsideOfIt()
    {
        new CosmicRayService().CalculateRandomCosmicRay(3f, 2f, out var contact, out var spawn);
        // The contact point lies on the circle of radius 3 about the origin, and the spawn point
        // is 2 away from it. A zero dot product between the offset and the radius vector puts the
        // spawn on the tangent at the contact. Precision 3 allows for float rounding of the random
        // angle.
        Assert.Equal(3f, contact.magnitude, 3);
        Assert.Equal(2f, (spawn - contact).magnitude, 3);
        Assert.Equal(0f, (spawn - contact).x * contact.x + (spawn - contact).y * contact.y, 3);
    }

    [Fact]
    public void TransformExtensionsFindSetSiblingsAndPath()
    {
        var root = Add<Transform>("root");
        var a = Add<Transform>("a", root);
        var deep = Add<Transform>("deep", Add<Transform>("b", root));
        // The match is a grandchild reached through b, so the search must go below direct
        // children. A name that appears nowhere gives null.
        Assert.Same(deep, root.FindRecursive("deep"));
        Assert.Null(root.FindRecursive("none"));
        // Deactivating a's siblings turns off b, deep's parent, but leaves a itself active.
        a.SiblingsSetAcitve(false);
        Assert.True(a.gameObject.activeSelf);
        Assert.False(deep.parent.gameObject.activeSelf);
        // The path starts with a slash and joins names from the root down.
        Assert.Equal("/root/b/deep", deep.GetScenePath());
    }

    [Fact]
    public void ComponentCacheKeepsWhatItWasGiven()
    {
        var cache = new ComponentCache();
        var image = Add<Image>();
        // With nothing cached yet, the lookup falls back to the component on the object.
        Assert.Same(image, cache.GetComponent<Image>(image.gameObject));
        var other = Add<Image>();
        // The cached entry wins over the object's own component, even though other lives on a
        // different object.
        cache.CacheComponent(image.gameObject, other);
        Assert.Same(other, cache.GetComponent<Image>(image.gameObject));
    }

    /// <summary>
    /// These subclasses exist only to set the protected lists that the assets otherwise fill from
    /// serialized data.
    /// </summary>
    class Sprites : SpriteDictionary { public List<Entry> List { set => _list = value; } }
    class Layers : SubSceneConfig { public List<SubSceneLayer> List { set => _layers = value; } }
    class Named : ReferenceDeserializationStrategy
    {
        /// <summary>
        /// The returned sprite's name is the strategy's name followed by the serialized text, so
        /// the name shows which strategy answered.
        /// </summary>
        public override Object GetReference(string type, string serialized) => new Sprite { name = name + serialized };
    }

    [Fact]
    public void ConfigLookups()
    {
        var sprite = new Sprite();
        var sprites = ScriptableObject.CreateInstance<Sprites>();
        sprites.List = new List<SpriteDictionary.Entry> { new SpriteDictionary.Entry { id = "coin", sprite = sprite } };
        Assert.Same(sprite, sprites.GetById("coin"));
        Assert.Null(sprites.GetById("gem"));

        var layers = ScriptableObject.CreateInstance<Layers>();
        layers.List = new List<SubSceneLayer> { new SubSceneLayer { name = "bg", sceneFolderPath = "Scenes/Bg" } };
        Assert.Equal("Scenes/Bg", layers.LayerFolderPath("bg"));
        Assert.Null(layers.LayerFolderPath("fg"));

        var entry = new CsvImporterSettings.Entry { xlsFileName = "levels" };
        Assert.True(entry.IsMatch("/tmp/export_levels.csv"));
        // A path whose file name is just levels.csv does not match, while export_levels.csv does.
        Assert.False(entry.IsMatch("/tmp/levels.csv"));

        var deserializer = ScriptableObject.CreateInstance<ReferenceDeserializer>();
        deserializer.defaultStrategy = ScriptableObject.CreateInstance<Named>();
        var currency = ScriptableObject.CreateInstance<Named>();
        currency.name = "currency:";
        deserializer.typeStrategies = new List<ReferenceDeserializer.TypeStrategyPair> { new ReferenceDeserializer.TypeStrategyPair { typeName = "Currency", strategy = currency } };
        // Currency has its own strategy, named currency:, so gold comes back as currency:gold.
        Assert.Equal("currency:gold", deserializer.GetReference("Currency", "gold").name);
        // Sprite has no entry in typeStrategies and goes to the default strategy. The expected
        // Namedx means that strategy's name is its class name, Named.
        Assert.Equal("Namedx", deserializer.GetReference("Sprite", "x").name);
    }

    [Fact]
    public void PlatformIdsByGameId()
    {
        var achievements = ScriptableObject.CreateInstance<AchievementConfig>();
        achievements.achievements.Add(new AchievementConfig.Definition { id = "stage", androidId = "a1", iosId = "i1" });
        var leaderboards = ScriptableObject.CreateInstance<LeaderboardConfig>();
        leaderboards.leaderboards.Add(new LeaderboardConfig.Definition { id = "highscore", androidId = "l1", iosId = "li", devAndroidId = "ld" });
        Assert.Equal("a1", achievements.GetPlatformDependentId("stage"));
        Assert.Equal("l1", leaderboards.GetPlatformDependentId("highscore"));
        // In a debug build the leaderboard answers with devAndroidId instead of androidId.
        Debug.isDebugBuild = true;
        Assert.Equal("ld", leaderboards.GetPlatformDependentId("highscore"));
        Debug.isDebugBuild = false;
        Application.platform = RuntimePlatform.IPhonePlayer;
        // On iPhone both configs switch to their iOS ids.
        Assert.Equal(("i1", "li"), (achievements.GetPlatformDependentId("stage"), leaderboards.GetPlatformDependentId("highscore")));
        Application.platform = RuntimePlatform.Android;
        // An id that is not defined gives null on both configs.
        Assert.Null(achievements.GetPlatformDependentId("nope"));
        Assert.Null(leaderboards.GetPlatformDependentId("nope"));
    }

    [Fact]
    public void SpriteAnimationStepsThroughTheGridAndLoops()
    {
        var animation = Add<UISpriteAnimation>();
        animation.image = animation.gameObject.AddComponent<RawImage>();
        // A 2 × 2 grid makes each cell 0.5 × 0.5 of the texture.
        animation.uvTieX = animation.uvTieY = 2;
        animation.startingFrame = 1;
        Frames(1);
        // The rect is at (0.5, 0.5) first, at (0.5, 0) two frames later, and back at (0.5, 0.5)
        // one frame after that, so the cycle returns to the starting cell. The last assert checks
        // only the position.
        Assert.Equal(new Rect(new Vector2(0.5f, 0.5f), new Vector2(0.5f, 0.5f)), animation.image.uvRect);
        Frames(2);
        Assert.Equal(new Rect(new Vector2(0.5f, 0), new Vector2(0.5f, 0.5f)), animation.image.uvRect);
        Frames(1);
        Assert.Equal(new Vector2(0.5f, 0.5f), animation.image.uvRect.position);
    }

    class Counter : IUpdateable { public int calls; public void UpdateCallback() => calls++; }

    [Fact]
    public void UpdateManagerCallsSubscribersEachFrame()
    {
        var manager = Add<UpdateManager>();
        Counter a = new Counter(), b = new Counter();
        manager.Subscribe(a);
        manager.Subscribe(b);
        Frames(2);
        manager.UnSubscribe(a);
        Frames(1);
        // a was called in the two frames before it unsubscribed, and b in all three.
        Assert.Equal(2, a.calls);
        Assert.Equal(3, b.calls);
    }

    static T Behaviour<T>(System.Action<T> setup) where T : StateMachineBehaviour
    {
        var asset = ScriptableObject.CreateInstance<T>();
        setup(asset);
        // The behaviour used is a copy instantiated from the configured asset, so its fields must
        // survive Object.Instantiate.
        return Object.Instantiate(asset);
    }

    [Fact]
    public void StateBehavioursSetAnimatorParameters()
    {
        var animator = Add<Animator>();
        Behaviour<FireTriggerOnEnter>(b => b.triggerName = "go").OnStateEnter(animator, default, 0);
        // The trigger is read back through GetBool.
        Assert.True(animator.GetBool(Animator.StringToHash("go")));

        var setInt = Behaviour<SetInt>(b => { b.propertyName = "n"; b.value = 4; b.when = StateAction.Exit; });
        setInt.OnStateEnter(animator, default, 0);
        // With when set to Exit, entering the state leaves n at its default 0. Only the state
        // machine exit writes 4.
        Assert.Equal(0, animator.GetInteger(Animator.StringToHash("n")));
        setInt.OnStateMachineExit(animator, 0);
        Assert.Equal(4, animator.GetInteger(Animator.StringToHash("n")));

        Behaviour<SetRandomFloat>(b => { b.propertyName = "f"; b.min = 2; b.max = 3; }).OnStateEnter(animator, default, 0);
        Assert.InRange(animator.GetFloat(Animator.StringToHash("f")), 2f, 3f);

        var random = Behaviour<SetRandomInt>(b => { b.propertyName = "r"; b.min = 0; b.max = 1; b.dontRepeat = true; });
        random.OnStateEnter(animator, default, 0);
        var first = animator.GetInteger(Animator.StringToHash("r"));
        random.OnStateEnter(animator, default, 0);
        // The range 0 to 1 with dontRepeat passes only if both 0 and 1 can come out, so max is
        // included. The second roll must then be the other value, 1 - first.
        Assert.Equal(1 - first, animator.GetInteger(Animator.StringToHash("r")));
    }

    [Fact]
    public void LightingPresetReadsAndAppliesRenderSettings()
    {
        RenderSettings.ambientMode = AmbientMode.Flat;
        RenderSettings.fogDensity = 0.3f;
        RenderSettings.ambientLight = new Color(1, 0, 0);
        var preset = ScriptableObject.CreateInstance<LightingPreset>();
        // The preset copies the current settings. They are then changed, and Apply must put back
        // the copied values.
        preset.ReadCurrentSceneData();
        RenderSettings.ambientMode = AmbientMode.Skybox;
        RenderSettings.fogDensity = 0;
        preset.Apply();
        Assert.Equal(AmbientMode.Flat, RenderSettings.ambientMode);
        Assert.Equal(0.3f, RenderSettings.fogDensity);
        // Ambient light was never changed, so this checks that Apply does not disturb it.
        Assert.Equal(new Color(1, 0, 0), RenderSettings.ambientLight);
    }

    [Fact]
    public void WorldUiDrawsChildImagesOverEverything()
    {
        var root = new GameObject("ui");
        // The root stays inactive until the component is added, so the check covers the work done
        // when the object turns active. raw stays inactive to show that inactive descendants get
        // the same material setting.
        root.SetActive(false);
        var image = Add<Image>("image", root.transform);
        var raw = Add<RawImage>("raw", image.transform);
        raw.gameObject.SetActive(false);
        root.AddComponent<WorldUiOverEverythingRecursively>();
        root.SetActive(true);
        Assert.Equal((int)CompareFunction.Always, image.material.GetInt("unity_GUIZTestMode"));
        Assert.Equal((int)CompareFunction.Always, raw.material.GetInt("unity_GUIZTestMode"));
    }

    [Fact]
    public void CanvasGroupAnimationsFadeAndBounce()
    {
        var group = Add<CanvasGroup>();
        var fade = ScriptableObject.CreateInstance<CanvasGroupFadeAnimation>();
        fade.duration = 1f;
        fade.isIn = true;
        fade.Animate(group);
        // A fade in starts from alpha 0. With duration 1, five frames reach 0.5 and ten reach 1,
        // which gives 0.1 s per frame.
        Assert.Equal(0f, group.alpha);
        Frames(5);
        Assert.Equal(0.5f, group.alpha, 3);
        Frames(5);
        Assert.Equal(1f, group.alpha, 3);

        var bouncy = ScriptableObject.CreateInstance<CanvasGroupBouncyAnimation>();
        bouncy.fadeDuration = 1f;
        bouncy.bounceDuration = 2f;
        bouncy.bounceSize = 3f;
        bouncy.Initialize(group);
        bouncy.Animate(group);
        // The bounce starts at bounceSize at once, scale 3.
        Assert.Equal(3f, group.transform.localScale.x, 3);
        // Twenty frames cover the 2 s bounceDuration, so scale is back to 1 and the 1 s fade is
        // done.
        Frames(20);
        Assert.Equal(1f, group.alpha, 3);
        Assert.Equal(1f, group.transform.localScale.y, 3);
        group.alpha = 0;
        Frames(1);
        // Once finished, nothing keeps driving alpha, so the value set by hand stays.
        Assert.Equal(0f, group.alpha);
        bouncy.Animate(group);
        Frames(5);
        // Animating again restarts the fade from 0, reaching 0.5 halfway through its 1 s.
        Assert.Equal(0.5f, group.alpha, 3);
    }

    [Fact]
    public void SubScenesLoadFindAndUnload()
    {
        // The factory registered for Cave builds a tagged SubScene whenever the scene manager
        // loads that name.
        UnityEngine.SceneManagement.SceneManager.AddScene("Cave", () =>
        {
            var scene = Add<SubScene>("cave");
            scene.tag = SubScene.TAG;
            scene.Path = "Assets/Scenes/Cave.unity";
            return scene.gameObject;
        });
        SubScene loaded = null;
        SubSceneManager.LoadSubScene("Cave", s => loaded = s);
        // Loading finishes only on a later frame, so the callback has not run yet.
        Assert.Null(loaded);
        Frames(1);
        Assert.Equal("Cave", loaded.SceneName);
        Assert.True(SubSceneManager.IsSubSceneLoaded("Cave"));
        SubSceneManager.UnloadSubScene("Cave");
        // Unloading also takes a frame before the scene counts as gone.
        Frames(1);
        Assert.False(SubSceneManager.IsSubSceneLoaded("Cave"));
    }

    [Fact]
    public void SoundPlayerPlaysRepeatsAndEnds()
    {
        var player = Add<SoundPlayer>();
        // AudioClip.Create takes samples and frequency, so s lasts 100 / 100 = 1 s and end lasts
        // 300 / 100 = 3 s.
        player.sounds = new[] { AudioClip.Create("s", 100, 1, 100, false) };
        player.endSounds = new[] { AudioClip.Create("end", 300, 1, 100, false) };
        player.Play();
        Assert.True(player.IsPlaying);
        Frames(11);
        // Eleven frames are 1.1 s, past the 1 s clip.
        Assert.False(player.IsPlaying);
        player.Repeat(2);
        Frames(1);
        Assert.True(player.IsPlaying);
        player.StopRepeating();
        // After StopRepeating, 30 frames (3 s) are enough for the repeat to end.
        Frames(30);
        Assert.False(player.IsPlaying);
        player.Play();
        player.End();
        Frames(20);
        // End switches to the 3 s end sound, which is still playing at 2 s and done by 4 s.
        Assert.True(player.IsPlaying);
        Frames(20);
        Assert.False(player.IsPlaying);
    }

    class Names : CycleList<string>
    {
        /// <summary>
        /// Fills the protected fields that the cycle list reads, with the buttons and label made as
        /// fresh components.
        /// </summary>
        public void Setup(bool looping)
        {
            _looping = looping;
            _nextButton = Add<Button>();
            _prevButton = Add<Button>();
            _elementLabel = Add<TextMeshProUGUI>();
        }
        protected override string GetLabel(string element) => element;
        /// <summary>
        /// Invoking onClick stands for a user click on the chosen button.
        /// </summary>
        public void Click(bool next) => (next ? _nextButton : _prevButton).onClick.Invoke();
        public string Label => _elementLabel.text;
    }

    [Theory]
    [InlineData(false, "c", "a")]
    [InlineData(true, "a", "c")]
    public void CycleListMovesThroughElements(bool looping, string afterThreeNext, string prevFromFirst)
    {
        var list = Add<Names>();
        list.Setup(looping);
        list.LoadView(new[] { "a", "b", "c" });
        Assert.Equal("a", list.Label);
        list.Click(true);
        Assert.Equal("b", list.Selected);
        list.Click(true);
        list.Click(true);
        Assert.Equal(afterThreeNext, list.Label);
        // Selecting index 0 puts the list back on its first element before testing prev.
        list.SetSelected(0);
        list.Click(false);
        Assert.Equal(prevFromFirst, list.Selected);
    }
}
