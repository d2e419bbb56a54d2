/*
 * Runs the play screen: on register it subscribes to the global game events, resets the HUD
 * panels, restarts map and experience state, and asks for the player ship. Event handlers mostly
 * store state (shake count, picture slide state, delayed spawns through invoke), and the per-tick
 * methods act on it. PLANE_GO leads to backSpeedAndCreat, which sets isRunning and restarts the
 * wave clock; from then on gameUpdate runs heat decay, steady spawning, timed waves, shake and
 * respawn until a boss death clears isRunning. A game-over flag fades the black panel in and then
 * either loads scene "2" or opens a panel and destroys the view.
 */
using Assets.scripts.@global;
using Assets.scripts.model;
using Assets.scripts.views;
using strange.extensions.dispatcher.eventdispatcher.api;
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
namespace Assets.scripts.mediators
{
    /// <summary>
    /// Mediator for the play screen. Spawning, the heat gauge, screen shake and respawn only tick
    /// in gameUpdate while isRunning is true; the fade to black runs every frame regardless.
    /// </summary>
    public class GameMediator : GameBaseMediator
    {
        /// <summary>
        /// Used only by addLvPlane: it counts down once per call and is refilled with 200 +
        /// Random.Range(0, 300), so 200 to 499.
        /// </summary>
        private int inspectTime = 300;
        /// <summary>
        /// Ticks left before the respawn check in reLife; it only counts while iGamePorxy.type is 5
        /// and is refilled to 60 each time it reaches zero.
        /// </summary>
        private int creatMyTime = 60;//复活

        /// <summary>
        /// Shake ticks left. ZHENGDONG overwrites it rather than adding to it, and zdHandler counts
        /// it down.
        /// </summary>
        private int zhengdong = 0;
        private int creatInterfereId = 0;
        private int creatEventIndex = 0;
        private bool isRunning = false;
        /// <summary>
        /// Seconds gathered since the last heat decrement; hot() compares it with
        /// iGamePorxy.hotSubTime.
        /// </summary>
        private float hotIndex = 0;

        /// <summary>
        /// Side picture state: 1 slides it in (showMovePic1), 2 slides it out (backMovePic1), and 0
        /// leaves it still once either move reaches its end.
        /// </summary>
        private int showPic1 = 0; //1弹
        private int showPic2 = 0; //2收

        private int creatObjIndex = 100;
        /// <summary>
        /// Countdown to the next enemy1_3 spawn. Starting at 20, the first spawn comes 20 ticks
        /// after steady spawning begins. mapTimeInit resets none of these counters, so they carry
        /// over between runs.
        /// </summary>
        private int creatIndex = 20;
        /// <summary>
        /// Countdown for enemy1_4 bursts, which spawn at 75, 50, 25 and 0. Starting at 60, the
        /// first burst has three spawns (50, 25, 0).
        /// </summary>
        private int creatIndex1 = 60;
        /// <summary>
        /// Countdown for enemy1_6. The first spawn comes after 300 ticks and later ones every 260.
        /// </summary>
        private int creatIndex2 = 300;

        /// <summary>
        /// Side for the next enemy1_4 burst: 0 is x -270 and 1 is x 270. It flips after each burst.
        /// </summary>
        private int creatType = 0;

        /// <summary>
        /// Picks the path taken when the fade reaches full black: true loads scene "2", false opens
        /// myPanel1.
        /// </summary>
        private bool isAllGameOver = false;
        /// <summary>
        /// Set to true to start the fade to black in gameUpdate. It also stops reLife.
        /// </summary>
        private bool isGameOver = false;

        /// <summary>
        /// Seconds since mapTimeInit, gathered only while isRunning is true.
        /// </summary>
        private float timeNum = 0;
        /// <summary>
        /// Wave phase taken from timeNum: 0 before 20 s, 1 from 20 s to 60 s, 2 from 60 s on.
        /// enemyCreat uses it to unlock extra spawners.
        /// </summary>
        private int timeType = 0;

        /// <summary>
        /// Keeps the "sounds/jb" cue to one play per wave clock.
        /// </summary>
        private bool isJBSound = false;

        [Inject]
        public GameView view { get; set; }


        [Inject]
        public IMapPorxy iMapPorxy { get; set; }

