/*
 * Controls one wingman sprite that escorts the player's plane, placing it, firing its bullets and
 * running its part of the charged attack. OnRegister subscribes to three global events and
 * OnRemove unsubscribes them. XULI_FIRE takes a snapshot of the level and runs the xlFireN routine
 * for the current plane id, which sets isXLFire. XULI_FIRE_OVER clears isXLFire. On every
 * gameUpdate, isXLFire chooses between the charged branch (xuliFrie and xuliFrieMove) and the
 * normal branch, where iGamePorxy.type picks the movement routine. Both branches share the cdTime
 * countdown. Bullets are prefabs created through CreatUI and started by setting BulletView.go.
 */
using Assets.scripts.model;
using Assets.scripts.@global;
using Assets.scripts.views;
using strange.extensions.dispatcher.eventdispatcher.api;
using UnityEngine;

namespace Assets.scripts.mediators
{
    /// <summary>
    /// view.pos is this wingman's slot index, and every switch below handles slots 0 to 3. A slot
    /// with no case leaves the position or bullet setting unchanged for that call. Every placement
    /// is an offset from the local position of the player's plane, iGamePorxy.my.
    /// </summary>
    public class WingmanMediator : GameBaseMediator
    {
        [Inject]
        public WingmanView view { get; set; }

        /// <summary>
        /// Used only by move3, which reads isMissionOver to keep the trailing formation in its
        /// "moving up" behaviour after a mission ends.
        /// </summary>
        [Inject]
        public IMapPorxy iMapPorxy { get; set; }

        /// <summary>
        /// Counts ticks between shots. Normal firing and charged firing both use this one field, so
        /// a reload left over in one mode carries into the other. It starts at 0, so the first
        /// press can fire at once. Values below zero act the same as zero.
        /// </summary>
        private int cdTime;
        /// <summary>
        /// Set to true by every xlFireN routine and cleared only by xlFireOverHandler. While true,
        /// gameUpdate skips normal movement and player-triggered firing.
        /// </summary>
        private bool isXLFire;
        /// <summary>
        /// The orbit centre for plane id 4. It is captured once in xlFire5 and not updated
        /// afterwards, so the orbit stays where the player was when the attack began.
        /// </summary>
        private Vector3 frie4CentVer;
        /// <summary>
        /// An orbit angle in degrees. xlFire5 sets its starting value and xuliFrieMove lowers it by
        /// 10 on each tick, so one full turn takes 36 ticks. Because Cos and Sin accept any angle,
        /// the value is never wrapped.
        /// </summary>
        private int jiaodu;
        /// <summary>
        /// A hold-to-fire latch used only by move1. It turns on when a fire input is pressed and
        /// off when it is released, so holding the input fires again each time cdTime runs out.
        /// </summary>
        private bool isFire;
        /// <summary>
        /// A snapshot of iGamePorxy.lv taken when XULI_FIRE arrives. The charged-attack layouts and
        /// patterns read this value, while xlWingmanMove reads the live level.
        /// </summary>
        private int nowLv;

        // Register.
        public override void OnRegister()
        {
            // NGUI draws sprites with a higher depth over those with a lower depth in the same
            // panel, so this puts the wingman above depth-8 content.
            view.GetComponent<UISprite>().depth = 9;

            // These three subscriptions pair with the removals in OnRemove. Without those
            // removals, a destroyed wingman would still receive the events.
            dispatcher.AddListener(GlobalEvent.XULI_OK, xlOKHandler);
            dispatcher.AddListener(GlobalEvent.XULI_FIRE, xlFireHandler);
            dispatcher.AddListener(GlobalEvent.XULI_FIRE_OVER, xlFireOverHandler);
            // Flashes the glow once when the wingman appears.
            showLight();
        }

        // Remove.
        public override void OnRemove()
        {
            // The same method groups are passed here as in OnRegister, so each removal matches the
            // delegate that was added.
            dispatcher.RemoveListener(GlobalEvent.XULI_OK, xlOKHandler);
            dispatcher.RemoveListener(GlobalEvent.XULI_FIRE, xlFireHandler);
            dispatcher.RemoveListener(GlobalEvent.XULI_FIRE_OVER, xlFireOverHandler);
        }

        /// <summary>
        /// A charge becoming ready only flashes the glow and changes no state.
        /// </summary>
        private void xlOKHandler(IEvent str)
        {
            showLight();
        }
        /// <summary>
        /// Sets the glow sprite to full opacity, then hands it to danchu to fade by 0.1 a frame.
        /// </summary>
        private void showLight()
        {
            view.light.GetComponent<UISprite>().alpha = 1;
            danchu(view.light, 0, 0.1f, 0f, null);
        }

        /// <summary>
        /// Ends the charged attack for this wingman.
        /// </summary>
        private void xlFireOverHandler(IEvent str)
        {
            // Clearing the flag sends the next gameUpdate back to normal movement. Setting alpha
            // to 1 makes the wingman visible again after xlFire2, xlFire4 or xlFire6 hid it.
            isXLFire = false;
            view.GetComponent<UISprite>().alpha = 1;

            showLight();
        }
        private void xlFireHandler(IEvent str)
        {
            // The level is read once here, so a level change during the attack does not rearrange
            // the formation until the next XULI_FIRE.
            nowLv = iGamePorxy.lv;
            // An id outside 0 to 5 matches no case, so no xlFireN routine runs and isXLFire is not
            // set.
            switch (iGamePorxy.myPlaneId)
            {
                case 0:
                    xlFire1();
                    break;
                case 1:
                    xlFire2();
                    break;
                case 2:
                    xlFire3();
                    break;
                case 3:
                    xlFire4();
                    break;
                case 4:
                    xlFire5();
                    break;
                case 5:
                    xlFire6();
                    break;
            }
        }

