/*
 * Drives one bullet each update: aiming, homing, moving, expiring and reacting to collisions, with
 * its behaviour chosen by the injected BulletView's type and childType. OnRegister subscribes to
 * two global events and runs init, which may pick a target from iMapPorxy and turn the bullet to
 * face it. gameUpdate then turns homing bullets toward that target, or searches again when it is
 * gone, moves the bullet along its own up axis, counts down lifetimes and removes it when it
 * leaves the play area. The collision callbacks destroy bullets, spawn hit effects and split
 * bullets, or slow one bullet kind while it touches an enemy. The target, counters and speed live
 * in fields shared by init, gameUpdate and the handlers.
 */
using Assets.scripts.global;
using Assets.scripts.model;
using Assets.scripts.views;
using strange.extensions.dispatcher.eventdispatcher.api;
using UnityEngine;
namespace Assets.scripts.mediators
{
    public class BulletMediator : GameBaseMediator
    {
        [Inject]
        public BulletView view { get; set; }
        [Inject]
        public IMapPorxy iMapPorxy { get; set; }
        /// <summary>
        /// Current forward speed of accelerating bullets (addSpeed above zero); it starts at 0 and
        /// grows each update toward view.speed.
        /// </summary>
        private float nowSpeed = 0;
        /// <summary>
        /// Updates left before childType 1, 8 and 10 bullets expire; init raises it to 30 for 8 and
        /// 10, so childType 1 lives 20 updates. It only counts down while view.go is set.
        /// </summary>
        private int liftTime = 20;
        /// <summary>
        /// Retries left for a homing bullet without a target; with findTime this allows at most
        /// three searches, one every 10 updates.
        /// </summary>
        private int findNum = 3;
        /// <summary>
        /// Updates until the next search; reset to 10 after each one.
        /// </summary>
        private int findTime = 10;

        /// <summary>
        /// Target of aimed and homing bullets, set in init or by a retry in gameUpdate. A destroyed
        /// enemy compares equal to null under Unity's object equality, which sends the homing code
        /// back to searching.
        /// </summary>
        private GameObject tragetObj = null;//敌人


        public override void OnRegister()
        {
            dispatcher.AddListener(GlobalEvent.XULI_FIRE_OVER, xlFireOverHandler);
            dispatcher.AddListener(GlobalEvent.BOSS_DEATH, bossDeathHandler);
            // init runs after the listeners are added, so the sprite depth and first target are
            // set as soon as the mediator registers.
            init();
        }

        public override void OnRemove()
        {
            dispatcher.RemoveListener(GlobalEvent.XULI_FIRE_OVER, xlFireOverHandler);
            dispatcher.RemoveListener(GlobalEvent.BOSS_DEATH, bossDeathHandler);
        }

        /// <summary>
        /// Clears enemy bullets (type 4) when the boss dies; other bullets are untouched.
        /// </summary>
        private void bossDeathHandler(IEvent str)
        {
            if (view.type == 4)
            {
                GameObject.Destroy(view.gameObject);
            }
        }

        /// <summary>
        /// On XULI_FIRE_OVER, childType 7 bullets are removed at once, while childType 8 bullets
        /// are only flagged isDeath.
        /// </summary>
        private void xlFireOverHandler(IEvent str)
        {
            if (view.childType == 7)
            {
                GameObject.Destroy(view.gameObject);
            }

            if (view.childType == 8)
            {
                view.isDeath = true;
            }
        }

