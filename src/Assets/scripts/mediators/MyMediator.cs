/*
 * Controls the player's plane: it flies the plane in, then on each gameUpdate reads keyboard and
 * joystick input into the shared direction flags on iGamePorxy, moves and clamps the plane, banks
 * its sprite, and runs three separate cooldown counters for the main gun, the jg shot and the sx
 * side shots. Fire presses are buffered in saveInput, so short taps still yield volleys.
 * iGamePorxy.type is the shared state gate: it blocks input during the entry move and blocks
 * damage during entry or after a hit. Dispatcher events change cooldowns, show reinforcement text
 * and start the mission exit, and every listener added in init is removed in OnRemove.
 */
using System;
using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.dispatcher.eventdispatcher.impl;
using Assets.scripts.views;
using Assets.scripts.model;
using Assets.scripts.@global;

namespace Assets.scripts.mediators
{
    /// <summary>
    /// Uses the inherited iGamePorxy, dispatcher, invoke, moveTo and playEffMusic. init does the
    /// one-time setup, and gameUpdate holds all per-call input, movement and weapon logic, which
    /// the early returns there gate.
    /// </summary>
    public class MyMediator : GameBaseMediator
    {
        /// <summary>
        /// Number of main-gun volleys still owed. gameUpdate refills it to 3 on every call while
        /// fire is held, and fire() spends one per volley. Releasing the button therefore still
        /// lets up to three more volleys out at the cooldown rate, and a press lasting a single
        /// call also yields three.
        /// </summary>
        private int saveInput;
        /// <summary>
        /// Cycles 0, 1, 2, 0 and so on, advancing once per volley in fire(). The bullet patterns
        /// scale side offsets and spreads by it. For example, 8 + nearFar*3 gives 8, 11 and 14
        /// units from the centre on successive volleys, so the spray visibly widens and snaps back.
        /// </summary>
        private int nearFar;
        /// <summary>
        /// Main-gun countdown. It drops by one on every fire() call whether or not a volley is
        /// owed. A volley is only allowed on the call where it goes below zero, after which it is
        /// reloaded from cdTimeCont.
        /// </summary>
        private int cdTime;
        /// <summary>
        /// jg countdown, on the same below-zero scheme as cdTime, but it only advances while fire
        /// is held and isHasJG is set. It therefore pauses between presses instead of cycling
        /// freely.
        /// </summary>
        private int jgCDTime;
        /// <summary>
        /// sx countdown. It works like jgCDTime and is gated by isHasSX and a held fire button.
        /// </summary>
        private int sxCDTime;
        /// <summary>
        /// Charge counter used by xuliHandler while isXuli is set. Only the call on which it equals
        /// exactly 40 changes type and dispatches XULI_OK.
        /// </summary>
        private int xuli;
        /// <summary>
        /// Cleared by moveMyPlane and on death, so no charge carries over past those points.
        /// </summary>
        private bool isXuli;
        /// <summary>
        /// True from a press of any fire input until a release of any fire input. jgFire and sxFire
        /// read it directly, so they stop at once on release, unlike the buffered main gun.
        /// </summary>
        private bool isFire;
        private int bomb4Frame;
        /// <summary>
        /// Default periods for the three weapons. reInitData overwrites them from iGamePorxy during
        /// init, and the hot start and hot end handlers halve or restore them. A period of 6 means
        /// one volley every 7 calls, because the counter has to pass below zero.
        /// </summary>
        private int cdTimeCont = 6;
        private int jgCDTimeCont = 15;
        private int sxCDTimeCont = 60;
        /// <summary>
        /// Frames of charged fire left while type is 2. xuliHandler counts it down and, when it
        /// reaches 0, returns type to 0.
        /// </summary>
        private int xuliFireTime = 180;
        /// <summary>
        /// Sprite names for banking, indexed 0 to 8 with 4 as the level pose. Indices 0 to 3 get
        /// suffixes _4 down to _1, so a lower index is a harder left bank. Indices 5 to 8 get _5 to
        /// _8 for the right. For myPlaneId 0 the level name is p1 and index 0 is p1_4.
        /// </summary>
        private string[] moveFrame = new string[9];
        /// <summary>
        /// Current index into moveFrame. It starts at the level pose 4 and moves at most one step
        /// per gameUpdate, which makes banking and levelling out take several calls.
        /// </summary>
        private int nowFrame = 4;
        private int bomb4Fly = 9;

        [Inject] public MyView view { get; set; }

        /// <summary>
        /// Shared map state. moveMyPlane sets its isMissionOver flag, and the top of gameUpdate
        /// reads it before anything else.
        /// </summary>
        [Inject] public IMapPorxy iMapPorxy { get; set; }

        /// <summary>
        /// Type 3 is set before the entry move starts. Until moveTo's callback initOKHandler sets
        /// type 0, gameUpdate returns before reading input and OnCollisionEnter2D ignores every
        /// hit.
        /// </summary>
        protected override void init()
        {
            // The reinforcement label starts invisible. addPlaneHandler makes it visible, and
            // removeAdddPlane hides it again by alpha alone.
            view.addplane.GetComponent<UILabel>().alpha = 0;
            // Sets the plane sprite's draw depth to 10 before it appears.
            view.GetComponent <UISprite>().depth = 10;
            // Publishes this plane's GameObject on the shared proxy before any event is
            // dispatched.
            iGamePorxy.my = view.gameObject;
            // Places the plane at local y -500, so that the later move to (0, -300) flies it up
            // into view.
            view.transform.localPosition = new Vector3(0, -500, 0);
            iGamePorxy.type = 3;
            // Called before LEVEL_UP and CHANGE_MSG are dispatched, so the cooldown periods and
            // bombNum are already in place when those events go out.
            reInitData();
            dispatcher.Dispatch(GlobalEvent.LEVEL_UP);
            // Moves to local (0, -300) with 30 as moveTo's third value. initOKHandler is passed as
            // the completion callback that ends the entry phase.
            moveTo(view.gameObject, 0,-300,30, initOKHandler);


            // myPlaneId is zero-based while the sprite names are one-based, so id 2 builds names
            // starting with p3. The table is filled only here, so the sprite set stays fixed for
            // this plane's lifetime.
            moveFrame[0] = "p" + (iGamePorxy.myPlaneId + 1) + "_4";
            moveFrame[1] = "p" + (iGamePorxy.myPlaneId + 1) + "_3";
            moveFrame[2] = "p" + (iGamePorxy.myPlaneId + 1) + "_2";
            moveFrame[3] = "p" + (iGamePorxy.myPlaneId + 1) + "_1";
            moveFrame[4] = "p" + (iGamePorxy.myPlaneId + 1);
            moveFrame[5] = "p" + (iGamePorxy.myPlaneId + 1) + "_5";
            moveFrame[6] = "p" + (iGamePorxy.myPlaneId + 1) + "_6";
            moveFrame[7] = "p" + (iGamePorxy.myPlaneId + 1) + "_7";
            moveFrame[8] = "p" + (iGamePorxy.myPlaneId + 1) + "_8";
           
            // Announces the bombNum that reInitData just set. The bomb key path dispatches the
            // same event after spending a bomb.
            dispatcher.Dispatch(GlobalEvent.CHANGE_MSG);
            // Every AddListener here has a matching RemoveListener in OnRemove. Keep the two lists
            // in step when adding or removing an event.
            dispatcher.AddListener(GlobalEvent.BOSS_DEATH_OVER, bossDeathHandler);
            dispatcher.AddListener(GlobalEvent.ADD_PLANE, addPlaneHandler);
            dispatcher.AddListener(GlobalEvent.HOT_START, hotStartHandler);
            dispatcher.AddListener(GlobalEvent.HOT_END, hotEndHandler);
            // reInitData takes an optional IEvent, so it can be both this listener and the direct
            // call made earlier in init.
            dispatcher.AddListener(GlobalEvent.REINIT_PLANE_DATA, reInitData);
        }

        /// <summary>
        /// Unregisters exactly the five handlers that init registered, using the same event and
        /// method pairs.
        /// </summary>
        public override void OnRemove()
        {
            dispatcher.RemoveListener(GlobalEvent.BOSS_DEATH_OVER, bossDeathHandler);
            dispatcher.RemoveListener(GlobalEvent.ADD_PLANE, addPlaneHandler);
            dispatcher.RemoveListener(GlobalEvent.HOT_START, hotStartHandler);
            dispatcher.RemoveListener(GlobalEvent.HOT_END, hotEndHandler);
            dispatcher.RemoveListener(GlobalEvent.REINIT_PLANE_DATA, reInitData);
        }

        /**
         * 重新载入数据，恢复数据的死活都会调用
         * 
         **/
        public void reInitData(IEvent iev = null)
        {
            // Each period comes from the proxy, and its counter starts full. The first shot of
            // each weapon therefore waits period + 1 counting calls; with zpCDTimeCont 6, the main
            // gun's first volley comes on the 7th call.
            cdTimeCont = iGamePorxy.zpCDTimeCont;
            cdTime = cdTimeCont;
            jgCDTimeCont = iGamePorxy.jgCDTimeCont;
            jgCDTime = jgCDTimeCont;
            sxCDTimeCont = iGamePorxy.sxCDTimeCont;
            sxCDTime = sxCDTimeCont;
            // bombNum is replaced, not added to: it becomes 1 when isHashd is true and 0
            // otherwise. Any bombs left over are discarded on every reload.
            if (iGamePorxy.isHashd)
            {
                iGamePorxy.bombNum = 1;
            }
            else
            {
                iGamePorxy.bombNum = 0;
            }
        }



        //热启动
        private void hotStartHandler(IEvent iev)
        {
            // Halves the three periods with integer division, so 15 becomes 7 and 6 becomes 3. The
            // running counters are not touched, so each shorter period takes effect the next time
            // that counter is reloaded.
            cdTimeCont = iGamePorxy.zpCDTimeCont / 2;
            jgCDTimeCont = iGamePorxy.jgCDTimeCont / 2;
            sxCDTimeCont = iGamePorxy.sxCDTimeCont / 2;
            // Shows the picture overlay and the sound together. backPic is queued through invoke
            // with 2 to dispatch BACK_PIC1 afterwards.
            dispatcher.Dispatch(GlobalEvent.SHOW_PIC1);
            playEffMusic("sounds/py/hlqk", true, true);
            invoke(backPic,2);
        }

        //热启动结束
        private void hotEndHandler(IEvent iev)
        {
            // Restores the full periods from the proxy. As with hot start, a counter that has
            // already been reloaded keeps its value until it next runs out.
            cdTimeCont = iGamePorxy.zpCDTimeCont;
            jgCDTimeCont = iGamePorxy.jgCDTimeCont;
            sxCDTimeCont = iGamePorxy.sxCDTimeCont;
        }

        //我方战机备援
        private void addPlaneHandler()
        {
            // Plays the sound, makes the label visible and moves it to local (0, 70).
            // removeAdddPlane is queued through invoke with 2 to hide it. The label is never moved
            // back, so later calls move it to the same spot.
            playEffMusic("sounds/addplane", true, true);
            view.addplane.GetComponent<UILabel>().alpha = 1;
            moveTo(view.addplane,0,70,30);
            invoke(removeAdddPlane,2);
        }

