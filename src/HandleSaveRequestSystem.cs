/*
 * Reactive system that answers a save request by calling the storage service once and then
 * clearing the request flag.
 */
using System.Collections.Generic;
using Entitas;
using Zenject;

namespace Zalvevex
{
	public class HandleSaveRequestSystem : ReactiveSystem<MetaEntity> 
	{
		private Contexts _contexts;
		[Inject]
		private Zalvevex.Common.IStorageService _storageService;

		public HandleSaveRequestSystem(Contexts contexts) : base(contexts.meta)
		{ 
			_contexts = contexts;
		}

		protected override ICollector<MetaEntity> GetTrigger(IContext<MetaEntity> context)
		{
			// Fires when the SaveRequest component is added to a meta entity.
			return context.CreateCollector(MetaMatcher.SaveRequest);
		}

		protected override bool Filter(MetaEntity entity)
		{
			// Skips entities whose flag was already cleared before this system ran.
			return entity.flagSaveRequest;
		}

		protected override void Execute(List<MetaEntity> entities)
		{
            // Saves once per batch, however many entities were collected.
            _storageService.Save();            
			// Clearing the unique flag lets a later request trigger again.
			_contexts.meta.flagSaveRequest = false;
		}
	}
}
