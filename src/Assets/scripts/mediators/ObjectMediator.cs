/*
 * Drives one scrolling map object per instance and picks its behaviour from view.id. Id 0 is a
 * randomly placed, rotated piece that falls from above the screen to below it and is then
 * destroyed. Ids 1 to 5 slide in, arm the enemies and cannons held in view.gameObjectArr in waves,
 * and leave once every enemy slot is empty. init sets the starting state at registration, and
 * gameUpdate then runs every map check each frame, each gated by view.id, plus a sideways sway.
 * Progress between waves is carried by isMoveOKType, which the handlers given to moveTo set and
 * the mapN methods read, and finished objects write speed or isNextMap on the shared IMapPorxy
 * before destroying themselves.
 */
using System;
using Assets.scripts.model;
using Assets.scripts.views;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.mediation.impl;
using Assets.scripts.@global;
using UnityEngine;

namespace Assets.scripts.mediators
{
    public class ObjectMediator : GameBaseMediator
    {
        [Inject]
        public ObjectView view { get; set; }
        [Inject]
        public IMapPorxy iMapPorxy { get; set; }

        /// <summary>
        /// Sway direction. init replaces it with a coin flip, and lrMove flips it each time lrNum
        /// runs out.
        /// </summary>
        private bool isLeft = true;
        /// <summary>
        /// Frames left in the current sway leg. It starts at 100, but later legs get 200, so the
        /// first leg is half length. At 0.1 units per frame the object swings 10 units out and then
        /// 20 units back and forth, centred on where it began.
        /// </summary>
        private int lrNum = 100;
        /// <summary>
        /// Set once an event with positive data arrives. It stops map1_14 from advancing waves and
        /// keeps mapMoveHandler from raising the map speed.
        /// </summary>
        private bool isTimeUp;

        public override void OnRegister()
        {
            init();

            // Subscribed here and removed in OnRemove, so the handler fires only while this
            // mediator is registered.
            dispatcher.AddListener(GlobalEvent.CREAT_ENEMY, removeEnemyHandler);
        }

        public override void OnRemove()
        {
            dispatcher.RemoveListener(GlobalEvent.CREAT_ENEMY, removeEnemyHandler);
        }

        //删除了一个敌人
        private void removeEnemyHandler(IEvent str)
        {
            // Id 0 pieces ignore the event and keep their own fall.
            if (view.id == 0)
            {
                return;
            }
            // str.data must be a boxed int, because unboxing anything else throws. Any positive
            // value sends the object off to y -1000, and since isTimeUp is now true,
            // mapMoveHandler destroys it without touching the map speed.
            if ((int) str.data > 0)
            {
                isTimeUp = true;
                moveTo(view.gameObject, 0, -1000, 160, mapMoveHandler);
            }
        }