        /// <summary>
        /// Takes the GameObject argument used by the invoke callbacks here and ignores it.
        /// </summary>
        private void removeAdddPlane(GameObject obj)
        {
            view.addplane.GetComponent<UILabel>().alpha = 0;
        }

        /// <summary>
        /// Listener for BOSS_DEATH_OVER; it simply starts the exit sequence.
        /// </summary>
        private void bossDeathHandler()
        {
            moveMyPlane();
        }

        /**
         * boss战死后飞机飞出屏幕
         * 
         **/
        private void moveMyPlane()
        {
            // The four shared direction flags and the charge flag are cleared here. Once
            // isMissionOver is set, gameUpdate returns before it would rewrite them, so otherwise
            // held input would stay recorded.
            iGamePorxy.isUp = false;
            iGamePorxy.isDown = false;
            iGamePorxy.isLeft = false;
            iGamePorxy.isRight = false;
            isXuli = false;
            // From now on gameUpdate only raises the plane until its local y reaches 600, ignoring
            // all input and weapons.
            iMapPorxy.isMissionOver = true;
            // NEXT_MISSION is dispatched by nextMission once invoke calls back with 2.
            invoke(nextMission, 2);
        }

        /// <summary>
        /// The optional parameter lets this method fit the invoke callback shape while also being
        /// callable without arguments.
        /// </summary>
        private void nextMission(GameObject obj = null)
        {
            dispatcher.Dispatch(GlobalEvent.NEXT_MISSION);
        }

        /// <summary>
        /// Completion callback of the entry moveTo. Type 0 unblocks input and collisions, and alpha
        /// 1 shows the plane fully.
        /// </summary>
        private void initOKHandler(GameObject obj)
        {
            iGamePorxy.type = 0;
            view.GetComponent<UISprite>().alpha = 1;
        }

        /// <summary>
        /// Ends the damage state that OnCollisionEnter2D set with type 4 and queued with 1f. Type
        /// goes back to 0, but a type 1 or 2 reached in the meantime is kept. Alpha is restored
        /// from 0.5 in every case.
        /// </summary>
        private void wudiOver(GameObject obj = null)
        {
            if (iGamePorxy.type!=1 && iGamePorxy.type!=2)
            {
                iGamePorxy.type = 0;
            }
            view.GetComponent<UISprite>().alpha = 1;
        }



        /// <summary>
        /// The order of the early returns matters. Mission-over movement runs first and bypasses
        /// everything else. Type 3 (entry) and view.isDeath then block input, fire and bomb
        /// handling for the rest of the call.
        /// </summary>
        protected override void gameUpdate()
        {
            if (iMapPorxy.isMissionOver)
            {
                // The plane climbs by speed*2 per call until its local y reaches 600, then stays
                // where it is.
                if (view.transform.localPosition.y < 600)
                {
                    view.transform.position += new Vector3(0, view.speed*2, 0);
                }
                return;
            }
             
            // Type 3 is the entry phase set in init. No movement, fire or bomb handling happens
            // until initOKHandler clears it.
            if (iGamePorxy.type == 3)
            {
                return;
            }
            // view.isDeath is set in OnCollisionEnter2D just before the GameObject is destroyed.
            if (view.isDeath)
            {
                return;
            }


            /*****************基本操作****************/
            float axisH = Input.GetAxisRaw("Horizontal");
            // The keyboard axis wins. Horizontal_360 is read only when Horizontal is exactly 0, so
            // the two sources are never summed.
            if (axisH == 0)
            {
                axisH = Input.GetAxisRaw("Horizontal_360");
            }
            // The vertical axis uses the same fallback, with Vertical_360 read only when Vertical
            // is exactly 0.
            float axisV = Input.GetAxisRaw("Vertical");
            if (axisV == 0)
            {
                axisV = Input.GetAxisRaw("Vertical_360");
            }
            // Only the sign of each axis matters: any nonzero value sets the matching shared flag
            // fully. An axis has one sign per call, so isUp and isDown cannot both be true, nor
            // can isLeft and isRight.
            if (axisV > 0)
            {
                iGamePorxy.isUp = true;
            }
            else
            {
                iGamePorxy.isUp = false;
            }
            if (axisV < 0)
            {
                iGamePorxy.isDown = true;
            }
            else
            {
                iGamePorxy.isDown = false;
            }
            if (axisH > 0)
            {
                iGamePorxy.isRight = true;
            }
            else
            {
                iGamePorxy.isRight = false;
            }
            if (axisH < 0)
            {
                iGamePorxy.isLeft = true;
            }
            else
            {
                iGamePorxy.isLeft = false;
            }
            // On a diagonal, each axis step is divided by 1.414 so the combined step stays near
            // speed. With speed 0.01, each axis moves about 0.00707 and the total is about 0.01.
            float f = 1f;
            if (axisH != 0 && axisV != 0)
            {
                f = 1.414f;
            }
            if (iGamePorxy.isUp)
            {
                // Vertical movement and its limits work on transform.position in world space,
                // while the horizontal limits below use localPosition.
                view.transform.position += new Vector3(0, view.speed / f, 0);
                // The vertical limits are ±0.9 world units. A step past them is snapped back onto
                // the limit in the same call.
                if (view.transform.position.y > 0.9f)
                {
                    view.transform.position = new Vector3(view.transform.position.x, 0.9f, view.transform.position.z);
                }
            }
            if (iGamePorxy.isDown)
            {
                view.transform.position += new Vector3(0, -view.speed / f, 0);
                if (view.transform.position.y < -0.9f)
                {
                    view.transform.position = new Vector3(view.transform.position.x, -0.9f, view.transform.position.z);
                }
            }
            if (iGamePorxy.isLeft)
            {
                view.transform.position += new Vector3(-view.speed / f, 0, 0);
                // The horizontal clamp keeps the whole sprite inside ±260 local units. With a
                // width of 100, the centre stays between -210 and 210. The width is halved with
                // integer division, so odd widths round down.
                if (view.transform.localPosition.x < -260+view.GetComponent<UISprite>().width/2)
                {
                    view.transform.localPosition = new Vector3(-260 + view.GetComponent<UISprite>().width / 2, view.transform.localPosition.y, view.transform.localPosition.z);
                }
                // Each call with left held moves one step toward index 0, so going from level to
                // full left bank takes four calls.
                if (nowFrame > 0)
                {
                    nowFrame--;
                    view.gameObject.GetComponent<UISprite>().spriteName = moveFrame[nowFrame];
                }
            }
            if (iGamePorxy.isRight)
            {
                view.transform.position += new Vector3(view.speed / f, 0, 0);
                if (view.transform.localPosition.x > 260 - view.GetComponent<UISprite>().width/2)
                {
                    view.transform.localPosition = new Vector3(260 - view.GetComponent<UISprite>().width / 2, view.transform.localPosition.y, view.transform.localPosition.z);
                }
                // Right mirrors left, stepping toward index 8 with the ±260 local clamp. The left
                // and right branches never both run in one call.
                if (nowFrame < 8)
                {
                    nowFrame++;
                    view.gameObject.GetComponent<UISprite>().spriteName = moveFrame[nowFrame];
                }
            }
            // With no horizontal input, the frame steps one index back toward 4 per call, so a
            // full bank at index 8 takes four calls to level out. The sprite name is reassigned
            // even when already at 4.
            if (!iGamePorxy.isLeft&& !iGamePorxy.isRight)
            {
                if (nowFrame > 4)
                {
                    nowFrame--;
                }else if (nowFrame < 4)
                {
                    nowFrame++;
                }
                view.gameObject.GetComponent<UISprite>().spriteName = moveFrame[nowFrame];
            }
            /*****************基本操作结束****************/
            if (Input.GetKeyDown(iGamePorxy.key_fire)|| Input.GetKeyDown(KeyCode.Z) || Input.GetKeyDown(KeyCode.JoystickButton2) || Input.GetKeyDown(KeyCode.JoystickButton0) || Input.GetMouseButtonDown(0))
            {
                // isFire follows press and release events rather than polling. The inputs are the
                // configurable key_fire, Z, joystick buttons 2 and 0, and the left mouse button.
                isFire = true;
            }
            // Release is checked over the same set of inputs. Releasing any one of them clears
            // isFire, even if another listed input is still down.
            if (Input.GetKeyUp(iGamePorxy.key_fire) || Input.GetKeyUp(KeyCode.Z) || Input.GetKeyUp(KeyCode.JoystickButton2) || Input.GetKeyUp(KeyCode.JoystickButton0) || Input.GetMouseButtonUp(0))
            {
                isFire = false;
            }
            if (isFire)
            {
                // saveInput is refilled before fire() runs in the same call, so a press lasting a
                // single call still leaves three volleys owed.
                saveInput = 3;
            }

            // A bomb needs a fresh press of the bomb key, X, joystick buttons 3 or 1, or the right
            // mouse button. It also needs no bomb already active and at least one in stock. While
            // isBomb is set, OnCollisionEnter2D does no damage.
            if (Input.GetKeyDown(iGamePorxy.key_bomb) || Input.GetKeyDown(KeyCode.X) || Input.GetKeyDown(KeyCode.JoystickButton3) || Input.GetKeyDown(KeyCode.JoystickButton1) || Input.GetMouseButtonDown(1))
            {
                if (!iGamePorxy.isBomb && iGamePorxy.bombNum > 0)
                {
                    // Sets the static GamePorxy.isCJBomb together with the instance flag on
                    // iGamePorxy.
                    GamePorxy.isCJBomb = true;
                    iGamePorxy.isBomb = true;
                    iGamePorxy.bombNum--;
                    dispatcher.Dispatch(GlobalEvent.CHANGE_MSG);
                    // Plane id 3 scatters 15 objects from the path bomb/bomb4 over 3 columns and 5
                    // rows, with col = i % 3 and row = i / 3. For i = 7, col 1 and row 2 give x =
                    // -250 + 166 + r1 = -84 + r1 and y = 360 - 288 - r2 = 72 - r2. r1 and r2 come
                    // from the integer overload of Random.Range(0, 200), so they range from 0 to
                    // 199.
                    if (iGamePorxy.myPlaneId == 3)
                    {
                        float w = 166;
                        float h = 144;
                        float starX = -250;
                        float starY = 360;
                        for (int i = 0; i < 15; i++)
                        {
                            GameObject o = CreatUI.getInstance().creatObj("bomb/bomb" + (iGamePorxy.myPlaneId + 1), iGamePorxy.myPanel.transform);
                            if (i == 0)
                            {
                                // Only the first of the fifteen gets childType 1; the others are
                                // left as created.
                                o.GetComponent<BombView>().childType = 1;
                            }
                            // Each object starts at the plane's local position and moveTo carries
                            // it to its cell, with 30 as the third value, as in the entry move.
                            o.transform.localPosition = view.transform.localPosition;
                            int col = i % 3;
                            int row = i / 3;
                            float nowx = starX + col * w + UnityEngine.Random.Range(0, 200);
                            float nowy = starY - row * h - UnityEngine.Random.Range(0, 200);
                            moveTo(o,nowx,nowy,30);
                        }
                    }
                    else
                    {
                        // Every other plane id spawns one object from bomb/bomb2 under myPanel and
                        // does not position it.
                        CreatUI.getInstance().creatObj("bomb/bomb2", iGamePorxy.myPanel.transform);
                    }
                    playEffMusic("sounds/py/kqhd", true, true);
                    dispatcher.Dispatch(GlobalEvent.SHOW_PIC1);
                    // With isHasBomb, a second sound comes 0.5 s before hdTime ends,
                    // and showPic1 restores the picture 1.5 s later. The overlay therefore lasts
                    // hdTime + 1 s in total. Without it, the overlay is restored exactly at
                    // hdTime.
                    if (iGamePorxy.isHasBomb)
                    {
                        invoke(showPic1, iGamePorxy.hdTime - 0.5f);
                    }
                    else
                    {
                        invoke(backPic, iGamePorxy.hdTime);
                    }
                }
            }

            
            // All three weapons run on every call that passes the early returns, each with its own
            // counter. The jg and sx shots therefore fire alongside the main gun rather than
            // replacing it.
            fire();
            jgFire();
            sxFire();

        }