        /// <summary>
        /// Runs once at registration: puts non-type-4 bullets on sprite depth 10, gives childType 8
        /// and 10 a 30-update life, and for aimed kinds picks a target by range class and turns to
        /// face it. Kinds 3, 4, 13 and 14 aim only here; 5, 6, 15 and 16 also keep homing in
        /// gameUpdate.
        /// </summary>
        protected override void init()
        {
            if(view.type != 4)
            {
                this.GetComponent<UISprite>().depth = 10;
            }
            
            if (view.childType == 10 || view.childType == 8)
            {
                liftTime = 30;
            }

            if (view.childType == 3 || view.childType == 5)//近距离追踪
            {
                tragetObj = iMapPorxy.getEnemy1();//敌人飞机
                if (tragetObj != null)
                {
                    // With no enemy found, the bullet keeps the heading it was spawned with.
                    transform.eulerAngles = LookTargetAngle(transform, tragetObj.transform.position);
                }
            }else if (view.childType == 4 || view.childType == 6)//中距离追踪
            {
                tragetObj = iMapPorxy.getEnemy2();//敌人飞机
                if (tragetObj != null)
                {
                    transform.eulerAngles = LookTargetAngle(transform, tragetObj.transform.position);
                }
            }else if (view.childType == 13 || view.childType == 15)//近距离追踪
            {
                tragetObj = iMapPorxy.getEnemy3();//敌人飞机
                if (tragetObj != null)
                {
                    transform.eulerAngles = LookTargetAngle(transform, tragetObj.transform.position);
                }
            }
            else if (view.childType == 14 || view.childType == 16)//近距离追踪
            {
                tragetObj = iMapPorxy.getEnemy4();//敌人飞机
                if (tragetObj != null)
                {
                    transform.eulerAngles = LookTargetAngle(transform, tragetObj.transform.position);
                }
            }

        }

        //追踪角度
        private Vector3 LookTargetAngle(Transform playerTrans, Vector3 targetPos)
        {
            //得到 目标坐标 和当前坐标 的相对位置    
            float dx = targetPos.x - playerTrans.transform.position.x;
            float dy = targetPos.y - playerTrans.transform.position.y;
            //求出 目标坐标 和当前坐标 的角度   
            float angle = Mathf.Atan2(dy, dx) * 180 / Mathf.PI - 90;
            // Atan2 measures from +x, so subtracting 90 makes 0 mean facing +y, the local axis
            // Translate moves along. Example: a target 10 right and 10 up gives 45 - 90 = -45. The
            // z returned is old + (angle - old), which is that angle itself, or 360 less when the
            // difference exceeds 180, so callers can get negative values.
            float oldAngle = playerTrans.eulerAngles.z;
            float newAngle = angle - oldAngle;
            if (newAngle > 180)
            {
                newAngle = newAngle - 360;
            }
            return new Vector3(0, 0, playerTrans.eulerAngles.z + newAngle);
        }

