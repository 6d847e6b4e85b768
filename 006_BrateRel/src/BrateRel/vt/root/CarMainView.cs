/*
 * Moves a race car by hand each update instead of leaving it to the physics engine. Move reads the
 * rigidbody's velocity, changes it for speed, ground and gravity, then writes both position and
 * velocity back. MoveMainUpdate drives the player's car and MoveNPCUpdate the NPC; both run Move
 * first, and only a car that has not stopped goes on to difficulty, HUD or AI work. InitCar must
 * run before either, since it creates the rigidbody, effects and helpers they use. A run ends
 * through CarReadyStop: the car slows to zero, then Stop reports the end once.
 */
using UnityEngine;

namespace BrateRel.vt.root
{
    /// <summary>
    /// A race car that drives itself along the course: it waits out the start countdown, runs
    /// toward its run speed at its acceleration (the accelerate button holds the full speed and
    /// power, otherwise it rolls at its rolling speed and acceleration), keeps to the ground found
    /// below it, falls when there is none, and stops at the goal or when its battery is empty. The
    /// main car reports to the HUD every update.
    /// </summary>
    public class CarMainView : CarView
    {
        /// <summary>
        /// Units per second squared, scaled by the car's gravityScale, and added to the vertical
        /// speed only while no ground is under the car.
        /// </summary>
        private const float Gravity = -300f;
        /// <summary>
        /// The ground ray starts this far above the car and runs twice as far down, so it finds
        /// ground from 200 above to 200 below the car's y.
        /// </summary>
        private const float GroundProbeHeight = 200f;
        private static readonly int DefaultLayerMask = 1 << LayerMask.NameToLayer("Default");
        /// <summary>
        /// A car whose y drops below this ends its run as CarOutside.
        /// </summary>
        private const float FallOutDepth = -200f;

        public GameDifficulty gameDifficulty;
        public ObstacleCollides obstacleCollides;

        /// <summary>
        /// How far the obstacle ray reaches in front of the car beyond this update's move.
        /// </summary>
        private const float CarBodyLength = 5f;

        /// <summary>
        /// The last obstacle hit; the same transform is not hit again while it stays the first
        /// thing ahead.
        /// </summary>
        private Transform lastObstacle;
        /// <summary>
        /// Seconds left of the start countdown, taken from startWatingTime.
        /// </summary>
        private float waitTime;
        private bool started;
        /// <summary>
        /// Set once by Stop; after that Move does nothing and the update methods skip their extra
        /// work.
        /// </summary>
        private bool stopped;

        /// <summary>
        /// Sets the car up from its parameters; the main car also finds the HUD it reports to.
        /// </summary>
        public void InitCar(CarParameter parameter, StableInfo stableValues, bool isMain, CarContextView context)
        {
            carParameter = parameter;
            stableInfo = stableValues;
            isMainCarFlag = isMain;
            carContextView = context;
            carParameter.carModel = transform;
            // Reuses a Rigidbody2D already on the object or adds one, then copies the mass,
            // gravity scale and drag into it.
            Rigidbody2D body = gameObject.GetComponent<Rigidbody2D>();
            if (body == null)
            {
                body = gameObject.AddComponent<Rigidbody2D>();
            }
            body.mass = carParameter.carMass;
            body.gravityScale = carParameter.gravityScale;
            body.drag = carParameter.carLinearDrag;
            body.angularDrag = carParameter.carAngularDrag;
            carParameter.rbCarBody = body;
            carSkillAnimator = gameObject.GetComponent<Animator>();
            if (carSkillAnimator == null)
            {
                carSkillAnimator = gameObject.AddComponent<Animator>();
            }
            // The effect children are found or created before the helper objects are built, so
            // each one already has a ParticleSystem.
            carEffects.GetGold = Effect(CarConst.GetItemGold);
            carEffects.GetBattery = Effect(CarConst.GetItemBattery);
            carEffects.boostTireEffect = Effect(CarConst.SpeedBoostEffect);
            carEffects.niceBoostEffect = Effect(CarConst.NiceBoostEffect);
            carEffects.hitEffect = Effect(CarConst.HitEffect);

            stable = new CarStable(this);
            itemEffect = new CarItemEffect(this);
            speedBoost = new SpeedBoost(this);
            cornerBoost = new CornerBoost(this);
            skillView = new CarSkill(this);
            obstacleCollides = new ObstacleCollides(this);
            // Only the main car gets a GameDifficulty, which MoveMainUpdate calls every update;
            // only the NPC car gets an NpcCar.
            if (isMainCarFlag)
            {
                gameDifficulty = new GameDifficulty(this);
            }
            else
            {
                uiContextView = GameObject.Find("UIContextRoot/UIView").GetComponent<UIView>();
                npcCar = new NpcCar(this);
            }
            // The current speed and power start from the accelerator's default values.
            carParameter.currentRunSpeed = carParameter.defaultRunSpeed;
            carParameter.currentRunPower = carParameter.defaultRunPower;
            startPosX = fromCheckPosition = toCheckPosition = transform.position.x;
            waitTime = carParameter.startWatingTime;
            // CarStop holds the car until Move's countdown ends.
            carState = CarState.CarStop;
            carSpeedUp = CarRunUp.Nothing;
            carOverType = CarGameOverType.None;
        }

