/*
 * Binds the assigned sprite dictionary asset into the Zenject container so other classes can
 * receive it by injection.
 */
using UnityEngine;
using Zenject;

namespace Zalvevex.Common
{
    [CreateAssetMenu(menuName = "Config/Sprite dictionary installer")]
    public class SpriteDictionaryInstaller : ScriptableObjectInstaller
    {
        public SpriteDictionary dictionary;

        public override void InstallBindings()
        {
	        Container.BindInstance(dictionary);
        }
    }
}
