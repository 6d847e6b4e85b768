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
        public float maxSpeed;
        public float speed;
        public float power;
        public float maxPower;
        public float cornering;
        public float weight;
        public float fuel;

        public float maxSpeedLimit;
        public float speedLimit;
        public float powerLimit;
        public float maxPowerLimit;
        public float corneringLimit;
        public float weightLimit;
        public float fuelLimit;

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

        void SetBar(string name, float value, float limit)
        {
            Transform bar = transform.Find(name);
            Image image = bar != null ? bar.GetComponent<Image>() : null;
            if (image != null)
            {
                image.fillAmount = limit > 0 ? Mathf.Clamp01(value / limit) : 0f;
            }
        }
    }
}