        public void MoveMainUpdate()
        {
            // Move runs first, so when it stops the car in this update the HUD receives only
            // Stop's end report.
            Move();
            if (stopped)
            {
                return;
            }
            gameDifficulty.CheckMapDifficulty();
            UpdateStateToUI();
            // Keeps the highest speed seen for the race record.
            int speed = GetCarSpeed();
            if (speed > uiContextView.recordParam.runMaxSpeed)
            {
                uiContextView.recordParam.runMaxSpeed = speed;
            }
            // Reaching the goal switches the car to CarReadyStop once; Move then brakes it to zero
            // and calls Stop.
            if (PlayManageSingleton.Instance().goalIn && carState != CarState.CarReadyStop)
            {
                carState = CarState.CarReadyStop;
            }
        }

        public void MoveNPCUpdate()
        {
            Move();
            if (!stopped)
            {
                UpdateNPCStateAI();
            }
        }

        /// <summary>
        /// The map's furthest point the car has reached: its x.
        /// </summary>
        public int getTotalMapMaxPosX()
        {
            return Mathf.FloorToInt(transform.position.x);
        }

        public void PlaySE(string se)
        {
            carContextView.OnPlaySE(se);
        }

        public bool getBoosting()
        {
            // Cornering counts as boosting, just like a normal boost.
            return carSpeedUp == CarRunUp.Boosting || carSpeedUp == CarRunUp.cornerIng;
        }

        public bool IsCarGoUp()
        {
            // Reads the velocity that Move last wrote back.
            return carParameter.rbCarBody.velocity.y > 0f;
        }

        /// <summary>
        /// True while the car runs and is not off the ground.
        /// </summary>
        private bool IsGrounded()
        {
            return isFrontTireContact || isRearTireContact;
        }

        private void Move()
        {
            if (stopped)
            {
                return;
            }
            float dt = Time.deltaTime;
            // None is turned into Nothing, so later checks only need to test for Nothing.
            if (carSpeedUp == CarRunUp.None)
            {
                carSpeedUp = CarRunUp.Nothing;
            }
            if (carState == CarState.CarStrikeObstacle)
            {
                CarStrikeObstacle();
            }
            // Example: startWatingTime 3 at 50 updates a second counts down for 150 updates. The
            // update that reaches zero starts the run, plays the start sound and, for the main
            // car, tells the HUD.
            if (!started)
            {
                waitTime -= dt;
                if (waitTime > 0f)
                {
                    return;
                }
                started = true;
                carState = CarState.CarRun;
                carContextView.OnCarStartSound();
                if (isMainCarFlag)
                {
                    uiContextView.CarRunStart();
                }
            }

            Rigidbody2D body = carParameter.rbCarBody;
            // Obstacles are checked against this update's planned x move before the speed changes.
            HitObstacles(transform.position, body.velocity.x * dt);
            Vector2 velocity = body.velocity;
            float target = 0f;
            // The accelerator flag or any boost state means full speed and power; otherwise the
            // car rolls toward the smaller of rolling speed and run speed, at the rolling
            // acceleration.
            bool running = isSpeedUpFlag || carSpeedUp != CarRunUp.Nothing;
            if (carState != CarState.CarReadyStop && carState != CarState.CarStop)
            {
                // Example: run speed 100, rolling speed 40, rolling acceleration 20, dt 0.02. A
                // car at 100 that lets go loses 0.4 each update until it settles at 40. In
                // CarReadyStop or CarStop the target is 0.
                target = running ? carParameter.currentRunSpeed : Mathf.Min(carParameter.downMaxSpeed, carParameter.currentRunSpeed);
            }
            velocity.x = Mathf.MoveTowards(velocity.x, target, (running ? carParameter.currentRunPower : carParameter.downSpeedUnit) * dt);
            // With a zero target, any speed below 1 snaps to exactly 0, so the car stops at once
            // and the exact-zero test at the end can call Stop.
            if (target == 0f && velocity.x < 1f)
            {
                velocity.x = 0f;
            }

            Vector3 position = transform.position;
            RaycastHit2D ground = Physics2D.Raycast(new Vector2(position.x, position.y + GroundProbeHeight), -Vector2.up, GroundProbeHeight * 2f, DefaultLayerMask);
            // Only colliders tagged EarthMapNode count as ground; any other hit is treated as air.
            bool hasGround = ground && ground.collider.CompareTag("EarthMapNode");
            float groundY = hasGround ? ground.point.y : float.MinValue;
            bool wasGrounded = IsGrounded();
            // The car lands when its next y would reach the ground, with 0.01 of slack. It is then
            // placed on the ground and its downward speed dropped, so it cannot sink.
            if (hasGround && position.y + velocity.y * dt <= groundY + 0.01f)
            {
                position.y = groundY;
                velocity.y = Mathf.Max(0f, velocity.y);
                isFrontTireContact = isRearTireContact = true;
                // CollidesTireGround and LeaveGround fire only when the car changes between air
                // and ground, not every update.
                if (!wasGrounded)
                {
                    stable.CollidesTireGround();
                }
                if (carState == CarState.CarFall)
                {
                    carState = CarState.CarRun;
                }
            }
            else
            {
                // Example: with gravityScale 1 and dt 0.02, vertical speed drops by 6 on each
                // airborne update.
                velocity.y += Gravity * carParameter.gravityScale * dt;
                isFrontTireContact = isRearTireContact = false;
                if (wasGrounded)
                {
                    stable.LeaveGround();
                }
            }
            // The position is integrated here and the velocity stored back, so the next update
            // continues from it.
            position.x += velocity.x * dt;
            position.y += velocity.y * dt;
            transform.position = position;
            body.velocity = velocity;

            // The carOverType check makes this happen once; zeroing the velocity lets the check
            // below call Stop in this same update.
            if (position.y < FallOutDepth && carOverType == CarGameOverType.None)
            {
                carOverType = CarGameOverType.CarOutside;
                carState = CarState.CarReadyStop;
                body.velocity = Vector2.zero;
            }
            if (carState == CarState.CarReadyStop && body.velocity.x == 0f)
            {
                Stop();
            }
        }