        /// <summary>
        /// Everything except the bounds check at the end runs only while view.go is set, so a
        /// bullet that has not been launched neither moves, homes nor ages.
        /// </summary>
        override protected void gameUpdate()
        {
            if (view.go)
            {
                #region 跟踪导弹 && 激光
                if (view.type == 4)//敌人跟踪
                {
                    // Enemy bullets spin their child object 5 degrees per update; the
                    // bullet itself keeps its heading.
                    view.obj.transform.Rotate(new Vector3(0, 0, 5));
                }

                // Lasers (childType 8 and 9) spin 20 degrees per update; they are left out of the
                // plain movement below, so they only travel if addSpeed is set.
                if (view.childType == 8 || view.childType == 9)//激光
                {
                    transform.Rotate(new Vector3(0, 0, -20));
                }

                if (view.childType == 5 || view.childType == 6 || view.childType == 15 || view.childType == 16)//跟踪
                {
                    if(tragetObj != null)
                    {
                        var targetAngle = LookTargetAngle(transform, tragetObj.transform.position);
                        // Homing compares angles in 0 to 360, so a negative target such as -45
                        // becomes 315, and a negative current z is shifted the same way.
                        if (targetAngle.z < 0)
                        {
                            targetAngle = targetAngle + new Vector3(0, 0, 360);
                        }

                        if (transform.eulerAngles.z < 0) { transform.eulerAngles = transform.eulerAngles + new Vector3(0, 0, 360); }
                        // Turns at most 1 degree per update toward the target, the shorter way
                        // round (350 to 10 is 20 degrees), so homing bullets curve instead of
                        // snapping; a target 90 degrees away takes 90 updates to face. Within 1
                        // degree the bullet faces it exactly.
                        float turn = targetAngle.z - transform.eulerAngles.z;
                        if (turn > 180) { turn -= 360; } else if (turn < -180) { turn += 360; }
                        if (turn >= 1)
                        {
                            transform.eulerAngles += new Vector3(0, 0, 1);
                        }
                        else if (turn <= -1)
                        {
                            transform.eulerAngles -= new Vector3(0, 0, 1);
                        }
                        else
                        {
                            transform.eulerAngles = targetAngle;
                        }
                    }
                    else
                    {
                        // No target: count down and retry the bullet's own range class. Example:
                        // starting from findTime 10 and findNum 3, the searches fall on the 10th,
                        // 20th and 30th update without a target; if all fail, tragetObj stays null
                        // and the bullet keeps its last heading.
                        findTime--;
                        if(findTime <= 0 && findNum>0)
                        {
                            findTime = 10;
                            findNum--;
                            if (view.childType == 5)//近距离追踪
                            {
                                tragetObj = iMapPorxy.getEnemy1();
                            }
                            else if (view.childType == 6)//中距离追踪
                            {
                                tragetObj = iMapPorxy.getEnemy2();
                            }else if (view.childType == 15)//近距离追踪
                            {
                                tragetObj = iMapPorxy.getEnemy3();
                            }
                            else if (view.childType == 16)//中距离追踪
                            {
                                tragetObj = iMapPorxy.getEnemy4();
                            }
                        }
                    }
                    
                }
                #endregion

                #region 子弹飞行
                // The speed is checked before adding, so it can end above view.speed: with speed
                // 0.05 and addSpeed 0.02, nowSpeed goes 0.02, 0.04, 0.06 and stays there.
                // Translate works in local space, so spread drifts sideways and the speed pushes
                // along the bullet's facing.
                if (view.addSpeed>0)
                {
                    if (nowSpeed < view.speed)
                    {
                        nowSpeed += view.addSpeed;
                    }
                    this.transform.Translate(view.spread, nowSpeed, 0);
                }
                else if (view.childType != 8  && view.childType != 9)
                {
                    if (view.type == 4)//敌人子弹降速
                    {
                        // Enemy bullets move at 85% of their set speed.
                        this.transform.Translate(view.spread, view.speed * 0.85f, 0);
                    }
                    else
                    {
                        this.transform.Translate(view.spread, view.speed, 0);
                    }
                }
                #endregion

               

                #region 行为定性
                //导弹计时
                if (view.childType == 1)
                {
                    // childType 1 is destroyed when liftTime reaches 0, after 20 updates by
                    // default.
                    liftTime--;
                    if (liftTime == 0)
                    {
                        GameObject.Destroy(view.gameObject);
                    }
                }

                //删除跟踪导弹
                if (view.childType == 10 || view.childType == 8)//跟踪导弹
                {
                    liftTime--;
                    if (liftTime == 0)
                    {
                        if (view.childType == 8)
                        {
                            // An expiring childType 8 bursts into 10 bullets 36 degrees apart, a
                            // full ring, each started at once by setting go.
                            for (int i = 0; i < 10; i++)//生成环形
                            {
                                GameObject huani = CreatUI.getInstance().creatObj("bullet/bullet_mylx2_ap_1", transform.parent);
                                huani.transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, 0);
                                huani.transform.Rotate(new Vector3(0, 0, 36 * i));
                                huani.GetComponent<BulletView>().go = true;
                            }
                            GameObject.Destroy(view.gameObject);
                        }
                        else
                        {
                            // childType 10 is handed to danchu with removeSkill5Handler as the
                            // callback, which destroys this bullet's object.
                            danchu(view.gameObject, 0, 0.1F, 0, removeSkill5Handler);
                        }
                    }
                }
                #endregion
            }

            // Runs even when view.go is false, removing any bullet outside x -600..600 or y
            // -400..400 in parent space.
            if (transform.localPosition.x < -600 || transform.localPosition.x > 600 || transform.localPosition.y > 400 || transform.localPosition.y < -400)
            {
                GameObject.Destroy(view.gameObject);
            }


            
        }

        private void removeSkill5Handler(GameObject obj)
        {
            GameObject.Destroy(view.gameObject);
        }

