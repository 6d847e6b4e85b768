/*
 * Keeps one tire's ground contact in step with the car and lifts the car back up when the tire
 * sinks through the terrain. Collision callbacks set or clear the front or rear contact flag on
 * CarView for anything not tagged Car and without Obstacle in its tag. A stay against EarthMapNode
 * calls the stable component each physics step. FixedUpdate casts a ray upward from just under the
 * tire and raises the whole car above any terrain it finds.
 */
using UnityEngine;

namespace BrateRel.vt.root
{
    public class TireAtachCollide : MonoBehaviour
    {
        [SerializeField]
        public CarView carView;
        [SerializeField]
        public TireType thisTireState;
        private float jumpingHeight;
        private LayerMask maskDefault;
        private RaycastHit2D hit;
        private Vector2 TirePos = Vector2.zero;

        private void Start()
        {
            // Falls back to the CarView on a parent when none is set in the inspector.
            if (carView == null)
            {
                carView = GetComponentInParent(typeof(CarView)) as CarView;
            }
            // Bit mask for the Default layer only, used by the raycast.
            maskDefault = (LayerMask)(1 << LayerMask.NameToLayer("Default"));
        }

        private void FixedUpdate()
        {
            if (carView.carOverType == CarGameOverType.CarOutside)
            {
                return;
            }
            // Example: with terrain found 2.5 units above the ray origin, the car is raised by
            // 3.5; a zero distance leaves it in place.
            if (carView.carState == CarState.CarRun || carView.carState == CarState.CarFall || carView.carSpeedUp != CarRunUp.Nothing)
            {
                jumpingHeight = 0f;
                Vector2 vector = new Vector2(base.transform.position.x, base.transform.position.y - 0.15f);
                if ((bool)(hit = Physics2D.Raycast(vector, Vector2.up, 400f, maskDefault)) && hit.collider.CompareTag("EarthMapNode"))
                {
                    jumpingHeight = hit.distance;
                    if (jumpingHeight > 0f)
                    {
                        Vector3 position = carView.transform.position;
                        position.y += jumpingHeight + 1f;
                        carView.transform.position = position;
                    }
                }
            }
        }

        private void OnCollisionEnter2D(Collision2D collisionInfo)
        {
            // IndexOf matches every tag containing Obstacle, so obstacle triggers never change
            // tire contact.
            if (!collisionInfo.transform.CompareTag("Car") && collisionInfo.transform.tag.IndexOf("Obstacle") < 0)
            {
                switch (thisTireState)
                {
                    case TireType.FrontTire:
                        carView.isFrontTireContact = true;
                        break;
                    case TireType.RearTire:
                        carView.isRearTireContact = true;
                        break;
                }
            }
        }

        private void OnCollisionStay2D(Collision2D collisionInfo)
        {
            if (!collisionInfo.transform.CompareTag("Car") && collisionInfo.transform.tag.IndexOf("Obstacle") < 0 && collisionInfo.transform.CompareTag("EarthMapNode"))
            {
                carView.stable.CollidesTireGround();
            }
        }

        private void OnCollisionExit2D(Collision2D collisionInfo)
        {
            if (!collisionInfo.transform.CompareTag("Car") && collisionInfo.transform.tag.IndexOf("Obstacle") < 0)
            {
                switch (thisTireState)
                {
                    case TireType.FrontTire:
                        carView.isFrontTireContact = false;
                        break;
                    case TireType.RearTire:
                        carView.isRearTireContact = false;
                        break;
                }
            }
        }
    }
}
