using Entitas;
using Zenject;

namespace Zalvevex
{
    // A feature whose systems, nested features included, are injected when the feature is.
    public class InjectableFeature : Feature
    {
        public InjectableFeature()
        {
        }

        public InjectableFeature(string name) : base(name)
        {
        }

        [Inject]
        private void InjectSystems(DiContainer container)
        {
            foreach (var system in _systems)
            {
                container.Inject(system);
            }
        }
    }
}