        protected override void init()
        {
            // Random.Range with ints excludes the upper bound, so this is an even 0 or 1 pick of
            // the starting sway direction.
            if (UnityEngine.Random.Range(0, 2) == 0)
            {
                isLeft = true;
            }
            else
            {
                isLeft = false;
            }
            // Each id branch sets a draw depth, arms a first wave and starts a move. Ids 1 to 5
            // all pass map1_3_1move1Handler, which is what sets isMoveOKType to 1 and lets the
            // per-frame wave checks begin.
            if (view.id == 0)
            {
                view.GetComponent<UISprite>().depth = 4;
                // Integer range, so x is a whole number from -220 to 219.
                float x = UnityEngine.Random.Range(-220, 220);
                // Starts half a sprite above y 360 and ends half a sprite below -360, so the whole
                // sprite clears both edges: a sprite 100 high runs from 410 to -410. height/2 is
                // integer division, so an odd height rounds down.
                float y = 40 + 320 + view.GetComponent<UISprite>().height / 2;
                float endP = -360 - view.GetComponent<UISprite>().height / 2;
                this.transform.localPosition = new Vector3(x, y, 0);
                float rotation = UnityEngine.Random.Range(0, 360);
                this.transform.eulerAngles = this.transform.eulerAngles + new Vector3(0, 0, rotation);
                // objOutHandler only destroys the object, so id 0 never touches isMoveOKType or
                // the map proxy.
                moveTo(view.gameObject, x, endP, 800, objOutHandler);
            }
            else if (view.id == 1)
            {
                view.GetComponent<UISprite>().depth = 5;
                this.transform.localPosition = new Vector3(0, 710, 0);
                // gameObjectArr is split into halves. Slot i holds an enemy and slot midLen + i
                // holds its paired cannon, so every wave loop flags both by the same index. This
                // first wave of 7 needs at least 14 entries.
                int midLen = view.gameObjectArr.Length/2;
                for (int i = 0; i < 7; i++)
                {
                    view.gameObjectArr[i].GetComponent<EnemyView>().isTraget = true;
                    view.gameObjectArr[midLen + i].GetComponent<CannonView>().isFire = true;
                }
                moveTo(view.gameObject, 0, 380, 80, map1_3_1move1Handler);
            }
            else if (view.id == 2)
            {
                view.GetComponent<UISprite>().depth = 5;
                int midLen = view.gameObjectArr.Length/2;
                for (int i = 0; i < 4; i++)
                {
                    view.gameObjectArr[i].GetComponent<EnemyView>().isTraget = true;
                    view.gameObjectArr[midLen + i].GetComponent<CannonView>().isFire = true;
                }
                // Ids 2 and 3 keep the x they were placed at and only set a target y.
                moveTo(view.gameObject, view.transform.localPosition.x, 300, 80, map1_3_1move1Handler);
            }
            else if (view.id == 3)
            {
                view.GetComponent<UISprite>().depth = 5;
                int midLen = view.gameObjectArr.Length/2;
                for (int i = 0; i < 3; i++)
                {
                    view.gameObjectArr[i].GetComponent<EnemyView>().isTraget = true;
                    view.gameObjectArr[midLen + i].GetComponent<CannonView>().isFire = true;
                }
                // Id 3 starts invisible at half scale. changeScale and danru are started alongside
                // the move, with no completion handler.
                view.GetComponent<UISprite>().alpha = 0;
                view.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
                changeScale(view.gameObject, 0, 0.01f, 50, null);
                danru(view.gameObject, 0, 0.02f, 1, null);
                moveTo(view.gameObject, view.transform.localPosition.x, 350, 80, map1_3_1move1Handler);
            }
            else if (view.id == 4)
            {
                view.GetComponent<UISprite>().depth = 5;
                // Ids 4 and 5 start further up, at 1000 and 1010, and head for y 350 and 440.
                this.transform.localPosition = new Vector3(0, 1000, 0);
                int midLen = view.gameObjectArr.Length/2;
                for (int i = 0; i < 5; i++)
                {
                    view.gameObjectArr[i].GetComponent<EnemyView>().isTraget = true;
                    view.gameObjectArr[midLen + i].GetComponent<CannonView>().isFire = true;
                }
                moveTo(view.gameObject, view.transform.localPosition.x, 350, 80, map1_3_1move1Handler);
            }
            else if (view.id == 5)
            {
                view.GetComponent<UISprite>().depth = 5;
                this.transform.localPosition = new Vector3(0, 1010, 0);
                int midLen = view.gameObjectArr.Length/2;
                for (int i = 0; i < 5; i++)
                {
                    view.gameObjectArr[i].GetComponent<EnemyView>().isTraget = true;
                    view.gameObjectArr[midLen + i].GetComponent<CannonView>().isFire = true;
                }
                moveTo(view.gameObject, view.transform.localPosition.x, 440, 80, map1_3_1move1Handler);
            }
        }

        //map1移到到第3帧时
        public int isMoveOKType = 0;
        /// <summary>
        /// Stage marker shared by these handlers and the mapN checks. It is 0 while a move runs, 1
        /// after the entry move, 2 after the second wave's move, and 3 after id 5's third move. It
        /// becomes 3 for ids 1 to 4 and 4 for id 5 once the exit starts, values that no check acts
        /// on.
        /// </summary>
        private void map1_3_1move1Handler(GameObject obj)
        {
            isMoveOKType = 1;
        }
        private void map1_3_1move2Handler(GameObject obj)
        {
            isMoveOKType = 2;
        }
        private void map5_5_1move3Handler(GameObject obj)
        {
            isMoveOKType = 3;
        }

