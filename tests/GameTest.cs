/*
 * Gives each test a new shared Contexts, a Zenject container from a scene context built with
 * GameInstaller, and a Systems root. Tests fill the root with Start and advance it with Frame. Log
 * captures console output, and SetState sends state changes through the resolved GameStateService.
 */
using Entitas;
using UnityEngine;
using Zalvevex;
using Zalvevex.Common;
using Zenject;

// Builds the scene as the host does (scene context with GameInstaller, the modal root), and runs
// features as the game does: injected, initialized, then executed and cleaned up each frame.
public abstract class GameTest : EngineTest
{
    /// <summary>
    /// Assigning sharedInstance lets code that reads Contexts.sharedInstance see the same contexts
    /// as the test.
    /// </summary>
    protected readonly Contexts _contexts = Contexts.sharedInstance = new Contexts();
    protected readonly DiContainer _container;
    protected readonly GameObject _scene;
    private Systems _systems = new Feature();

    protected GameTest()
    {
        _scene = new GameObject("Scene");
        var scene = _scene.transform;
        // Components on an inactive object do not wake until it is activated, so the installer is
        // registered before the scene context starts.
        _scene.SetActive(false);
        var context = Add<SceneContext>("SceneContext", scene);
        var installer = Add<GameInstaller>("GameInstaller", scene);
        installer.applicationEventService = Add<ApplicationEventService>("ApplicationEventService", scene);
        context.Installers.Add(installer);
        Add<ModalWindowRoot>("ModalWindowRoot", scene);
        if (WithController) Add<GameController>("GameController", scene);
        _scene.SetActive(true);
        _container = context.Container;
    }

    protected virtual bool WithController => false;

    protected IStorageService Storage => _container.Resolve<IStorageService>();

    protected void Start(params Systems[] features)
    {
        foreach (var feature in features)
        {
            _container.Inject(feature);
            _systems.Add(feature);
        }
        // The cleanup features are added after the given features, so their cleanup runs after
        // that of the tested features.
        _systems.Add(new MetaCleanupSystems(_contexts)).Add(new GameCleanupSystems(_contexts));
        _systems.Initialize();
    }

    protected void Frame(int count = 1, float deltaTime = 0.1f)
    {
        for (var i = 0; i < count; i++)
        {
            Engine.RunFrame(deltaTime);
            _systems.Execute();
            _systems.Cleanup();
        }
    }

    protected static string Log(System.Action action)
    {
        var console = System.Console.Out;
        var log = new System.IO.StringWriter();
        System.Console.SetOut(log);
        // The finally block restores the console even when the action throws.
        try { action(); } finally { System.Console.SetOut(console); }
        return log.ToString();
    }

    protected void SetState(GameState state) => _container.Resolve<GameStateService>().SetState(state);
}
