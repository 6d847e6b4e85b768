/*
 * Works out how a car reacts when it hits an obstacle. CollidesEnterObstacle picks a handler by
 * the obstacle's tag; the handler plays effects, pushes the car's rigidbody and may cut
 * currentRunSpeed. Each slowdown adds one to a per-tag count in collidesDic. It also starts a
 * coroutine on the car view that waits a delay set by the type, restores speed through
 * TagObstacleSpeedUp and then takes one off that count, so overlapping hits are tracked together.
 * Part skill values read once in the constructor can switch off whole obstacle types. Sand, wind
 * and planktonic hits set remainderTime, which CanSpeedUp counts down and which can hold back a
 * restore.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace BrateRel.vt.root
{
    public class ObstacleCollides
    {
        /// <summary>
        /// Number of slowdowns per obstacle tag still waiting for their recovery coroutine;
        /// TagObstacleSpeedUp reads it to decide how far speed may come back. Mine hits are never
        /// counted here.
        /// </summary>
        public Dictionary<string, int> collidesDic;
        private CarMainView carView;
        /// <summary>
        /// Seconds left before CanSpeedUp reports true; sand, wind and planktonic hits reset it to
        /// 3.
        /// </summary>
        private float remainderTime;
        private float obstacleUpSpeed;
        /// <summary>
        /// Each type flag starts true and is cleared in the constructor when the matching part
        /// skill value is non-zero. A cleared flag makes CollidesEnterObstacle ignore that type
        /// entirely, with no sound, effect or slowdown.
        /// </summary>
        private bool ObstacleRock = true;
        private bool ObstacleMine = true;
        private bool ObstacleMad = true;
        private bool ObstacleWind = true;
        private bool ObstaclePlanktonic = true;
        /// <summary>
        /// Gates only the visual side of a hit: scattering rock pieces, disabling trigger
        /// colliders, animators and particles. It changes only in EventNPC mode.
        /// </summary>
        private bool ObstacleMoving = true;
        /// <summary>
        /// Together with obstacleUpSpeed, carries a hit's tag and recovery amount from
        /// ObstacleRecoverySpeed into the ObstacleSpeedUp coroutine.
        /// </summary>
        private string obstacleType = string.Empty;

        public ObstacleCollides(CarMainView carViewObject)
        {
            carView = carViewObject;
            collidesDic = new Dictionary<string, int>();
            // With no part skill parameters every obstacle type stays active. ObstacleMoving has
            // no skill entry and is left true.
            if (carView.carParameter.partSkillPara != null)
            {
                if (carView.carParameter.partSkillPara.ObstacleRock != 0)
                {
                    ObstacleRock = false;
                }
                if (carView.carParameter.partSkillPara.ObstacleMine != 0)
                {
                    ObstacleMine = false;
                }
                if (carView.carParameter.partSkillPara.ObstacleMad != 0)
                {
                    ObstacleMad = false;
                }
                if (carView.carParameter.partSkillPara.ObstacleWind != 0)
                {
                    ObstacleWind = false;
                }
                if (carView.carParameter.partSkillPara.ObstaclePlanktonic != 0)
                {
                    ObstaclePlanktonic = false;
                }
            }
        }

        public void CollidesEnterObstacle(Transform obstacle)
        {
            // In EventNPC mode the flag goes to whichever car is behind on x. The main car gets it
            // when its x is not greater than the NPC's, and the NPC gets it when the main car's x
            // is greater. At equal x only the main car gets it. The speed penalties below still
            // apply to both cars.
            if (PlayManageSingleton.Instance().playModelType == PlayModelType.EventNPC)
            {
                if (carView.isMainCarFlag)
                {
                    ObstacleMoving = ((PlayManageSingleton.Instance().PlayMainCarModelGb.transform.position.x > PlayManageSingleton.Instance().PlayNPCCarModelGb.transform.position.x) ? false : true);
                }
                else
                {
                    ObstacleMoving = ((PlayManageSingleton.Instance().PlayMainCarModelGb.transform.position.x > PlayManageSingleton.Instance().PlayNPCCarModelGb.transform.position.x) ? true : false);
                }
            }
            // Mad and Sand tags share one handler and the ObstacleMad flag. For NPC cars each
            // handled hit first calls checkNpcBoostButtonOn with NpcObstacleOn. Unknown tags fall
            // through with no effect.
            switch (obstacle.tag)
            {
                case "ObstacleRock":
                    if (ObstacleRock)
                    {
                        if (!carView.isMainCarFlag)
                        {
                            carView.npcCar.checkNpcBoostButtonOn(NpcBoostType.NpcObstacleOn, 0);
                        }
                        carView.PlaySE("SE008");
                        CollidesRock(obstacle);
                    }
                    break;
                case "ObstacleMine":
                    if (ObstacleMine)
                    {
                        if (!carView.isMainCarFlag)
                        {
                            carView.npcCar.checkNpcBoostButtonOn(NpcBoostType.NpcObstacleOn, 0);
                        }
                        carView.PlaySE("SE055");
                        CollidesMine(obstacle);
                    }
                    break;
                case "ObstacleMad":
                case "ObstacleSand":
                    if (ObstacleMad)
                    {
                        if (!carView.isMainCarFlag)
                        {
                            carView.npcCar.checkNpcBoostButtonOn(NpcBoostType.NpcObstacleOn, 0);
                        }
                        carView.PlaySE("SE059");
                        CollidesSand(obstacle);
                    }
                    break;
                case "ObstacleWind":
                    if (ObstacleWind)
                    {
                        if (!carView.isMainCarFlag)
                        {
                            carView.npcCar.checkNpcBoostButtonOn(NpcBoostType.NpcObstacleOn, 0);
                        }
                        carView.PlaySE("SE058");
                        CollidesWind(obstacle);
                    }
                    break;
                case "ObstaclePlanktonic":
                    if (ObstaclePlanktonic)
                    {
                        if (!carView.isMainCarFlag)
                        {
                            carView.npcCar.checkNpcBoostButtonOn(NpcBoostType.NpcObstacleOn, 0);
                        }
                        carView.PlaySE("SE008");
                        CollidesPlanktonic(obstacle);
                    }
                    break;
            }
        }

        private void CollidesRock(Transform obstacle)
        {
            if (ObstacleMoving)
            {
                // Turning off the rock's circle trigger stops the same rock from being hit again;
                // the pieces under it are then made dynamic and thrown.
                if (obstacle.GetComponent<CircleCollider2D>().enabled)
                {
                    obstacle.GetComponent<CircleCollider2D>().enabled = false;
                }
                // The random impulse scales with speed: at speed 100, forceX falls between 640 and
                // 1200 and forceY between 320 and 600. It is cut to a fifth when the car is
                // neither boosting nor sped up, or while a skill runs.
                var forceX = Random.Range(640f, (float)carView.GetCarSpeed() * 12f);
                var forceY = Random.Range(320f, (float)carView.GetCarSpeed() * 6f);
                if ((!carView.getBoosting() && !carView.isSpeedUpFlag) || carView.carSpeedUp == CarRunUp.Skilling)
                {
                    forceX *= 0.2f;
                    forceY *= 0.2f;
                }
                for (var i = 0; i < obstacle.childCount; i++)
                {
                    obstacle.GetChild(i).GetComponent<Rigidbody2D>().isKinematic = false;
                    obstacle.GetChild(i).GetComponent<Rigidbody2D>().AddForce(Vector2.right * forceX, ForceMode2D.Impulse);
                    obstacle.GetChild(i).GetComponent<Rigidbody2D>().AddForce(Vector2.up * forceY, ForceMode2D.Impulse);
                    if (!carView.getBoosting() || !carView.isSpeedUpFlag)
                    {
                        obstacle.GetChild(i).GetComponent<Rigidbody2D>().angularVelocity = forceX;
                    }
                }
            }
            // The slowdown applies only with no speed-up state at all. Example: speed 200 at level
            // 2 gives downSpeed 200 * 0.1 * 2 = 40, which the coroutine gives back 0.6 s later.
            if (carView.carSpeedUp == CarRunUp.Nothing && !carView.isSpeedUpFlag)
            {
                AddToCollidesDic(obstacle.tag);
                var downSpeed = ((float)carView.GetCarSpeed() * 0.1f) * carView.gameDifficulty.mNowLevel;
                ObstacleSpeedDown(obstacle.tag, downSpeed);
                ObstacleRecoverySpeed(obstacle.tag, downSpeed);
                OnCollisionpenalty();
                // A car already stopping or stopped keeps its state, so the hit does not override
                // it.
                if (carView.carState != CarState.CarReadyStop && carView.carState != CarState.CarStop)
                {
                    carView.carState = CarState.CarStrikeObstacle;
                }
            }
        }

        private void CollidesMine(Transform obstacle)
        {
            // Mines never slow the car or enter collidesDic; they only launch it. The upward
            // impulse falls as speed rises: at speed 250 it is 500 / 250 * 100 = 200, plus a fixed
            // -200 torque.
            if (carView.carSpeedUp != CarRunUp.Skilling)
            {
                if (ObstacleMoving)
                {
                    // The animator sits on the mine's parent, so a mine without one simply gets no
                    // animation.
                    var animator = obstacle.parent.GetComponent<Animator>();
                    if (animator != null)
                    {
                        animator.SetTrigger("Trigger");
                    }
                }
                carView.carParameter.rbCarBody.AddForce(Vector2.up * (500f / (float)carView.GetCarSpeed() * 100f), ForceMode2D.Impulse);
                carView.carParameter.rbCarBody.AddTorque(-200f, ForceMode2D.Impulse);
            }
        }

        private void CollidesSand(Transform obstacle)
        {
            // Uses the same gate as a rock, but downSpeed ignores difficulty: speed 200 gives 20,
            // given back after 3 s. Setting remainderTime to 3 lets TagObstacleSpeedUp hold back a
            // restore while several sand hits are pending.
            if (carView.carSpeedUp == CarRunUp.Nothing && !carView.isSpeedUpFlag)
            {
                AddToCollidesDic(obstacle.tag);
                remainderTime = 3f;
                var downSpeed = (float)carView.GetCarSpeed() * 0.1f;
                ObstacleSpeedDown(obstacle.tag, downSpeed);
                ObstacleRecoverySpeed(obstacle.tag, downSpeed);
                OnCollisionpenalty();
                if (carView.carState != CarState.CarReadyStop && carView.carState != CarState.CarStop)
                {
                    carView.carState = CarState.CarStrikeObstacle;
                }
                if (ObstacleMoving)
                {
                    var particles = obstacle.GetComponentsInChildren<ParticleSystem>();
                    if (particles != null)
                    {
                        for (var i = 0; i < particles.Length; i++)
                        {
                            particles[i].Play();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Wind hit, skipped while a skill is running. It counts as a hit and slows the car only
        /// while boosting, and then twice as hard as a rock. The region child named Up lifts
        /// the car; any other region pushes it down.
        /// </summary>
        private void CollidesWind(Transform obstacle)
        {
            if (carView.carSpeedUp != CarRunUp.Skilling)
            {
                if (ObstacleMoving)
                {
                    // Disables the box collider on every sibling region of this wind, so none of
                    // its regions can fire again.
                    BoxCollider2D boxCollider2D = null;
                    for (var i = 0; i < obstacle.parent.childCount; i++)
                    {
                        boxCollider2D = obstacle.parent.GetChild(i).GetComponent<BoxCollider2D>();
                        if (boxCollider2D != null && boxCollider2D.enabled)
                        {
                            boxCollider2D.enabled = false;
                        }
                    }
                }
                remainderTime = 3f;
                if (carView.getBoosting())
                {
                    AddToCollidesDic(obstacle.tag);
                    float downSpeed = ((float)carView.GetCarSpeed() * 0.2f) * carView.gameDifficulty.mNowLevel;
                    ObstacleSpeedDown(obstacle.tag, downSpeed);
                    ObstacleRecoverySpeed(obstacle.tag, downSpeed);
                    if (carView.carState != CarState.CarReadyStop && carView.carState != CarState.CarStop)
                    {
                        carView.carState = CarState.CarStrikeObstacle;
                    }
                }
                // Example at speed 100: the Up region gives an upward impulse of 1000, or 1500
                // when IsCarGoUp is false; any other region gives a downward impulse of 2000.
                if (obstacle.name == ObstacleRegion.Up.ToString())
                {
                    float liftFactor = 10f;
                    if (!carView.IsCarGoUp())
                    {
                        liftFactor *= 1.5f;
                    }
                    carView.carParameter.rbCarBody.AddForce(Vector2.up * (float)carView.GetCarSpeed() * liftFactor, ForceMode2D.Impulse);
                    carView.carParameter.rbCarBody.AddTorque(-200f, ForceMode2D.Impulse);
                }
                else
                {
                    carView.carParameter.rbCarBody.AddForce((Vector2.up * (float)carView.GetCarSpeed()) * 20f * -1f, ForceMode2D.Impulse);
                }
            }
        }

        private void CollidesPlanktonic(Transform obstacle)
        {
            // Follows the wind handler, except that the slowdown applies only when not boosting
            // and uses speed * 0.1 without difficulty. The animator is looked up two levels above
            // the region, and the particles under the object three levels above it.
            if (carView.carSpeedUp != CarRunUp.Skilling)
            {
                if (ObstacleMoving)
                {
                    for (var i = 0; i < obstacle.parent.childCount; i++)
                    {
                        var boxCollider = obstacle.parent.GetChild(i).GetComponent<BoxCollider2D>();
                        if (boxCollider.enabled)
                        {
                            boxCollider.enabled = false;
                        }
                    }
                }
                remainderTime = 3f;
                if (!carView.getBoosting())
                {
                    AddToCollidesDic(obstacle.tag);
                    float downSpeed = (float)carView.GetCarSpeed() * 0.1f;
                    ObstacleSpeedDown(obstacle.tag, downSpeed);
                    ObstacleRecoverySpeed(obstacle.tag, downSpeed);
                    if (carView.carState != CarState.CarReadyStop && carView.carState != CarState.CarStop)
                    {
                        carView.carState = CarState.CarStrikeObstacle;
                    }
                }
                if (ObstacleMoving)
                {
                    var animator = obstacle.parent.parent.GetComponent<Animator>();
                    if (animator != null)
                    {
                        animator.SetTrigger("Trigger");
                    }
                    var particles = obstacle.parent.parent.parent.GetComponentsInChildren<ParticleSystem>();
                    if (particles != null)
                    {
                        for (var j = 0; j < particles.Length; j++)
                        {
                            particles[j].Play();
                        }
                    }
                }
                if (obstacle.name == ObstacleRegion.Up.ToString())
                {
                    float liftFactor = 10f;
                    if (!carView.IsCarGoUp())
                    {
                        liftFactor *= 1.5f;
                    }
                    carView.carParameter.rbCarBody.AddForce(Vector2.up * (float)carView.GetCarSpeed() * liftFactor, ForceMode2D.Impulse);
                    carView.carParameter.rbCarBody.AddTorque(-200f, ForceMode2D.Impulse);
                }
                else
                {
                    carView.carParameter.rbCarBody.AddForce((Vector2.up * (float)carView.GetCarSpeed()) * 20f * -1f, ForceMode2D.Impulse);
                }
            }
        }

        public void ObstacleSpeedDown(string obstacleType, float downSpeed)
        {
            // Only a car with no speed-up state is slowed. Speed is floored at 80: from 100 with
            // downSpeed 30, the result 70 would be below 80, so speed becomes 80.
            if (carView.carSpeedUp == CarRunUp.Nothing)
            {
                if (carView.carParameter.currentRunSpeed - downSpeed <= 80f)
                {
                    carView.carParameter.currentRunSpeed = 80f;
                }
                else
                {
                    carView.carParameter.currentRunSpeed -= downSpeed;
                }
                float x = 0f;
                carView.itemEffect.playHitEffect();
                if (carView.isMainCarFlag)
                {
                    carView.uiContextView.batteryWhiteGauge.GetComponent<Animator>().Play("RedDonut");
                }
                switch (obstacleType)
                {
                    case "ObstacleRock":
                        // The backward impulse is at least 1000, because x takes the more negative
                        // of downSpeed * -30 and -1000. So downSpeed 20 (-600) gives -1000, and 50
                        // (-1500) keeps -1500. The push is applied only while the body moves right
                        // at 80 or more.
                        x = (downSpeed * -30f);
                        x = ((x < -1000f) ? x : -1000f);
                        if (carView.carParameter.rbCarBody.velocity.x >= 80f)
                        {
                            carView.carParameter.rbCarBody.AddForce(Vector2.right * x, ForceMode2D.Impulse);
                        }
                        break;
                    case "ObstacleSand":
                    case "ObstacleMad":
                        // Same rule with factor -50, so downSpeed 30 already gives -1500.
                        x = (downSpeed * -50f);
                        x = ((x < -1000f) ? x : -1000f);
                        if (carView.carParameter.rbCarBody.velocity.x >= 80f)
                        {
                            carView.carParameter.rbCarBody.AddForce(Vector2.right * x, ForceMode2D.Impulse);
                        }
                        break;
                    // These types get the speed cut, hit effect and gauge animation, but no
                    // backward push.
                    case "ObstacleMine":
                    case "ObstacleWind":
                    case "ObstaclePlanktonic":
                        break;
                }
            }
        }

        public bool CanSpeedUp()
        {
            // Once the timer reaches zero this returns true without calling the countdown again.
            if (remainderTime <= 0f)
            {
                return true;
            }
            // Each call steps remainderTime through DateTimeUtils.CountDownSecond with a step of
            // 1, so the timer advances only when this method runs; it reports true once the result
            // is zero or below.
            remainderTime = DateTimeUtils.CountDownSecond(remainderTime, 1f);
            return remainderTime <= 0f ? true : false;
        }

        private void AddToCollidesDic(string obstacleType)
        {
            // The first hit of a tag adds it with count 1; later hits increase the count.
            if (collidesDic.ContainsKey(obstacleType))
            {
                collidesDic[obstacleType]++;
                return;
            }
            collidesDic.Add(obstacleType, 1);
        }

        private void DelFromCollidesDic(string obstacleType)
        {
            // Decrements without going below zero; an unknown tag is added with count 0.
            if (collidesDic.ContainsKey(obstacleType))
            {
                if (collidesDic[obstacleType] > 0)
                {
                    collidesDic[obstacleType]--;
                }
                return;
            }
            collidesDic.Add(obstacleType, 0);
        }

        private int GetFromCollidesDic(string obstacleType)
        {
            // Missing tags read as 0.
            int result = 0;
            if (collidesDic.ContainsKey(obstacleType))
            {
                result = collidesDic[obstacleType];
            }
            return result;
        }

        public void ObstacleRecoverySpeed(string obstacleType, float upSpeed)
        {
            this.obstacleType = obstacleType;
            obstacleUpSpeed = upSpeed;
            // StartCoroutine runs ObstacleSpeedUp up to its first yield at once, so the coroutine
            // copies the two fields before any later hit can replace them.
            carView.StartCoroutine(ObstacleSpeedUp());
        }

        private IEnumerator ObstacleSpeedUp()
        {
            // The local copies keep this hit's values for the whole wait, even if another hit
            // starts its own recovery meanwhile.
            string hitType = obstacleType;
            float hitUpSpeed = obstacleUpSpeed;
            // Delay before recovery: 0.6 s for rocks, none for mines, and 3 s for sand, mad, wind
            // and planktonic.
            switch (hitType)
            {
                case "ObstacleRock":
                    yield return new WaitForSeconds(0.6f);
                    break;
                case "ObstacleMine":
                    break;
                case "ObstacleSand":
                case "ObstacleMad":
                    yield return new WaitForSeconds(3f);
                    break;
                case "ObstacleWind":
                    yield return new WaitForSeconds(3f);
                    break;
                case "ObstaclePlanktonic":
                    yield return new WaitForSeconds(3f);
                    break;
            }
            // Recovery runs before this hit's count is removed, so the hit itself still counts in
            // TagObstacleSpeedUp. A lone rock hit therefore reads rockCount 1 and takes the
            // rock-only branch.
            TagObstacleSpeedUp(hitUpSpeed);
            DelFromCollidesDic(hitType);
        }

        public void TagObstacleSpeedUp(float upSpeed)
        {
            // Nothing is restored while a speed-up state is active.
            if (carView.carSpeedUp == CarRunUp.Nothing)
            {
                int rockCount = GetFromCollidesDic("ObstacleRock");
                int madCount = GetFromCollidesDic("ObstacleMad");
                int sandCount = GetFromCollidesDic("ObstacleSand");
                int windCount = GetFromCollidesDic("ObstacleWind");
                int planktonicCount = GetFromCollidesDic("ObstaclePlanktonic");
                // With no pending hits, speed snaps back to default.
                if (rockCount <= 0 && sandCount <= 0 && madCount <= 0 && windCount <= 0 && planktonicCount <= 0)
                {
                    carView.carParameter.currentRunSpeed = carView.carParameter.defaultRunSpeed;
                }
                else if (rockCount > 0 && sandCount == 0 && madCount == 0 && windCount == 0 && planktonicCount == 0)
                {
                    // With only rock hits pending, speed rises by upSpeed, capped at default.
                    // Example: default 200, current 160 and upSpeed 40 give 200; with upSpeed 20
                    // the result is 180.
                    if (carView.carParameter.currentRunSpeed + upSpeed >= carView.carParameter.defaultRunSpeed)
                    {
                        carView.carParameter.currentRunSpeed = carView.carParameter.defaultRunSpeed;
                    }
                    else
                    {
                        carView.carParameter.currentRunSpeed += upSpeed;
                    }
                }
                else
                {
                    // Any other pending hit restores default at once, unless the remainderTime
                    // countdown has not run out and some non-rock type has more than one pending
                    // hit. CanSpeedUp is called first, so reaching this branch steps the countdown
                    // whenever time remains.
                    if (!CanSpeedUp() && (sandCount > 1 || madCount > 1 || windCount > 1 || planktonicCount > 1))
                    {
                        return;
                    }
                    carView.carParameter.currentRunSpeed = carView.carParameter.defaultRunSpeed;
                }
            }
        }

        private void OnCollisionpenalty()
        {
            // Extra battery drain for rock and sand hits. It is skipped when there is no UI
            // context or the landing flag is Blue or Nice, and the main car and NPC use separate
            // UI calls.
            if (carView.uiContextView != null && carView.stableInfo.landingFlag != LandingFlag.Blue && carView.stableInfo.landingFlag != LandingFlag.Nice)
            {
                if (carView.isMainCarFlag)
                {
                    carView.uiContextView.OnBatteryExtraConsumption();
                }
                else
                {
                    carView.uiContextView.OnBatteryNPCExtraConsumption();
                }
            }
        }
    }
}
