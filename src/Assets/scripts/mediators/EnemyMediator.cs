/*
 * Runs an enemy from arrival to death. On registration it joins the shared enemy list, then either
 * flies to its creatEnemyVO start point or, with no creatEnemyVO and outside a fortress, drifts
 * down. Each game frame then sways a boss, counts down its stay and flies it out. Bullet
 * collisions and BOMB_HURT events feed hurt, which at zero hp calls death to leave a blast, coins,
 * exp and money.
 */
using Assets.scripts.@global;
using Assets.scripts.model;
using Assets.scripts.views;
using strange.extensions.dispatcher.eventdispatcher.api;
using UnityEngine;

namespace Assets.scripts.mediators
{
    /// <summary>
    /// Enemy plane. It flies in by its creatEnemyVO, takes the player's bullets and bombs while it is
    /// a target, and at no hp leaves a blast, its coins, exp and money. CannonMediator on the same
    /// object does the firing.
    /// </summary>
    public class EnemyMediator : GameBaseMediator
    {
        [Inject]
        public EnemyView view { get; set; }
        [Inject]
        public IMapPorxy iMapPorxy { get; set; }

        /// <summary>
        /// The hp at registration, kept for the half-hp smoke test in hurt.
        /// </summary>
        private int startHp;
        /// <summary>
        /// Frames left before leaving for backMoveTo; -1 stays for ever.
        /// </summary>
        private int lifeTime = -1;
        private bool isArrive;
        /// <summary>
        /// Sent without a creatEnemyVO and not part of a fortress: it drifts down the screen.
        /// </summary>
        private bool isFree;
        private bool isLeft = true;
        private int lrNum = 50;

        /// <summary>
        /// Runs when the view starts, so LvCreat and GameMediator have already set creatEnemyVO
        /// and the position.
        /// </summary>
        public override void OnRegister()
        {
            init();
            // Every bomb's BOMB_HURT reaches each registered enemy, and OnRemove takes the
            // listener off again.
            dispatcher.AddListener(GlobalEvent.BOMB_HURT, bombHurtHandler);
        }

        public override void OnRemove()
        {
            dispatcher.RemoveListener(GlobalEvent.BOMB_HURT, bombHurtHandler);
            iMapPorxy.enemyList.Remove(view.gameObject);
        }

        protected override void init()
        {
            startHp = view.hp;
            // MapPorxy picks the tracking shots' targets from this list.
            iMapPorxy.enemyList.Add(view.gameObject);
            if (view.light != null)
            {
                view.light.GetComponent<UISprite>().alpha = 0;
            }
            if (view.yanArr != null)
            {
                for (int i = 0; i < view.yanArr.Length; i++)
                {
                    view.yanArr[i].GetComponent<UISprite>().alpha = 0;
                }
            }
            CreatEnemyVO vo = view.creatEnemyVO;
            if (vo != null)
            {
                lifeTime = vo.lifeTime;
                // arriveHandler sets isArrive at the end of this move, and gameUpdate does nothing
                // until then.
                moveTo(view.gameObject, vo.startMoveTo.x, vo.startMoveTo.y, 100, arriveHandler);
            }
            else if (view.transform.parent.GetComponent<ObjectView>() == null)
            {
                //没有出场数据的敌机从上方飞下
                isFree = true;
                if (view.transform.localPosition.x == 0 && view.transform.localPosition.y == 0)
                {
                    // An unplaced enemy starts above the screen at a random x. The int overload of
                    // Random.Range excludes its maximum, so x runs from -220 to 219.
                    view.transform.localPosition = new Vector3(UnityEngine.Random.Range(-220, 220), 400, 0);
                }
            }
        }

        private void arriveHandler(GameObject obj)
        {
            isArrive = true;
        }

        private void leaveHandler(GameObject obj)
        {
            GameObject.Destroy(view.gameObject);
        }

