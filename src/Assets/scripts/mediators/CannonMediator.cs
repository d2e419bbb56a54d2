/*
 * Fires an enemy cannon's bullet patterns on a countdown. Each gameUpdate call decrements
 * fireTime; when it reaches zero it reloads the period for the view's childType from fireTimeArr
 * and calls fire(). fire() picks one or more patterns from childType and the running volley count,
 * fireIndex, and may replace the period just loaded to make bursts or pauses. The fireN methods
 * spawn bullets through CreatUI under iGamePorxy.myPanel. Each sets a bullet's position relative
 * to the view, its z heading, BulletView speed and go. Aimed patterns, and the turning of
 * childType 3 and 19 cannons, get their heading from LookTargetAngle toward iGamePorxy.my.
 */
using Assets.scripts.views;
using System;
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;

namespace Assets.scripts.mediators {
    /// <summary>
    /// Handles one cannon whose view childType selects both the reload period and the pattern. init
    /// and gameUpdate index fireTimeArr directly, so childType must be one of its keys, 0 through
    /// 34; any other value throws KeyNotFoundException.
    /// </summary>
    public class CannonMediator : GameBaseMediator {

        /// <summary>
        /// Holds every per-cannon setting read here: childType, bulletId for prefab names, id (read
        /// only for childType 1), isFire to gate volleys, isTurn to gate turning, and the transform
        /// used as the spawn origin.
        /// </summary>
        [Inject]
        public CannonView view { get; set; }

        /// <summary>
        /// Counts down in gameUpdate calls until the next volley. gameUpdate decrements before
        /// testing, so a value of N fires on the Nth call after it is set. A value of 0 or below
        /// keeps moving further below zero and does not trigger.
        /// </summary>
        private int fireTime;//消耗时间

        /// <summary>
        /// Reload period per childType, counted in gameUpdate calls. For example, childType 5 gives
        /// 10, so that cannon fires every tenth call unless fire() overrides it. Keys 0 and 1 hold
        /// -1: once the countdown is reset to -1 it goes negative and the cannon stops. fire() also
        /// reads these values to derive longer or shorter waits.
        /// </summary>
        private Dictionary<int, int> fireTimeArr = new Dictionary<int, int>(){
            { 0,-1 },
            { 1,-1 },
            { 2,60 },
            { 3,60 },
            { 4,30 },
            { 5,10 },
            { 6,60 },
            { 7,60 },
            { 8,40 },

            { 9,30 },
            { 10,30 },
            { 11,40 },
            { 12,40 },
            { 13,80 },
            { 14,80 },
            { 15,80 },
            { 16,80 },
            { 17,80 },

            { 18,80 },
            { 19,60 },
            { 20,60 },
            { 21,60 },
            { 22,80 },
            { 23,80 },
            { 24,80 },
            { 25,80 },
            { 26,80 },

            { 27,80 },
            { 28,80 },
            { 29,80 },
            { 30,80 },
            { 31,80 },
            { 32,80 },
            { 33,80 },
            { 34,80 },
        };


        /// <summary>
        /// Number of volleys fire() has accepted. It rises only after the isFire check, so the
        /// first volley sees 1. Cases take it modulo 2, 3, 4, 5, 8 or 10 to rotate between
        /// patterns, and fire6 turns it into a heading.
        /// </summary>
        private int fireIndex = 0;//发射次数计数

        /// <summary>
        /// Fastest of the three bullet speeds, used by fire6, fire9 and fire22_2.
        /// </summary>
        float kSpeed = 0.02f;
        /// <summary>
        /// Middle speed, used by the aimed single and twin shots and most fixed spreads.
        /// </summary>
        float zSpeed = 0.015f;
        /// <summary>
        /// Slowest speed, used by the full rings (fire9_1, fire9_2, fire22_1), the fire14_1 fan and
        /// the aimed fire13 shot.
        /// </summary>
        float mSpeed = 0.013f;

        /// <summary>
        /// Seeds the countdown. For childType 1, Random.Range with int bounds draws 0 to 9. Draws 0
        /// to 4 become 0, which gameUpdate decrements straight to -1, so that cannon never fires.
        /// Draws 5 to 9 keep their value, or become 105 when view.id is 1, and fire one aimed shot.
        /// The table's -1 then stops the cannon, so childType 1 fires at most once. Every other
        /// childType starts at its table period.
        /// </summary>
        protected override void init() {
            if (view.childType == 1) {
                fireTime = Random.Range(0, 10);
                if (fireTime < 5) {
                    fireTime = 0;
                } else {
                    if (view.id == 1) {
                        fireTime = 105; //帮助者敌机、子弹时间间隔长。
                    }
                }
            } else {
                fireTime = fireTimeArr[view.childType];
            }
        }

