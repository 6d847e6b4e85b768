/*
 * Handles the home screen's car display: it fills the parameter panel for the current deck
 * machine, turns the car model with pointer drags, and toggles between the normal home view and a
 * detail view. OnDragStart, CarRotationUpdate and OnDrop share the drag fields. A press and
 * release that stay within 3 units count as a tap, and only a tap can toggle the detail view in
 * ShowCarParameterInfo. While the detail view is shown and no mouse button is held,
 * CarRotationUpdate also spins the car a small fixed step on each call.
 */
using UnityEngine;

namespace BrateRel.vt.root
{
	/// <summary>
	/// Home car.
	/// </summary>
    public class HomeCar : HomeLoginBonus 
    {
		/// <summary>
		/// The clicks start position.
		/// </summary>
		protected Vector2 clickStartPosition = Vector2.zero;
		/// <summary>
		/// The clicks end position.
		/// </summary>
		protected Vector2 clickEndPosition = Vector2.zero;
		/// <summary>
		/// The speed of the x.
		/// </summary>
		protected float xspeed = 80.0f;
		/// <summary>
		/// The is show car parameters.
		/// </summary>
		protected bool isShowCarParams;
		/// <summary>
		/// The default rotateion speed.
		/// </summary>
		protected float defaultRotateionSpeed = 50.0f;
		/// <summary>
		/// The drag positionx.
		/// </summary>
		protected float dragPositionx;
		/// <summary>
		/// The moved rotation.
		/// </summary>
		protected float movedRotation;
		/// <summary>
		/// The rotation start.
		/// </summary>
		protected bool rotationStart;
		/// <summary>
		/// The is rotation click.
		/// </summary>
		protected bool isRotationClick;

		/// <summary>
		/// Current pointer x and its offset from dragPositionx, recomputed by CarRotationUpdate on
		/// each call while rotationStart is set.
		/// </summary>
		protected float movePositionx;
		protected float movePramx;
		
		/// <summary>
		/// The home car model.
		/// </summary>
		protected Transform HomeCarModel;
		
		/// <summary>
		/// Inits the home car.
		/// </summary>
		public void initHomeCar()
		{
			// Caches the car model transform found under the home root, so initHomeCar must run
			// before setCarViewParames uses HomeCarModel.
			HomeCarModel = RootBaseModel.homeRoot.FindChild("CarDetail/CarModel");
		}