        private void showPic1(GameObject obj)
        {
            playEffMusic("sounds/py/kfzl", true, true);
            invoke(backPic,1.5f);
        }

        /// <summary>
        /// The shared end of every overlay path: hot start, a bomb without isHasBomb, and showPic1
        /// all finish here with BACK_PIC1.
        /// </summary>
        private void backPic(GameObject obj)
        {
            dispatcher.Dispatch(GlobalEvent.BACK_PIC1);
        }

        /**
         * 蓄力和蓄力发射时的相关操作
         * 
         **/
        private void xuliHandler()
        {
            // While isXuli is set, xuli counts charge frames. When it reaches exactly 40, the plane
            // becomes charged (type 1) and XULI_OK is sent once. Further frames keep counting but do not send it
            // again.
            if (isXuli)
            {
                xuli++;
                if (xuli == 40)
                {
                    iGamePorxy.type = 1;
                    dispatcher.Dispatch(GlobalEvent.XULI_OK);
                }
            }

            // While type is 2, xuliFireTime drops by one per call. On reaching 0, type returns to
            // 0 and XULI_FIRE_OVER goes out. OnCollisionEnter2D dispatches the same event when the
            // plane is destroyed.
            if (iGamePorxy.type == 2)
            {
                xuliFireTime--;
                if (xuliFireTime == 0)
                {
                    iGamePorxy.type = 0;
                    dispatcher.Dispatch(GlobalEvent.XULI_FIRE_OVER);
                }
            }
        }

        private void jgFire()
        {
            // Uses the raw isFire, not saveInput, so the buffered volleys after a release carry no
            // jg shots.
            if (!iGamePorxy.isHasJG || !isFire)
            {
                return;
            }
            // The counter only drops on calls that pass the guard. With period 15, the first shot
            // after loading comes on the 16th held call, then every 16th held call.
            jgCDTime--;
            if (jgCDTime < 0)
            {
                jgCDTime = jgCDTimeCont;
            }
            else
            {
                return;
            }

            //激光
            GameObject o = CreatUI.getInstance().creatObj("bullet/bullet_mylx1", view.transform.parent);
            // Parented to the plane's parent, so the shot is a sibling of the plane placed 70
            // units above its centre. Later plane movement does not carry it along.
            o.transform.localPosition = new Vector3(view.transform.localPosition.x, view.transform.localPosition.y + 70, view.transform.position.z);
            // Damage is 5 plus addJGHurt. Any bonus above 0 also widens the x scale from 0.3 to
            // 0.5, with the y scale of 2 unchanged.
            o.GetComponent<BulletView>().hurt = 5+ iGamePorxy.addJGHurt;
            if (iGamePorxy.addJGHurt > 0)
            {
                o.transform.localScale = new Vector3(0.5f, 2, 1);
            }
            else
            {
                o.transform.localScale = new Vector3(0.3f, 2, 1);
            }

            // go is set only after damage and scale are configured, the same order every spawn in
            // this class follows.
            o.GetComponent<BulletView>().go = true;
        }


        private void sxFire()
        {
            // Uses the same held-fire scheme as jgFire, with its own counter and sxCDTimeCont
            // period. A period of 60 gives one pair every 61 held calls.
            if (!iGamePorxy.isHasSX || !isFire)
            {
                return;
            }
            sxCDTime--;
            if (sxCDTime < 0)
            {
                sxCDTime = sxCDTimeCont;
            }
            else
            {
                return;
            }

            //散射子弹
            GameObject o1 = CreatUI.getInstance().creatObj("bullet/bullet_my_sx", view.transform);
            // Both side shots are children of the plane itself, not of its parent. Their ±40 local
            // positions are relative to the plane, and they move with it while they exist.
            o1.transform.localPosition = new Vector3(-40, 0, 0);
            o1.GetComponent<BulletView>().hurt = 10 + iGamePorxy.addSXHurt;
            o1.GetComponent<BulletView>().go = true;

            GameObject o2 = CreatUI.getInstance().creatObj("bullet/bullet_my_sx", view.transform);
            // The right-hand shot is turned 180 degrees about Y to mirror the left one. Otherwise
            // the two share damage of 10 + addSXHurt.
            o2.transform.localEulerAngles = new Vector3(0, 180, 0);
            o2.transform.localPosition = new Vector3(40, 0, 0);
            o2.GetComponent<BulletView>().hurt = 10 + iGamePorxy.addSXHurt;
            o2.GetComponent<BulletView>().go = true;

            // A positive addSXHurt enlarges both shots to a scale of 1.1; otherwise they keep
            // their created scale.
            if (iGamePorxy.addSXHurt > 0)
            {
                o1.transform.localScale = new Vector3(1.1f, 1.1f, 1.1f);
                o2.transform.localScale = new Vector3(1.1f, 1.1f, 1.1f);
            }
        }


        /**
         * bullet（子弹发射）
         * 
         **/
        private void fire()
        {
            // The counter runs on every call, even when nothing is owed. After a press, the first
            // volley can therefore arrive anywhere from 1 to cdTimeCont + 1 calls later, depending
            // on where the cycle stands.
            cdTime--;
            if (cdTime < 0)
            {
                cdTime = cdTimeCont;
            }
            else
            {
                return;
            }
            // A volley spends one owed shot and advances nearFar before the pattern methods read
            // it. The first volley after loading therefore uses nearFar 1, then 2, then 0.
            if (saveInput > 0)
            {
                saveInput--;
                nearFar++;
                if (nearFar >= 3)
                {
                    nearFar = 0;
                }
            }
            else
            {
                return;
            }
            // The shot sound plays before the pattern is chosen, so it is heard for any myPlaneId,
            // including ids outside 0 to 5 that spawn nothing.
            playEffMusic("sounds/bullet", true, true);
            switch (iGamePorxy.myPlaneId)
            {
                // Plane 0 is the only one that adds the fp extras from fpbulletType1 on top of its
                // level pattern.
                case 0:
                    bulletType1();
                    fpbulletType1();
                    break;
                case 1:
                    bulletType2();
                    break;
                case 2:
                    bulletType3();
                    break;
                case 3:
                    bulletType4();
                    break;
                case 4:
                    bulletType5();
                    break;
                case 5:
                    bulletType6();
                    break;
            }
        }

        /// <summary>
        /// Adds angled extras for plane 0 only when fpNum is exactly 2 or 4; any other value adds
        /// nothing. All extras start at the spawn points of bulletType1's lv 0 pair: 8 + nearFar*3
        /// either side of centre, at the nose.
        /// </summary>
        private void fpbulletType1()
        {
            if (iGamePorxy.fpNum == 2)
            {
                GameObject o1 = CreatUI.getInstance().creatObj("bullet/bullet_my1_0", view.transform.parent);
                o1.transform.localPosition = new Vector3(view.transform.localPosition.x - (8 + nearFar * 3), view.transform.localPosition.y + view.GetComponent<UISprite>().height / 2, view.transform.position.z);
                // Adding 15 to the z angle on the left and subtracting 15 on the right tilts the
                // pair outward. fpNum 4 repeats this with a second pair at ±25.
                o1.transform.eulerAngles += new Vector3(0, 0, 15);

                GameObject o2 = CreatUI.getInstance().creatObj("bullet/bullet_my1_0", view.transform.parent);
                o2.transform.localPosition = new Vector3(view.transform.localPosition.x + (8 + nearFar * 3), view.transform.localPosition.y + view.GetComponent<UISprite>().height / 2, view.transform.position.z);
                o2.transform.eulerAngles -= new Vector3(0, 0, 15);

                // Each extra deals 1 plus addFPHurt, independent of the lv pattern's damage.
                o1.GetComponent<BulletView>().hurt = 1 + iGamePorxy.addFPHurt;
                o2.GetComponent<BulletView>().hurt = 1 + iGamePorxy.addFPHurt;
                o1.GetComponent<BulletView>().go = true;
                o2.GetComponent<BulletView>().go = true;
            }else if (iGamePorxy.fpNum == 4)
            {
                GameObject o1 = CreatUI.getInstance().creatObj("bullet/bullet_my1_0", view.transform.parent);
                o1.transform.localPosition = new Vector3(view.transform.localPosition.x - (8 + nearFar * 3), view.transform.localPosition.y + view.GetComponent<UISprite>().height / 2, view.transform.position.z);
                o1.transform.eulerAngles += new Vector3(0, 0, 15);

                GameObject o2 = CreatUI.getInstance().creatObj("bullet/bullet_my1_0", view.transform.parent);
                o2.transform.localPosition = new Vector3(view.transform.localPosition.x + (8 + nearFar * 3), view.transform.localPosition.y + view.GetComponent<UISprite>().height / 2, view.transform.position.z);
                o2.transform.eulerAngles -= new Vector3(0, 0, 15);

                o1.GetComponent<BulletView>().hurt = 1 + iGamePorxy.addFPHurt;
                o2.GetComponent<BulletView>().hurt = 1 + iGamePorxy.addFPHurt;
                o1.GetComponent<BulletView>().go = true;
                o2.GetComponent<BulletView>().go = true;

                GameObject o3 = CreatUI.getInstance().creatObj("bullet/bullet_my1_0", view.transform.parent);
                o3.transform.localPosition = new Vector3(view.transform.localPosition.x - (8 + nearFar * 3), view.transform.localPosition.y + view.GetComponent<UISprite>().height / 2, view.transform.position.z);
                o3.transform.eulerAngles += new Vector3(0, 0, 25);

                GameObject o4 = CreatUI.getInstance().creatObj("bullet/bullet_my1_0", view.transform.parent);
                o4.transform.localPosition = new Vector3(view.transform.localPosition.x + (8 + nearFar * 3), view.transform.localPosition.y + view.GetComponent<UISprite>().height / 2, view.transform.position.z);
                o4.transform.eulerAngles -= new Vector3(0, 0, 25);

                o3.GetComponent<BulletView>().hurt = 1 + iGamePorxy.addFPHurt;
                o4.GetComponent<BulletView>().hurt = 1 + iGamePorxy.addFPHurt;
                o3.GetComponent<BulletView>().go = true;
                o4.GetComponent<BulletView>().go = true;
                // Only with four extras and a positive addFPHurt are all four widened to 10.
                if (iGamePorxy.addFPHurt > 0)
                {
                    o1.GetComponent<UISprite>().width = 10;
                    o2.GetComponent<UISprite>().width = 10;
                    o3.GetComponent<UISprite>().width = 10;
                    o4.GetComponent<UISprite>().width = 10;
                }
            }
        }