        /// <summary>
        /// Plane 0 lines the wingmen up 135 units (270/2) above the player. They are placed once
        /// here, because xuliFrieMove has no case for plane 0. Meanwhile xuliFrie fires
        /// xlbulletType1 from each wingman every 20 ticks.
        /// </summary>
        private void xlFire1()
        {
            isXLFire = true;
            showLight();

            // At level 4 the x offsets for slots 2, 0, 1 and 3 are -75, -25, +25 and +75, so the
            // four wingmen form an evenly spaced row 50 units apart. A level outside 1 to 4 leaves
            // the position unchanged.
            if (nowLv == 1)
            {
                view.transform.localPosition = new Vector3(iGamePorxy.my.transform.localPosition.x, iGamePorxy.my.transform.localPosition.y + 270f / 2, 0);
            }
            else if (nowLv == 2)
            {
                switch (view.pos)
                {
                    case 0:
                        view.transform.localPosition = new Vector3(iGamePorxy.my.transform.localPosition.x - 25f, iGamePorxy.my.transform.localPosition.y +270f/2, 0);
                        break;
                    case 1:
                        view.transform.localPosition = new Vector3(iGamePorxy.my.transform.localPosition.x + 25f, iGamePorxy.my.transform.localPosition.y + 270f / 2, 0);
                        break;
                }
            }
            else if (nowLv == 3)
            {
                switch (view.pos)
                {
                    case 0:
                        view.transform.localPosition = new Vector3(iGamePorxy.my.transform.localPosition.x - 50, iGamePorxy.my.transform.localPosition.y + 270f / 2, 0);
                        break;
                    case 1:
                        view.transform.localPosition = new Vector3(iGamePorxy.my.transform.localPosition.x + 50, iGamePorxy.my.transform.localPosition.y + 270f / 2, 0);
                        break;
                    case 2:
                        view.transform.localPosition = new Vector3(iGamePorxy.my.transform.localPosition.x, iGamePorxy.my.transform.localPosition.y + 270f / 2, 0);
                        break;
                }
            }
            else if (nowLv == 4)
            {
                switch (view.pos)
                {
                    case 0:
                        view.transform.localPosition = new Vector3(iGamePorxy.my.transform.localPosition.x - 25, iGamePorxy.my.transform.localPosition.y + 270f / 2, 0);
                        break;
                    case 1:
                        view.transform.localPosition = new Vector3(iGamePorxy.my.transform.localPosition.x + 25, iGamePorxy.my.transform.localPosition.y + 270f / 2, 0);
                        break;
                    case 2:
                        view.transform.localPosition = new Vector3(iGamePorxy.my.transform.localPosition.x - 75, iGamePorxy.my.transform.localPosition.y + 270f / 2, 0);
                        break;
                    case 3:
                        view.transform.localPosition = new Vector3(iGamePorxy.my.transform.localPosition.x + 75, iGamePorxy.my.transform.localPosition.y + 270f / 2, 0);
                        break;
                }
            }
        }

        /// <summary>
        /// Plane 1 hides every wingman, and only slot 0 creates a bullet, so exactly one shot
        /// appears however many wingmen exist. It is parented to the wingman's parent, so it does
        /// not move with the wingman.
        /// </summary>
        private void xlFire2()
        {
            isXLFire = true;
            view.GetComponent<UISprite>().alpha = 0;
            
            if (view.pos == 0)
            {
                playEffMusic("sounds/xl5", true, true);
                var obj = CreatUI.getInstance().creatObj("bullet/bullet_mylx2_ap", view.transform.parent);
                obj.transform.localPosition = new Vector3(iGamePorxy.my.transform.localPosition.x, iGamePorxy.my.transform.localPosition.y + 100f, 0f);
                // Scale and damage grow with the level. At level 3 the scale is 0.6 + 0.2 × 3 =
                // 1.2 and the hurt is 10 + 5 × 3 = 25.
                var scele = 0.6f + 0.2f * iGamePorxy.lv;
                obj.transform.localScale = new Vector3(scele, scele, scele);
                obj.GetComponent<BulletView>().childType = 10;
                obj.GetComponent<BulletView>().hurt = 10 + 5 * iGamePorxy.lv;
                obj.GetComponent<BulletView>().go = true;

                obj.GetComponent<BulletView>().childType = 8;
                // Pushes the shot 200 units upward through moveTo over 5 steps, the same helper
                // that the exit slide uses over 60.
                moveTo(obj, obj.transform.localPosition.x, obj.transform.localPosition.y + 200f, 5, null);
            }
        }

        /// <summary>
        /// Plane 2 keeps its wingmen visible. xuliFrieMove calls xlFire3Handler again on every
        /// tick, so the formation follows the player for the whole attack.
        /// </summary>
        private void xlFire3()
        {
            isXLFire = true;
            showLight();
            xlFire3Handler();            
        }

        /// <summary>
        /// Positions the wingmen relative to the player for plane 2's attack. At level 3, slots 0
        /// and 1 sit 50 units either side at y+100 and slot 2 sits centred and higher at y+150.
        /// Level 4 widens the lower pair to ±100 and puts slots 2 and 3 at ±50, y+150.
        /// </summary>
        private void xlFire3Handler()
        {
            if (nowLv == 1)
            {
                view.transform.localPosition = new Vector3(iGamePorxy.my.transform.localPosition.x, iGamePorxy.my.transform.localPosition.y + 100, 0);
            }
            else if (nowLv == 2)
            {
                switch (view.pos)
                {
                    case 0:
                        view.transform.localPosition = new Vector3(iGamePorxy.my.transform.localPosition.x - 50, iGamePorxy.my.transform.localPosition.y + 100, 0);
                        break;
                    case 1:
                        view.transform.localPosition = new Vector3(iGamePorxy.my.transform.localPosition.x + 50, iGamePorxy.my.transform.localPosition.y + 100, 0);
                        break;
                }
            }
            else if (nowLv == 3)
            {
                switch (view.pos)
                {
                    case 0:
                        view.transform.localPosition = new Vector3(iGamePorxy.my.transform.localPosition.x - 50,iGamePorxy.my.transform.localPosition.y + 100, 0);
                        break;
                    case 1:
                        view.transform.localPosition = new Vector3(iGamePorxy.my.transform.localPosition.x + 50, iGamePorxy.my.transform.localPosition.y + 100, 0);
                        break;
                    case 2:
                        view.transform.localPosition = new Vector3(iGamePorxy.my.transform.localPosition.x, iGamePorxy.my.transform.localPosition.y + 150, 0);
                        break;
                }
            }
            else if (nowLv == 4)
            {
                switch (view.pos)
                {
                    case 0:
                        view.transform.localPosition = new Vector3(iGamePorxy.my.transform.localPosition.x - 100, iGamePorxy.my.transform.localPosition.y + 100, 0);
                        break;
                    case 1:
                        view.transform.localPosition = new Vector3(iGamePorxy.my.transform.localPosition.x + 100, iGamePorxy.my.transform.localPosition.y + 100, 0);
                        break;
                    case 2:
                        view.transform.localPosition = new Vector3(iGamePorxy.my.transform.localPosition.x - 50, iGamePorxy.my.transform.localPosition.y + 150, 0);
                        break;
                    case 3:
                        view.transform.localPosition = new Vector3(iGamePorxy.my.transform.localPosition.x + 50, iGamePorxy.my.transform.localPosition.y + 150, 0);
                        break;
                }
            }
        }

