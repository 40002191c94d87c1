/*
 * Bundles three music systems into one feature and adds them in the listed order.
 */
namespace Zalvevex
{
	public class MusicSystem : InjectableFeature
	{
		public MusicSystem(Contexts contexts)
		{
			Add(new SetupMusicOnGameStateChangeSystem(contexts));
			Add(new DisableMusicOnAdSystem(contexts));
			Add(new EnableMusicAfterAdSystem(contexts));
		}
	}
}
