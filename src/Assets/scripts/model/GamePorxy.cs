/*
 * Holds the state the whole game shares through one injected instance. init sets the default keys
 * and plane values, takes the language from PlayerPrefs and loads each save slot that has a
 * saveTime key. itemData turns the current slot's bought items into the plane's values. save and
 * deleteSave write or erase one slot's four PlayerPrefs keys, each named with the slot number as a
 * suffix.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Assets.scripts.model
{
    /// <summary>
    /// 游戏数据
    /// </summary>
    public class GamePorxy : IGamePorxy
    {
        /// <summary>
        /// Lets MainRoot make the context; when false only the message and the quit button show.
        /// </summary>
        public static bool isDebug = true;
        public static bool isDLC1 = false;
        public static bool isDLC2 = false;
        public static bool isDLC3 = false;
        public static bool isDLC4 = false;
        /// <summary>
        /// Number of save slots: the length of saveVOs and of the key suffixes 0 to 3.
        /// </summary>
        public static int saveNum = 4;
        public static bool isCJBomb = false;
        public static bool isCJDeath = false;

        /// <summary>
        /// Items sold at the supply station, one ITM text each.
        /// </summary>
        public const int itemNum = 21;

        /// <summary>
        /// The parent EnemyMediator gives the blasts and dropped items it creates.
        /// </summary>
        public GameObject myPanel { get; set; }
        /// <summary>
        /// The player's plane; MapPorxy measures target distances from it.
        /// </summary>
        public GameObject my { get; set; }
        public int myPlaneId { get; set; }
        public int myNum { get; set; }
        public int bombNum { get; set; }
        public int bombType { get; set; }
        public bool isBomb { get; set; }
        public bool isAddPlane { get; set; }
        public int lv { get; set; }
        public int type { get; set; }
        public KeyCode key_up { get; set; }
        public KeyCode key_down { get; set; }
        public KeyCode key_left { get; set; }
        public KeyCode key_right { get; set; }
        public KeyCode key_fire { get; set; }
        public KeyCode key_bomb { get; set; }
        public bool isSound { get; set; }
        public bool isMusic { get; set; }
        public bool isUp { get; set; }
        public bool isDown { get; set; }
        public bool isLeft { get; set; }
        public bool isRight { get; set; }
        public int maxFraction { get; set; }
        public int languageId { get; set; }
        public Dictionary<int, Dictionary<string, string>> languageDic { get; set; }
        public SaveVO[] saveVOs { get; set; }
        public int saveId { get; set; }
        public float exp { get; set; }
        public bool isHot { get; set; }
        public int[] piceArr { get; set; }
        public bool isCreat1 { get; set; }
        public bool isCreat2 { get; set; }
        public bool isCreat3 { get; set; }
        public int hp { get; set; }
        public int zpCDTimeCont { get; set; }
        public int addHurt { get; set; }
        public float hotSubTime { get; set; }
        public bool isHashd { get; set; }
        /// <summary>
        /// BombMediator hands this to invoke to end the bomb, and isBomb is cleared then.
        /// </summary>
        public float hdTime { get; set; }
        public bool isHasBomb { get; set; }
        public GameObject[] wingArr { get; set; }
        public int ddNum { get; set; }
        public bool isGZDD { get; set; }
        public bool isHasJG { get; set; }
        public int addJGHurt { get; set; }
        public int jgCDTimeCont { get; set; }
        public int fpNum { get; set; }
        public int addFPHurt { get; set; }
        public bool isHasSX { get; set; }
        public int addSXHurt { get; set; }
        public int sxCDTimeCont { get; set; }

        public void init()
        {
            key_up = KeyCode.UpArrow;
            key_down = KeyCode.DownArrow;
            key_left = KeyCode.LeftArrow;
            key_right = KeyCode.RightArrow;
            key_fire = KeyCode.Z;
            key_bomb = KeyCode.X;
            isSound = true;
            isMusic = true;
            myPlaneId = 0;
            myNum = 3;
            hp = 3;
            zpCDTimeCont = 6;
            jgCDTimeCont = 15;
            sxCDTimeCont = 60;
            hdTime = 3;
            hotSubTime = 1;
            wingArr = new GameObject[4];
            // Starts empty; getLanguage throws KeyNotFoundException until it holds an entry for
            // languageId.
            languageDic = new Dictionary<int, Dictionary<string, string>>();
            // 没有选过语言时用第一种
            languageId = PlayerPrefs.GetInt("languageId", 1);
            // Prices by item index, matching itemArr and the ITM texts shifted by one: item 0
            // costs 100 and item 20 costs 200.
            piceArr = new int[] { 100, 200, 300, 400, 500, 300, 200, 200, 300, 200, 200, 200, 400, 200, 300, 200, 300, 200, 300, 400, 200 };
            saveVOs = new SaveVO[saveNum];
            for (int i = 0; i < saveNum; i++)
            {
                // A slot without this key stays null in saveVOs.
                if (PlayerPrefs.HasKey("saveTime" + i))
                {
                    saveVOs[i] = new SaveVO();
                    saveVOs[i].time = PlayerPrefs.GetString("saveTime" + i);
                    saveVOs[i].money = PlayerPrefs.GetInt("saveMoney" + i);
                    saveVOs[i].mapId = PlayerPrefs.GetInt("saveMapId" + i);
                    string items = PlayerPrefs.GetString("saveItem" + i);
                    // A stored string shorter than 21 only sets its own items. For example, "101"
                    // marks items 0 and 2, and the rest keep the false they start with.
                    for (int j = 0; j < itemNum && j < items.Length; j++)
                    {
                        saveVOs[i].itemArr[j] = items[j] == '1';
                    }
                }
            }
        }

        public Dictionary<string, string> getLanguage()
        {
            return languageDic[languageId];
        }

        /// <summary>
        /// The plane's values at the start of a game, raised by the items the save has bought.
        /// </summary>
        public void itemData()
        {
            // Reads the slot chosen by saveId, so that slot must be loaded; BJZUIMediator calls
            // this again after each purchase.
            bool[] item = saveVOs[saveId].itemArr;
            myNum = 3;
            // 僚机
            ddNum = 0;
            // Items 0 to 3 each add one wingman, so buying items 0 and 2 gives ddNum 2.
            for (int i = 0; i < 4; i++)
            {
                if (item[i])
                {
                    ddNum++;
                }
            }
            isGZDD = item[4];
            // 激光
            isHasJG = item[5];
            addJGHurt = item[6] ? 5 : 0;
            jgCDTimeCont = item[7] ? 10 : 15;
            // 侧射
            isHasSX = item[8];
            addSXHurt = item[9] ? 10 : 0;
            sxCDTimeCont = item[10] ? 40 : 60;
            // 分裂弹
            fpNum = item[12] ? 4 : item[11] ? 2 : 0;
            addFPHurt = item[13] ? 1 : 0;
            // 主炮
            zpCDTimeCont = item[14] ? 4 : 6;
            // 炸弹
            isHashd = item[15];
            isHasBomb = item[16];
            hdTime = item[17] ? 5 : 3;
            // hp is 3, plus one each for items 18 and 19, so it ranges from 3 to 5.
            hp = 3 + (item[18] ? 1 : 0) + (item[19] ? 1 : 0);
            // 热度
            hotSubTime = item[20] ? 2 : 1;
        }

        public void save(int i)
        {
            // One character per item, '1' for bought, in the order init reads back. All 21 items
            // are written, whatever was loaded.
            string items = "";
            for (int j = 0; j < itemNum; j++)
            {
                items += saveVOs[i].itemArr[j] ? "1" : "0";
            }
            PlayerPrefs.SetString("saveTime" + i, saveVOs[i].time);
            PlayerPrefs.SetInt("saveMoney" + i, saveVOs[i].money);
            PlayerPrefs.SetInt("saveMapId" + i, saveVOs[i].mapId);
            PlayerPrefs.SetString("saveItem" + i, items);
        }

        public void deleteSave(int i)
        {
            // The slot reads as never saved, both now and after the next init, since its saveTime
            // key is gone.
            saveVOs[i] = null;
            PlayerPrefs.DeleteKey("saveTime" + i);
            PlayerPrefs.DeleteKey("saveMoney" + i);
            PlayerPrefs.DeleteKey("saveMapId" + i);
            PlayerPrefs.DeleteKey("saveItem" + i);
        }

        public void showBuff()
        {
        }

        public void hideBuff()
        {
        }
    }
}