        /// <summary>
        /// Plane 3 hides the wingman and fires one bullet from 30 units above its current position.
        /// Each slot gets its own childType, from 3 for slot 0 up to 6 for slot 3. During the
        /// attack, xuliFrie only resets cdTime for this plane and fires nothing more.
        /// </summary>
        private void xlFire4(GameObject obj=null)
        {
            isXLFire = true;
            view.GetComponent<UISprite>().alpha = 0;
            var _bullet = CreatUI.getInstance().creatObj("bullet/bullet_mylx4_ap", view.transform.parent);
            _bullet.transform.localPosition = new Vector3(view.transform.localPosition.x, view.transform.localPosition.y + 30, view.transform.position.z);
            _bullet.transform.localScale = new Vector3(1, 1, 1);

            switch (view.pos)
            {
                case 0:
                    _bullet.GetComponent<BulletView>().childType = 3;
                    break;
                case 1:
                    _bullet.GetComponent<BulletView>().childType = 4;
                    break;
                case 2:
                    _bullet.GetComponent<BulletView>().childType = 5;
                    break;
                case 3:
                    _bullet.GetComponent<BulletView>().childType = 6;
                    break;
               
            }
            _bullet.GetComponent<BulletView>().go = true;
        }
        /// <summary>
        /// Spreads the starting angles evenly around the circle for the number of wingmen at this
        /// level. Level 2 uses 0 and 180, level 3 uses 0, 120 and 240, and level 4 steps by 90.
        /// </summary>
        private void xlFire5()
        {
            if (nowLv == 1)
            {
                jiaodu = 0;
            }
            else if (nowLv == 2)
            {
                switch (view.pos)
                {
                    case 0:
                        jiaodu = 0;
                        break;
                    case 1:
                        jiaodu = 180;
                        break;
                }
            }
            else if (nowLv == 3)
            {
                switch (view.pos)
                {
                    case 0:
                        jiaodu = 0;
                        break;
                    case 1:
                        jiaodu = 120;
                        break;
                    case 2:
                        jiaodu = 240;
                        break;
                }
            }
            else if (nowLv == 4)
            {
                switch (view.pos)
                {
                    case 0:
                        jiaodu = 0;
                        break;
                    case 1:
                        jiaodu = 90;
                        break;
                    case 2:
                        jiaodu = 180;
                        break;
                    case 3:
                        jiaodu = 270;
                        break;
                }
            }

            // The two-argument Vector3 constructor sets z to 0. The centre sits 100 units above
            // the player at this moment.
            frie4CentVer = new Vector3(iGamePorxy.my.transform.localPosition.x, iGamePorxy.my.transform.localPosition.y + 100f);
            // Multiplying by Mathf.Deg2Rad (pi/180) turns degrees into radians. Radius 20: at 90
            // degrees the wingman sits at (cx, cy + 20).
            var _x = frie4CentVer.x + 20 * Mathf.Cos(jiaodu * Mathf.Deg2Rad);
            var _y = frie4CentVer.y + 20 * Mathf.Sin(jiaodu * Mathf.Deg2Rad);
            // Moves this component's own transform rather than view.transform. Example: with the
            // player at (0, 0) and jiaodu 0, the result is (20, 100).
            this.transform.localPosition = new Vector3(_x, _y);

            // The flag is set after placement, so the first orbit step happens on the next
            // gameUpdate.
            isXLFire = true;
            showLight();
        }
        /// <summary>
        /// Plane 5 hides every wingman, and only slot 0 schedules the volleys, so the count does
        /// not grow with the number of wingmen. The number of volleys is the level plus one. At
        /// level 2 that is three volleys, with delays of 0, 0.2 and 0.4.
        /// </summary>
        private void xlFire6()
        {
            isXLFire = true;
            view.GetComponent<UISprite>().alpha = 0;
            if (view.pos == 0)
            {
                int volleyCount = nowLv + 1;
                for (int i = 0; i < volleyCount; i++)
                {
                    invoke(xlFire6Handler, 0.2f * i, null);
                }
            }
        }
        /// <summary>
        /// Each volley fans ten bullets out from the wingman's position at the moment the callback
        /// runs. The z rotations step by 15 from -75 (i = 0) to +60 (i = 9). The obj argument is
        /// not read.
        /// </summary>
        private void xlFire6Handler(GameObject obj)
        {
            for (int i = 0; i < 10; i++)
            {
                GameObject _bullet1 = CreatUI.getInstance().creatObj("bullet/bullet_mylx6_ap", view.transform.parent);
                _bullet1.transform.localPosition = new Vector3(view.transform.localPosition.x, view.transform.localPosition.y, 0);
                _bullet1.transform.Rotate(new Vector3(0, 0, -75 + 15 * i));
                _bullet1.GetComponent<BulletView>().go = true;

            }
        }
        /// <summary>
        /// Called on each game tick by the base mediator.
        /// </summary>
        protected override void gameUpdate()
        {
            // Once the exit slide has started, isDeath is true and every later tick stops here, so
            // the slide is not restarted and the wingman neither moves nor fires.
            if (view.isDeath) return;

            // During a charged attack, normal movement and the fire inputs are ignored entirely.
            if (isXLFire)
            {
                xuliFrie();
                xuliFrieMove();
            }
            else
            {
                // type 1 holds the wingmen in a fixed formation, and that formation never fires or
                // counts down cdTime. type 5 sends the wingman off-screen. Types 0, 2, 3 and 4 use
                // the per-plane normal movement.
                switch (iGamePorxy.type)
                {
                    case 0:
                        wingmanMove();
                        break;
                    case 1:
                        xlWingmanMove();
                        break;
                    case 2:
                        wingmanMove();
                        break;
                    case 3:
                        wingmanMove();
                        break;
                    case 4:
                        wingmanMove();
                        break;
                    case 5:
                        view.isDeath = true;
                        // The slot is freed now, so a plane that comes back gets its wingmen.
                        iGamePorxy.wingArr[view.pos] = null;
                        // Slides the wingman down to y -1000 over 60 frames, then destroys it through
                        // deleteThisHandler.
                        moveTo(view.gameObject, view.transform.localPosition.x, -1000f, 60,deleteThisHandler);
                        break;

                }
            }
        }