        /// <summary>
        /// An obstacle in the way of this update's move (a collider tagged "Obstacle...") is hit
        /// once, as the car body's trigger would be.
        /// </summary>
        private void HitObstacles(Vector3 position, float dx)
        {
            // Cast one unit above the car's position, to the right. A backward move counts as 0,
            // so the ray is at least CarBodyLength long. Example: speed 50 at dt 0.02 gives dx 1
            // and a ray of 6.
            RaycastHit2D ahead = Physics2D.Raycast(new Vector2(position.x, position.y + 1f), Vector2.right, Mathf.Max(0f, dx) + CarBodyLength, DefaultLayerMask);
            // Any tag that contains "Obstacle" counts.
            if (ahead && ahead.collider.tag.IndexOf("Obstacle") >= 0 && ahead.transform != lastObstacle)
            {
                lastObstacle = ahead.transform;
                obstacleCollides.CollidesEnterObstacle(ahead.transform);
            }
        }

        /// <summary>
        /// The car has come to rest: the main car tells the HUD the run has ended (goal, battery
        /// empty or off the course).
        /// </summary>
        private void Stop()
        {
            stopped = true;
            carState = CarState.CarStop;
            // The NPC car only sets the shared NPCCarStop flag and sends nothing to the HUD.
            if (!isMainCarFlag)
            {
                NPCCarStop = true;
                return;
            }
            if (PlayManageSingleton.Instance().playModelType == PlayModelType.EventNPC)
            {
                // Against the NPC the main car wins when it ends its run in order and ahead.
                GameObject npc = PlayManageSingleton.Instance().PlayNPCCarModelGb;
                // A missing NPC object counts as behind, and a tie counts as ahead.
                bool ahead = npc == null || transform.position.x >= npc.transform.position.x;
                GameState = carOverType == CarGameOverType.None && ahead ? GameState.CarMainWinOver : GameState.CarMainFaildOver;
            }
            // The HUD's end flag: 1 for battery empty, 2 for off the course, 0 for any other end
            // such as the goal.
            int endFlag = carOverType == CarGameOverType.CarBatteryEmpty ? 1 : carOverType == CarGameOverType.CarOutside ? 2 : 0;
            // dicInfo is reused, so it is cleared before the two entries are added.
            dicInfo.Clear();
            dicInfo.Add(CarConst.UiNotifyInfoStatus, (int)UInotifyInfoStatus.EndFlag);
            dicInfo.Add(CarConst.EndFlag, endFlag);
            UpdateToUIExecute(dicInfo);
        }

        private GameObject Effect(string name)
        {
            Transform found = transform.FindChild(name);
            // A missing child is created; SetParent with false keeps its zero local position,
            // which places it at the car.
            GameObject effect = found != null ? found.gameObject : new GameObject(name);
            effect.transform.SetParent(transform, false);
            // Makes sure a ParticleSystem exists, since CarItemEffect fetches one with
            // GetComponent and plays it.
            if (effect.GetComponent<ParticleSystem>() == null)
            {
                effect.AddComponent<ParticleSystem>();
            }
            return effect;
        }
    }
}
