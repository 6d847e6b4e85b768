using UnityEngine;
using UnityEngine.UI;

namespace BrateRel.vt.root
{
    /// <summary>
    /// The parameter graph of a machine or part: each value is drawn as the fill of its bar
    /// (a child Image named as the value), as the share of its limit.
    /// </summary>
    public class GarageGraphView : MonoBehaviour
    {
        public double maxSpeed;
        public double speed;
        public double power;
        public double maxPower;
        public double cornering;
        public double weight;
        public double fuel;

        public double maxSpeedLimit;
        public double speedLimit;
        public double powerLimit;
        public double maxPowerLimit;
        public double corneringLimit;
        public double weightLimit;
        public double fuelLimit;

        /// <summary>
        /// Fills each bar with value / limit, kept within 0..1; a value without a limit stays empty.
        /// </summary>
        public void SetGraphShow()
        {
            SetBar("maxSpeed", maxSpeed, maxSpeedLimit);
            SetBar("speed", speed, speedLimit);
            SetBar("power", power, powerLimit);
            SetBar("maxPower", maxPower, maxPowerLimit);
            SetBar("cornering", cornering, corneringLimit);
            SetBar("weight", weight, weightLimit);
            SetBar("fuel", fuel, fuelLimit);
        }

        void SetBar(string name, double value, double limit)
        {
            Transform bar = transform.Find(name);
            Image image = bar != null ? bar.GetComponent<Image>() : null;
            if (image != null)
            {
                image.fillAmount = limit > 0 ? Mathf.Clamp01((float)(value / limit)) : 0f;
            }
        }
    }
}
