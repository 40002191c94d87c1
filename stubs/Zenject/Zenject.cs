// Stand-in for Zenject (dependency injection): [Inject] members, bindings, constructor injection,
// installers and the scene context that injects the scene's objects before their Awake.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace Zenject
{
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property | AttributeTargets.Method | AttributeTargets.Constructor)]
    public sealed class InjectAttribute : Attribute { }

    public class DiContainer
    {
        private readonly Dictionary<Type, Binding> _bindings = new Dictionary<Type, Binding>();
        private readonly List<Binding> _nonLazy = new List<Binding>();

        public DiContainer() { BindInstance(this); }

        public class Binding
        {
            private readonly DiContainer _container;
            private Type _concrete;
            private bool _single;
            private object _instance;

            internal Binding(DiContainer container, Type concrete, object instance = null)
            {
                _container = container;
                _concrete = concrete;
                _instance = instance;
                _single = instance != null;
            }

            public Binding To<TConcrete>()
            {
                _concrete = typeof(TConcrete);
                return this;
            }

            public Binding AsSingle()
            {
                _single = true;
                return this;
            }

            public Binding AsTransient()
            {
                _single = false;
                return this;
            }

            public Binding NonLazy()
            {
                _container._nonLazy.Add(this);
                return this;
            }

            internal object Get() => _single ? _instance ??= _container.Instantiate(_concrete) : _container.Instantiate(_concrete);
        }

        /// <summary>
        /// Binding a contract again replaces its earlier binding here. Zenject keeps both, and a
        /// plain Resolve of that contract then fails there because several bindings match.
        /// </summary>
        public Binding Bind<TContract>() => _bindings[typeof(TContract)] = new Binding(this, typeof(TContract));

        public Binding BindInstance<TContract>(TContract instance) =>
            _bindings[typeof(TContract)] = new Binding(this, typeof(TContract), instance);

        public TContract Resolve<TContract>() => (TContract)Resolve(typeof(TContract));

        public object Resolve(Type contract) =>
            _bindings.TryGetValue(contract, out var binding)
                ? binding.Get()
                : throw new InvalidOperationException($"Unable to resolve '{contract.Name}'");

        // Creates what NonLazy asked for, once every installer has run.
        public void ResolveRoots() { foreach (var binding in _nonLazy) binding.Get(); }

        public T Instantiate<T>(params object[] extraArgs) => (T)Instantiate(typeof(T), extraArgs);

        public object Instantiate(Type type, params object[] extraArgs)
        {
            // Takes the public constructor with the most parameters and ignores [Inject] on
            // constructors, which Zenject uses to choose among several.
            var constructor = type.GetConstructors().OrderByDescending(c => c.GetParameters().Length).First();
            var args = constructor.GetParameters()
                .Select(p => extraArgs.FirstOrDefault(p.ParameterType.IsInstanceOfType) ?? Resolve(p.ParameterType))
                .ToArray();
            var instance = Engine.Invoke(constructor, null, args);
            Inject(instance);
            return instance;
        }

        // Fills the [Inject] fields and properties of the object and its base classes, then calls
        // its [Inject] methods, base classes first.
        public void Inject(object injectable)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            var methods = new List<MethodInfo>();
            for (var type = injectable.GetType(); type != null; type = type.BaseType)
            {
                foreach (var field in type.GetFields(flags).Where(f => f.IsDefined(typeof(InjectAttribute)))) { field.SetValue(injectable, Resolve(field.FieldType)); }
                foreach (var property in type.GetProperties(flags).Where(p => p.IsDefined(typeof(InjectAttribute)))) { property.SetValue(injectable, Resolve(property.PropertyType)); }
                methods.InsertRange(0, type.GetMethods(flags).Where(m => m.IsDefined(typeof(InjectAttribute))));
            }
            foreach (var method in methods) { Engine.Invoke(method, injectable, method.GetParameters().Select(p => Resolve(p.ParameterType)).ToArray()); }
        }

        public void InjectGameObject(GameObject gameObject) { foreach (var behaviour in gameObject.GetComponentsInChildren<MonoBehaviour>(true)) Inject(behaviour); }
    }

    public abstract class InstallerBase
    {
        [Inject] protected DiContainer Container { get; set; }

        public abstract void InstallBindings();
    }

    public abstract class Installer<TDerived> : InstallerBase where TDerived : Installer<TDerived> { public static void Install(DiContainer container) => container.Instantiate<TDerived>().InstallBindings(); }

    public abstract class MonoInstaller : MonoBehaviour
    {
        [Inject] protected DiContainer Container { get; set; }

        public virtual void InstallBindings() { }
    }

    public abstract class ScriptableObjectInstaller : ScriptableObject
    {
        [Inject] protected DiContainer Container { get; set; }

        public virtual void InstallBindings() { }
    }

    // Put first under the scene's root: its Awake runs the installers, then injects every object
    // under that root before their own Awake.
    public class SceneContext : MonoBehaviour
    {
        public List<MonoInstaller> Installers = new List<MonoInstaller>();
        public List<ScriptableObjectInstaller> ScriptableObjectInstallers = new List<ScriptableObjectInstaller>();

        public DiContainer Container { get; private set; }

        private void Awake()
        {
            Container = new DiContainer();
            foreach (var installer in Installers)
            {
                Container.Inject(installer);
                installer.InstallBindings();
            }
            foreach (var installer in ScriptableObjectInstallers)
            {
                Container.Inject(installer);
                installer.InstallBindings();
            }
            // Only the hierarchy under this object's root is injected here, while Zenject's scene
            // context injects the objects under every root of the scene.
            Container.InjectGameObject(transform.root.gameObject);
            Container.ResolveRoots();
        }
    }
}
