/*
 * Plain holder of a car's physical and tuning numbers: mass, gravity scale, drag, default
 * acceleration limits and corner speed, plus battery capacity and regeneration; nothing here
 * computes with them.
 */
namespace BrateRel.vt.root 
{
	using UnityEngine;
    using UnityEngine.UI;

	public class CarParameterInfo
	{
        public CarParameterInfo()
        {
        }  

        public double carMass;
        public double gravityScale;
        public double carLinearDrag;
        public double carAngularDrag;
        public double defaultAcceleration;
        public double defaultAccelerate;
        public double defaultMaxAcceleration;
        public double defaultMaxAccelerate;
        public double defaultCornerSpeed;

        public double batteryMaxValue{ get; set; }
        
        public double batteryRegeneration { get; set; }
}
}