        protected override void gameUpdate()
        {
            if (view.isDeath)
            {
                return;
            }
            if (isFree)
            {
                // The fall uses world position, while the bounds below use local position.
                view.transform.position -= new Vector3(0, view.speed, 0);
                if (view.transform.localPosition.y < -450 || view.transform.localPosition.x < -600 || view.transform.localPosition.x > 600)
                {
                    GameObject.Destroy(view.gameObject);
                }
                return;
            }
            if (!isArrive)
            {
                return;
            }
            if (view.isBossMove)
            {
                lrMove();
            }
            // lifeTime counts only frames after arrival, and -1 never counts down. With lifeTime
            // 300 the enemy stays 300 arrived frames, then flies to backMoveTo, where leaveHandler
            // destroys it.
            if (lifeTime > 0)
            {
                lifeTime--;
                if (lifeTime == 0)
                {
                    //时间到了离场
                    isArrive = false;
                    moveTo(view.gameObject, view.creatEnemyVO.backMoveTo.x, view.creatEnemyVO.backMoveTo.y, 200, leaveHandler);
                }
            }
        }

        //左右摇摆
        private void lrMove()
        {
            // lrNum starts at 50, so the first swing moves 25 units left. Later swings last 100
            // frames and move 50 units each way, so the plane sways 25 units either side of where
            // it arrived.
            lrNum--;
            view.transform.localPosition += new Vector3(isLeft ? -0.5f : 0.5f, 0, 0);
            if (lrNum <= 0)
            {
                lrNum = 100;
                isLeft = !isLeft;
            }
        }

        private void bombHurtHandler(IEvent evt)
        {
            // The data is the hurt value BombMediator dispatches with BOMB_HURT.
            hurt((int)evt.data);
        }

        protected void OnCollisionEnter2D(Collision2D coll)
        {
            //玩家子弹打中
            if (coll.gameObject.GetComponent<ObjectView>().type == 3)
            {
                hurt(coll.gameObject.GetComponent<BulletView>().hurt);
            }
        }

        private void hurt(int hurtNum)
        {
            // Damage is ignored once the enemy is dead or while isTraget is false, and then
            // nothing flashes.
            if (view.isDeath || !view.isTraget)
            {
                return;
            }
            view.hp -= hurtNum;
            if (view.light != null)
            {
                view.light.GetComponent<UISprite>().alpha = 1;
                danchu(view.light, 0, 0.1f);
            }
            // Smoke shows once half the hp is gone.
            if (view.yanArr != null && view.hp * 2 <= startHp)
            {
                for (int i = 0; i < view.yanArr.Length; i++)
                {
                    // With startHp 20, smoke first shows when hp falls to 10.
                    view.yanArr[i].GetComponent<UISprite>().alpha = 1;
                }
            }
            if (view.hp <= 0)
            {
                death();
            }
        }

        private void death()
        {
            // Set first so that another bullet or bomb in the same frame returns early in hurt,
            // before Destroy takes effect at the end of the frame.
            view.isDeath = true;
            iMapPorxy.enemyList.Remove(view.gameObject);
            GameObject blast = CreatUI.getInstance().creatObj("blast/blast1", iGamePorxy.myPanel.transform);
            blast.transform.position = view.transform.position;
            blast.GetComponent<BlastView>().go = true;
            // dropId is the number of item1 objects spawned, all at the enemy's position.
            for (int i = 0; i < view.dropId; i++)
            {
                GameObject item = CreatUI.getInstance().creatObj("item/item1", iGamePorxy.myPanel.transform);
                item.transform.position = view.transform.position;
            }
            iGamePorxy.exp += view.fraction;
            dispatcher.Dispatch(GlobalEvent.CHANGE_EXP);
            // The kill's fraction goes both to exp and to the current save's money. It only
            // reaches PlayerPrefs when save is called, as the supply station does when it is left.
            iGamePorxy.saveVOs[iGamePorxy.saveId].money += view.fraction;
            dispatcher.Dispatch(GlobalEvent.CHANGE_MSG);
            // An empty deathEffMusic plays no sound.
            if (view.deathEffMusic != "")
            {
                playEffMusic("sounds/" + view.deathEffMusic);
            }
            if (view.isEnd)
            {
                dispatcher.Dispatch(GlobalEvent.BOSS_DEATH);
            }
            GameObject.Destroy(view.gameObject);
        }
    }
}
