using Zalvevex;


	/// <summary>
	/// Bundles four skin systems into one feature, each built from the same contexts object.
	/// </summary>
	public class SkinsSystem : InjectableFeature
	{
		public SkinsSystem(Contexts contexts)
		{
			Add(new InitSkinSystem(contexts));
			Add(new SkinEventSystem(contexts));
			Add(new NewSkinUnlockedEventSystem(contexts));
			Add(new UpdateSkinWidgetsOnSkinUnlock(contexts));
		}
	}