        /// <summary>
        /// Main pattern for plane 0, chosen by iGamePorxy.lv from 0 to 4; any other level spawns
        /// nothing. It is the only pattern that adds addHurt to every bullet's base damage. lv 0
        /// fires 2 bullets, lv 1 to 3 fire 3, and lv 4 fires 5.
        /// </summary>
        private void bulletType1()
        {
            int lv = iGamePorxy.lv;
            switch (lv)
            {
                case 0:
                    GameObject o10 = CreatUI.getInstance().creatObj("bullet/bullet_my1", view.transform.parent);
                    // Y is the plane's local y plus half its sprite height, which is the nose. X
                    // is offset by 8 + nearFar*3, so the pair stands 16, 22 or 28 units apart over
                    // three volleys.
                    o10.transform.localPosition = new Vector3(view.transform.localPosition.x - (8 + nearFar*3), view.transform.localPosition.y + view.GetComponent<UISprite>().height / 2, view.transform.position.z);
                    GameObject o11 = CreatUI.getInstance().creatObj("bullet/bullet_my1", view.transform.parent);
                    o11.transform.localPosition = new Vector3(view.transform.localPosition.x + (8 + nearFar*3), view.transform.localPosition.y + view.GetComponent<UISprite>().height / 2, view.transform.position.z);

                    o10.GetComponent<BulletView>().hurt = 1 + iGamePorxy.addHurt;
                    o11.GetComponent<BulletView>().hurt = 1 + iGamePorxy.addHurt;
                    o10.GetComponent<BulletView>().go = true;
                    o11.GetComponent<BulletView>().go = true;
                    break;
                case 1:
                    GameObject o12 = CreatUI.getInstance().creatObj("bullet/bullet_my1", view.transform.parent);
                    // From lv 1, the side pair sits at 15 + nearFar*5, which is 15, 20 or 25 units
                    // either side, and 5 units below the centre bullet.
                    o12.transform.localPosition = new Vector3(view.transform.localPosition.x - (15 + nearFar*5), view.transform.localPosition.y + view.GetComponent<UISprite>().height / 2 - 5, view.transform.position.z);
                    GameObject o13 = CreatUI.getInstance().creatObj("bullet/bullet_my1", view.transform.parent);
                    o13.transform.localPosition = new Vector3(view.transform.localPosition.x + (15 + nearFar*5), view.transform.localPosition.y + view.GetComponent<UISprite>().height / 2 - 5, view.transform.position.z);
                    GameObject o14 = CreatUI.getInstance().creatObj("bullet/bullet_my1", view.transform.parent);
                    o14.transform.localPosition = new Vector3(view.transform.localPosition.x, view.transform.localPosition.y + view.GetComponent<UISprite>().height / 2, view.transform.position.z);

                    o12.GetComponent<BulletView>().hurt = 1 + iGamePorxy.addHurt;
                    o13.GetComponent<BulletView>().hurt = 1 + iGamePorxy.addHurt;
                    o14.GetComponent<BulletView>().hurt = 1 + iGamePorxy.addHurt;
                    o12.GetComponent<BulletView>().go = true;
                    o13.GetComponent<BulletView>().go = true;
                    o14.GetComponent<BulletView>().go = true;
                    break;
                case 2:
                    GameObject o15 = CreatUI.getInstance().creatObj("bullet/bullet_my1", view.transform.parent);
                    o15.transform.localPosition = new Vector3(view.transform.localPosition.x - (15 + nearFar * 5), view.transform.localPosition.y + view.GetComponent<UISprite>().height / 2 - 5, view.transform.position.z);
                    GameObject o16 = CreatUI.getInstance().creatObj("bullet/bullet_my1", view.transform.parent);
                    o16.transform.localPosition = new Vector3(view.transform.localPosition.x + (15 + nearFar * 5), view.transform.localPosition.y + view.GetComponent<UISprite>().height / 2 - 5, view.transform.position.z);
                    GameObject o17 = CreatUI.getInstance().creatObj("bullet/bullet_my1", view.transform.parent);
                    // At lv 2, only the centre bullet is widened to 14. The damage is uneven: the
                    // right-hand bullet has base 2 and the other two have base 1, all plus
                    // addHurt.
                    o17.GetComponent<UISprite>().width = 14;
                    o17.transform.localPosition = new Vector3(view.transform.localPosition.x, view.transform.localPosition.y + view.GetComponent<UISprite>().height / 2, view.transform.position.z);

                    o15.GetComponent<BulletView>().hurt = 1 + iGamePorxy.addHurt;
                    o16.GetComponent<BulletView>().hurt = 2 + iGamePorxy.addHurt;
                    o17.GetComponent<BulletView>().hurt = 1 + iGamePorxy.addHurt;
                    o15.GetComponent<BulletView>().go = true;
                    o16.GetComponent<BulletView>().go = true;
                    o17.GetComponent<BulletView>().go = true;
                    break;
                case 3:
                    GameObject o18 = CreatUI.getInstance().creatObj("bullet/bullet_my1", view.transform.parent);
                    // lv 3 widens all three, with the centre at 21, and raises every base damage
                    // to 2.
                    o18.GetComponent<UISprite>().width = 14;
                    o18.transform.localPosition = new Vector3(view.transform.localPosition.x - (15 + nearFar * 5), view.transform.localPosition.y + view.GetComponent<UISprite>().height / 2 - 5, view.transform.position.z);
                    GameObject o19 = CreatUI.getInstance().creatObj("bullet/bullet_my1", view.transform.parent);
                    o19.GetComponent<UISprite>().width = 14;
                    o19.transform.localPosition = new Vector3(view.transform.localPosition.x + (15 + nearFar * 5), view.transform.localPosition.y + view.GetComponent<UISprite>().height / 2 - 5, view.transform.position.z);
                    GameObject o20 = CreatUI.getInstance().creatObj("bullet/bullet_my1", view.transform.parent);
                    o20.GetComponent<UISprite>().width = 21;
                    o20.transform.localPosition = new Vector3(view.transform.localPosition.x, view.transform.localPosition.y + view.GetComponent<UISprite>().height / 2, view.transform.position.z);

                    o18.GetComponent<BulletView>().hurt = 2 + iGamePorxy.addHurt;
                    o19.GetComponent<BulletView>().hurt = 2 + iGamePorxy.addHurt;
                    o20.GetComponent<BulletView>().hurt = 2 + iGamePorxy.addHurt;
                    o18.GetComponent<BulletView>().go = true;
                    o19.GetComponent<BulletView>().go = true;
                    o20.GetComponent<BulletView>().go = true;
                    break;
                case 4:
                    GameObject o21 = CreatUI.getInstance().creatObj("bullet/bullet_my1", view.transform.parent);
                    o21.GetComponent<UISprite>().width = 14;
                    o21.transform.localPosition = new Vector3(view.transform.localPosition.x - (15 + nearFar * 5), view.transform.localPosition.y + view.GetComponent<UISprite>().height / 2 - 5, view.transform.position.z);
                    GameObject o22 = CreatUI.getInstance().creatObj("bullet/bullet_my1", view.transform.parent);
                    o22.GetComponent<UISprite>().width = 14;
                    o22.transform.localPosition = new Vector3(view.transform.localPosition.x + (15 + nearFar * 5), view.transform.localPosition.y + view.GetComponent<UISprite>().height / 2 - 5, view.transform.position.z);
                    GameObject o23 = CreatUI.getInstance().creatObj("bullet/bullet_my1", view.transform.parent);
                    o23.GetComponent<UISprite>().width = 21;
                    o23.transform.localPosition = new Vector3(view.transform.localPosition.x, view.transform.localPosition.y + view.GetComponent<UISprite>().height / 2, view.transform.position.z);
                    GameObject o24 = CreatUI.getInstance().creatObj("bullet/bullet_my1", view.transform.parent);
                    o24.GetComponent<UISprite>().width = 14;
                    // lv 4 adds an outer pair at 25 + nearFar*5, 10 units below the nose, for five
                    // bullets whose base damage runs 1, 2, 2, 2, 1 in creation order.
                    o24.transform.localPosition = new Vector3(view.transform.localPosition.x - (25 + nearFar * 5), view.transform.localPosition.y + view.GetComponent<UISprite>().height / 2 - 10, view.transform.position.z);
                    GameObject o25 = CreatUI.getInstance().creatObj("bullet/bullet_my1", view.transform.parent);
                    o25.GetComponent<UISprite>().width = 14;
                    o25.transform.localPosition = new Vector3(view.transform.localPosition.x + (25 + nearFar * 5), view.transform.localPosition.y + view.GetComponent<UISprite>().height / 2 - 10, view.transform.position.z);

                    o21.GetComponent<BulletView>().hurt = 1 + iGamePorxy.addHurt;
                    o22.GetComponent<BulletView>().hurt = 2 + iGamePorxy.addHurt;
                    o23.GetComponent<BulletView>().hurt = 2 + iGamePorxy.addHurt;
                    o24.GetComponent<BulletView>().hurt = 2 + iGamePorxy.addHurt;
                    o25.GetComponent<BulletView>().hurt = 1 + iGamePorxy.addHurt;
                    o21.GetComponent<BulletView>().go = true;
                    o22.GetComponent<BulletView>().go = true;
                    o23.GetComponent<BulletView>().go = true;
                    o24.GetComponent<BulletView>().go = true;
                    o25.GetComponent<BulletView>().go = true;
                    break;
            }
        }