        /// <summary>
        /// Every listener added here is removed in OnRemove with the same handler, so the two lists
        /// must be kept in step.
        /// </summary>
        public override void OnRegister()
        {
            MainRoot.inGame = true;
            dispatcher.AddListener(GlobalEvent.ZHENGDONG, zhengdongHandler);
            dispatcher.AddListener(GlobalEvent.CREAT_ENEMY, creatEnemyHandler);
            dispatcher.AddListener(GlobalEvent.CHANGE_MSG, changeMsgHandler);
            dispatcher.AddListener(GlobalEvent.CHANGE_EXP, changeExpHandler);
            dispatcher.AddListener(GlobalEvent.BOSS_DEATH, bossDeathHandler);
            dispatcher.AddListener(GlobalEvent.SHOW_PIC1, showPic1Handler);
            dispatcher.AddListener(GlobalEvent.BACK_PIC1, backPic1Handler);
            dispatcher.AddListener(GlobalEvent.CHANGE_HP, showHp);
            dispatcher.AddListener(GlobalEvent.PLANE_GO, startAddSpeed);
            dispatcher.AddListener(GlobalEvent.OPEN_BJZ, openHandler);
            dispatcher.AddListener(GlobalEvent.REINIT_PLANE_DATA, reInitData);
            dispatcher.AddListener(GlobalEvent.GAME_OVER, gameOverHandler);
            // Fills the bomb count, money and hearts from the current proxy data before any
            // CHANGE_MSG arrives.
            changeMsgHandler();
            view.msgPanel.GetComponent<UIPanel>().alpha = 1;
            view.missionPanel.GetComponent<UIPanel>().alpha = 0;
            view.mission.GetComponent<UISprite>().alpha = 0;
            view.gameover.GetComponent<UIPanel>().alpha = 0;
            view.winPanel.GetComponent<UIPanel>().alpha = 0;
            view.paceNamePanel.GetComponent<UIPanel>().alpha = 0;
            // -810 is the same x that backMovePic1 stops at, so the picture starts in its slid-out
            // spot.
            view.pic.transform.localPosition = new Vector3(-810, -180, 0);
            gotoGameHandler();
            // Sent after gotoGameHandler, so it follows the experience reset to level 0.
            dispatcher.Dispatch(GlobalEvent.LEVEL_UP);
            CreatUI.getInstance().creatPanel("sounds/game", "UI Root/Camera");
        }
        /// <summary>
        /// A heart is shown when its index is below hp. For example, hp 3 with five hearts shows
        /// indices 0 to 2 and hides 3 and 4. An hp of zero or less hides every heart, and an hp at
        /// or above the array length shows them all.
        /// </summary>
        private void showHp(IEvent str = null)
        {
            int len = view.xinArr.Length;
            for (int i = 0; i < len; i++)
            {
                if (i < iGamePorxy.hp)
                {
                    view.xinArr[i].GetComponent<UISprite>().alpha = 1;
                }
                else
                {
                    view.xinArr[i].GetComponent<UISprite>().alpha = 0;
                }
            }
        }
        /// <summary>
        /// Restarts the play state for a new run. The item data and experience are reset, the map
        /// index is set to 0 and the speed to 8, and CREAT_MAP is sent. A ship is requested only if
        /// none exists; otherwise the existing ship is moved to (0, -300) and isMissionOver is
        /// cleared.
        /// </summary>
        private void gotoGameHandler(GameObject obj = null)
        {
            //当开始新游戏时或者重新开始的时候
            Resources.UnloadUnusedAssets();
            iGamePorxy.itemData();
            // Runs after itemData, so experience and level end at zero whatever itemData left in
            // them.
            reInitData();
            iMapPorxy.mapIndex = 0;
            // Speed 8 holds off steady spawning, because enemyCreat only spawns while speed is
            // below 8. It stays that way until backSpeedAndCreat lowers the speed to 1.
            iMapPorxy.speed = 8;
            creatEventIndex = 0;
            dispatcher.Dispatch(GlobalEvent.CREAT_MAP);
            if (iGamePorxy.my == null)
            {
                dispatcher.Dispatch(GlobalEvent.CREAT_MY);
            }
            else
            {
                //强制起飞
                iMapPorxy.isMissionOver = false;
                iGamePorxy.my.transform.localPosition = new Vector3(0, -300, 0);
            }
        }
        private void openHandler(IEvent str = null)
        {
            CreatUI.getInstance().creatPanel("ui/bjzPanel", "UI Root/Camera");
        }
        /// <summary>
        /// Keeps the map at speed 8 for 3 seconds, then backSpeedAndCreat hides the picture and
        /// starts the run.
        /// </summary>
        private void startAddSpeed(IEvent str = null)
        {
            iMapPorxy.speed = 8;
            invoke(backSpeedAndCreat, 3);
        }
        private void backSpeedAndCreat(GameObject obj)
        {
            dispatcher.Dispatch(GlobalEvent.BACK_PIC1);
            // isRunning true is what lets gameUpdate run heat, spawning, timers, shake and respawn.
            isRunning = true;
            iMapPorxy.speed = 1;
            iMapPorxy.isMapCreat = true;
            // Resets the wave clock and its once-only flags, so creat1 to creat3 count from this
            // moment.
            mapTimeInit();
        }
        public override void OnRemove()
        {
            dispatcher.RemoveListener(GlobalEvent.ZHENGDONG, zhengdongHandler);
            dispatcher.RemoveListener(GlobalEvent.CREAT_ENEMY, creatEnemyHandler);
            dispatcher.RemoveListener(GlobalEvent.CHANGE_MSG, changeMsgHandler);
            dispatcher.RemoveListener(GlobalEvent.CHANGE_EXP, changeExpHandler);
            dispatcher.RemoveListener(GlobalEvent.BOSS_DEATH, bossDeathHandler);
            dispatcher.RemoveListener(GlobalEvent.SHOW_PIC1, showPic1Handler);
            dispatcher.RemoveListener(GlobalEvent.BACK_PIC1, backPic1Handler);
            dispatcher.RemoveListener(GlobalEvent.CHANGE_HP, showHp);
            dispatcher.RemoveListener(GlobalEvent.PLANE_GO, startAddSpeed);
            dispatcher.RemoveListener(GlobalEvent.OPEN_BJZ, openHandler);
            dispatcher.RemoveListener(GlobalEvent.REINIT_PLANE_DATA, reInitData);
            dispatcher.RemoveListener(GlobalEvent.GAME_OVER, gameOverHandler);
        }
        /// <summary>
        /// Reached on REINIT_PLANE_DATA and from gotoGameHandler. With exp at 0, changeExpHandler
        /// takes its level branch and draws every bar segment as "exp0". isHot is cleared only
        /// after that, and no HOT_END is sent.
        /// </summary>
        public void reInitData(IEvent iev = null)
        {
            hotIndex = 0;
            iGamePorxy.exp = 0;
            iGamePorxy.lv = 0;
            changeExpHandler();
            iGamePorxy.isHot = false;

        }
        /// <summary>
        /// At 500 exp or more, the first call turns on heat mode, draws the bar full at level 5 and
        /// sends HOT_START; later calls return without changes. Below 500 the level is exp / 100
        /// and only ever rises here. For example, exp 340 with lv 2 sets lv to 3 and calls
        /// showExp(3, 4).
        /// </summary>
        private void changeExpHandler(IEvent str = null)
        {
            if (iGamePorxy.exp >= 500)
            {
                if (!iGamePorxy.isHot)
                {
                    iGamePorxy.isHot = true;
                    hotIndex = 0;
                    showExp(5, 5);
                    dispatcher.Dispatch(GlobalEvent.HOT_START);
                }
                return;
            }
            int lv1 = (int)(iGamePorxy.exp / 100);
            if (iGamePorxy.lv < lv1)
            {
                iGamePorxy.lv = lv1;
            }
            showExp(iGamePorxy.lv, iGamePorxy.lv + 1);
        }
        /// <summary>
        /// Fills the 10-segment bar from the tens digit of exp. For exp 340, n is (340 % 100) / 10
        /// = 4, so segments 0 to 3 use "exp4" and segments 4 to 9 use "exp3".
        /// </summary>
        private void showExp(int lv, int nexLv)
        {
            int n = (int)((iGamePorxy.exp % 100) / 10);
            for (int i = 0; i < 10; i++)
            {
                if (i < n)
                {
                    view.expArr[i].GetComponent<UISprite>().spriteName = "exp" + nexLv;
                }
                else
                {
                    view.expArr[i].GetComponent<UISprite>().spriteName = "exp" + lv;
                }
            }
        }
        /// <summary>
        /// While hot, 10 exp is removed every hotSubTime seconds and the bar is redrawn. Heat ends
        /// once exp is 410 or less. From 500 that takes nine decrements (500, 490, …, 410), and
        /// HOT_END is sent then.
        /// </summary>
        private void hot()
        {
            if (iGamePorxy.isHot)
            {
                hotIndex += Time.deltaTime;
                if (hotIndex >= iGamePorxy.hotSubTime)
                {
                    hotIndex = 0;
                    iGamePorxy.exp -= 10;
                    // Runs while isHot is still true. Since exp is now below 500, this takes the
                    // level branch and does not enter heat mode again.
                    changeExpHandler();
                    if (iGamePorxy.exp <= 410)
                    {
                        iGamePorxy.isHot = false;
                        dispatcher.Dispatch(GlobalEvent.HOT_END);
                    }
                }
            }
        }
        private void showPic1Handler(IEvent str)
        {
            showPic1 = 1;
        }
        private void backPic1Handler(IEvent str)
        {
            showPic1 = 2;
        }
        /// <summary>
        /// Runs from Update every frame, so it is not gated by isRunning. At 1000 units per second,
        /// the slide from -810 to -410 takes about 0.4 s, and the final position is clamped to
        /// exactly -410.
        /// </summary>
        private void showMovePic1()
        {
            if (showPic1 == 1)
            {
                view.pic.transform.localPosition += new Vector3(Time.deltaTime * 1000, 0, 0);
                if (view.pic.transform.localPosition.x >= -410)
                {
                    view.pic.transform.localPosition = new Vector3(-410, -180, 0);
                    showPic1 = 0;
                }
            }
        }
        /// <summary>
        /// Moves back at the same rate and is clamped at -810. The clamp puts the picture in the
        /// same spot that OnRegister gives it.
        /// </summary>
        private void backMovePic1()
        {
            if (showPic1 == 2)
            {
                view.pic.transform.localPosition -= new Vector3(Time.deltaTime * 1000, 0, 0);
                if (view.pic.transform.localPosition.x <= -810)
                {
                    view.pic.transform.localPosition = new Vector3(-810, -180, 0);
                    showPic1 = 0;
                }
            }
        }
        /// <summary>
        /// The win sound plays at 2 s and the map index jumps at 2.5 s. isRunning false stops spawning
        /// and the wave clock at once.
        /// </summary>
        private void bossDeathHandler()
        {
            invoke(playCompleteMusic, 2);
            invoke(nextGQ, 2.5f);
            isRunning = false;
        }
        private void playCompleteMusic(GameObject obj = null)
        {
            // The win sound plays only while the saved mapId is below 24.
            if (iGamePorxy.saveVOs[iGamePorxy.saveId].mapId < 24)
            {
                playEffMusic("sounds/py/win");
            }
        }
        private void nextGQ(GameObject obj = null)
        {
            iMapPorxy.mapIndex = 3;

        }
        private void bossDeathOver(GameObject obj = null)
        {
            dispatcher.Dispatch(GlobalEvent.BOSS_DEATH_OVER);
        }
        private void changeMsgHandler(IEvent str = null)
        {
            view.bombNumTxt.GetComponent<UILabel>().text = "x" + iGamePorxy.bombNum;
            view.fractionTxt.GetComponent<UILabel>().text = "" + iGamePorxy.saveVOs[iGamePorxy.saveId].money;
            showHp();
        }
        /// <summary>
        /// The event data is unboxed as an int. Data 1 and 3 spawn the side bosses after 8 s, 4
        /// spawns the feichuan ships after 2 s, and 5 spawns the map boss after 2 s. Data 2 and any
        /// other value do nothing.
        /// </summary>
        private void creatEnemyHandler(IEvent str)
        {
            int i = (int)str.data;

            switch (i)
            {
                case 1:
                    invoke(creatEnemyForXBoss1, 8);
                    break;
                case 2:
                    break;
                case 3:
                    invoke(creatEnemyForXBoss2, 8);
                    break;
                case 4:
                    invoke(creatEnemyForFeichuang, 2);
                    break;
                case 5:
                    invoke(creatBossForMap, 2);
                    break;

                default:
                    break;

            }
        }
        /// <summary>
        /// The prefab path comes from mapId + 1, so mapId 0 gives "enemy/enemy1_1". The spawn point
        /// is top left at (-400, 600), and the movement values reach EnemyView through
        /// creatEnemyVO. Depth 7 sets the sprite's draw order.
        /// </summary>
        private void creatEnemyForXBoss1(GameObject obj = null)
        {
            CreatEnemyVO vo = new CreatEnemyVO();
            vo.url = "enemy/enemy" + (iGamePorxy.saveVOs[iGamePorxy.saveId].mapId + 1) + "_1";
            vo.id = 1;
            vo.pos = new Vector2(-400, 600);
            vo.dropId = 0;
            vo.startMoveTo = new Vector2(0, 300);
            vo.lifeTime = 1200;
            vo.backMoveTo = new Vector2(1100, 0);
            GameObject item = CreatUI.getInstance().creatObj(vo.url, this.transform);
            item.GetComponent<EnemyView>().creatEnemyVO = vo;
            item.transform.localPosition = vo.pos;
            item.GetComponent<UISprite>().depth = 7;
        }
        /// <summary>
        /// Same as creatEnemyForXBoss1, but the prefab ends in "_2" and it spawns at the top right,
        /// (400, 600).
        /// </summary>
        private void creatEnemyForXBoss2(GameObject obj = null)
        {
            CreatEnemyVO vo = new CreatEnemyVO();
            vo.url = "enemy/enemy" + (iGamePorxy.saveVOs[iGamePorxy.saveId].mapId + 1) + "_2";
            vo.id = 1;
            vo.pos = new Vector2(400, 600);
            vo.dropId = 0;
            vo.startMoveTo = new Vector2(0, 300);
            vo.lifeTime = 1200;
            vo.backMoveTo = new Vector2(1100, 0);
            GameObject item = CreatUI.getInstance().creatObj(vo.url, this.transform);
            item.GetComponent<EnemyView>().creatEnemyVO = vo;
            item.transform.localPosition = vo.pos;
            item.GetComponent<UISprite>().depth = 7;

        }

