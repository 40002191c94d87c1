/*
 * Combines the sfx and music features into one sound feature and adds the sfx feature first.
 */
namespace Zalvevex
{
	public class SoundsSystem : InjectableFeature
	{
		public SoundsSystem(Contexts contexts)
		{
			Add(new SfxSystem(contexts));
			Add(new MusicSystem(contexts));
		}
	}

	public class SfxSystem : InjectableFeature
	{
		public SfxSystem(Contexts contexts)
		{
		}
	}
}