        /// <summary>
        /// Destroys the wingman's own GameObject and ignores the obj that moveTo passes back.
        /// </summary>
        private void deleteThisHandler(GameObject obj)
        {
            GameObject.Destroy(view.gameObject);
        }

        /// <summary>
        /// Fires the repeating shots of the charged attack on a countdown of 20 or 5 ticks. Plane
        /// ids 1, 3 and 5 only reset the timer, because their shots come from xlFire2, xlFire4 and
        /// xlFire6. The first charged shot waits until any normal-mode reload has run out, for
        /// example up to 50 ticks after a plane 0 shot.
        /// </summary>
        private void xuliFrie()
        {
            cdTime--;
            if (cdTime <= 0)
            {

                // Example for plane 4: cdTime is set to 5 and counts down one per tick, so
                // xlbulletType5 fires from each wingman about every fifth tick while the wingman
                // orbits.
                switch (iGamePorxy.myPlaneId)
                {
                    case 0:
                        cdTime = 20;
                        xlbulletType1();
                        break;
                    case 1:
                        cdTime = 5;
                        break;
                    case 2:
                        cdTime = 20;
                        xlbulletType3();
                        break;
                    case 3:
                        cdTime = 20;
                        break;
                    case 4:
                        cdTime = 5;
                        xlbulletType5();
                        break;
                    case 5:
                        cdTime = 5;
                        break;
                }

            }
        }
        //大招时的位置
        private void xuliFrieMove()
        {
            // Only planes 2 and 4 reposition on every tick. The wingmen of the other planes stay
            // where their xlFireN routine put them, or stay hidden.
            switch (iGamePorxy.myPlaneId)
            {
                case 2:
                    xlFire3Handler();
                    
                    break;
                case 4:
                   
                    // Lowering the angle by 10 each tick turns the wingman around frie4CentVer at
                    // radius 20, one full turn per 36 ticks, with the same formula used in
                    // xlFire5.
                    jiaodu -= 10;
                    var _x = frie4CentVer.x + 20 * Mathf.Cos(jiaodu * Mathf.Deg2Rad);
                    var _y = frie4CentVer.y + 20 * Mathf.Sin(jiaodu * Mathf.Deg2Rad);
                    this.transform.localPosition = new Vector3(_x, _y);
                    break;
            }

        }
        /// <summary>
        /// Planes 0, 1 and 3 share the move1 formation and its hold-to-fire behaviour. Plane 2 uses
        /// the trailing chain in move3, and planes 4 and 5 use their own tighter formations.
        /// </summary>
        private void wingmanMove()
        {
            switch (iGamePorxy.myPlaneId)
            {
                case 0:
                    move1();
                    break;
                case 1:
                    move1();
                    break;
                case 2:
                    move3();
                    break;
                case 3:
                    move1();
                    break;
                case 4:
                    move5();
                    break;
                case 5:
                    move6();
                    break;
            }

        }