        private void creatEnemyForFeichuang(GameObject obj = null)
        {
            // Map number 2 (mapId 1) spawns two feichuan2 side by side at x -125 and 125. Every
            // other map spawns a single "enemy/feichuanN" at the prefab's own position.
            if (iGamePorxy.saveVOs[iGamePorxy.saveId].mapId + 1 == 2)
            {
                GameObject item = CreatUI.getInstance().creatObj("enemy/feichuan2", this.transform);
                GameObject item1 = CreatUI.getInstance().creatObj("enemy/feichuan2", this.transform);
                item.transform.localPosition = new Vector3(-125, 1010, 0);
                item1.transform.localPosition = new Vector3(125, 1010, 0);
                return;
            }
            CreatUI.getInstance().creatObj("enemy/feichuan" + (iGamePorxy.saveVOs[iGamePorxy.saveId].mapId + 1), this.transform);
        }
        private void creatBossForMap(GameObject obj = null)
        {
            CreatEnemyVO vo = new CreatEnemyVO();
            vo.url = "enemy/boss" + (iGamePorxy.saveVOs[iGamePorxy.saveId].mapId + 1);
            vo.id = 0;
            vo.pos = new Vector2(-500, 800);
            vo.dropId = 0;
            vo.startMoveTo = new Vector2(0, 200);
            // Unlike the side bosses (1200), the lifeTime here is -1.
            vo.lifeTime = -1;
            vo.backMoveTo = new Vector2(1100, 0);
            GameObject item = CreatUI.getInstance().creatObj(vo.url, this.transform);
            item.GetComponent<EnemyView>().creatEnemyVO = vo;
            item.transform.localPosition = vo.pos;
            item.GetComponent<UISprite>().depth = 7;
        }

