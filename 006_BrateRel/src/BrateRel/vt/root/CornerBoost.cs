namespace BrateRel.vt.root
{
    /// <summary>
    /// The speed-up a well-tapped corner gives: the corner boost cap, ended back at the defaults.
    /// </summary>
    public class CornerBoost
    {
        private CarView carView;

        public CornerBoost(CarView carViewObject)
        {
            carView = carViewObject;
        }

        public void SpeedCornerStart()
        {
            carView.carSpeedUp = CarRunUp.cornerIng;
            carView.carParameter.currentRunSpeed = carView.carParameter.maxCornerBoostSpeed;
        }

        public void SpeedCornerStop()
        {
            carView.carSpeedUp = CarRunUp.None;
            carView.carParameter.currentRunSpeed = carView.carParameter.defaultRunSpeed;
            carView.carParameter.currentRunPower = carView.carParameter.defaultRunPower;
        }
    }
}