        #region 碰撞调用
        /// <summary>
        /// The other object's ObjectView type picks the case: an enemy bullet (4) is removed by a
        /// type 3 laser (childType 8 or 9), a living player plane (1) or a type 6 object; a player
        /// bullet (3) hitting a living, targetable enemy (2) leaves a hit effect and may burst.
        /// </summary>
        protected void OnCollisionEnter2D(Collision2D coll)
        {
            //敌人炸弹碰撞玩家
            if (view.type == 4 && coll.gameObject.GetComponent<ObjectView>().type == 3)
            {
                if (coll.gameObject.GetComponent<BulletView>().childType == 8
                    || coll.gameObject.GetComponent<BulletView>().childType == 9)
                {
                    GameObject.Destroy(view.gameObject);
                }
            }
            
            //玩家子弹碰撞敌人
            if (view.type == 3 && coll.gameObject.GetComponent<ObjectView>().type == 2)
            {
                if (coll.gameObject.GetComponent<ObjectView>().isDeath == false
                    && coll.gameObject.GetComponent<EnemyView>().isTraget)
                {
                    // Only these child types react to the hit; others such as 2, 8, 9 and 10 get
                    // no hit effect and are not removed here.
                    if (view.childType == 0 || view.childType == 1 || view.childType == 3 || view.childType == 4 || view.childType == 5 || view.childType == 6 || view.childType == 7
                        || view.childType == 13 || view.childType == 14 || view.childType == 15 || view.childType == 16)
                    {
                        GameObject obj = CreatUI.getInstance().creatObj("bullet/bullet_skill", this.transform.parent);
                        obj.transform.localPosition = transform.localPosition;
                        obj.GetComponent<UISprite>().depth = 10;

                        if (view.baoType > 0)
                        {
                            baoHandler(view.baoType);
                        }

                        // With isChuang set the bullet survives the hit and can go on to strike
                        // further enemies.
                        if(view.isChuang == false)
                        {
                            GameObject.Destroy(view.gameObject);
                        }
                    }
                }
            }

            //敌人炸弹和敌人碰撞
            if (view.type == 4 && coll.gameObject.GetComponent<ObjectView>().type == 1)
            {
                // While iGamePorxy.type is 3 or 4, enemy bullets are not removed by hitting
                // the player's plane (type 1).
                if (coll.gameObject.GetComponent<ObjectView>().isDeath == false && iGamePorxy.type != 3 && iGamePorxy.type != 4)
                {
                    GameObject.Destroy(view.gameObject);
                }
            }

            //敌人炸弹碰撞玩家子弹
            if (view.type == 4 && coll.gameObject.GetComponent<ObjectView>().type == 6)
            {
                GameObject.Destroy(view.gameObject);
            }
        }

        //子弹爆炸
        private void baoHandler(int baoType)
        {
            // baoType 1 fires 4 small (0.3 scale) bullets at 45, 135, 225 and 315 degrees, a
            // diagonal cross; baoType 2 fires the same 10-bullet ring as an expiring childType 8;
            // any other value spawns nothing.
            switch (baoType)
            {
                case 1:
                    for (int i = 0; i < 4; i++)
                    {
                        GameObject huani = CreatUI.getInstance().creatObj("bullet/bullet_mylx1_ap_1", transform.parent);
                        huani.transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, 0);
                        huani.transform.localScale = new Vector3(0.3f,0.3f,0.3f);
                        huani.transform.Rotate(new Vector3(0, 0, 45 + 90 * i));
                        huani.GetComponent<BulletView>().go = true;
                    }
                    break;
                case 2:
                    for (int i = 0; i < 10; i++)
                    {
                        GameObject huani = CreatUI.getInstance().creatObj("bullet/bullet_mylx2_ap_1", transform.parent);
                        huani.transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, 0);
                        huani.transform.Rotate(new Vector3(0, 0, 36 * i));
                        huani.GetComponent<BulletView>().go = true;
                    }
                    break;
            }
        }

        //取消加速弹
        protected void OnCollisionStay2D(Collision2D coll)
        {
            // A player childType 2 bullet crawls at 0.015 while pressed against a living enemy;
            // with addSpeed at zero the movement code reads view.speed each update, so the change
            // applies on the next one.
            if (view.childType == 2 && view.type == 3)
            {
                if (coll.gameObject.GetComponent<ObjectView>().type == 2)
                {
                    if (coll.gameObject.GetComponent<ObjectView>().isDeath == false)
                    {
                        view.speed = 0.015f;
                    }
                }
            }
        }

        //取消加速弹
        protected void OnCollisionExit2D(Collision2D coll)
        {
            if (view.childType == 2 && view.type == 3)
            {
                // Also when the enemy died during the contact, or the bullet would stay slow.
                if (coll.gameObject.GetComponent<ObjectView>().type == 2)
                {
                    // Sets the speed back to 0.05 on leaving any enemy.
                    view.speed = 0.05f;
                }
            }
        }
        #endregion
    }
}
