/*
 * Runs on context start. It asks the service for the car model and dispatches it as Car_ModelInit
 * for the mediator to hand to the view. Retain and Release bracket a body that finishes
 * synchronously.
 */
using UnityEngine;
using strange.extensions.context.api;
using strange.extensions.context.impl;
using strange.extensions.command.api;
using strange.extensions.command.impl;

namespace BrateRel.vt.root
{
	public class CarStartCommand : EventCommand
	{
		public CarStartCommand()
		{
		}

		[Inject(ContextKeys.CONTEXT_VIEW)]
		public GameObject contextView {get;set;}

		[Inject]
		public ICarService service {get;set;}

		public override void Execute()
		{
			Retain ();

			CarModel carModel = service.SetPlayCarInfo ();

			dispatcher.Dispatch (CarEvent.Car_ModelInit, carModel);

			Release ();
		}

	}
}