        /// <summary>
        /// Pattern for plane 1. Its damage values are fixed and ignore addHurt. lv 0 fires 2, lv 1
        /// fires 2 wider bullets, lv 2 fires 4, and lv 3 and lv 4 share one 6-bullet case.
        /// </summary>
        private void bulletType2()
        {
            int lv = iGamePorxy.lv;
            switch (lv)
            {
                case 0:
                    GameObject o10 = CreatUI.getInstance().creatObj("bullet/bullet_my1", view.transform.parent);
                    o10.transform.localPosition = new Vector3(view.transform.localPosition.x - (8 + nearFar*3), view.transform.localPosition.y + view.GetComponent<UISprite>().height / 2, view.transform.position.z);
                    GameObject o11 = CreatUI.getInstance().creatObj("bullet/bullet_my1", view.transform.parent);
                    o11.transform.localPosition = new Vector3(view.transform.localPosition.x + (8 + nearFar*3), view.transform.localPosition.y + view.GetComponent<UISprite>().height / 2, view.transform.position.z);

                    o10.GetComponent<BulletView>().hurt = 1;
                    o11.GetComponent<BulletView>().hurt = 1;
                    o10.GetComponent<BulletView>().go = true;
                    o11.GetComponent<BulletView>().go = true;
                    break;
                case 1:
                    GameObject o12 = CreatUI.getInstance().creatObj("bullet/bullet_my1", view.transform.parent);
                    o12.GetComponent<UISprite>().width = 14;
                    o12.transform.localPosition = new Vector3(view.transform.localPosition.x - (8 + nearFar*3), view.transform.localPosition.y + view.GetComponent<UISprite>().height / 2, view.transform.position.z);
                    GameObject o13 = CreatUI.getInstance().creatObj("bullet/bullet_my1", view.transform.parent);
                    o13.GetComponent<UISprite>().width = 14;
                    o13.transform.localPosition = new Vector3(view.transform.localPosition.x + (8 + nearFar*3), view.transform.localPosition.y + view.GetComponent<UISprite>().height / 2, view.transform.position.z);

                    o12.GetComponent<BulletView>().hurt = 2;
                    o13.GetComponent<BulletView>().hurt = 2;
                    o12.GetComponent<BulletView>().go = true;
                    o13.GetComponent<BulletView>().go = true;
                    break;
                case 2:
                    GameObject o14 = CreatUI.getInstance().creatObj("bullet/bullet_my1", view.transform.parent);
                    o14.GetComponent<UISprite>().width = 14;
                    o14.transform.localPosition = new Vector3(view.transform.localPosition.x - (8 + nearFar*3), view.transform.localPosition.y + view.GetComponent<UISprite>().height / 2, view.transform.position.z);
                    GameObject o15 = CreatUI.getInstance().creatObj("bullet/bullet_my1", view.transform.parent);
                    o15.GetComponent<UISprite>().width = 14;
                    o15.transform.localPosition = new Vector3(view.transform.localPosition.x + (8 + nearFar*3), view.transform.localPosition.y + view.GetComponent<UISprite>().height / 2, view.transform.position.z);
                    GameObject o16 = CreatUI.getInstance().creatObj("bullet/bullet_my1", view.transform.parent);
                    o16.GetComponent<UISprite>().width = 14;
                    o16.transform.localPosition = new Vector3(view.transform.localPosition.x - (23 + nearFar*5), view.transform.localPosition.y + view.GetComponent<UISprite>().height / 2 - 5, view.transform.position.z);
                    GameObject o17 = CreatUI.getInstance().creatObj("bullet/bullet_my1", view.transform.parent);
                    o17.GetComponent<UISprite>().width = 14;
                    o17.transform.localPosition = new Vector3(view.transform.localPosition.x + (23 + nearFar*5), view.transform.localPosition.y + view.GetComponent<UISprite>().height / 2 - 5, view.transform.position.z);

                    // Inner bullets get a spread of ±0.002*nearFar, which is 0, 0.002 or 0.004
                    // across volleys. The outer pair gets a fixed ±0.006. The left-hand bullet of
                    // each pair always takes the negative value.
                    o14.GetComponent<BulletView>().spread = -0.002f * nearFar;
                    o15.GetComponent<BulletView>().spread = 0.002f * nearFar;
                    o16.GetComponent<BulletView>().spread = -0.006f;
                    o17.GetComponent<BulletView>().spread = 0.006f;

                    o14.GetComponent<BulletView>().hurt = 1;
                    o15.GetComponent<BulletView>().hurt = 2;
                    o16.GetComponent<BulletView>().hurt = 2;
                    o17.GetComponent<BulletView>().hurt = 1;
                    o14.GetComponent<BulletView>().go = true;
                    o15.GetComponent<BulletView>().go = true;
                    o16.GetComponent<BulletView>().go = true;
                    o17.GetComponent<BulletView>().go = true;
                    break;
                // Falling through from case 3 to case 4 makes both levels identical for this
                // plane.
                case 3:
                case 4:
                    GameObject o18 = CreatUI.getInstance().creatObj("bullet/bullet_my1", view.transform.parent);
                    o18.GetComponent<UISprite>().width = 14;
                    o18.transform.localPosition = new Vector3(view.transform.localPosition.x - (8 + nearFar * 3), view.transform.localPosition.y + view.GetComponent<UISprite>().height / 2, view.transform.position.z);
                    GameObject o19 = CreatUI.getInstance().creatObj("bullet/bullet_my1", view.transform.parent);
                    o19.GetComponent<UISprite>().width = 14;
                    o19.transform.localPosition = new Vector3(view.transform.localPosition.x + (8 + nearFar * 3), view.transform.localPosition.y + view.GetComponent<UISprite>().height / 2, view.transform.position.z);
                    GameObject o20 = CreatUI.getInstance().creatObj("bullet/bullet_my1", view.transform.parent);
                    o20.GetComponent<UISprite>().width = 14;
                    o20.transform.localPosition = new Vector3(view.transform.localPosition.x - (23 + nearFar * 5), view.transform.localPosition.y + view.GetComponent<UISprite>().height / 2 - 5, view.transform.position.z);
                    GameObject o21 = CreatUI.getInstance().creatObj("bullet/bullet_my1", view.transform.parent);
                    o21.GetComponent<UISprite>().width = 14;
                    o21.transform.localPosition = new Vector3(view.transform.localPosition.x + (23 + nearFar * 5), view.transform.localPosition.y + view.GetComponent<UISprite>().height / 2 - 5, view.transform.position.z);

                    GameObject o22 = CreatUI.getInstance().creatObj("bullet/bullet_my1", view.transform.parent);
                    o22.GetComponent<UISprite>().width = 14;
                    // The third pair sits at 38 + nearFar*8, 10 units below the nose, with a
                    // spread of ±0.01. The middle pair uses ±0.004*(nearFar+1), which is 0.004,
                    // 0.008 or 0.012, so its spread is never zero.
                    o22.transform.localPosition = new Vector3(view.transform.localPosition.x - (38 + nearFar * 8), view.transform.localPosition.y + view.GetComponent<UISprite>().height / 2 - 10, view.transform.position.z);
                    GameObject o23 = CreatUI.getInstance().creatObj("bullet/bullet_my1", view.transform.parent);
                    o23.GetComponent<UISprite>().width = 14;
                    o23.transform.localPosition = new Vector3(view.transform.localPosition.x + (38 + nearFar * 8), view.transform.localPosition.y + view.GetComponent<UISprite>().height / 2 - 10, view.transform.position.z);

                    o18.GetComponent<BulletView>().spread = -0.002f * nearFar;
                    o19.GetComponent<BulletView>().spread = 0.002f * nearFar;
                    o20.GetComponent<BulletView>().spread = -0.004f * (nearFar+1);
                    o21.GetComponent<BulletView>().spread = 0.004f * (nearFar + 1);

                    o22.GetComponent<BulletView>().spread = -0.01f;
                    o23.GetComponent<BulletView>().spread = 0.01f;
                    o18.GetComponent<BulletView>().hurt = 1;
                    o19.GetComponent<BulletView>().hurt = 2;
                    o20.GetComponent<BulletView>().hurt = 2;
                    o21.GetComponent<BulletView>().hurt = 2;
                    o22.GetComponent<BulletView>().hurt = 2;
                    o23.GetComponent<BulletView>().hurt = 1;
                    o18.GetComponent<BulletView>().go = true;
                    o19.GetComponent<BulletView>().go = true;
                    o20.GetComponent<BulletView>().go = true;
                    o21.GetComponent<BulletView>().go = true;
                    o22.GetComponent<BulletView>().go = true;
                    o23.GetComponent<BulletView>().go = true;
                    break;
            }
        }