        private void zhengdongHandler(IEvent str)
        {
            zhengdong = (int)str.data;
        }
        private void creatYun()
        {
        }
        /// <summary>
        /// Spawns only while the map is creating and its speed is below 8, counting in gameUpdate
        /// ticks. enemy1_3 appears every 60 ticks, or every 100 from mapIndex 7 on.
        /// </summary>
        private void enemyCreat()
        {
            creatYun();

            if (iMapPorxy.isMapCreat)
            {
                if (iMapPorxy.speed < 8)
                {
                    creatIndex--;
                    if (creatIndex <= 0)
                    {
                        if (iMapPorxy.mapIndex >= 7)
                        {
                            //后期
                            creatIndex = 100;
                        }
                        else
                        {
                            creatIndex = 60;
                        }
                        CreatUI.getInstance().creatObj("enemy/enemy1_3", this.transform);
                    }
                    // Needs wave phase 1 (20 s) and a mapId above 2. After the first burst, a
                    // cycle is 190 ticks: 115 quiet ticks, then four spawns 25 ticks apart.
                    if (timeType >= 1 && iGamePorxy.saveVOs[iGamePorxy.saveId].mapId > 2)
                    {
                        creatIndex1--;
                        if (creatIndex1 == 0 || creatIndex1 == 25 || creatIndex1 == 50 || creatIndex1 == 75)
                        {
                            GameObject item = CreatUI.getInstance().creatObj("enemy/enemy1_4", this.transform);
                            item.GetComponent<EnemyView>().childType = creatType;
                            if (creatType == 0)
                            {
                                item.transform.localPosition = new Vector3(-270, -200, 0);
                            }
                            else
                            {
                                item.transform.localPosition = new Vector3(270, -200, 0);
                            }
                            // At the end of a burst the countdown is refilled and the side flips,
                            // so bursts alternate between left and right.
                            if (creatIndex1 <= 0)
                            {
                                creatIndex1 = 190;
                                if (creatType == 0)
                                {
                                    creatType = 1;
                                }
                                else
                                {
                                    creatType = 0;
                                }
                            }

                        }
                    }

                    // Needs wave phase 2 (60 s) and a mapId above 5.
                    if (timeType >= 2 && iGamePorxy.saveVOs[iGamePorxy.saveId].mapId > 5)
                    {
                        creatIndex2--;
                        if (creatIndex2 <= 0)
                        {
                            creatIndex2 = 260;
                            CreatUI.getInstance().creatObj("enemy/enemy1_6", this.transform);
                        }
                    }

                }

            }
        }
        public override void Update()
        {
            // The picture slides run before base.Update, every frame and whatever the value of
            // isRunning.
            showMovePic1();
            backMovePic1();
            base.Update();
        }
        /// <summary>
        /// After 4 s, both game-over flags are set, so the fade ends in a scene load rather than
        /// the panel.
        /// </summary>
        private void gameOverHandler(IEvent iev = null)
        {
            playEffMusic("sounds/py/congratulations");//恭喜通关
            invoke(allGameOverHandler, 4);
        }
        private void allGameOverHandler(GameObject obj)
        {
            isGameOver = true;
            isAllGameOver = true;

        }
        protected override void gameUpdate()
        {
            // The fade moves at 2 alpha per second, about 0.5 s from clear to black. The switch to
            // the next screen happens only on the frame alpha first reaches 1; after that the
            // alpha < 1 check fails and nothing repeats.
            if (isGameOver)
            {
                if (view.hei.GetComponent<UIPanel>().alpha < 1)
                {
                    view.hei.GetComponent<UIPanel>().alpha += Time.deltaTime * 2;
                    if (view.hei.GetComponent<UIPanel>().alpha >= 1)
                    {
                        if (isAllGameOver)
                        {
                            SceneManager.LoadSceneAsync("2");
                        }
                        else
                        {
                            // Reached only through removeGame, which sets isGameOver but not
                            // isAllGameOver. The new panel is stored on the proxy before this view
                            // is destroyed.
                            iGamePorxy.myPanel = CreatUI.getInstance().creatPanel("ui/myPanel1", "UI Root/Camera");
                            GameObject.Destroy(view.gameObject);
                        }
                    }
                }
            }
            else
            {
                // When no game over is pending, a black panel left opaque fades out at the same
                // rate.
                if (view.hei.GetComponent<UIPanel>().alpha > 0)
                {
                    view.hei.GetComponent<UIPanel>().alpha -= Time.deltaTime * 2;
                }
            }
            if (!isRunning)
            {
                return;
            }
            hot();
            mapCreat();
            mapTime();
            zdHandler();
            reLife();
        }
        private void mapTimeInit()
        {
            timeNum = 0;
            timeType = 0;
            iGamePorxy.isCreat1 = false;
            iGamePorxy.isCreat2 = false;
            iGamePorxy.isCreat3 = false;
            isJBSound = false;
        }
        /// <summary>
        /// Each timed wave fires once per clock, guarded by flags kept on iGamePorxy: creat1 at 20
        /// s, creat2 at 60 s, the "jb" cue at 99 s and creat3 at 100 s. mapTimeInit clears those
        /// flags.
        /// </summary>
        private void mapTime()
        {
            timeNum += Time.deltaTime;
            if (timeNum >= 20 && timeNum < 60)
            {
                timeType = 1;
            }
            else if (timeNum >= 60)
            {
                timeType = 2;
            }

            if (timeNum >= 20 && !iGamePorxy.isCreat1)
            {
                iGamePorxy.isCreat1 = true;
                creat1();
            }
            if (timeNum >= 60 && !iGamePorxy.isCreat2)
            {
                iGamePorxy.isCreat2 = true;
                creat2();
            }
            if (timeNum >= 99 && !isJBSound)
            {
                playEffMusic("sounds/jb");
                isJBSound = true;
            }
            if (timeNum >= 100 && !iGamePorxy.isCreat3)
            {
                iGamePorxy.isCreat3 = true;
                creat3();
            }


        }