        /// <summary>
        /// 普通形态移动
        /// </summary>
        private void move1()
        {
            // When isFollowMove is set, the snap to formation is skipped and the position is left
            // unchanged. The fire handling below still runs.
            if (!view.isFollowMove)
            {
                switch (view.pos)
                {
                    // Slots 0 and 1 sit 45 units either side and 10 units below the player. Slots
                    // 2 and 3 sit wider and lower, at ±65 and -20.
                    case 0:
                        view.transform.localPosition = new Vector3(iGamePorxy.my.transform.localPosition.x - 45, iGamePorxy.my.transform.localPosition.y - 10, 0);
                        break;
                    case 1:
                        view.transform.localPosition = new Vector3(iGamePorxy.my.transform.localPosition.x + 45, iGamePorxy.my.transform.localPosition.y - 10, 0);
                        break;
                    case 2:
                        view.transform.localPosition = new Vector3(iGamePorxy.my.transform.localPosition.x - 65, iGamePorxy.my.transform.localPosition.y - 20, 0);
                        break;
                    case 3:
                        view.transform.localPosition = new Vector3(iGamePorxy.my.transform.localPosition.x + 65, iGamePorxy.my.transform.localPosition.y - 20, 0);
                        break;
                }
            }

            // The fire inputs are the configured key, Z, joystick buttons 0 and 2, and the left
            // mouse button. Any of them pressed sets the latch, and any of them released clears
            // it.
            if (Input.GetKeyDown(iGamePorxy.key_fire) || Input.GetKeyDown(KeyCode.Z) || Input.GetKeyDown(KeyCode.JoystickButton2) || Input.GetKeyDown(KeyCode.JoystickButton0) || Input.GetMouseButtonDown(0))
            {
                isFire = true;
            }
            if (Input.GetKeyUp(iGamePorxy.key_fire) || Input.GetKeyUp(KeyCode.Z) || Input.GetKeyUp(KeyCode.JoystickButton2) || Input.GetKeyUp(KeyCode.JoystickButton0) || Input.GetMouseButtonUp(0))
            {
                isFire = false;
            }
            if (isFire)
            {
                // While the latch is held, fire is tried on every tick and only succeeds when
                // cdTime has reached 0.
                fire();
            }
            // The decrement comes after the fire attempt. With plane 3's reload of 3, a shot sets
            // 3 and this line makes it 2, then two more ticks bring it to 0, so a held input fires
            // every third tick.
            cdTime--;
        }
        /// <summary>
        /// 导弹机的移动
        /// </summary>
        private void move3()
        {
            // Each slot trails 30 units further back than the one before. Slot 0 trails by 30 and
            // slot 3 by 120, which forms a chain behind the player on the side opposite to the
            // direction of travel.
            int _distance = 30 + view.pos * 30;

            // When moving up, the target is 30 to 120 units below the player. Each tick the
            // wingman steps view.speed toward that target on the y axis, so it jitters by one step
            // around it. On x it steps toward the player and snaps to the player's x once within
            // 10 units.
            if (iGamePorxy.isUp || iMapPorxy.isMissionOver)
            {
                // The comparisons use local coordinates, but the steps are applied to the world
                // position, so view.speed is in world units.
                if (view.transform.localPosition.y > iGamePorxy.my.transform.localPosition.y - _distance)
                    view.transform.position -= new Vector3(0, view.speed);
                else
                    view.transform.position += new Vector3(0, view.speed);

 

                if (view.transform.localPosition.x < iGamePorxy.my.transform.localPosition.x - 10)
                    view.transform.position += new Vector3(view.speed, 0);
                else if (view.transform.localPosition.x > iGamePorxy.my.transform.localPosition.x + 10)
                    view.transform.position -= new Vector3(view.speed, 0);
                else
                    view.transform.localPosition = new Vector3(iGamePorxy.my.transform.localPosition.x, view.transform.localPosition.y, 0);



            }
            // When moving down, the trailing target flips to above the player. Subtracting a
            // negative speed means the wingman rises while it is below y + distance and falls
            // otherwise.
            if (iGamePorxy.isDown)
            {
                if (view.transform.localPosition.y < iGamePorxy.my.transform.localPosition.y + _distance)
                    view.transform.position -= new Vector3(0, -view.speed);
                else  
                    view.transform.position += new Vector3(0, -view.speed);

               

                if (view.transform.localPosition.x < iGamePorxy.my.transform.localPosition.x - 10)
                    view.transform.position += new Vector3(view.speed, 0);
                else if (view.transform.localPosition.x > iGamePorxy.my.transform.localPosition.x + 10)
                    view.transform.position -= new Vector3(view.speed, 0);
                else
                    view.transform.localPosition = new Vector3(iGamePorxy.my.transform.localPosition.x, view.transform.localPosition.y, 0);

            }
            // When moving left, the chain trails to the right of the player, and y is pulled
            // toward the player's height with the same 10-unit snap band.
            if (iGamePorxy.isLeft)
            {
                if (view.transform.localPosition.x < iGamePorxy.my.transform.localPosition.x + _distance)
                    view.transform.position -= new Vector3(-view.speed, 0);
                else
                    view.transform.position += new Vector3(-view.speed, 0);

              

                if (view.transform.localPosition.y < iGamePorxy.my.transform.localPosition.y - 10)
                    view.transform.position += new Vector3(0, view.speed);
                else if (view.transform.localPosition.y > iGamePorxy.my.transform.localPosition.y + 10)
                    view.transform.position -= new Vector3(0, view.speed);
                else
                    view.transform.localPosition = new Vector3(view.transform.localPosition.x, iGamePorxy.my.transform.localPosition.y, 0);

            }
            // When moving right, the chain trails to the left. These direction blocks are
            // independent, so a diagonal move with two flags set applies both steps in the same
            // tick.
            if (iGamePorxy.isRight)
            {
                if (view.transform.localPosition.x > iGamePorxy.my.transform.localPosition.x - _distance)
                    view.transform.position -= new Vector3(view.speed, 0);
                else
                    view.transform.position += new Vector3(view.speed, 0);

                if (view.transform.localPosition.y < iGamePorxy.my.transform.localPosition.y - 10)
                    view.transform.position += new Vector3(0, view.speed);
                else if (view.transform.localPosition.y > iGamePorxy.my.transform.localPosition.y + 10)
                    view.transform.position -= new Vector3(0, view.speed);
                else
                    view.transform.localPosition = new Vector3(view.transform.localPosition.x, iGamePorxy.my.transform.localPosition.y, 0);
                
            }

            // Unlike move1, there is no hold latch here, so a shot is attempted only on the tick
            // the input is pressed, and only if cdTime has run out.
            if (Input.GetKeyDown(iGamePorxy.key_fire) || Input.GetKeyDown(KeyCode.Z) || Input.GetKeyDown(KeyCode.JoystickButton2) || Input.GetKeyDown(KeyCode.JoystickButton0) || Input.GetMouseButtonDown(0))
            {
                fire();
            }
            cdTime--;
        }
        /// <summary>
        /// 电磁炮的移动
        /// </summary>
        private void move5()
        {
            // Plane 4's formation places every slot 15 units below the player: slots 0 and 1 at
            // ±35 and slots 2 and 3 at ±55.
            if (!view.isFollowMove)
            {
                switch (view.pos)
                {
                    case 0:
                        view.transform.localPosition = new Vector3(iGamePorxy.my.transform.localPosition.x - 35, iGamePorxy.my.transform.localPosition.y - 15, 0);
                        break;
                    case 1:
                        view.transform.localPosition = new Vector3(iGamePorxy.my.transform.localPosition.x + 35, iGamePorxy.my.transform.localPosition.y - 15, 0);
                        break;
                    case 2:
                        view.transform.localPosition = new Vector3(iGamePorxy.my.transform.localPosition.x - 55, iGamePorxy.my.transform.localPosition.y - 15, 0);
                        break;
                    case 3:
                        view.transform.localPosition = new Vector3(iGamePorxy.my.transform.localPosition.x + 55, iGamePorxy.my.transform.localPosition.y - 15, 0);
                        break;
                }
            }


            if (Input.GetKeyDown(iGamePorxy.key_fire) || Input.GetKeyDown(KeyCode.Z) || Input.GetKeyDown(KeyCode.JoystickButton2) || Input.GetKeyDown(KeyCode.JoystickButton0) || Input.GetMouseButtonDown(0))
            {
                fire();
            }
            cdTime--;

        }