        /// <summary>
        /// Pattern for plane 2, with fixed damage and a separate case for every level from 0 to 4.
        /// Its lv 2 and lv 3 layouts match bulletType2's but use width-10 inner bullets. lv 4 keeps
        /// the six-bullet layout with base damage 2 on the four outer bullets.
        /// </summary>
        private void bulletType3()
        {
            int lv = iGamePorxy.lv;
            switch (lv)
            {
                case 0:
                    GameObject o10 = CreatUI.getInstance().creatObj("bullet/bullet_my1", view.transform.parent);
                    o10.transform.localPosition = new Vector3(view.transform.localPosition.x - (8 + nearFar*3), view.transform.localPosition.y + view.GetComponent<UISprite>().height / 2, view.transform.position.z);
                    GameObject o11 = CreatUI.getInstance().creatObj("bullet/bullet_my1", view.transform.parent);
                    o11.transform.localPosition = new Vector3(view.transform.localPosition.x + (8 + nearFar*3), view.transform.localPosition.y + view.GetComponent<UISprite>().height / 2, view.transform.position.z);

                    o10.GetComponent<BulletView>().hurt = 1 ;
                    o11.GetComponent<BulletView>().hurt = 1 ;
                    o10.GetComponent<BulletView>().go = true;
                    o11.GetComponent<BulletView>().go = true;
                    break;
                case 1:
                    GameObject o12 = CreatUI.getInstance().creatObj("bullet/bullet_my1", view.transform.parent);
                    o12.GetComponent<UISprite>().width = 14;
                    o12.transform.localPosition = new Vector3(view.transform.localPosition.x - (8 + nearFar*3), view.transform.localPosition.y + view.GetComponent<UISprite>().height / 2, view.transform.position.z);
                    GameObject o13 = CreatUI.getInstance().creatObj("bullet/bullet_my1", view.transform.parent);
                    o13.GetComponent<UISprite>().width = 14;
                    o13.transform.localPosition = new Vector3(view.transform.localPosition.x + (8 + nearFar*3), view.transform.localPosition.y + view.GetComponent<UISprite>().height / 2, view.transform.position.z);

                    o12.GetComponent<BulletView>().hurt = 2 ;
                    o13.GetComponent<BulletView>().hurt = 2 ;
                    o12.GetComponent<BulletView>().go = true;
                    o13.GetComponent<BulletView>().go = true;
                    break;
                case 2:
                    GameObject o14 = CreatUI.getInstance().creatObj("bullet/bullet_my1", view.transform.parent);
                    o14.GetComponent<UISprite>().width = 10;
                    o14.transform.localPosition = new Vector3(view.transform.localPosition.x - (8 + nearFar*3), view.transform.localPosition.y + view.GetComponent<UISprite>().height / 2, view.transform.position.z);
                    GameObject o15 = CreatUI.getInstance().creatObj("bullet/bullet_my1", view.transform.parent);
                    o15.GetComponent<UISprite>().width = 10;
                    o15.transform.localPosition = new Vector3(view.transform.localPosition.x + (8 + nearFar*3), view.transform.localPosition.y + view.GetComponent<UISprite>().height / 2, view.transform.position.z);
                    GameObject o16 = CreatUI.getInstance().creatObj("bullet/bullet_my1", view.transform.parent);
                    o16.GetComponent<UISprite>().width = 14;
                    o16.transform.localPosition = new Vector3(view.transform.localPosition.x - (23 + nearFar*5), view.transform.localPosition.y + view.GetComponent<UISprite>().height / 2 - 5, view.transform.position.z);
                    GameObject o17 = CreatUI.getInstance().creatObj("bullet/bullet_my1", view.transform.parent);
                    o17.GetComponent<UISprite>().width = 14;
                    o17.transform.localPosition = new Vector3(view.transform.localPosition.x + (23 + nearFar*5), view.transform.localPosition.y + view.GetComponent<UISprite>().height / 2 - 5, view.transform.position.z);

                    o14.GetComponent<BulletView>().spread = -0.002f * nearFar;
                    o15.GetComponent<BulletView>().spread = 0.002f * nearFar;
                    o16.GetComponent<BulletView>().spread = -0.006f;
                    o17.GetComponent<BulletView>().spread = 0.006f;

                    // At lv 2 the outer pair carries the heavier damage of 2, the reverse of plane
                    // 1's split at the same level.
                    o14.GetComponent<BulletView>().hurt = 1 ;
                    o15.GetComponent<BulletView>().hurt = 1 ;
                    o16.GetComponent<BulletView>().hurt = 2 ;
                    o17.GetComponent<BulletView>().hurt = 2 ;
                    o14.GetComponent<BulletView>().go = true;
                    o15.GetComponent<BulletView>().go = true;
                    o16.GetComponent<BulletView>().go = true;
                    o17.GetComponent<BulletView>().go = true;
                    break;
                case 3:
                    GameObject o18 = CreatUI.getInstance().creatObj("bullet/bullet_my1", view.transform.parent);
                    o18.GetComponent<UISprite>().width = 10;
                    o18.transform.localPosition = new Vector3(view.transform.localPosition.x - (8 + nearFar*3), view.transform.localPosition.y + view.GetComponent<UISprite>().height / 2, view.transform.position.z);
                    GameObject o19 = CreatUI.getInstance().creatObj("bullet/bullet_my1", view.transform.parent);
                    o19.GetComponent<UISprite>().width = 10;
                    o19.transform.localPosition = new Vector3(view.transform.localPosition.x + (8 + nearFar*3), view.transform.localPosition.y + view.GetComponent<UISprite>().height / 2, view.transform.position.z);
                    GameObject o20 = CreatUI.getInstance().creatObj("bullet/bullet_my1", view.transform.parent);
                    o20.GetComponent<UISprite>().width = 10;
                    o20.transform.localPosition = new Vector3(view.transform.localPosition.x - (23 + nearFar*5), view.transform.localPosition.y + view.GetComponent<UISprite>().height / 2 - 5, view.transform.position.z);
                    GameObject o21 = CreatUI.getInstance().creatObj("bullet/bullet_my1", view.transform.parent);
                    o21.GetComponent<UISprite>().width = 10;
                    o21.transform.localPosition = new Vector3(view.transform.localPosition.x + (23 + nearFar*5), view.transform.localPosition.y + view.GetComponent<UISprite>().height / 2 - 5, view.transform.position.z);

                    GameObject o22 = CreatUI.getInstance().creatObj("bullet/bullet_my1", view.transform.parent);
                    o22.GetComponent<UISprite>().width = 14;
                    o22.transform.localPosition = new Vector3(view.transform.localPosition.x - (38 + nearFar*8), view.transform.localPosition.y + view.GetComponent<UISprite>().height / 2 - 10, view.transform.position.z);
                    GameObject o23 = CreatUI.getInstance().creatObj("bullet/bullet_my1", view.transform.parent);
                    o23.GetComponent<UISprite>().width = 14;
                    o23.transform.localPosition = new Vector3(view.transform.localPosition.x + (38 + nearFar*8), view.transform.localPosition.y + view.GetComponent<UISprite>().height / 2 - 10, view.transform.position.z);

                    o18.GetComponent<BulletView>().spread = -0.002f * nearFar;
                    o19.GetComponent<BulletView>().spread = 0.002f * nearFar;
                    o20.GetComponent<BulletView>().spread = -0.004f * (nearFar+1);
                    o21.GetComponent<BulletView>().spread = 0.004f * (nearFar+1);
                    o22.GetComponent<BulletView>().spread = -0.01f;
                    o23.GetComponent<BulletView>().spread = 0.01f;

                    o18.GetComponent<BulletView>().hurt = 1 ;
                    o19.GetComponent<BulletView>().hurt = 1 ;
                    o20.GetComponent<BulletView>().hurt = 1 ;
                    o21.GetComponent<BulletView>().hurt = 1 ;
                    // At lv 3 only the outermost pair deals 2, and the inner four deal 1.
                    o22.GetComponent<BulletView>().hurt = 2 ;
                    o23.GetComponent<BulletView>().hurt = 2 ;
                    o18.GetComponent<BulletView>().go = true;
                    o19.GetComponent<BulletView>().go = true;
                    o20.GetComponent<BulletView>().go = true;
                    o21.GetComponent<BulletView>().go = true;
                    o22.GetComponent<BulletView>().go = true;
                    o23.GetComponent<BulletView>().go = true;
                    break;
                case 4:
                    GameObject o24 = CreatUI.getInstance().creatObj("bullet/bullet_my1", view.transform.parent);
                    o24.GetComponent<UISprite>().width = 10;
                    o24.transform.localPosition = new Vector3(view.transform.localPosition.x - (8 + nearFar*3), view.transform.localPosition.y + view.GetComponent<UISprite>().height / 2, view.transform.position.z);
                    GameObject o25 = CreatUI.getInstance().creatObj("bullet/bullet_my1", view.transform.parent);
                    o25.GetComponent<UISprite>().width = 10;
                    o25.transform.localPosition = new Vector3(view.transform.localPosition.x + (8 + nearFar*3), view.transform.localPosition.y + view.GetComponent<UISprite>().height / 2, view.transform.position.z);
                    GameObject o26 = CreatUI.getInstance().creatObj("bullet/bullet_my1", view.transform.parent);
                    o26.GetComponent<UISprite>().width = 14;
                    o26.transform.localPosition = new Vector3(view.transform.localPosition.x - (23 + nearFar*5), view.transform.localPosition.y + view.GetComponent<UISprite>().height / 2 - 5, view.transform.position.z);
                    GameObject o27 = CreatUI.getInstance().creatObj("bullet/bullet_my1", view.transform.parent);
                    o27.GetComponent<UISprite>().width = 14;
                    o27.transform.localPosition = new Vector3(view.transform.localPosition.x + (23 + nearFar*5), view.transform.localPosition.y + view.GetComponent<UISprite>().height / 2 - 5, view.transform.position.z);
                    GameObject o28 = CreatUI.getInstance().creatObj("bullet/bullet_my1", view.transform.parent);
                    o28.GetComponent<UISprite>().width = 14;
                    o28.transform.localPosition = new Vector3(view.transform.localPosition.x - (38 + nearFar*8), view.transform.localPosition.y + view.GetComponent<UISprite>().height / 2 - 10, view.transform.position.z);
                    GameObject o29 = CreatUI.getInstance().creatObj("bullet/bullet_my1", view.transform.parent);
                    o29.GetComponent<UISprite>().width = 14;
                    o29.transform.localPosition = new Vector3(view.transform.localPosition.x + (38 + nearFar*8), view.transform.localPosition.y + view.GetComponent<UISprite>().height / 2 - 10, view.transform.position.z);

                    o24.GetComponent<BulletView>().spread = -0.002f * nearFar;
                    o25.GetComponent<BulletView>().spread = 0.002f * nearFar;
                    o26.GetComponent<BulletView>().spread = -0.004f*(nearFar+1);
                    o27.GetComponent<BulletView>().spread = 0.004f * (nearFar + 1);
                    o28.GetComponent<BulletView>().spread = -0.01f;
                    o29.GetComponent<BulletView>().spread = 0.01f;

                    o24.GetComponent<BulletView>().hurt = 1 ;
                    o25.GetComponent<BulletView>().hurt = 1 ;
                    o26.GetComponent<BulletView>().hurt = 2 ;
                    o27.GetComponent<BulletView>().hurt = 2 ;
                    o28.GetComponent<BulletView>().hurt = 2 ;
                    o29.GetComponent<BulletView>().hurt = 2 ;
                    o24.GetComponent<BulletView>().go = true;
                    o25.GetComponent<BulletView>().go = true;
                    o26.GetComponent<BulletView>().go = true;
                    o27.GetComponent<BulletView>().go = true;
                    o28.GetComponent<BulletView>().go = true;
                    o29.GetComponent<BulletView>().go = true;
                    break;
            }
        }

        /// <summary>
        /// Pattern for plane 3, with no spread values. lv 2 and above use bulletType1's positions,
        /// 15 + nearFar*5 and 25 + nearFar*5, but with fixed damage. lv 3 and lv 4 share the
        /// five-bullet case.
        /// </summary>
        private void bulletType4()
        {
            int lv = iGamePorxy.lv;
            switch (lv)
            {
                case 0:
                    GameObject o10 = CreatUI.getInstance().creatObj("bullet/bullet_my1", view.transform.parent);
                    o10.transform.localPosition = new Vector3(view.transform.localPosition.x - (8 + nearFar*3), view.transform.localPosition.y + view.GetComponent<UISprite>().height / 2, view.transform.position.z);
                    GameObject o11 = CreatUI.getInstance().creatObj("bullet/bullet_my1", view.transform.parent);
                    o11.transform.localPosition = new Vector3(view.transform.localPosition.x + (8 + nearFar*3), view.transform.localPosition.y + view.GetComponent<UISprite>().height / 2, view.transform.position.z);

                    o10.GetComponent<BulletView>().hurt = 1 ;
                    o11.GetComponent<BulletView>().hurt = 1 ;
                    o10.GetComponent<BulletView>().go = true;
                    o11.GetComponent<BulletView>().go = true;
                    break;
                case 1:
                    GameObject o12 = CreatUI.getInstance().creatObj("bullet/bullet_my1", view.transform.parent);
                    o12.GetComponent<UISprite>().width = 14;
                    o12.transform.localPosition = new Vector3(view.transform.localPosition.x - (8 + nearFar*3), view.transform.localPosition.y + view.GetComponent<UISprite>().height / 2, view.transform.position.z);
                    GameObject o13 = CreatUI.getInstance().creatObj("bullet/bullet_my1", view.transform.parent);
                    o13.GetComponent<UISprite>().width = 14;
                    o13.transform.localPosition = new Vector3(view.transform.localPosition.x + (8 + nearFar*3), view.transform.localPosition.y + view.GetComponent<UISprite>().height / 2, view.transform.position.z);

                    o12.GetComponent<BulletView>().hurt = 2 ;
                    o13.GetComponent<BulletView>().hurt = 2 ;
                    o12.GetComponent<BulletView>().go = true;
                    o13.GetComponent<BulletView>().go = true;
                    break;
                case 2:
                    GameObject o14 = CreatUI.getInstance().creatObj("bullet/bullet_my1", view.transform.parent);
                    o14.GetComponent<UISprite>().width = 14;
                    o14.transform.localPosition = new Vector3(view.transform.localPosition.x - (15 + nearFar*5), view.transform.localPosition.y + view.GetComponent<UISprite>().height / 2 - 5, view.transform.position.z);
                    GameObject o15 = CreatUI.getInstance().creatObj("bullet/bullet_my1", view.transform.parent);
                    o15.GetComponent<UISprite>().width = 14;
                    o15.transform.localPosition = new Vector3(view.transform.localPosition.x + (15 + nearFar*5), view.transform.localPosition.y + view.GetComponent<UISprite>().height / 2 - 5, view.transform.position.z);
                    GameObject o16 = CreatUI.getInstance().creatObj("bullet/bullet_my1", view.transform.parent);
                    o16.GetComponent<UISprite>().width = 21;
                    o16.transform.localPosition = new Vector3(view.transform.localPosition.x, view.transform.localPosition.y + view.GetComponent<UISprite>().height / 2, view.transform.position.z);

                    o14.GetComponent<BulletView>().hurt = 2 ;
                    o15.GetComponent<BulletView>().hurt = 2 ;
                    o16.GetComponent<BulletView>().hurt = 2 ;
                    o14.GetComponent<BulletView>().go = true;
                    o15.GetComponent<BulletView>().go = true;
                    o16.GetComponent<BulletView>().go = true;
                    break;
                // lv 3 and lv 4 are the same for this plane: three bullets at the nose level plus
                // an outer pair 10 units lower.
                case 3:
                case 4:
                    GameObject o17 = CreatUI.getInstance().creatObj("bullet/bullet_my1", view.transform.parent);
                    o17.GetComponent<UISprite>().width = 14;
                    o17.transform.localPosition = new Vector3(view.transform.localPosition.x - (15 + nearFar*5), view.transform.localPosition.y + view.GetComponent<UISprite>().height / 2 - 5, view.transform.position.z);
                    GameObject o18 = CreatUI.getInstance().creatObj("bullet/bullet_my1", view.transform.parent);
                    o18.GetComponent<UISprite>().width = 14;
                    o18.transform.localPosition = new Vector3(view.transform.localPosition.x + (15 + nearFar*5), view.transform.localPosition.y + view.GetComponent<UISprite>().height / 2 - 5, view.transform.position.z);
                    GameObject o19 = CreatUI.getInstance().creatObj("bullet/bullet_my1", view.transform.parent);
                    o19.GetComponent<UISprite>().width = 21;
                    o19.transform.localPosition = new Vector3(view.transform.localPosition.x, view.transform.localPosition.y + view.GetComponent<UISprite>().height / 2, view.transform.position.z);

                    GameObject o20 = CreatUI.getInstance().creatObj("bullet/bullet_my1", view.transform.parent);
                    o20.GetComponent<UISprite>().width = 14;
                    o20.transform.localPosition = new Vector3(view.transform.localPosition.x - (25 + nearFar*5), view.transform.localPosition.y + view.GetComponent<UISprite>().height / 2 - 10, view.transform.position.z);
                    GameObject o21 = CreatUI.getInstance().creatObj("bullet/bullet_my1", view.transform.parent);
                    o21.GetComponent<UISprite>().width = 14;
                    o21.transform.localPosition = new Vector3(view.transform.localPosition.x + (25 + nearFar*5), view.transform.localPosition.y + view.GetComponent<UISprite>().height / 2 - 10, view.transform.position.z);

                    o17.GetComponent<BulletView>().hurt = 1 ;
                    o18.GetComponent<BulletView>().hurt = 2 ;
                    o19.GetComponent<BulletView>().hurt = 2 ;
                    o20.GetComponent<BulletView>().hurt = 2 ;
                    o21.GetComponent<BulletView>().hurt = 1 ;
                    o17.GetComponent<BulletView>().go = true;
                    o18.GetComponent<BulletView>().go = true;
                    o19.GetComponent<BulletView>().go = true;
                    o20.GetComponent<BulletView>().go = true;
                    o21.GetComponent<BulletView>().go = true;
                    break;
            }
        }