        public void creat1()
        {
            // LvCreat gets the current mapId and this mediator's transform. creat2 and creat3 do
            // the same for the later waves.
            LvCreat.instance.creat1(iGamePorxy.saveVOs[iGamePorxy.saveId].mapId, this.transform);
        }
        public void creat2()
        {
            LvCreat.instance.creat2(iGamePorxy.saveVOs[iGamePorxy.saveId].mapId, this.transform);
        }
        public void creat3()
        {
            LvCreat.instance.creat3(iGamePorxy.saveVOs[iGamePorxy.saveId].mapId, this.transform);
        }
        private void mapCreat()
        {
            enemyCreat();
        }

        private void addLvPlane()
        {
            inspectTime--;
            if (inspectTime <= 0)
            {
                inspectTime = 200 + UnityEngine.Random.Range(0, 300);
                // An enemyN_5 spawns only while level plus addLvItemNum is below 2. For example,
                // lv 1 with addLvItemNum 0 spawns one, but lv 1 with addLvItemNum 1 does not.
                if (iGamePorxy.lv + iMapPorxy.addLvItemNum < 2)
                {
                    CreatUI.getInstance().creatObj("enemy/enemy" + (iGamePorxy.saveVOs[iGamePorxy.saveId].mapId + 1) + "_5", this.transform);
                }
            }
        }