        /// <summary>
        /// Exit handler for ids 1, 3 and 4 and for the event-driven exit. Setting speed to 8 before
        /// destroying speeds up the map scroll for the next screen, but after a positive event
        /// (isTimeUp) the speed is left alone.
        /// </summary>
        private void mapMoveHandler(GameObject obj)
        {
            //加速后加入下一屏
            if (!isTimeUp)
            {
                iMapPorxy.speed = 8;
            }
            GameObject.Destroy(view.gameObject);
        }
        /// <summary>
        /// Exit handler for id 2. isNextMap on the shared proxy toggles on each call, so only every
        /// second id 2 object to finish raises the speed: the first sets the flag, and the next
        /// clears it and sets speed to 8.
        /// </summary>
        private void map2_3_1move3Handler(GameObject obj)
        {
            if (!iMapPorxy.isNextMap)
            {
                iMapPorxy.isNextMap = true;
            }
            else
            {
                iMapPorxy.isNextMap = false;
                iMapPorxy.speed = 8;
            }
            GameObject.Destroy(view.gameObject);
        }
       
        /// <summary>
        /// All five map checks run every frame, and each returns at once unless view.id matches, so
        /// at most one does any work.
        /// </summary>
        protected override void gameUpdate()
        {
            //地图1
            map1_14();
            //地图2
            map2_3_1();
            //地图3
            map3_4_1();
            //地图4
            map4_4_1();
            //地图5
            map5_5_1();
            // The sway applies to every id, including the falling id 0 pieces.
            lrMove();
            if (view.id == 0)
            {
                // Id 0 pieces also spin 0.05 degrees per frame around z.
                view.transform.Rotate(new Vector3(0, 0, 0.05f));
            }
        }
        //左右移动
        private void lrMove()
        {
            // Counts down one per frame. At 0 the direction flips and the leg restarts at 200
            // frames.
            lrNum--;
            if (isLeft)
            {
                view.transform.localPosition -= new Vector3(0.1f, 0, 0);
                if (lrNum <= 0)
                {
                    lrNum = 200;
                    isLeft = false;
                }
            }
            else
            {
                view.transform.localPosition += new Vector3(0.1f, 0, 0);
                if (lrNum <= 0)
                {
                    lrNum = 200;
                    isLeft = true;
                }
            }
        }

        /// <summary>
        /// Wave logic for id 1, and the only check that stops once isTimeUp is set. Stage 1 waits
        /// until the first 7 enemy slots are empty, then arms slots 7 up to midLen with their
        /// cannons and moves to y 140. Stage 2 waits until the whole enemy half is empty and then
        /// sends the object down to -1000 with mapMoveHandler.
        /// </summary>
        private void map1_14()
        {
            //地图1
            if (isTimeUp)
            {
                return;
            }
            if (view.id == 1)
            {
                if (isMoveOKType == 1)
                {
                    //如果前7个都被消灭 游走下一轮
                    bool isAllOk = true;
                    for (int i = 0; i < 7; i++)
                    {
                        // A slot counts as cleared when it reads null. Unity's overloaded equality
                        // also treats a destroyed object as null, so enemies destroyed elsewhere
                        // pass this test.
                        if (view.gameObjectArr[i] != null)
                        {
                            isAllOk = false;
                            break;
                        }
                    }
                    if (isAllOk)
                    {
                        // Reset to 0 so this branch does not rerun while the next move is in
                        // progress. That move's handler raises it to 2.
                        isMoveOKType = 0;
                        int midLen = view.gameObjectArr.Length/2;
                        for (int i = 7; i < midLen; i++)
                        {
                            // These slots must still hold live enemies and cannons, or
                            // GetComponent on a missing object throws.
                            view.gameObjectArr[i].GetComponent<EnemyView>().isTraget = true;
                            view.gameObjectArr[midLen + i].GetComponent<CannonView>().isFire = true;
                        }
                        moveTo(view.gameObject, 0, 140, 80, map1_3_1move2Handler);
                    }
                }
                else if (isMoveOKType == 2)
                {
                    int midLen = view.gameObjectArr.Length/2;
                    bool isAllOk = true;
                    for (int i = 0; i < midLen; i++)
                    {
                        if (view.gameObjectArr[i] != null)
                        {
                            isAllOk = false;
                            break;
                        }
                    }
                    if (isAllOk)
                    {
                        isMoveOKType = 3;
                        moveTo(view.gameObject, 0, -1000, 160, mapMoveHandler);
                    }
                }
            }
        }