        /// <summary>
        /// Pattern for plane 4. It uses the same positions and spreads as bulletType3, but weights
        /// them the other way: the inner pair is width 14 with damage 2, and the outer bullets are
        /// width 10 with damage 1. At lv 4 the middle pair is also raised to 14 and 2.
        /// </summary>
        private void bulletType5()
        {
            int lv = iGamePorxy.lv;
            switch (lv)
            {
                case 0:
                    GameObject o10 = CreatUI.getInstance().creatObj("bullet/bullet_my1", view.transform.parent);
                    o10.transform.localPosition = new Vector3(view.transform.localPosition.x - (8 + nearFar*3), view.transform.localPosition.y + view.GetComponent<UISprite>().height / 2, view.transform.position.z);
                    GameObject o11 = CreatUI.getInstance().creatObj("bullet/bullet_my1", view.transform.parent);
                    o11.transform.localPosition = new Vector3(view.transform.localPosition.x + (8 + nearFar*3), view.transform.localPosition.y + view.GetComponent<UISprite>().height / 2, view.transform.position.z);

                    o10.GetComponent<BulletView>().hurt = 1 ;
                    o11.GetComponent<BulletView>().hurt = 1 ;
                    o10.GetComponent<BulletView>().go = true;
                    o11.GetComponent<BulletView>().go = true;
                    break;
                case 1:
                    GameObject o12 = CreatUI.getInstance().creatObj("bullet/bullet_my1", view.transform.parent);
                    o12.GetComponent<UISprite>().width = 14;
                    o12.transform.localPosition = new Vector3(view.transform.localPosition.x - (8 + nearFar*3), view.transform.localPosition.y + view.GetComponent<UISprite>().height / 2, view.transform.position.z);
                    GameObject o13 = CreatUI.getInstance().creatObj("bullet/bullet_my1", view.transform.parent);
                    o13.GetComponent<UISprite>().width = 14;
                    o13.transform.localPosition = new Vector3(view.transform.localPosition.x + (8 + nearFar*3), view.transform.localPosition.y + view.GetComponent<UISprite>().height / 2, view.transform.position.z);

                    o12.GetComponent<BulletView>().hurt = 2 ;
                    o13.GetComponent<BulletView>().hurt = 2 ;
                    o12.GetComponent<BulletView>().go = true;
                    o13.GetComponent<BulletView>().go = true;
                    break;
                case 2:
                    GameObject o14 = CreatUI.getInstance().creatObj("bullet/bullet_my1", view.transform.parent);
                    o14.GetComponent<UISprite>().width = 14;
                    o14.transform.localPosition = new Vector3(view.transform.localPosition.x - (8 + nearFar*3), view.transform.localPosition.y + view.GetComponent<UISprite>().height / 2, view.transform.position.z);
                    GameObject o15 = CreatUI.getInstance().creatObj("bullet/bullet_my1", view.transform.parent);
                    o15.GetComponent<UISprite>().width = 14;
                    o15.transform.localPosition = new Vector3(view.transform.localPosition.x + (8 + nearFar*3), view.transform.localPosition.y + view.GetComponent<UISprite>().height / 2, view.transform.position.z);
                    GameObject o16 = CreatUI.getInstance().creatObj("bullet/bullet_my1", view.transform.parent);
                    o16.GetComponent<UISprite>().width = 10;
                    o16.transform.localPosition = new Vector3(view.transform.localPosition.x - (23 + nearFar*5), view.transform.localPosition.y + view.GetComponent<UISprite>().height / 2 - 5, view.transform.position.z);
                    GameObject o17 = CreatUI.getInstance().creatObj("bullet/bullet_my1", view.transform.parent);
                    o17.GetComponent<UISprite>().width = 10;
                    o17.transform.localPosition = new Vector3(view.transform.localPosition.x + (23 + nearFar*5), view.transform.localPosition.y + view.GetComponent<UISprite>().height / 2 - 5, view.transform.position.z);

                    o14.GetComponent<BulletView>().spread = -0.002f * nearFar;
                    o15.GetComponent<BulletView>().spread = 0.002f * nearFar;
                    o16.GetComponent<BulletView>().spread = -0.006f;
                    o17.GetComponent<BulletView>().spread = 0.006f;

                    o14.GetComponent<BulletView>().hurt = 2 ;
                    o15.GetComponent<BulletView>().hurt = 2 ;
                    o16.GetComponent<BulletView>().hurt = 1 ;
                    o17.GetComponent<BulletView>().hurt = 1 ;
                    o14.GetComponent<BulletView>().go = true;
                    o15.GetComponent<BulletView>().go = true;
                    o16.GetComponent<BulletView>().go = true;
                    o17.GetComponent<BulletView>().go = true;
                    break;
                case 3:
                    GameObject o18 = CreatUI.getInstance().creatObj("bullet/bullet_my1", view.transform.parent);
                    o18.GetComponent<UISprite>().width = 14;
                    o18.transform.localPosition = new Vector3(view.transform.localPosition.x - (8 + nearFar*3), view.transform.localPosition.y + view.GetComponent<UISprite>().height / 2, view.transform.position.z);
                    GameObject o19 = CreatUI.getInstance().creatObj("bullet/bullet_my1", view.transform.parent);
                    o19.GetComponent<UISprite>().width = 14;
                    o19.transform.localPosition = new Vector3(view.transform.localPosition.x + (8 + nearFar*3), view.transform.localPosition.y + view.GetComponent<UISprite>().height / 2, view.transform.position.z);
                    GameObject o20 = CreatUI.getInstance().creatObj("bullet/bullet_my1", view.transform.parent);
                    o20.GetComponent<UISprite>().width = 10;
                    o20.transform.localPosition = new Vector3(view.transform.localPosition.x - (23 + nearFar*5), view.transform.localPosition.y + view.GetComponent<UISprite>().height / 2 - 5, view.transform.position.z);
                    GameObject o21 = CreatUI.getInstance().creatObj("bullet/bullet_my1", view.transform.parent);
                    o21.GetComponent<UISprite>().width = 10;
                    o21.transform.localPosition = new Vector3(view.transform.localPosition.x + (23 + nearFar*5), view.transform.localPosition.y + view.GetComponent<UISprite>().height / 2 - 5, view.transform.position.z);

                    GameObject o22 = CreatUI.getInstance().creatObj("bullet/bullet_my1", view.transform.parent);
                    o22.GetComponent<UISprite>().width = 10;
                    o22.transform.localPosition = new Vector3(view.transform.localPosition.x - (38 + nearFar*8), view.transform.localPosition.y + view.GetComponent<UISprite>().height / 2 - 10, view.transform.position.z);
                    GameObject o23 = CreatUI.getInstance().creatObj("bullet/bullet_my1", view.transform.parent);
                    o23.GetComponent<UISprite>().width = 10;
                    o23.transform.localPosition = new Vector3(view.transform.localPosition.x + (38 + nearFar*8), view.transform.localPosition.y + view.GetComponent<UISprite>().height / 2 - 10, view.transform.position.z);

                    o18.GetComponent<BulletView>().spread = -0.002f * nearFar;
                    o19.GetComponent<BulletView>().spread = 0.002f * nearFar;
                    o20.GetComponent<BulletView>().spread = -0.004f * (nearFar+1);
                    o21.GetComponent<BulletView>().spread = 0.004f * (nearFar + 1);
                    o22.GetComponent<BulletView>().spread = -0.01f;
                    o23.GetComponent<BulletView>().spread = 0.01f;

                    // At lv 3 only the innermost pair deals 2, and the four outer bullets deal 1
                    // each.
                    o18.GetComponent<BulletView>().hurt = 2 ;
                    o19.GetComponent<BulletView>().hurt = 2 ;
                    o20.GetComponent<BulletView>().hurt = 1 ;
                    o21.GetComponent<BulletView>().hurt = 1 ;
                    o22.GetComponent<BulletView>().hurt = 1 ;
                    o23.GetComponent<BulletView>().hurt = 1 ;
                    o18.GetComponent<BulletView>().go = true;
                    o19.GetComponent<BulletView>().go = true;
                    o20.GetComponent<BulletView>().go = true;
                    o21.GetComponent<BulletView>().go = true;
                    o22.GetComponent<BulletView>().go = true;
                    o23.GetComponent<BulletView>().go = true;
                    break;
                case 4:
                    GameObject o24 = CreatUI.getInstance().creatObj("bullet/bullet_my1", view.transform.parent);
                    o24.GetComponent<UISprite>().width = 14;
                    o24.transform.localPosition = new Vector3(view.transform.localPosition.x - (8 + nearFar*3), view.transform.localPosition.y + view.GetComponent<UISprite>().height / 2, view.transform.position.z);
                    GameObject o25 = CreatUI.getInstance().creatObj("bullet/bullet_my1", view.transform.parent);
                    o25.GetComponent<UISprite>().width = 14;
                    o25.transform.localPosition = new Vector3(view.transform.localPosition.x + (8 + nearFar*3), view.transform.localPosition.y + view.GetComponent<UISprite>().height / 2, view.transform.position.z);
                    GameObject o26 = CreatUI.getInstance().creatObj("bullet/bullet_my1", view.transform.parent);
                    o26.GetComponent<UISprite>().width = 14;
                    o26.transform.localPosition = new Vector3(view.transform.localPosition.x - (23 + nearFar*5), view.transform.localPosition.y + view.GetComponent<UISprite>().height / 2 - 5, view.transform.position.z);
                    GameObject o27 = CreatUI.getInstance().creatObj("bullet/bullet_my1", view.transform.parent);
                    o27.GetComponent<UISprite>().width = 14;
                    o27.transform.localPosition = new Vector3(view.transform.localPosition.x + (23 + nearFar*5), view.transform.localPosition.y + view.GetComponent<UISprite>().height / 2 - 5, view.transform.position.z);
                    GameObject o28 = CreatUI.getInstance().creatObj("bullet/bullet_my1", view.transform.parent);
                    o28.GetComponent<UISprite>().width = 10;
                    o28.transform.localPosition = new Vector3(view.transform.localPosition.x - (38 + nearFar*8), view.transform.localPosition.y + view.GetComponent<UISprite>().height / 2 - 10, view.transform.position.z);
                    GameObject o29 = CreatUI.getInstance().creatObj("bullet/bullet_my1", view.transform.parent);
                    o29.GetComponent<UISprite>().width = 10;
                    o29.transform.localPosition = new Vector3(view.transform.localPosition.x + (38 + nearFar*8), view.transform.localPosition.y + view.GetComponent<UISprite>().height / 2 - 10, view.transform.position.z);

                    o24.GetComponent<BulletView>().spread = -0.002f * nearFar;
                    o25.GetComponent<BulletView>().spread = 0.002f * nearFar;
                    o26.GetComponent<BulletView>().spread = -0.004f*(nearFar+1);
                    o27.GetComponent<BulletView>().spread = 0.004f * (nearFar + 1);
                    o28.GetComponent<BulletView>().spread = -0.01f;
                    o29.GetComponent<BulletView>().spread = 0.01f;

                    o24.GetComponent<BulletView>().hurt = 2 ;
                    o25.GetComponent<BulletView>().hurt = 2 ;
                    o26.GetComponent<BulletView>().hurt = 2 ;
                    o27.GetComponent<BulletView>().hurt = 2 ;
                    o28.GetComponent<BulletView>().hurt = 1 ;
                    o29.GetComponent<BulletView>().hurt = 1 ;
                    o24.GetComponent<BulletView>().go = true;
                    o25.GetComponent<BulletView>().go = true;
                    o26.GetComponent<BulletView>().go = true;
                    o27.GetComponent<BulletView>().go = true;
                    o28.GetComponent<BulletView>().go = true;
                    o29.GetComponent<BulletView>().go = true;
                    break;
            }
        }

