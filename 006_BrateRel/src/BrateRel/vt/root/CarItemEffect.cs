using UnityEngine;

namespace BrateRel.vt.root
{
    /// <summary>
    /// The effects shown on a car for boosts and hits; setCamereMoveFlag asks the camera for its
    /// short zoom.
    /// </summary>
    public class CarItemEffect
    {
        private CarView carView;

        public bool setCamereMoveFlag;

        public CarItemEffect(CarView carViewObject)
        {
            carView = carViewObject;
        }

        public void SwichNiceBoostEffect(bool on)
        {
            ParticleSystem particle = carView.carEffects.niceBoostEffect.GetComponent<ParticleSystem>();
            if (on)
            {
                particle.Play();
                setCamereMoveFlag = true;
            }
            else
            {
                particle.Stop();
            }
        }

        public void playHitEffect()
        {
            carView.carEffects.hitEffect.GetComponent<ParticleSystem>().Play();
        }
    }
}