        /// <summary>
        /// 次级形态1的移动
        /// </summary>
        private void move6()
        {
            // Plane 5's formation tucks the wingmen close behind the player: slots 0 and 1 at ±10,
            // 35 units below, and slots 2 and 3 at ±30, 40 units below.
            if (!view.isFollowMove)
            {
                switch (view.pos)
                {
                    case 0:
                        view.transform.localPosition = new Vector3(iGamePorxy.my.transform.localPosition.x - 10, iGamePorxy.my.transform.localPosition.y - 35, 0);
                        break;
                    case 1:
                        view.transform.localPosition = new Vector3(iGamePorxy.my.transform.localPosition.x + 10, iGamePorxy.my.transform.localPosition.y - 35, 0);
                        break;
                    case 2:
                        view.transform.localPosition = new Vector3(iGamePorxy.my.transform.localPosition.x - 30, iGamePorxy.my.transform.localPosition.y - 40, 0);
                        break;
                    case 3:
                        view.transform.localPosition = new Vector3(iGamePorxy.my.transform.localPosition.x + 30, iGamePorxy.my.transform.localPosition.y - 40, 0);
                        break;
                }
            }


            if (Input.GetKeyDown(iGamePorxy.key_fire) || Input.GetKeyDown(KeyCode.Z) || Input.GetKeyDown(KeyCode.JoystickButton2) || Input.GetKeyDown(KeyCode.JoystickButton0) || Input.GetMouseButtonDown(0))
            {
                fire();
            }
            cdTime--;

        }

        /// <summary>
        /// 虚拟形态的移动
        /// </summary>
        private void xlWingmanMove()
        {

            // This mode reads the live level, so the formation rearranges as soon as the level
            // changes. It neither fires nor decrements cdTime, so any reload stays frozen until
            // another mode runs.
            if (iGamePorxy.lv == 1)
            {
                view.transform.localPosition = new Vector3(iGamePorxy.my.transform.localPosition.x, iGamePorxy.my.transform.localPosition.y + 45, 0);
            }
            else if (iGamePorxy.lv == 2)
            {
                switch (view.pos)
                {
                    case 0:
                        view.transform.localPosition = new Vector3(iGamePorxy.my.transform.localPosition.x - 10, iGamePorxy.my.transform.localPosition.y + 45, 0);
                        break;
                    case 1:
                        view.transform.localPosition = new Vector3(iGamePorxy.my.transform.localPosition.x + 10, iGamePorxy.my.transform.localPosition.y + 45, 0);
                        break;
                }
            }
            else if (iGamePorxy.lv == 3)
            {
                switch (view.pos)
                {
                    case 0:
                        view.transform.localPosition = new Vector3(iGamePorxy.my.transform.localPosition.x - 20, iGamePorxy.my.transform.localPosition.y + 35, 0);
                        break;
                    case 1:
                        view.transform.localPosition = new Vector3(iGamePorxy.my.transform.localPosition.x + 20, iGamePorxy.my.transform.localPosition.y + 35, 0);
                        break;
                    case 2:
                        view.transform.localPosition = new Vector3(iGamePorxy.my.transform.localPosition.x, iGamePorxy.my.transform.localPosition.y + 45, 0);
                        break;
                }
            }
            else if (iGamePorxy.lv == 4)
            {
                switch (view.pos)
                {
                    case 0:
                        view.transform.localPosition = new Vector3(iGamePorxy.my.transform.localPosition.x - 10, iGamePorxy.my.transform.localPosition.y + 45, 0);
                        break;
                    case 1:
                        view.transform.localPosition = new Vector3(iGamePorxy.my.transform.localPosition.x + 10, iGamePorxy.my.transform.localPosition.y + 45, 0);
                        break;
                    case 2:
                        view.transform.localPosition = new Vector3(iGamePorxy.my.transform.localPosition.x - 25, iGamePorxy.my.transform.localPosition.y + 35, 0);
                        break;
                    case 3:
                        view.transform.localPosition = new Vector3(iGamePorxy.my.transform.localPosition.x + 25, iGamePorxy.my.transform.localPosition.y + 35, 0);
                        break;
                }
            }
        }





