using Entitas;
using UnityEngine;
using Zalvevex;
using Zalvevex.Common;
using Zenject;

// Runs features as the game does: injected, initialized, then executed and cleaned up each frame.
public abstract class GameTest : EngineTest
{
    protected readonly Contexts _contexts = new Contexts();
    protected readonly DiContainer _container = new DiContainer();
    private Systems _systems;

    protected GameTest()
    {
        _container.BindInstance(_contexts);
        _container.BindInstance<IApplicationEventService>(Add<ApplicationEventService>());
        _container.Bind<ICloudFileProvider>().To<EditorCloudFileProvider>().AsSingle();
        _container.Bind<CloudSaveService>().To<EditorCloudSaveService>().AsSingle();
        StorageInstaller.Install(_container);
        SaveInstaller.Install(_container);
        GameStateInstaller.Install(_container);
        ScoreInstaller.Install(_container);
        LoginInstaller.Install(_container);
        _container.ResolveRoots();
    }

    protected IStorageService Storage => _container.Resolve<IStorageService>();

    protected void Start(params Systems[] features)
    {
        _systems = new Feature();
        foreach (var feature in features)
        {
            _container.Inject(feature);
            _systems.Add(feature);
        }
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

    protected void SetState(GameState state) => _container.Resolve<GameStateService>().SetState(state);
}