        /// <summary>
        /// Pattern for plane 5, with few heavy bullets and no spread. lv 0 fires one bullet of
        /// damage 2, lv 1 one of damage 3 at width 21, lv 2 a pair of damage 3, and lv 3 and lv 4
        /// four bullets at width 21.
        /// </summary>
        private void bulletType6()
        {
            int lv = iGamePorxy.lv;
            switch (lv)
            {
                case 0:
                    GameObject o10 = CreatUI.getInstance().creatObj("bullet/bullet_my1", view.transform.parent);
                    // lv 0 and lv 1 fire straight from the centre with no x offset, so nearFar has
                    // no effect on them.
                    o10.transform.localPosition = new Vector3(view.transform.localPosition.x, view.transform.localPosition.y + view.GetComponent<UISprite>().height / 2, view.transform.position.z);
                    o10.GetComponent<UISprite>().width = 10;
                    o10.GetComponent<BulletView>().hurt = 2 ;
                    o10.GetComponent<BulletView>().go = true;
                    break;
                case 1:
                    GameObject o11 = CreatUI.getInstance().creatObj("bullet/bullet_my1", view.transform.parent);
                    o11.GetComponent<UISprite>().width = 21;
                    o11.transform.localPosition = new Vector3(view.transform.localPosition.x, view.transform.localPosition.y + view.GetComponent<UISprite>().height / 2, view.transform.position.z);
                    o11.GetComponent<BulletView>().hurt = 3 ;
                    o11.GetComponent<BulletView>().go = true;
                    break;
                case 2:
                    GameObject o14 = CreatUI.getInstance().creatObj("bullet/bullet_my1", view.transform.parent);
                    o14.GetComponent<UISprite>().width = 21;
                    o14.transform.localPosition = new Vector3(view.transform.localPosition.x - (8 + nearFar*3), view.transform.localPosition.y + view.GetComponent<UISprite>().height / 2, view.transform.position.z);
                    GameObject o15 = CreatUI.getInstance().creatObj("bullet/bullet_my1", view.transform.parent);
                    o15.GetComponent<UISprite>().width = 21;
                    o15.transform.localPosition = new Vector3(view.transform.localPosition.x + (8 + nearFar*3), view.transform.localPosition.y + view.GetComponent<UISprite>().height / 2, view.transform.position.z);

                    o14.GetComponent<BulletView>().hurt = 3 ;
                    o15.GetComponent<BulletView>().hurt = 3 ;
                    o14.GetComponent<BulletView>().go = true;
                    o15.GetComponent<BulletView>().go = true;
                    break;
                case 3:
                case 4:
                    GameObject o18 = CreatUI.getInstance().creatObj("bullet/bullet_my1", view.transform.parent);
                    o18.GetComponent<UISprite>().width = 21;
                    // The inner pair sits at 8 + nearFar*5 and the outer pair at 30 + nearFar*5, 5
                    // and 10 units below the nose. Damage is 2 on the left inner and right outer
                    // bullets, and 3 on the other two.
                    o18.transform.localPosition = new Vector3(view.transform.localPosition.x - (8 + nearFar*5), view.transform.localPosition.y + view.GetComponent<UISprite>().height / 2 - 5, view.transform.position.z);
                    GameObject o19 = CreatUI.getInstance().creatObj("bullet/bullet_my1", view.transform.parent);
                    o19.GetComponent<UISprite>().width = 21;
                    o19.transform.localPosition = new Vector3(view.transform.localPosition.x + (8 + nearFar*5), view.transform.localPosition.y + view.GetComponent<UISprite>().height / 2 - 5, view.transform.position.z);
                    GameObject o20 = CreatUI.getInstance().creatObj("bullet/bullet_my1", view.transform.parent);
                    o20.GetComponent<UISprite>().width = 21;
                    o20.transform.localPosition = new Vector3(view.transform.localPosition.x - (30 + nearFar*5), view.transform.localPosition.y + view.GetComponent<UISprite>().height / 2 - 10, view.transform.position.z);
                    GameObject o21 = CreatUI.getInstance().creatObj("bullet/bullet_my1", view.transform.parent);
                    o21.GetComponent<UISprite>().width = 21;
                    o21.transform.localPosition = new Vector3(view.transform.localPosition.x + (30 + nearFar*5), view.transform.localPosition.y + view.GetComponent<UISprite>().height / 2 - 10, view.transform.position.z);

                    o18.GetComponent<BulletView>().hurt = 2 ;
                    o19.GetComponent<BulletView>().hurt = 3 ;
                    o20.GetComponent<BulletView>().hurt = 3 ;
                    o21.GetComponent<BulletView>().hurt = 2 ;
                    o18.GetComponent<BulletView>().go = true;
                    o19.GetComponent<BulletView>().go = true;
                    o20.GetComponent<BulletView>().go = true;
                    o21.GetComponent<BulletView>().go = true;
                    break;
            }
        }

        /// <summary>
        /// Only objects whose ObjectView.type is 4 hurt the plane. Even then, no damage is done
        /// while type is 3 or 4, or while a bomb is active. The colliding object must carry an
        /// ObjectView for the check to be made.
        /// </summary>
        protected void OnCollisionEnter2D(Collision2D coll)
        {
            if (iGamePorxy.type == 3 || iGamePorxy.type == 4)
            {
                return;
            }
            if (coll.gameObject.GetComponent<ObjectView>().type == 4 && !iGamePorxy.isBomb)
            {
                // hp is reduced before the check, so with hp 1 a single hit is fatal. With hp 3, a
                // hit leaves 2 and starts the damage state.
                iGamePorxy.hp--;
                dispatcher.Dispatch(GlobalEvent.CHANGE_HP);
                if (iGamePorxy.hp > 0)
                {
                    // Type 4 makes further hits return at the top until wudiOver runs through
                    // invoke with 1f. Half alpha marks the state on screen.
                    dispatcher.Dispatch(GlobalEvent.ZHENGDONG, 10);
                    view.GetComponent<UISprite>().alpha = 0.5f;
                    iGamePorxy.type = 4;
                    invoke(wudiOver, 1f);
                }
                else
                {
                    //我方战机坠毁
                    dispatcher.Dispatch(GlobalEvent.ZHENGDONG, 10);
                    // isDeath makes gameUpdate return at once, type stays at 5, and lv goes back
                    // to 0.
                    view.isDeath = true;
                    iGamePorxy.type = 5;
                    iGamePorxy.lv = 0;
                    // The blast is created under myPanel rather than under the plane, so it is not
                    // a child of the GameObject destroyed below. It takes the plane's last local
                    // position.
                    GameObject o = CreatUI.getInstance().creatObj("blast/blast1", iGamePorxy.myPanel.transform);
                    o.transform.localPosition = view.gameObject.transform.localPosition;
                    o.GetComponent<BlastView>().go = true;
                    // Dispatches the same XULI_FIRE_OVER that xuliHandler sends at the end of
                    // charged fire.
                    dispatcher.Dispatch(GlobalEvent.XULI_FIRE_OVER);
                    if (view.deathEffMusic != "")
                    {
                        playEffMusic("sounds/"+view.deathEffMusic, true, true);
                    }
                    // The direction and charge flags are cleared before the plane is destroyed, so
                    // the shared proxy keeps no input recorded from this plane.
                    iGamePorxy.isUp = false;
                    iGamePorxy.isDown = false;
                    iGamePorxy.isLeft = false;
                    iGamePorxy.isRight = false;
                    isXuli = false;
                    // Sets the static GamePorxy.isCJDeath, the death counterpart of the isCJBomb
                    // flag set on a bomb.
                    GamePorxy.isCJDeath = true;
                    // Destroy comes last, after all shared state and events for the death have
                    // been handled.
                    UnityEngine.Object.Destroy(view.gameObject);
                }
            }
            
        }

        protected void OnCollisionStay2D(Collision2D coll)
        {
        }

        protected void OnCollisionExit2D(Collision2D coll)
        {
        }
    }
}