        /// <summary>
        /// Returns at once while the reload is running. Otherwise it sets the next reload for the
        /// plane id and then creates the bullet, so a failed attempt leaves cdTime as it was.
        /// </summary>
        private void fire()
        {
            if (cdTime > 0) return;

            switch (iGamePorxy.myPlaneId)
            {
                case 0:
                    // Plane 0 halves its reload to 25 ticks while isHot is set. With the input
                    // held in move1, it fires every 25 ticks instead of every 50.
                    if (iGamePorxy.isHot)
                    {
                        cdTime = 25;
                    }
                    else
                    {
                        cdTime = 50;
                    }
                    bulletType1();
                    break;
                case 1:
                    cdTime = 50;
                    bulletType2();
                    break;
                case 2:
                    cdTime = 50;
                    bulletType3();
                    break;
                case 3:
                    // Plane 3's reload is only 3 ticks, which makes it the fastest normal fire,
                    // since every other plane waits 25 or 50.
                    cdTime = 3;
                    bulletType4();
                    break;
                case 4:
                    cdTime = 50;
                    bulletType5();
                    break;
                case 5:
                    cdTime = 50;
                    bulletType6();
                    break;
            }


        }
        //AP
        private void bulletType1()
        {
            // The bullet is parented to the wingman's parent, not the wingman, so it keeps flying
            // on its own path when the wingman moves.
            GameObject _bullet1 = CreatUI.getInstance().creatObj("bullet/bullet_myl1", view.transform.parent);
            _bullet1.transform.localPosition = new Vector3(view.transform.localPosition.x, view.transform.localPosition.y, view.transform.position.z);

            // With isGZDD set, each slot gets its own childType: 5, 6, 15 or 16. Without it, every
            // slot uses childType 0.
            if (iGamePorxy.isGZDD)
            {
                switch (view.pos)
                {
                    case 0:
                        _bullet1.GetComponent<BulletView>().childType = 5;
                        break;
                    case 1:
                        _bullet1.GetComponent<BulletView>().childType = 6;
                        break;
                    case 2:
                        _bullet1.GetComponent<BulletView>().childType = 15;
                        break;
                    case 3:
                        _bullet1.GetComponent<BulletView>().childType = 16;
                        break;

                }
            }
            else
            {
                _bullet1.GetComponent<BulletView>().childType = 0;
            }


            _bullet1.GetComponent<BulletView>().go = true;
        }
        //PC
        private void bulletType2()
        {
            GameObject _bullet2 = CreatUI.getInstance().creatObj("bullet/bullet_myl2", view.transform.parent);
            _bullet2.transform.localPosition = new Vector3(view.transform.localPosition.x, view.transform.localPosition.y, view.transform.position.z);
            // Every shot gets the same acceleration. The spread is set per slot and is symmetric:
            // the inner slots use ∓0.001 and the outer slots ∓0.003, negative for the even slots
            // and positive for the odd ones.
            _bullet2.GetComponent<BulletView>().addSpeed = 0.002f;
            switch (view.pos)
            {
                case 0:
                    _bullet2.GetComponent<BulletView>().spread = -0.001f;
                    break;
                case 1:
                    _bullet2.GetComponent<BulletView>().spread = 0.001f;
                    break;
                case 2:
                    _bullet2.GetComponent<BulletView>().spread = -0.003f;
                    break;
                case 3:
                    _bullet2.GetComponent<BulletView>().spread = 0.003f;
                    break;
            }

            _bullet2.GetComponent<BulletView>().go = true;
        }
        //HE
        private void bulletType3()
        {
            // The plainest shot: it is created at the wingman's position and started, with no
            // per-slot settings.
            GameObject _bullet3 = CreatUI.getInstance().creatObj("bullet/bullet_myl3", view.transform.parent);
            _bullet3.transform.localPosition = new Vector3(view.transform.localPosition.x, view.transform.localPosition.y, view.transform.position.z);

            _bullet3.GetComponent<BulletView>().go = true;

        }
        //智能导弹
        private void bulletType4()
        {
            GameObject _bullet3 = CreatUI.getInstance().creatObj("bullet/bullet_myl4", view.transform.parent);
            _bullet3.transform.localPosition = new Vector3(view.transform.localPosition.x, view.transform.localPosition.y, view.transform.position.z);

            // The childType is chosen per slot, from 3 and 4 for the inner pair to 13 and 14 for
            // the outer pair.
            switch (view.pos)
            {
                case 0:
                    _bullet3.GetComponent<BulletView>().childType = 3;
                    break;
                case 1:
                    _bullet3.GetComponent<BulletView>().childType = 4;
                    break;
                case 2:
                    _bullet3.GetComponent<BulletView>().childType = 13;
                    break;
                case 3:
                    _bullet3.GetComponent<BulletView>().childType = 14;
                    break;
            }

            _bullet3.GetComponent<BulletView>().go = true;
        }
        //电磁炮
        private void bulletType5()
        {
            // Unlike the other normal shots, this one is parented to the wingman itself at local
            // (0, 180), so it stays attached and moves with the wingman.
            GameObject _bullet5 = CreatUI.getInstance().creatObj("bullet/bullet_myl5", view.transform);
            _bullet5.transform.localPosition = new Vector3(0, 180, 0);
            _bullet5.GetComponent<BulletView>().go = true;
        }
        private void bulletType6()
        {
            // Reuses the bullet_myl2 prefab from bulletType2 with a fixed speed of 0.03, and sets
            // no spread or acceleration.
            GameObject _bullet6 = CreatUI.getInstance().creatObj("bullet/bullet_myl2", view.transform.parent);
            _bullet6.transform.localPosition = new Vector3(view.transform.localPosition.x, view.transform.localPosition.y, view.transform.position.z);
            _bullet6.GetComponent<BulletView>().speed = 0.03f;

            _bullet6.GetComponent<BulletView>().go = true;
        }
        //虚拟态AP
        private void xlbulletType1()
        {
            // A half-scale charged shot created 30 units above the wingman. It fires every 20
            // ticks for plane 0 through xuliFrie.
            GameObject _bullet1 = CreatUI.getInstance().creatObj("bullet/bullet_mylx1_ap", view.transform.parent);
            _bullet1.transform.localPosition = new Vector3(view.transform.localPosition.x, view.transform.localPosition.y + 30, view.transform.position.z);
            _bullet1.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);