	    /// <summary>
		/// Sets the car view parames.
		/// </summary>
		public void setCarViewParames()
		{
			RootManageSingleton.Instance().SetCarModel(HomeCarModel, ActiveLoadedScenes.Home);
            AllMachine nowCar = RootManageSingleton.Instance().getDeckMachineInfo(null);
			CarPropertyInfo carProp = nowCar != null ? RootManageSingleton.Instance().getCarPropertyInfo(nowCar.uniqueId, null) : null;
			if (nowCar != null)
			{
				homeParameters.machineName.text = nowCar.name;
				// Stars Real1 to Real5 are switched on up to the rarity, so rarity 3 shows Real1
				// to Real3 and hides Real4 and Real5.
				for (int i = 1; i < 6; i++)
				{
					ComponentUtils.SetActiveTransform(homeParameters.rareStars.FindChild("Real" + i), (nowCar.rarity >= i));
				}
				homeParameters.level.text = nowCar.level.ToString();
				homeParameters.skillName.text = nowCar.machineSkillName;
				homeParameters.maxSpeedGraphText.text = carProp.maxTapSpeed.ToString();
				homeParameters.speedGraphText.text = carProp.maxSpeed.ToString();
				homeParameters.powerGraphText.text = carProp.accelerate.ToString();
				homeParameters.maxPowerGraphText.text = carProp.maxTapAccelerate.ToString();
				homeParameters.corneringGraphText.text = carProp.cornering.ToString();
				homeParameters.fuelGraphText.text = carProp.batteryFuel.ToString();

				// The graph is given each stat and the matching master limit before SetGraphShow
				// is called, so it draws from values that are all current.
				var garageGraphViewScript = homeParameters.graphTransform.GetComponent<GarageGraphView>();
				garageGraphViewScript.maxSpeed = carProp.maxTapSpeed;
				garageGraphViewScript.speed = carProp.maxSpeed;
				garageGraphViewScript.power = carProp.accelerate;
				garageGraphViewScript.maxPower = carProp.maxTapAccelerate;
				garageGraphViewScript.cornering = carProp.cornering;
				garageGraphViewScript.fuel = carProp.batteryFuel;

				garageGraphViewScript.maxSpeedLimit = HomeManageSingleton.Instance().homeManageModel.masterModel.masterConstData.maxTapSpeedLimit;
				garageGraphViewScript.speedLimit = HomeManageSingleton.Instance().homeManageModel.masterModel.masterConstData.maxSpeedLimit;
				garageGraphViewScript.powerLimit = HomeManageSingleton.Instance().homeManageModel.masterModel.masterConstData.accelerateLimit;
				garageGraphViewScript.maxPowerLimit = HomeManageSingleton.Instance().homeManageModel.masterModel.masterConstData.maxTapAccelerateLimit;
				garageGraphViewScript.corneringLimit = HomeManageSingleton.Instance().homeManageModel.masterModel.masterConstData.corneringLimit;
				garageGraphViewScript.fuelLimit = HomeManageSingleton.Instance().homeManageModel.masterModel.masterConstData.batteryFuelLimit;

				garageGraphViewScript.SetGraphShow();
			}

			// The racer image comes from the deck machine's id, looked up in allMachineList to
			// find that machine's racerId.
			string machineID = HomeManageSingleton.Instance().homeManageModel.homeCarModelInfo.carInfo.deckMachine.machineId;
			string racerId = HomeManageSingleton.Instance().homeManageModel.homeCarModelInfo.allMachineList.Find(x => machineID.Equals(x.machineId)).racerId;
            homeParameters.racerImage.sprite = RootManageSingleton.Instance().GetRacerSprite(racerId, RacerSpriteType.HomeResultMax);

			Sprite carLogoSprite = RootManageSingleton.Instance().GetCarSprite(machineID, CarSpriteType.Logo, CarEffect.Effect_Plastic);
			// The logo object is shown only when a logo sprite is returned, and SetNativeSize then
			// sizes the image to that sprite.
			if (carLogoSprite != null)
			{
				ComponentUtils.SetActiveTransform(homeParameters.Logo, true);
				homeParameters.LogoImage.sprite = carLogoSprite;
				homeParameters.LogoImage.SetNativeSize();
			}
			else
			{
				ComponentUtils.SetActiveTransform(homeParameters.Logo, false);
			}
		}
		
		/// <summary>
		/// Ons the drag start.
		/// </summary>
		public void OnDragStart()
		{
			// Keeps the model's current Y angle as the base that CarRotation subtracts from, and
			// keeps the pointer x from which drag offsets are measured.
			clickStartPosition = Input.mousePosition;
			movedRotation = HomeManageSingleton.Instance().HomeCarModelGb.transform.localEulerAngles.y;
			dragPositionx = Input.mousePosition.x;
			rotationStart = true;
		}
		
		/// <summary>
		/// Ons the drop.
		/// </summary>
		public void OnDrop()
		{
			clickEndPosition = Input.mousePosition;
			if (!IsShowCarParameter())
			{
				// After a drag that was not a tap, start is set equal to end, so
				// IsShowCarParameter returns true until the positions change again.
				clickStartPosition = clickEndPosition;
			}
			rotationStart = false;
		}
		