        /// <summary>
        /// While type is 5, the check runs every 60 ticks. With more than one life left, the ship
        /// is rebuilt and CREAT_MY is sent. Otherwise removeGame sets isGameOver 2 s later, which
        /// leads to the myPanel1 path.
        /// </summary>
        private void reLife()
        {
            if (isGameOver)
            {
                return;
            }
            if (iGamePorxy.type == 5)
            {//复活
                creatMyTime--;
                if (creatMyTime == 0)
                {
                    creatMyTime = 60;
                    if (iGamePorxy.myNum > 1)
                    {
                        // 复活的飞机和开局时一样满血，只少一条命
                        int myNum = iGamePorxy.myNum - 1;
                        iGamePorxy.itemData();
                        iGamePorxy.myNum = myNum;
                        dispatcher.Dispatch(GlobalEvent.CREAT_MY);
                    }
                    else
                    {
                        invoke(removeGame, 2);
                    }
                }
            }
        }
        private void removeGame(GameObject obj)
        {
            isGameOver = true;
        }
        /// <summary>
        /// The tick after the count drops, zhengdong % 4 picks the offset, so the screen cycles
        /// through four ±10 corners. For example, from 8 it goes 7 → (10, -10), 6 → (-10, -10), 5 →
        /// (10, 10), 4 → (-10, 10). At 0, the corner is set and then overridden back to the origin.
        /// </summary>
        private void zdHandler()
        {
            if (zhengdong > 0)
            {
                zhengdong--;
                if (zhengdong % 4 == 0)
                {
                    this.transform.localPosition = new Vector3(-10, 10, 0);
                }
                if (zhengdong % 4 == 1)
                {
                    this.transform.localPosition = new Vector3(10, 10, 0);
                }
                if (zhengdong % 4 == 2)
                {
                    this.transform.localPosition = new Vector3(-10, -10, 0);
                }
                if (zhengdong % 4 == 3)
                {
                    this.transform.localPosition = new Vector3(10, -10, 0);
                }
                if (zhengdong == 0)
                {
                    this.transform.localPosition = new Vector3(0, 0, 0);
                }
            }
        }
    }
}