        /// <summary>
        /// Same two-wave pattern as map1_14, but for id 2: a first wave of 4, a stop at y 25 that
        /// keeps x, and an exit through map2_3_1move3Handler. It does not check isTimeUp.
        /// </summary>
        private void map2_3_1()
        {
            //地图2
            if (view.id == 2)
            {
                if (isMoveOKType == 1)
                {
                    //如果前4个都被消灭 游走下一轮
                    bool isAllOk = true;
                    for (int i = 0; i < 4; i++)
                    {
                        if (view.gameObjectArr[i] != null)
                        {
                            isAllOk = false;
                            break;
                        }
                    }
                    if (isAllOk)
                    {
                        isMoveOKType = 0;
                        int midLen = view.gameObjectArr.Length/2;
                        for (int i = 4; i < midLen; i++)
                        {
                            view.gameObjectArr[i].GetComponent<EnemyView>().isTraget = true;
                            view.gameObjectArr[midLen + i].GetComponent<CannonView>().isFire = true;
                        }
                        moveTo(view.gameObject, view.transform.localPosition.x, 25, 80, map1_3_1move2Handler);
                    }
                }
                else if (isMoveOKType == 2)
                {
                    int midLen = view.gameObjectArr.Length/2;
                    bool isAllOk = true;
                    for (int i = 0; i < midLen; i++)
                    {
                        if (view.gameObjectArr[i] != null)
                        {
                            isAllOk = false;
                            break;
                        }
                    }
                    if (isAllOk)
                    {
                        isMoveOKType = 3;
                        moveTo(view.gameObject, 0, -1000, 160, map2_3_1move3Handler);
                    }
                }
            }
        }

        /// <summary>
        /// Id 3 version: a first wave of 3, a stop at y -50, and an exit to -1100 through
        /// mapMoveHandler.
        /// </summary>
        private void map3_4_1()
        {
            //地图3
            if (view.id == 3)
            {
                if (isMoveOKType == 1)
                {
                    //如果前3个都被消灭 游走下一轮
                    bool isAllOk = true;
                    for (int i = 0; i < 3; i++)
                    {
                        if (view.gameObjectArr[i] != null)
                        {
                            isAllOk = false;
                            break;
                        }
                    }
                    if (isAllOk)
                    {
                        isMoveOKType = 0;
                        int midLen = view.gameObjectArr.Length/2;
                        for (int i = 3; i < midLen; i++)
                        {
                            view.gameObjectArr[i].GetComponent<EnemyView>().isTraget = true;
                            view.gameObjectArr[midLen + i].GetComponent<CannonView>().isFire = true;
                        }
                        moveTo(view.gameObject, 0, -50, 80, map1_3_1move2Handler);
                    }
                }
                else if (isMoveOKType == 2)
                {
                    int midLen = view.gameObjectArr.Length/2;
                    bool isAllOk = true;
                    for (int i = 0; i < midLen; i++)
                    {
                        if (view.gameObjectArr[i] != null)
                        {
                            isAllOk = false;
                            break;
                        }
                    }
                    if (isAllOk)
                    {
                        isMoveOKType = 3;
                        moveTo(view.gameObject, 0, -1100, 160, mapMoveHandler);
                    }
                }
            }
        }