		/// <summary>
		/// Cars the rotation.
		/// </summary>
		public void CarRotation(float movex)
		{
			// Only the Y axis is set; for example movedRotation 90 with movex 2 gives an angle of
			// 88.
			movedRotation = movedRotation - movex;
			HomeManageSingleton.Instance().HomeCarModelGb.transform.localRotation = Quaternion.Euler(0, movedRotation, 0);
		}
		
		
		public void CarRotationUpdate()
		{
			if (rotationStart)
			{
				// dragPositionx is not updated during the drag, so each call subtracts the whole
				// offset since the drag began; 160 units right of the start takes 2 degrees off on
				// every call.
				movePositionx = Input.mousePosition.x;
				movePramx = movePositionx - dragPositionx;
				CarRotation((movePramx / xspeed));
			}
			// isRotationClick is cleared at the end of each call, so it only shows whether the
			// button was held during this call.
			if (Input.GetMouseButton(0)) {
				isRotationClick = true;
			}
			
			if (isShowCarParams && !isRotationClick) {
				// Auto-spin takes 50 / 80 = 0.625 degrees off on each call while the details are
				// shown and the button is up.
				CarRotation((defaultRotateionSpeed / xspeed));
			}
			isRotationClick = false;
		}
		
		
		/// <summary>
		/// Determines whether this instance is show car parameter.
		/// </summary>
		public bool IsShowCarParameter()
		{
			// A distance of 3 or less counts as a tap, and exactly 3 still returns true.
			return Vector2.Distance(clickStartPosition, clickEndPosition) > 3.0 ? false : true;
		}
		
		/// <summary>
		/// Resets the car display.
		/// </summary>
		public void ResetCarDisplay()
		{
			if (isShowCarParams)
			{
				// Goes through ShowCarParameterInfo, so a pending DbRequestIng or a last click
				// that was a drag makes this return without hiding the details.
				ShowCarParameterInfo();
			}
		}
		
		/// <summary>
		/// Shows the car parameter info.
		/// </summary>
		public void ShowCarParameterInfo()
		{
			// No toggle happens while DbRequestIng is set.
			if (DbRequestIng)
				return;

			// A drag does not toggle the view; start is set equal to end and the method returns.
			if (!IsShowCarParameter())
			{
				clickStartPosition = clickEndPosition;
				return;
			}

			Transform carStand = GameObject.Find("CarDetail/Plane").transform;
			if (isShowCarParams)
			{
				// Backing to before screen.
                rotationStart = false;
				// Leaving the detail view stops drag rotation and puts the model back to its
				// identity rotation.
				HomeManageSingleton.Instance().HomeCarModelGb.transform.localRotation = Quaternion.identity;

				Camera.main.fieldOfView = 40;
                homeParameters.carParameterInfo.GetComponent<Animator>().SetInteger("State", 0);

				ComponentUtils.SetActiveTransform(RootBaseModel.homeUiCanvas, true);
                ComponentUtils.SetActiveTransform(homeParameters.graphTransform, false);
                ComponentUtils.SetActiveTransform(homeParameters.carParameterDragPanel, false);
				Renderer renderer = carStand.renderer;
				renderer.material.shader = Shader.Find("Mobile/VertexLit (Only Directional Lights)");
				isShowCarParams = false;
			}
			else
			{
				// Back to after screen.
				Camera.main.fieldOfView = 30;
				// Entering the detail view narrows the field of view to 30, sets the animator
				// State to 1, hides the home UI canvas and shows the graph and drag panel.
				homeParameters.carParameterInfo.GetComponent<Animator>().SetInteger("State", 1);

				ComponentUtils.SetActiveTransform(homeParameters.carParameterInfo, true);
				ComponentUtils.SetActiveTransform(RootBaseModel.homeUiCanvas, false);
				ComponentUtils.SetActiveTransform(homeParameters.graphTransform, true);
				ComponentUtils.SetActiveTransform(homeParameters.carParameterDragPanel, true);
				Renderer renderer = carStand.renderer;
				renderer.material.shader = Shader.Find("Diffuse");
				isShowCarParams = true;
			}
		}
    }
}