            _bullet1.GetComponent<BulletView>().go = true;
        }
        //虚拟态HE
        private void xlbulletType3()
        {
            string _url = "";
            switch (view.pos)
            {
                case 0:
                    _url = "bullet/bullet_myl1";
                    break;
                case 1:
                    _url = "bullet/bullet_myl1";
                    break;
                case 2:
                    _url = "bullet/bullet_myl1";
                    break;
                case 3:
                    _url = "bullet/bullet_myl1";
                    break;
            }

            //准星
            if ( ( (nowLv == 1 && view.pos == 0)|| (nowLv == 3 && view.pos == 2)))
            {
                GameObject _bulletz = CreatUI.getInstance().creatObj(_url, view.transform.parent);
                _bulletz.transform.localPosition = new Vector3(view.transform.localPosition.x, view.transform.localPosition.y + 5, view.transform.position.z);
                _bulletz.transform.eulerAngles = new Vector3(0, 0, 15);
                _bulletz.GetComponent<BulletView>().go = true;
                _bulletz.GetComponent<BulletView>().childType = 3;

                GameObject _bullety = CreatUI.getInstance().creatObj(_url, view.transform.parent);
                _bullety.transform.localPosition = new Vector3(view.transform.localPosition.x, view.transform.localPosition.y + 5, view.transform.position.z);
                _bullety.transform.eulerAngles = new Vector3(0, 0, 360 - 15);
                _bullety.GetComponent<BulletView>().go = true;
                _bullety.GetComponent<BulletView>().childType = 4;
            }
            else  if (view.pos == 0 || view.pos == 2)
            {
                GameObject _bulletz = CreatUI.getInstance().creatObj(_url, view.transform.parent);
                _bulletz.transform.localPosition = new Vector3(view.transform.localPosition.x, view.transform.localPosition.y+15, view.transform.position.z);
                _bulletz.transform.eulerAngles = new Vector3(0, 0, 15);
                _bulletz.GetComponent<BulletView>().go = true;
                _bulletz.GetComponent<BulletView>().childType = 3;

                GameObject _bullety = CreatUI.getInstance().creatObj(_url, view.transform.parent);
                _bullety.transform.localPosition = new Vector3(view.transform.localPosition.x-15, view.transform.localPosition.y - 15, view.transform.position.z);
                _bullety.transform.eulerAngles = new Vector3(0, 0, 15);
                _bullety.GetComponent<BulletView>().go = true;
                _bullety.GetComponent<BulletView>().childType = 4;
            }
            else if (view.pos == 1 || view.pos == 3)
            {
                GameObject _bulletz = CreatUI.getInstance().creatObj(_url, view.transform.parent);
                _bulletz.transform.localPosition = new Vector3(view.transform.localPosition.x, view.transform.localPosition.y + 15, view.transform.position.z);
                _bulletz.transform.eulerAngles = new Vector3(0, 0, 360 - 15);
                _bulletz.GetComponent<BulletView>().go = true;
                _bulletz.GetComponent<BulletView>().childType = 5;

                GameObject _bullety = CreatUI.getInstance().creatObj(_url, view.transform.parent);
                _bullety.transform.localPosition = new Vector3(view.transform.localPosition.x + 15, view.transform.localPosition.y - 15, view.transform.position.z);
                _bullety.transform.eulerAngles = new Vector3(0, 0, 360 - 15);
                _bullety.GetComponent<BulletView>().go = true;
                _bullety.GetComponent<BulletView>().childType = 6;

            }

        }
        //虚拟态Pc
        private void xlbulletType4()
        {
            // Builds the same 30-units-up, full-scale bullet as xlFire4, with childType set to 3
            // through 6 by slot.
            GameObject _bullet1 = CreatUI.getInstance().creatObj("bullet/bullet_mylx4_ap", view.transform.parent);
            _bullet1.transform.localPosition = new Vector3(view.transform.localPosition.x, view.transform.localPosition.y + 30, view.transform.position.z);
            _bullet1.transform.localScale = new Vector3(1, 1, 1);

            switch (view.pos)
            {
                case 0:
                    _bullet1.GetComponent<BulletView>().childType = 3;
                    break;
                case 1:
                    _bullet1.GetComponent<BulletView>().childType = 4;
                    break;
                case 2:
                    _bullet1.GetComponent<BulletView>().childType = 5;
                    break;
                case 3:
                    _bullet1.GetComponent<BulletView>().childType = 6;
                    break;
            }
            _bullet1.GetComponent<BulletView>().go = true;
        }
        //虚拟态劲光器
        private void xlbulletType5()
        {
            // Plane 4's repeating charged shot, fired from 30 units above the orbiting wingman
            // every 5 ticks.
            GameObject _bullet1 = CreatUI.getInstance().creatObj("bullet/bullet_mylx1", view.transform.parent);
            _bullet1.transform.localPosition = new Vector3(view.transform.localPosition.x, view.transform.localPosition.y + 30, view.transform.position.z);

            _bullet1.GetComponent<BulletView>().go = true;
        }
        //虚拟态尾炮
        private void xlbulletType6()
        {
            // At level 1, a pair is fired sideways at 90 and 270 degrees. The slot check below is
            // a separate if, so slot 0 at level 1 fires four bullets in total.
            if (nowLv == 1)
            {
                var _bullet1 = CreatUI.getInstance().creatObj("bullet/bullet_mylx6", view.transform);
                // These bullets are parented to the wingman but placed in world space, so the
                // offsets of ±0.005 and ±0.01 are world units. They move along with the wingman
                // afterwards.
                _bullet1.transform.position = view.transform.position + new Vector3(-0.005f, 0, 0);
                _bullet1.transform.eulerAngles = new Vector3(0, 0, 90);
                _bullet1.GetComponent<BulletView>().childType = 7;
                _bullet1.GetComponent<BulletView>().go = true;

                var _bullet2 = CreatUI.getInstance().creatObj("bullet/bullet_mylx6", view.transform);
                _bullet2.transform.position = view.transform.position + new Vector3(0.005f, 0, 0);
                _bullet2.transform.eulerAngles = new Vector3(0, 0, 270);
                _bullet2.GetComponent<BulletView>().childType = 7;
                _bullet2.GetComponent<BulletView>().go = true;


            }
            else if ((view.pos == 2 && nowLv == 3))
            {
                var _bullet3 = CreatUI.getInstance().creatObj("bullet/bullet_mylx6", view.transform.parent);
                _bullet3.transform.position = view.transform.position + new Vector3(0, 0.01f, 0);
                _bullet3.GetComponent<BulletView>().childType = 7;
                _bullet3.GetComponent<BulletView>().go = true;
            }
            // Slot 0, and slot 2 at level 4, fire two bullets facing 90 degrees, offset up and
            // down by 0.01. Slots 1 and 3 fire the mirrored pair at 270 degrees.
            if (view.pos == 0 || (view.pos == 2&&nowLv==4))
            {
                var _bullet2 = CreatUI.getInstance().creatObj("bullet/bullet_mylx6", view.transform);
                _bullet2.transform.position = view.transform.position + new Vector3(-0.005f, 0.01f, 0);
                _bullet2.transform.eulerAngles = new Vector3(0, 0, 90);
                _bullet2.GetComponent<BulletView>().childType = 7;
                _bullet2.GetComponent<BulletView>().go = true;
                var _bullet3 = CreatUI.getInstance().creatObj("bullet/bullet_mylx6", view.transform);
                _bullet3.transform.position = view.transform.position + new Vector3(-0.005f, -0.01f, 0);
                _bullet3.transform.eulerAngles = new Vector3(0, 0, 90);
                _bullet3.GetComponent<BulletView>().childType = 7;
                _bullet3.GetComponent<BulletView>().go = true;
            }
            else if (view.pos == 1 || view.pos == 3)
            {
                var _bullet2 = CreatUI.getInstance().creatObj("bullet/bullet_mylx6", view.transform);
                _bullet2.transform.position = view.transform.position + new Vector3(0.005f, 0.01f, 0);
                _bullet2.transform.eulerAngles = new Vector3(0, 0, 270);
                _bullet2.GetComponent<BulletView>().childType = 7;
                _bullet2.GetComponent<BulletView>().go = true;

                var _bullet3 = CreatUI.getInstance().creatObj("bullet/bullet_mylx6", view.transform);
                _bullet3.transform.position = view.transform.position + new Vector3(0.005f, -0.01f, 0);
                _bullet3.transform.eulerAngles = new Vector3(0, 0, 270);
                _bullet3.GetComponent<BulletView>().childType = 7;
                _bullet3.GetComponent<BulletView>().go = true;
            }
        }

    }
}