        /// <summary>
        /// Id 4 version: a first wave of 5, a stop at y 120, and an exit to -1000.
        /// </summary>
        private void map4_4_1()
        {
            //地图4
            if (view.id == 4)
            {
                if (isMoveOKType == 1)
                {
                    //如果前5个都被消灭 消失下一轮
                    int nextIndex = 5;
                    bool isAllOk = true;
                    for (int i = 0; i < nextIndex; i++)
                    {
                        if (view.gameObjectArr[i] != null)
                        {
                            isAllOk = false;
                            break;
                        }
                    }
                    if (isAllOk)
                    {
                        isMoveOKType = 0;
                        int midLen = view.gameObjectArr.Length/2;
                        for (int i = 5; i < midLen; i++)
                        {
                            view.gameObjectArr[i].GetComponent<EnemyView>().isTraget = true;
                            view.gameObjectArr[midLen + i].GetComponent<CannonView>().isFire = true;
                        }
                        moveTo(view.gameObject, 0, 120, 80, map1_3_1move2Handler);
                    }
                }
                else if (isMoveOKType == 2)
                {
                    int midLen = view.gameObjectArr.Length/2;
                    bool isAllOk = true;
                    for (int i = 0; i < midLen; i++)
                    {
                        if (view.gameObjectArr[i] != null)
                        {
                            isAllOk = false;
                            break;
                        }
                    }
                    if (isAllOk)
                    {
                        isMoveOKType = 3;
                        moveTo(view.gameObject, 0, -1000, 160, mapMoveHandler);
                    }
                }
            }
        }

        /// <summary>
        /// Id 5 runs three waves, slots 0 to 4, then 5 to 12, then 13 up to midLen, moving to y 250
        /// and then y 50 between them. It exits to -1010 once the whole enemy half is empty. The
        /// fixed bounds need midLen to be at least 13.
        /// </summary>
        private void map5_5_1()
        {
            //地图5
            if (view.id == 5)
            {
                if (isMoveOKType == 1)
                {
                    //如果前5个都被消灭 消失下一轮
                    int nextIndex = 5;
                    bool isAllOk = true;
                    for (int i = 0; i < nextIndex; i++)
                    {
                        if (view.gameObjectArr[i] != null)
                        {
                            isAllOk = false;
                            break;
                        }
                    }
                    if (isAllOk)
                    {
                        isMoveOKType = 0;
                        int midLen = view.gameObjectArr.Length/2;
                        for (int i = 5; i < 13; i++)
                        {
                            view.gameObjectArr[i].GetComponent<EnemyView>().isTraget = true;
                            view.gameObjectArr[midLen + i].GetComponent<CannonView>().isFire = true;
                        }
                        moveTo(view.gameObject, 0, 250, 80, map1_3_1move2Handler);
                    }
                }
                else if (isMoveOKType == 2)
                {
                    int midLen = view.gameObjectArr.Length/2;
                    bool isAllOk = true;
                    // Only slots 0 to 12 must be clear here, since the third wave has not been
                    // armed yet.
                    for (int i = 0; i < 13; i++)
                    {
                        if (view.gameObjectArr[i] != null)
                        {
                            isAllOk = false;
                            break;
                        }
                    }
                    if (isAllOk)
                    {
                        // Back to 0 until map5_5_1move3Handler moves the stage to 3.
                        isMoveOKType = 0;
                        for (int i = 13; i < midLen; i++)
                        {
                            view.gameObjectArr[i].GetComponent<EnemyView>().isTraget = true;
                            view.gameObjectArr[midLen + i].GetComponent<CannonView>().isFire = true;
                        }
                        moveTo(view.gameObject, 0, 50, 80, map5_5_1move3Handler);
                    }
                }
                else if (isMoveOKType == 3)
                {
                    int midLen = view.gameObjectArr.Length/2;
                    bool isAllOk = true;
                    for (int i = 0; i < midLen; i++)
                    {
                        if (view.gameObjectArr[i] != null)
                        {
                            isAllOk = false;
                            break;
                        }
                    }
                    if (isAllOk)
                    {
                        // 4 matches no branch, so the exit move runs with no further checks.
                        isMoveOKType = 4;
                        moveTo(view.gameObject, 0, -1010, 160, mapMoveHandler);
                    }
                }
            }
        }

        /// <summary>
        /// Exit for id 0 pieces after their fall, with no change to proxy state.
        /// </summary>
        private void objOutHandler(GameObject obj)
        {
            GameObject.Destroy(view.gameObject);
        }

        protected virtual void OnCollisionEnter2D(Collision2D coll)
        {
        }

        protected virtual void OnCollisionStay2D(Collision2D coll)
        {
        }

        protected virtual void OnCollisionExit2D(Collision2D coll)
        {
        }
    }
}