        /// <summary>
        /// Runs one volley. gameUpdate has already reloaded fireTime from the table, so a case that
        /// assigns fireTime replaces that wait. When isFire is false the method returns before
        /// counting, so fireIndex and the pattern rotation pause while the countdown keeps cycling.
        /// Follow-up patterns are scheduled through the base class's invoke with the given delay
        /// and call the pattern method directly, so they do not pass the isFire check.
        /// </summary>
        private void fire() {
            if (!view.isFire) return;
            fireIndex++;
            // Each case maps one childType to its sequence of patterns; a value with no case
            // reaches default and spawns nothing.
            switch (view.childType) {
                case 1:
                    // Single aimed shot; for childType 1 this runs at most once (see init).
                    fire1();
                    break;
                case 2:
                    fire2();
                    break;
                case 3:
                    // Same aimed single shot as case 1; gameUpdate also turns childType 3 cannons
                    // toward the player on every call.
                    fire1();
                    break;
                case 4:
                    // Volleys 1, 6, 11 and so on (fireIndex % 5 == 1, which includes the first
                    // volley) fire the three-way spread and then wait 30 × 2 = 60 calls. The four
                    // volleys between fire single aimed shots 30 calls apart.
                    if (fireIndex % 5 == 1) {
                        fire3();
                        fireTime = fireTimeArr[view.childType] * 2; //换弹;
                    } else {
                        fire1();
                    }
                    break;
                case 5:
                    // Every fourth volley still fires, but it sets a pause of 10 × 5 = 50 calls.
                    // The result is three shots 10 calls apart, then a fourth followed by the
                    // longer gap.
                    if (fireIndex % 4 == 0) {
                        fireTime = fireTimeArr[view.childType] * 5;
                    }
                    fire1();
                    break;
                case 6:
                    // Nine volleys come 60 / 6 = 10 calls apart, and every tenth volley waits the
                    // full 60. fire6 turns each index into a heading: volley 1 points at 30
                    // degrees, volley 10 at 300.
                    if (fireIndex % 10 == 0) {
                        fireTime = fireTimeArr[view.childType];
                    } else {
                        fireTime = fireTimeArr[view.childType] / 6;
                    }
                    fire6(fireIndex);
                    break;
                case 7:
                    fire3();
                    break;
                case 8:
                    // Double parallel shot, then a wait of 40 × 2 = 80 calls instead of the
                    // table's 40.
                    fire8();

                    fireTime = fireTimeArr[view.childType] * 2;
                    break;
                case 9:
                    // Volleys 1, 6, 11 and so on fire the 15-bullet ring; the rest fire fire9's
                    // four-way fan.
                    if (fireIndex % 5 == 1) {
                        fire9_1();
                    } else {
                        fire9();
                    }
                    break;
                case 10:
                    if (fireIndex % 5 == 1) {
                        // Same rotation as case 9, but the volleys between rings fire one aimed
                        // shot from the fixed second prefab.
                        fire9_1();
                    } else {
                        fire10();
                    }
                    break;
                case 11:
                    // The 15-bullet ring every 40 calls, spawned 0.1 below the cannon instead of
                    // 0.4.
                    fire9_2();
                    break;
                case 12:
                    // Two double shots, the second through invoke after 0.2.
                    fire8();
                    invoke(fire8, 0.2f);
                    // -1 replaces the 40 that gameUpdate just loaded; the countdown then runs
                    // below zero, so this cannon fires this one pair only.
                    fireTime = -1;
                    break;
                case 13:
                    // Aimed slow shots in bursts: volleys 1 to 7 come 3 calls apart, and volley 8
                    // waits 80 calls before the next burst starts.
                    fire13();
                    if (fireIndex % 8 == 0) {
                        fireTime = fireTimeArr[view.childType];
                    } else {
                        fireTime = 3;
                    }

                    break;
                case 14:
                    // Every fourth volley fires the eight-bullet fan and leaves the case early
                    // through the inner break. Other volleys fire fire14 three times, at 0, 0.3
                    // and 0.6.
                    if (fireIndex % 4 == 0) {
                        fire14_1();
                        break;
                    }
                    fire14();
                    invoke(fire14, 0.3f);
                    invoke(fire14, 0.6f);
                    break;
                case 15:
                    // Four fans, then a 15-bullet ring on volleys 5, 10, 15 and so on.
                    if (fireIndex % 5 == 0) {
                        fire9_1();
                        break;
                    }
                    fire14_1();
                    break;
                case 16:
                    // A 15-bullet ring on every fifth volley; other volleys fire four fire14
                    // triples 0.2 apart.
                    if (fireIndex % 5 == 0) {
                        fire9_1();
                    } else {
                        fire14();
                        invoke(fire14, 0.2f);
                        invoke(fire14, 0.4f);
                        invoke(fire14, 0.6f);
                    }
                    break;
                case 17:
                    // Two 15-bullet rings 0.2 apart on every volley.
                    fire9_1();
                    invoke(fire9_1, 0.2f);
                    break;
                case 18:
                    // Even volleys fire four double shots and odd volleys fire four triples, each
                    // set 0.2 apart. fireIndex starts at 1, so the triples come first.
                    if (fireIndex % 2 == 0) {
                        fire8();
                        invoke(fire8, 0.2f);
                        invoke(fire8, 0.4f);
                        invoke(fire8, 0.6f);
                    } else {
                        fire14();
                        invoke(fire14, 0.2f);
                        invoke(fire14, 0.4f);
                        invoke(fire14, 0.6f);
                    }
                    break;
                case 19:
                    // Twin aimed shots; like childType 3, this cannon also turns toward the player
                    // in gameUpdate.
                    fire19();
                    break;
                case 20:
                    // Four-way spread every 60 calls.
                    fire20();
                    break;
                case 21:
                    // Two four-way clusters, 0.2 either side of the cannon, every 60 calls.
                    fire21();
                    break;
                case 22:
                    // Three-volley cycle on fireIndex % 3. Volley 1 fires four fire14 triples,
                    // volley 2 the 20-bullet ring, and volley 3 four fire22 double clusters; then
                    // it repeats.
                    if (fireIndex % 3 == 0) {
                        fire22();
                        invoke(fire22, 0.2f);
                        invoke(fire22, 0.4f);
                        invoke(fire22, 0.6f);
                    } else if (fireIndex % 3 == 1) {
                        fire14();
                        invoke(fire14, 0.2f);
                        invoke(fire14, 0.4f);
                        invoke(fire14, 0.6f);
                    } else {
                        fire22_1();
                    }
                    break;
                case 23:
                    // Odd volleys fire two 20-bullet rings 0.2 apart; even volleys fire four
                    // fire14 triples.
                    if (fireIndex % 2 == 0) {
                        fire14();
                        invoke(fire14, 0.2f);
                        invoke(fire14, 0.4f);
                        invoke(fire14, 0.6f);
                    } else {
                        fire22_1();
                        invoke(fire22_1, 0.2f);
                    }
                    break;
                case 24:
                    // Three 20-bullet rings 0.2 apart on every volley.
                    fire22_1();
                    invoke(fire22_1, 0.2f);
                    invoke(fire22_1, 0.4f);
                    break;
                case 25:
                    // Alternates fire8 and fire14 in 0.2 steps up to 0.8, five patterns per
                    // volley. Even volleys start with fire8 and odd volleys with fire14.
                    if (fireIndex % 2 == 0) {
                        fire8();
                        invoke(fire14, 0.2f);
                        invoke(fire8, 0.4f);
                        invoke(fire14, 0.6f);
                        invoke(fire8, 0.8f);
                    } else {
                        fire14();
                        invoke(fire8, 0.2f);
                        invoke(fire14, 0.4f);
                        invoke(fire8, 0.6f);
                        invoke(fire14, 0.8f);
                    }
                    break;
                case 26:
                    // Even volleys fire five fire14 triples 0.2 apart; odd volleys fire two
                    // 20-bullet rings.
                    if (fireIndex % 2 == 0) {
                        fire14();
                        invoke(fire14, 0.2f);
                        invoke(fire14, 0.4f);
                        invoke(fire14, 0.6f);
                        invoke(fire14, 0.8f);
                    } else {
                        fire22_1();
                        invoke(fire22_1, 0.2f);
                    }
                    break;
                case 27:
                    // Volley 1 fires four double shots and volley 3 fires four triples, each
                    // followed by a 20-bullet ring at 0.8. Volley 2 fires four rings 0.2 apart.
                    if (fireIndex % 3 == 0) {
                        fire14();
                        invoke(fire14, 0.2f);
                        invoke(fire14, 0.4f);
                        invoke(fire14, 0.6f);
                        invoke(fire22_1, 0.8f);
                    } else if (fireIndex % 3 == 1) {
                        fire8();
                        invoke(fire8, 0.2f);
                        invoke(fire8, 0.4f);
                        invoke(fire8, 0.6f);
                        invoke(fire22_1, 0.8f);
                    } else {
                        fire22_1();
                        invoke(fire22_1, 0.2f);
                        invoke(fire22_1, 0.4f);
                        invoke(fire22_1, 0.6f);
                    }
                    break;
                case 28:
                    // Volley 1 fires five double shots 0.1 apart, then a 20-bullet ring at 0.5.
                    // Volley 2 fires four triples and a ring at 0.8. Volley 3 alternates 15- and
                    // 20-bullet rings every 0.2.
                    if (fireIndex % 3 == 0) {
                        fire9_1();
                        invoke(fire22_1, 0.2f);
                        invoke(fire9_1, 0.4f);
                        invoke(fire22_1, 0.6f);
                    } else if (fireIndex % 3 == 1) {
                        fire8();
                        invoke(fire8, 0.1f);
                        invoke(fire8, 0.2f);
                        invoke(fire8, 0.3f);
                        invoke(fire8, 0.4f);
                        invoke(fire22_1, 0.5f);
                    } else {
                        fire14();
                        invoke(fire14, 0.2f);
                        invoke(fire14, 0.4f);
                        invoke(fire14, 0.6f);
                        invoke(fire22_1, 0.8f);
                    }
                    break;
                case 29://帮助者数量多
                    // Uses shorter 0.1 steps. Volley 1 fires five triples and a 20-bullet ring at
                    // 0.5, volley 2 five fire22 clusters and a ring at 0.5, and volley 3 one each
                    // of fire8, fire14, fire9_1 and fire22_1.
                    if (fireIndex % 3 == 0) {
                        fire8();
                        invoke(fire14, 0.1f);
                        invoke(fire9_1, 0.2f);
                        invoke(fire22_1, 0.3f);
                    } else if (fireIndex % 3 == 1) {
                        fire14();
                        invoke(fire14, 0.1f);
                        invoke(fire14, 0.2f);
                        invoke(fire14, 0.3f);
                        invoke(fire14, 0.4f);
                        invoke(fire22_1, 0.5f);
                    } else {
                        fire22();
                        invoke(fire22, 0.1f);
                        invoke(fire22, 0.2f);
                        invoke(fire22, 0.3f);
                        invoke(fire22, 0.4f);
                        invoke(fire22_1, 0.5f);
                    }
                    break;
                case 30:
                    // Volley 1 fires five triples 0.1 apart and volley 2 five fast fire22_2
                    // clusters. Volley 3 steps through fire8, fire14, fire22 and a 15-bullet ring
                    // at 0.2 intervals.
                    if (fireIndex % 3 == 0) {
                        fire8();
                        invoke(fire14, 0.2f);
                        invoke(fire22, 0.4f);
                        invoke(fire9_1, 0.6f);
                    } else if (fireIndex % 3 == 1) {
                        fire14();
                        invoke(fire14, 0.1f);
                        invoke(fire14, 0.2f);
                        invoke(fire14, 0.3f);
                        invoke(fire14, 0.4f);
                    } else {
                        fire22_2();
                        invoke(fire22_2, 0.1f);
                        invoke(fire22_2, 0.2f);
                        invoke(fire22_2, 0.3f);
                        invoke(fire22_2, 0.4f);
                    }
                    break;
                case 31:
                    // Volley 1 interleaves fire8, fire14 and fire22_2 twice over 0.5. Volley 2
                    // alternates fire22_2 and the 20-bullet ring five times over 0.8. Volley 3
                    // alternates the two ring sizes.
                    if (fireIndex % 3 == 0) {
                        fire9_1();
                        invoke(fire22_1, 0.2f);
                        invoke(fire9_1, 0.4f);
                        invoke(fire22_1, 0.6f);
                    } else if (fireIndex % 3 == 1) {
                        fire8();
                        invoke(fire14, 0.1f);
                        invoke(fire22_2, 0.2f);
                        invoke(fire8, 0.3f);
                        invoke(fire14, 0.4f);
                        invoke(fire22_2, 0.5f);
                    } else {
                        fire22_2();
                        invoke(fire22_1, 0.2f);
                        invoke(fire22_2, 0.4f);
                        invoke(fire22_1, 0.6f);
                        invoke(fire22_2, 0.8f);
                    }
                    break;
                case 32:
                    // Same cycle shape as case 31. Volley 1 uses 20-bullet rings in place of
                    // fire22_2, and volley 2 steps at 0.1 up to 0.4.
                    if (fireIndex % 3 == 0) {
                        fire9_1();
                        invoke(fire22_1, 0.2f);
                        invoke(fire9_1, 0.4f);
                        invoke(fire22_1, 0.6f);
                    } else if (fireIndex % 3 == 1) {
                        fire8();
                        invoke(fire14, 0.1f);
                        invoke(fire22_1, 0.2f);
                        invoke(fire8, 0.3f);
                        invoke(fire14, 0.4f);
                        invoke(fire22_1, 0.5f);
                    } else {
                        fire22_2();
                        invoke(fire22_1, 0.1f);
                        invoke(fire22_2, 0.2f);
                        invoke(fire22_1, 0.3f);
                        invoke(fire22_2, 0.4f);
                    }
                    break;
                case 33:
                    // Every volley opens with a 15-ring at 0, a 20-ring at 0.1 and another 15-ring
                    // at 0.2. It then fires four of one pattern from 0.3 to 0.6: fire8 on volley
                    // 1, fire14 on volley 2, fire22_2 on volley 3.
                    if (fireIndex % 3 == 0) {
                        fire9_1();
                        invoke(fire22_1, 0.1f);
                        invoke(fire9_1, 0.2f);
                        invoke(fire22_2, 0.3f);
                        invoke(fire22_2, 0.4f);
                        invoke(fire22_2, 0.5f);
                        invoke(fire22_2, 0.6f);
                    } else if (fireIndex % 3 == 1) {
                        fire9_1();
                        invoke(fire22_1, 0.1f);
                        invoke(fire9_1, 0.2f);
                        invoke(fire8, 0.3f);
                        invoke(fire8, 0.4f);
                        invoke(fire8, 0.5f);
                        invoke(fire8, 0.6f);
                    } else {
                        fire9_1();
                        invoke(fire22_1, 0.1f);
                        invoke(fire9_1, 0.2f);
                        invoke(fire14, 0.3f);
                        invoke(fire14, 0.4f);
                        invoke(fire14, 0.5f);
                        invoke(fire14, 0.6f);
                    }
                    break;
                case 34:
                    // Fires seven patterns 0.1 apart per volley: 15-rings at 0 and 0.4, and
                    // 20-rings at 0.2 and 0.6. The fillers at 0.1, 0.3 and 0.5 are fire14 on
                    // volley 1, fire22_2 on volley 2 and fire8 on volley 3.
                    if (fireIndex % 3 == 0) {
                        fire9_1();
                        invoke(fire8, 0.1f);
                        invoke(fire22_1, 0.2f);
                        invoke(fire8, 0.3f);
                        invoke(fire9_1, 0.4f);
                        invoke(fire8, 0.5f);
                        invoke(fire22_1, 0.6f);
                    } else if (fireIndex % 3 == 1) {
                        fire9_1();
                        invoke(fire14, 0.1f);
                        invoke(fire22_1, 0.2f);
                        invoke(fire14, 0.3f);
                        invoke(fire9_1, 0.4f);
                        invoke(fire14, 0.5f);
                        invoke(fire22_1, 0.6f);
                    } else {
                        fire9_1();
                        invoke(fire22_2, 0.1f);
                        invoke(fire22_1, 0.2f);
                        invoke(fire22_2, 0.3f);
                        invoke(fire9_1, 0.4f);
                        invoke(fire22_2, 0.5f);
                        invoke(fire22_1, 0.6f);
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 一发单向
        /// </summary>
        void fire1(GameObject obj = null) {
            // Both guards return before anything spawns. The first is the same type 5 test
            // gameUpdate applies before turning; the second covers a null iGamePorxy.my, which the
            // aim below reads.
            if (iGamePorxy.type == 5) return;
            if (iGamePorxy.my == null) return; //没有靠主机
            // The prefab path appends bulletId, so bulletId 3 loads "bullet/bullet_enemy3". Each
            // bullet is parented under iGamePorxy.myPanel.
            GameObject item = CreatUI.getInstance().creatObj("bullet/bullet_enemy" + view.bulletId, iGamePorxy.myPanel.transform);
            item.transform.position = new Vector3(view.transform.position.x, view.transform.position.y - 0.1f, view.transform.position.z);
            // The heading is measured from this mediator's own transform toward the player, while
            // the bullet spawns 0.1 below the view's position.
            item.transform.eulerAngles = LookTargetAngle(transform, iGamePorxy.my.transform.position);
            item.GetComponent<BulletView>().speed = zSpeed;
            item.GetComponent<BulletView>().go = true;

        }

        /// <summary>
        /// Two bullets from one point at 165 and -165, fifteen degrees either side of 180. No
        /// target is read, so unlike fire1 there is no guard on iGamePorxy.my or type.
        /// </summary>
        void fire2(GameObject obj = null) {
            GameObject item = CreatUI.getInstance().creatObj("bullet/bullet_enemy" + view.bulletId, iGamePorxy.myPanel.transform);
            item.transform.position = new Vector3(view.transform.position.x, view.transform.position.y - 0.1f, view.transform.position.z);

            GameObject item2 = CreatUI.getInstance().creatObj("bullet/bullet_enemy" + view.bulletId, iGamePorxy.myPanel.transform);
            item2.transform.position = new Vector3(view.transform.position.x, view.transform.position.y - 0.1f, view.transform.position.z);

            item.transform.eulerAngles = new Vector3(0, 0, 165);
            item2.transform.eulerAngles = new Vector3(0, 0, -165);
            item.GetComponent<BulletView>().speed = zSpeed;
            item2.GetComponent<BulletView>().speed = zSpeed;
            item.GetComponent<BulletView>().go = true;
            item2.GetComponent<BulletView>().go = true;
        }

        /// <summary>
        /// 三发三向
        /// </summary>
        void fire3(GameObject obj = null) {
            // Three bullets from one point at 180 and 45 degrees either side of it (135 and -135,
            // which is the same heading as 225).
            GameObject item = CreatUI.getInstance().creatObj("bullet/bullet_enemy" + view.bulletId, iGamePorxy.myPanel.transform);
            item.transform.position = new Vector3(view.transform.position.x, view.transform.position.y - 0.1f, view.transform.position.z);

            GameObject item2 = CreatUI.getInstance().creatObj("bullet/bullet_enemy" + view.bulletId, iGamePorxy.myPanel.transform);
            item2.transform.position = new Vector3(view.transform.position.x, view.transform.position.y - 0.1f, view.transform.position.z);

            GameObject item3 = CreatUI.getInstance().creatObj("bullet/bullet_enemy" + view.bulletId, iGamePorxy.myPanel.transform);
            item3.transform.position = new Vector3(view.transform.position.x, view.transform.position.y - 0.1f, view.transform.position.z);

            item.transform.eulerAngles = new Vector3(0, 0, 135);
            item2.transform.eulerAngles = new Vector3(0, 0, -135);
            item3.transform.eulerAngles = new Vector3(0, 0, 180);
            item.GetComponent<BulletView>().speed = zSpeed;
            item2.GetComponent<BulletView>().speed = zSpeed;
            item3.GetComponent<BulletView>().speed = zSpeed;
            item.GetComponent<BulletView>().go = true;
            item2.GetComponent<BulletView>().go = true;
            item3.GetComponent<BulletView>().go = true;
        }

        /// <summary>
        /// Single fast shot whose heading is index * 30 degrees. For example, index 3 gives 90. The
        /// heading wraps every 12 shots.
        /// </summary>
        void fire6(int index) {
            GameObject item = CreatUI.getInstance().creatObj("bullet/bullet_enemy" + view.bulletId, iGamePorxy.myPanel.transform);
            // Spawns exactly at the view's position, with no downward offset.
            item.transform.position = view.transform.position;
            item.transform.eulerAngles = new Vector3(0, 0, index * 30);
            item.GetComponent<BulletView>().speed = kSpeed;
            item.GetComponent<BulletView>().go = true;
        }

        /// <summary>
        /// Two parallel bullets at heading 180, 0.1 apart horizontally (x - 0.05 and x + 0.05).
        /// </summary>
        void fire8(GameObject obj = null) {
            GameObject item = CreatUI.getInstance().creatObj("bullet/bullet_enemy" + view.bulletId, iGamePorxy.myPanel.transform);
            item.transform.position = new Vector3(view.transform.position.x - 0.05f, view.transform.position.y - 0.1f, view.transform.position.z);

            GameObject item2 = CreatUI.getInstance().creatObj("bullet/bullet_enemy" + view.bulletId, iGamePorxy.myPanel.transform);
            item2.transform.position = new Vector3(view.transform.position.x + 0.05f, view.transform.position.y - 0.1f, view.transform.position.z);
            item.transform.eulerAngles = new Vector3(0, 0, 180);
            item2.transform.eulerAngles = new Vector3(0, 0, 180);

            item.GetComponent<BulletView>().speed = zSpeed;
            item2.GetComponent<BulletView>().speed = zSpeed;
            item.GetComponent<BulletView>().go = true;
            item2.GetComponent<BulletView>().go = true;
        }

        /// <summary>
        /// Four-bullet fan from the fixed "bullet/bullet_enemy2" prefab, regardless of bulletId.
        /// The headings 120, 160, 200 and 240 are 40 apart and symmetric around 180; the bullets
        /// spawn 0.4 below the cannon at kSpeed.
        /// </summary>
        void fire9(GameObject obj = null) {
            GameObject item = CreatUI.getInstance().creatObj("bullet/bullet_enemy2", iGamePorxy.myPanel.transform);
            item.transform.position = new Vector3(view.transform.position.x, view.transform.position.y - 0.4f, view.transform.position.z);

            GameObject item2 = CreatUI.getInstance().creatObj("bullet/bullet_enemy2", iGamePorxy.myPanel.transform);
            item2.transform.position = new Vector3(view.transform.position.x, view.transform.position.y - 0.4f, view.transform.position.z);

            GameObject item3 = CreatUI.getInstance().creatObj("bullet/bullet_enemy2", iGamePorxy.myPanel.transform);
            item3.transform.position = new Vector3(view.transform.position.x, view.transform.position.y - 0.4f, view.transform.position.z);

            GameObject item4 = CreatUI.getInstance().creatObj("bullet/bullet_enemy2", iGamePorxy.myPanel.transform);
            item4.transform.position = new Vector3(view.transform.position.x, view.transform.position.y - 0.4f, view.transform.position.z);

            item.transform.eulerAngles = new Vector3(0, 0, 200);
            item2.transform.eulerAngles = new Vector3(0, 0, 160);
            item3.transform.eulerAngles = new Vector3(0, 0, 240);
            item4.transform.eulerAngles = new Vector3(0, 0, 120);

            item.GetComponent<BulletView>().speed = kSpeed;
            item2.GetComponent<BulletView>().speed = kSpeed;
            item3.GetComponent<BulletView>().speed = kSpeed;
            item4.GetComponent<BulletView>().speed = kSpeed;

            item.GetComponent<BulletView>().go = true;
            item2.GetComponent<BulletView>().go = true;
            item3.GetComponent<BulletView>().go = true;
            item4.GetComponent<BulletView>().go = true;
        }

        //散发。
        void fire9_1(GameObject obj = null) {
            // 15 × 24 = 360, so the headings 0, 24, up to 336 close an evenly spaced full ring
            // without a duplicate at 360.
            for (int i = 0; i < 15; i++) {
                GameObject item = CreatUI.getInstance().creatObj("bullet/bullet_enemy" + view.bulletId, iGamePorxy.myPanel.transform);
                item.transform.position = new Vector3(view.transform.position.x, view.transform.position.y - 0.4f, view.transform.position.z);

                item.transform.eulerAngles = new Vector3(0, 0, i * 24);

                item.GetComponent<BulletView>().speed = mSpeed;

                item.GetComponent<BulletView>().go = true;
            }
        }

        //散发。
        void fire9_2(GameObject obj = null) {
            // Same ring as fire9_1, but spawned 0.1 below the cannon rather than 0.4.
            for (int i = 0; i < 15; i++) {
                GameObject item = CreatUI.getInstance().creatObj("bullet/bullet_enemy" + view.bulletId, iGamePorxy.myPanel.transform);
                item.transform.position = new Vector3(view.transform.position.x, view.transform.position.y - 0.1f, view.transform.position.z);

                item.transform.eulerAngles = new Vector3(0, 0, i * 24);

                item.GetComponent<BulletView>().speed = mSpeed;

                item.GetComponent<BulletView>().go = true;
            }
        }

        /// <summary>
        /// Aimed single shot like fire1, with the same two guards, but from the fixed second prefab
        /// and 0.4 lower.
        /// </summary>
        void fire10(GameObject obj = null) {
            if (iGamePorxy.type == 5) return;
            if (iGamePorxy.my == null) return; //没有靠主机
            GameObject item = CreatUI.getInstance().creatObj("bullet/bullet_enemy2", iGamePorxy.myPanel.transform);
            item.transform.position = new Vector3(view.transform.position.x, view.transform.position.y - 0.4f, view.transform.position.z);
            item.transform.eulerAngles = LookTargetAngle(transform, iGamePorxy.my.transform.position);
            item.GetComponent<BulletView>().speed = zSpeed;
            item.GetComponent<BulletView>().go = true;
        }

        /// <summary>
        /// Three-way spread like fire3, but from the fixed second prefab and 0.4 below the cannon.
        /// </summary>
        void fire11(GameObject obj = null) {
            GameObject item = CreatUI.getInstance().creatObj("bullet/bullet_enemy2", iGamePorxy.myPanel.transform);
            item.transform.position = new Vector3(view.transform.position.x, view.transform.position.y - 0.4f, view.transform.position.z);

            GameObject item2 = CreatUI.getInstance().creatObj("bullet/bullet_enemy2", iGamePorxy.myPanel.transform);
            item2.transform.position = new Vector3(view.transform.position.x, view.transform.position.y - 0.4f, view.transform.position.z);

            GameObject item3 = CreatUI.getInstance().creatObj("bullet/bullet_enemy2", iGamePorxy.myPanel.transform);
            item3.transform.position = new Vector3(view.transform.position.x, view.transform.position.y - 0.4f, view.transform.position.z);

            item.transform.eulerAngles = new Vector3(0, 0, 135);
            item2.transform.eulerAngles = new Vector3(0, 0, -135);
            item3.transform.eulerAngles = new Vector3(0, 0, 180);
            item.GetComponent<BulletView>().speed = zSpeed;
            item2.GetComponent<BulletView>().speed = zSpeed;
            item3.GetComponent<BulletView>().speed = zSpeed;
            item.GetComponent<BulletView>().go = true;
            item2.GetComponent<BulletView>().go = true;
            item3.GetComponent<BulletView>().go = true;
        }

        void fire13(GameObject obj = null) {
            // Aimed single shot like fire1 but at the slower mSpeed; case 13 fires it in bursts.
            if (iGamePorxy.type == 5) return;
            if (iGamePorxy.my == null) return; //没有靠主机
            GameObject item = CreatUI.getInstance().creatObj("bullet/bullet_enemy" + view.bulletId, iGamePorxy.myPanel.transform);
            item.transform.position = new Vector3(view.transform.position.x, view.transform.position.y - 0.1f, view.transform.position.z);
            item.transform.eulerAngles = LookTargetAngle(transform, iGamePorxy.my.transform.position);
            item.GetComponent<BulletView>().speed = mSpeed;
            item.GetComponent<BulletView>().go = true;

        }

        /// <summary>
        /// Three-way spread from the fixed second prefab at 180 and 25 degrees either side (155 and
        /// -155), narrower than fire3's 45.
        /// </summary>
        void fire14(GameObject obj = null) {
            GameObject item = CreatUI.getInstance().creatObj("bullet/bullet_enemy2", iGamePorxy.myPanel.transform);
            item.transform.position = new Vector3(view.transform.position.x, view.transform.position.y - 0.1f, view.transform.position.z);

            GameObject item2 = CreatUI.getInstance().creatObj("bullet/bullet_enemy2", iGamePorxy.myPanel.transform);
            item2.transform.position = new Vector3(view.transform.position.x, view.transform.position.y - 0.1f, view.transform.position.z);

            GameObject item3 = CreatUI.getInstance().creatObj("bullet/bullet_enemy2", iGamePorxy.myPanel.transform);
            item3.transform.position = new Vector3(view.transform.position.x, view.transform.position.y - 0.1f, view.transform.position.z);

            item.transform.eulerAngles = new Vector3(0, 0, 155);
            item2.transform.eulerAngles = new Vector3(0, 0, -155);
            item3.transform.eulerAngles = new Vector3(0, 0, 180);
            item.GetComponent<BulletView>().speed = zSpeed;
            item2.GetComponent<BulletView>().speed = zSpeed;
            item3.GetComponent<BulletView>().speed = zSpeed;
            item.GetComponent<BulletView>().go = true;
            item2.GetComponent<BulletView>().go = true;
            item3.GetComponent<BulletView>().go = true;
        }

        //八发散发
        void fire14_1(GameObject obj = null) {
            // Headings run 108, 126, up to 234 in 18-degree steps for i = 0 to 7. The fan spans
            // 126 degrees and its middle lies at 171.
            for (int i = 0; i < 8; i++) {
                GameObject item = CreatUI.getInstance().creatObj("bullet/bullet_enemy" + view.bulletId, iGamePorxy.myPanel.transform);
                item.transform.position = new Vector3(view.transform.position.x, view.transform.position.y - 0.1f, view.transform.position.z);

                item.transform.eulerAngles = new Vector3(0, 0, 108 + i * 18);

                item.GetComponent<BulletView>().speed = mSpeed;

                item.GetComponent<BulletView>().go = true;
            }
        }

        void fire19(GameObject obj = null) {
            // Same two guards as fire1, needed because both bullets below are aimed at
            // iGamePorxy.my.
            if (iGamePorxy.type == 5) return;
            if (iGamePorxy.my == null) return; //没有靠主机
            GameObject item = CreatUI.getInstance().creatObj("bullet/bullet_enemy" + view.bulletId, iGamePorxy.myPanel.transform);
            // Two bullets 0.2 apart horizontally. Both get the same heading computed from this
            // mediator's transform, so they travel parallel rather than converging.
            item.transform.position = new Vector3(view.transform.position.x - 0.1f, view.transform.position.y - 0.1f, view.transform.position.z);
            item.transform.eulerAngles = LookTargetAngle(transform, iGamePorxy.my.transform.position);
            item.GetComponent<BulletView>().speed = zSpeed;
            item.GetComponent<BulletView>().go = true;

            GameObject item2 = CreatUI.getInstance().creatObj("bullet/bullet_enemy" + view.bulletId, iGamePorxy.myPanel.transform);
            item2.transform.position = new Vector3(view.transform.position.x + 0.1f, view.transform.position.y - 0.1f, view.transform.position.z);

            item2.transform.eulerAngles = LookTargetAngle(transform, iGamePorxy.my.transform.position);
            item2.GetComponent<BulletView>().speed = zSpeed;
            item2.GetComponent<BulletView>().go = true;
        }

        /// <summary>
        /// Four bullets from one point at 180 ± 10 and 180 ± 30.
        /// </summary>
        void fire20(GameObject obj = null) {
            GameObject item = CreatUI.getInstance().creatObj("bullet/bullet_enemy" + view.bulletId, iGamePorxy.myPanel.transform);
            item.transform.position = new Vector3(view.transform.position.x, view.transform.position.y - 0.1f, view.transform.position.z);

            GameObject item2 = CreatUI.getInstance().creatObj("bullet/bullet_enemy" + view.bulletId, iGamePorxy.myPanel.transform);
            item2.transform.position = new Vector3(view.transform.position.x, view.transform.position.y - 0.1f, view.transform.position.z);

            GameObject item3 = CreatUI.getInstance().creatObj("bullet/bullet_enemy" + view.bulletId, iGamePorxy.myPanel.transform);
            item3.transform.position = new Vector3(view.transform.position.x, view.transform.position.y - 0.1f, view.transform.position.z);

            GameObject item4 = CreatUI.getInstance().creatObj("bullet/bullet_enemy" + view.bulletId, iGamePorxy.myPanel.transform);
            item4.transform.position = new Vector3(view.transform.position.x, view.transform.position.y - 0.1f, view.transform.position.z);

            item.transform.eulerAngles = new Vector3(0, 0, 180 + 10);
            item2.transform.eulerAngles = new Vector3(0, 0, 180 - 10);
            item3.transform.eulerAngles = new Vector3(0, 0, 180 + 30);
            item4.transform.eulerAngles = new Vector3(0, 0, 180 - 30);
            item.GetComponent<BulletView>().speed = zSpeed;
            item2.GetComponent<BulletView>().speed = zSpeed;
            item3.GetComponent<BulletView>().speed = zSpeed;
            item4.GetComponent<BulletView>().speed = zSpeed;
            item.GetComponent<BulletView>().go = true;
            item2.GetComponent<BulletView>().go = true;
            item3.GetComponent<BulletView>().go = true;
            item4.GetComponent<BulletView>().go = true;
        }

        /// <summary>
        /// Builds the fire20 spread twice, 0.2 to the left and 0.2 to the right of the cannon, for
        /// eight bullets. The left cluster uses item, item2, item3 and item5; the right uses item4,
        /// item6, item7 and item8.
        /// </summary>
        void fire21(GameObject obj = null) {
            GameObject item = CreatUI.getInstance().creatObj("bullet/bullet_enemy" + view.bulletId, iGamePorxy.myPanel.transform);
            item.transform.position = new Vector3(view.transform.position.x - 0.2f, view.transform.position.y - 0.1f, view.transform.position.z);

            GameObject item2 = CreatUI.getInstance().creatObj("bullet/bullet_enemy" + view.bulletId, iGamePorxy.myPanel.transform);
            item2.transform.position = new Vector3(view.transform.position.x - 0.2f, view.transform.position.y - 0.1f, view.transform.position.z);

            GameObject item3 = CreatUI.getInstance().creatObj("bullet/bullet_enemy" + view.bulletId, iGamePorxy.myPanel.transform);
            item3.transform.position = new Vector3(view.transform.position.x - 0.2f, view.transform.position.y - 0.1f, view.transform.position.z);

            GameObject item5 = CreatUI.getInstance().creatObj("bullet/bullet_enemy" + view.bulletId, iGamePorxy.myPanel.transform);
            item5.transform.position = new Vector3(view.transform.position.x - 0.2f, view.transform.position.y - 0.1f, view.transform.position.z);

            item.transform.eulerAngles = new Vector3(0, 0, 180 + 10);
            item2.transform.eulerAngles = new Vector3(0, 0, 180 - 10);
            item3.transform.eulerAngles = new Vector3(0, 0, 180 + 30);
            item5.transform.eulerAngles = new Vector3(0, 0, 180 - 30);
            item.GetComponent<BulletView>().speed = zSpeed;
            item2.GetComponent<BulletView>().speed = zSpeed;
            item3.GetComponent<BulletView>().speed = zSpeed;
            item5.GetComponent<BulletView>().speed = zSpeed;
            item.GetComponent<BulletView>().go = true;
            item2.GetComponent<BulletView>().go = true;
            item3.GetComponent<BulletView>().go = true;
            item5.GetComponent<BulletView>().go = true;

            GameObject item4 = CreatUI.getInstance().creatObj("bullet/bullet_enemy" + view.bulletId, iGamePorxy.myPanel.transform);
            item4.transform.position = new Vector3(view.transform.position.x + 0.2f, view.transform.position.y - 0.1f, view.transform.position.z);

            GameObject item6 = CreatUI.getInstance().creatObj("bullet/bullet_enemy" + view.bulletId, iGamePorxy.myPanel.transform);
            item6.transform.position = new Vector3(view.transform.position.x + 0.2f, view.transform.position.y - 0.1f, view.transform.position.z);

            GameObject item7 = CreatUI.getInstance().creatObj("bullet/bullet_enemy" + view.bulletId, iGamePorxy.myPanel.transform);
            item7.transform.position = new Vector3(view.transform.position.x + 0.2f, view.transform.position.y - 0.1f, view.transform.position.z);

            GameObject item8 = CreatUI.getInstance().creatObj("bullet/bullet_enemy" + view.bulletId, iGamePorxy.myPanel.transform);
            item8.transform.position = new Vector3(view.transform.position.x + 0.2f, view.transform.position.y - 0.1f, view.transform.position.z);

            item4.transform.eulerAngles = new Vector3(0, 0, 180 + 10);
            item6.transform.eulerAngles = new Vector3(0, 0, 180 - 10);
            item7.transform.eulerAngles = new Vector3(0, 0, 180 + 30);
            item8.transform.eulerAngles = new Vector3(0, 0, 180 - 30);
            item4.GetComponent<BulletView>().speed = zSpeed;
            item6.GetComponent<BulletView>().speed = zSpeed;
            item7.GetComponent<BulletView>().speed = zSpeed;
            item8.GetComponent<BulletView>().speed = zSpeed;
            item4.GetComponent<BulletView>().go = true;
            item6.GetComponent<BulletView>().go = true;
            item7.GetComponent<BulletView>().go = true;
            item8.GetComponent<BulletView>().go = true;
        }

        /// <summary>
        /// The same two-cluster spread, set 0.4 out and 0.4 lower.
        /// </summary>
        void fire22(GameObject obj = null) {
            GameObject item = CreatUI.getInstance().creatObj("bullet/bullet_enemy" + view.bulletId, iGamePorxy.myPanel.transform);
            item.transform.position = new Vector3(view.transform.position.x - 0.4f, view.transform.position.y - 0.4f, view.transform.position.z);

            GameObject item2 = CreatUI.getInstance().creatObj("bullet/bullet_enemy" + view.bulletId, iGamePorxy.myPanel.transform);
            item2.transform.position = new Vector3(view.transform.position.x - 0.4f, view.transform.position.y - 0.4f, view.transform.position.z);

            GameObject item3 = CreatUI.getInstance().creatObj("bullet/bullet_enemy" + view.bulletId, iGamePorxy.myPanel.transform);
            item3.transform.position = new Vector3(view.transform.position.x - 0.4f, view.transform.position.y - 0.4f, view.transform.position.z);

            GameObject item5 = CreatUI.getInstance().creatObj("bullet/bullet_enemy" + view.bulletId, iGamePorxy.myPanel.transform);
            item5.transform.position = new Vector3(view.transform.position.x - 0.4f, view.transform.position.y - 0.4f, view.transform.position.z);

            item.transform.eulerAngles = new Vector3(0, 0, 180 + 10);
            item2.transform.eulerAngles = new Vector3(0, 0, 180 - 10);
            item3.transform.eulerAngles = new Vector3(0, 0, 180 + 30);
            item5.transform.eulerAngles = new Vector3(0, 0, 180 - 30);
            item.GetComponent<BulletView>().speed = zSpeed;
            item2.GetComponent<BulletView>().speed = zSpeed;
            item3.GetComponent<BulletView>().speed = zSpeed;
            item5.GetComponent<BulletView>().speed = zSpeed;
            item.GetComponent<BulletView>().go = true;
            item2.GetComponent<BulletView>().go = true;
            item3.GetComponent<BulletView>().go = true;
            item5.GetComponent<BulletView>().go = true;

            // The right-hand cluster mirrors the left one at x + 0.4 with identical headings and
            // zSpeed.
            GameObject item4 = CreatUI.getInstance().creatObj("bullet/bullet_enemy" + view.bulletId, iGamePorxy.myPanel.transform);
            item4.transform.position = new Vector3(view.transform.position.x + 0.4f, view.transform.position.y - 0.4f, view.transform.position.z);

            GameObject item6 = CreatUI.getInstance().creatObj("bullet/bullet_enemy" + view.bulletId, iGamePorxy.myPanel.transform);
            item6.transform.position = new Vector3(view.transform.position.x + 0.4f, view.transform.position.y - 0.4f, view.transform.position.z);

            GameObject item7 = CreatUI.getInstance().creatObj("bullet/bullet_enemy" + view.bulletId, iGamePorxy.myPanel.transform);
            item7.transform.position = new Vector3(view.transform.position.x + 0.4f, view.transform.position.y - 0.4f, view.transform.position.z);

            GameObject item8 = CreatUI.getInstance().creatObj("bullet/bullet_enemy" + view.bulletId, iGamePorxy.myPanel.transform);
            item8.transform.position = new Vector3(view.transform.position.x + 0.4f, view.transform.position.y - 0.4f, view.transform.position.z);

            item4.transform.eulerAngles = new Vector3(0, 0, 180 + 10);
            item6.transform.eulerAngles = new Vector3(0, 0, 180 - 10);
            item7.transform.eulerAngles = new Vector3(0, 0, 180 + 30);
            item8.transform.eulerAngles = new Vector3(0, 0, 180 - 30);
            item4.GetComponent<BulletView>().speed = zSpeed;
            item6.GetComponent<BulletView>().speed = zSpeed;
            item7.GetComponent<BulletView>().speed = zSpeed;
            item8.GetComponent<BulletView>().speed = zSpeed;
            item4.GetComponent<BulletView>().go = true;
            item6.GetComponent<BulletView>().go = true;
            item7.GetComponent<BulletView>().go = true;
            item8.GetComponent<BulletView>().go = true;
        }

        /// <summary>
        /// Two-cluster spread 0.2 out and 0.2 down, at the fast kSpeed.
        /// </summary>
        void fire22_2(GameObject obj = null) {

            GameObject item = CreatUI.getInstance().creatObj("bullet/bullet_enemy" + view.bulletId, iGamePorxy.myPanel.transform);
            item.transform.position = new Vector3(view.transform.position.x - 0.2f, view.transform.position.y - 0.2f, view.transform.position.z);

            GameObject item2 = CreatUI.getInstance().creatObj("bullet/bullet_enemy" + view.bulletId, iGamePorxy.myPanel.transform);
            item2.transform.position = new Vector3(view.transform.position.x - 0.2f, view.transform.position.y - 0.2f, view.transform.position.z);

            GameObject item3 = CreatUI.getInstance().creatObj("bullet/bullet_enemy" + view.bulletId, iGamePorxy.myPanel.transform);
            item3.transform.position = new Vector3(view.transform.position.x - 0.2f, view.transform.position.y - 0.2f, view.transform.position.z);

            GameObject item5 = CreatUI.getInstance().creatObj("bullet/bullet_enemy" + view.bulletId, iGamePorxy.myPanel.transform);
            item5.transform.position = new Vector3(view.transform.position.x - 0.2f, view.transform.position.y - 0.2f, view.transform.position.z);

            item.transform.eulerAngles = new Vector3(0, 0, 180 + 10);
            item2.transform.eulerAngles = new Vector3(0, 0, 180 - 10);
            item3.transform.eulerAngles = new Vector3(0, 0, 180 + 30);
            item5.transform.eulerAngles = new Vector3(0, 0, 180 - 30);
            item.GetComponent<BulletView>().speed = kSpeed;
            item2.GetComponent<BulletView>().speed = kSpeed;
            item3.GetComponent<BulletView>().speed = kSpeed;
            item5.GetComponent<BulletView>().speed = kSpeed;
            item.GetComponent<BulletView>().go = true;
            item2.GetComponent<BulletView>().go = true;
            item3.GetComponent<BulletView>().go = true;
            item5.GetComponent<BulletView>().go = true;

            // The right-hand cluster repeats the left one's headings, moved to x + 0.2.
            GameObject item4 = CreatUI.getInstance().creatObj("bullet/bullet_enemy" + view.bulletId, iGamePorxy.myPanel.transform);
            item4.transform.position = new Vector3(view.transform.position.x + 0.2f, view.transform.position.y - 0.2f, view.transform.position.z);

            GameObject item6 = CreatUI.getInstance().creatObj("bullet/bullet_enemy" + view.bulletId, iGamePorxy.myPanel.transform);
            item6.transform.position = new Vector3(view.transform.position.x + 0.2f, view.transform.position.y - 0.2f, view.transform.position.z);

            GameObject item7 = CreatUI.getInstance().creatObj("bullet/bullet_enemy" + view.bulletId, iGamePorxy.myPanel.transform);
            item7.transform.position = new Vector3(view.transform.position.x + 0.2f, view.transform.position.y - 0.2f, view.transform.position.z);

            GameObject item8 = CreatUI.getInstance().creatObj("bullet/bullet_enemy" + view.bulletId, iGamePorxy.myPanel.transform);
            item8.transform.position = new Vector3(view.transform.position.x + 0.2f, view.transform.position.y - 0.2f, view.transform.position.z);

            item4.transform.eulerAngles = new Vector3(0, 0, 180 + 10);
            item6.transform.eulerAngles = new Vector3(0, 0, 180 - 10);
            item7.transform.eulerAngles = new Vector3(0, 0, 180 + 30);
            item8.transform.eulerAngles = new Vector3(0, 0, 180 - 30);
            item4.GetComponent<BulletView>().speed = kSpeed;
            item6.GetComponent<BulletView>().speed = kSpeed;
            item7.GetComponent<BulletView>().speed = kSpeed;
            item8.GetComponent<BulletView>().speed = kSpeed;
            item4.GetComponent<BulletView>().go = true;
            item6.GetComponent<BulletView>().go = true;
            item7.GetComponent<BulletView>().go = true;
            item8.GetComponent<BulletView>().go = true;
        }

        /// <summary>
        /// 散发
        /// </summary>
        void fire22_1(GameObject obj = null) {
            // 20 × 18 = 360, so the headings 0, 18, up to 342 form a full ring, denser than
            // fire9_1's 15 bullets. The bullets spawn 0.4 below the cannon at mSpeed.
            for (int i = 0; i < 20; i++) {
                GameObject item = CreatUI.getInstance().creatObj("bullet/bullet_enemy" + view.bulletId, iGamePorxy.myPanel.transform);
                item.transform.position = new Vector3(view.transform.position.x, view.transform.position.y - 0.4f, view.transform.position.z);

                item.transform.eulerAngles = new Vector3(0, 0, i * 18);

                item.GetComponent<BulletView>().speed = mSpeed;

                item.GetComponent<BulletView>().go = true;
            }
        }

        /// <summary>
        /// Each call first may turn the cannon, then advances the countdown. The countdown test is
        /// an exact == 0, so negative values left by the table's -1 or by case 12 do not trigger.
        /// </summary>
        protected override void gameUpdate() {
            if (iGamePorxy.my != null) {//有主机存在。
                if (view.isTurn) {
                    if (iGamePorxy.type != 5) {//不能是死亡状态
                        // Only childType 3 and 19 turn, and both fire aimed shots. Turning also
                        // needs a non-null iGamePorxy.my, view.isTurn set, and a type other than
                        // 5.
                        if (view.childType == 3 || view.childType == 19) {//跟踪敌机。
                            transform.eulerAngles = LookTargetAngle(transform, iGamePorxy.my.transform.position);
                        }
                    }
                }
            }
            // Decrements before testing: a fireTime of 1 fires on this call, while 0 becomes -1
            // and is skipped.
            fireTime--;
            if (fireTime == 0) {
                // This reload must come before fire(). Cases that derive a burst or pause from
                // fireTimeArr assign fireTime afterwards; reversing the order would let this line
                // overwrite them.
                fireTime = fireTimeArr[view.childType];
                fire();
            }
        }

        /// <summary>
        /// Returns a z-only Euler rotation pointing from playerTrans toward targetPos. Atan2 gives
        /// the direction in degrees from +x, and subtracting 90 measures it from +y instead. A
        /// target straight above gives 0, directly to the right -90, and straight below -180.
        /// </summary>
        private Vector3 LookTargetAngle(Transform playerTrans, Vector3 targetPos) {
            //求平角
            float dx = targetPos.x - playerTrans.transform.position.x;
            float angle = Mathf.Atan2(targetPos.y - playerTrans.transform.position.y, dx) * 180.0f / Mathf.PI - 90;

            // newAngle is the difference from the current z, and adding it back to that same z
            // cancels it. The result is therefore the computed angle itself, lowered by 360 only
            // when the difference exceeds 180. Example: angle 45 with current z 30 gives newAngle
            // 15 and returns 45.
            float oldAngle = playerTrans.eulerAngles.z;
            float newAngle = angle - oldAngle;
            if (newAngle > 180) {
                newAngle = newAngle - 360;
            }
            return new Vector3(0.0f, 0.0f, (playerTrans.eulerAngles.z + newAngle));
        }
        /// <summary>
        /// 碰撞
        /// </summary>
        /// <param name="coll"></param>
        protected void OnCollisionEnter2D(Collision2D coll) {
            // Expects the other object to carry an ObjectView. Without one, GetComponent returns
            // null and reading type throws.
            var gameObj = coll.gameObject;
            var type = gameObj.GetComponent<ObjectView>().type;
        }

        /// <summary>
        /// 持续碰撞
        /// </summary>
        /// <param name="coll"></param>
        protected void OnCollisionStay2D(Collision2D coll) {

        }

        /// <summary>
        /// 离开碰撞
        /// </summary>
        /// <param name="coll"></param>
        protected void OnCollisionExit2D(Collision2D coll) {
        }
    }
}
