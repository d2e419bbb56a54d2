/*
 * Spawns the enemies of one wave for a map: creat1, creat2 and creat3 each map a map id from 0 to
 * 24 to a fixed list of enemy prefabs, start positions and first move targets, and ids outside
 * that range spawn nothing. Every spawn goes through one of three private helpers, which fill a
 * CreatEnemyVO, instantiate the prefab under the given parent through CreatUI, hand the VO to the
 * prefab's EnemyView and set its flags and sprite depth. Only the third wave's spawns set isEnd to
 * true.
 */
using UnityEngine;
using Assets.scripts.model;
using Assets.scripts.views;

/// <summary>
/// 创建每轮关卡
/// </summary>
public class LvCreat : MonoBehaviour
{
    /// <summary>
    /// Backing field for instance; assigned only by the getter.
    /// </summary>
    private static LvCreat _instance;

    /// <summary>
    /// Never returns null: the first read creates a GameObject named LvCreat carrying this
    /// component.
    /// </summary>
    public static LvCreat instance
    {
        get
        {
            // The object is not marked DontDestroyOnLoad, so a scene load destroys it; the field
            // then compares equal to null under Unity's overloaded equality and a fresh LvCreat
            // object is made on next access.
            if (_instance == null)
            {
                _instance = new GameObject("LvCreat").AddComponent<LvCreat>();
            }
            return _instance;
        }
    }


    /// <summary>
    /// 第一轮创建
    /// </summary>
    public void creat1(int mapId, Transform transform)
    {
        // Wave one uses only creatDontMove. Ids 0 to 10 spawn one enemy entering from (-400, 600)
        // and moving to (0, 200); ids 11 to 22 spawn a mirrored pair; ids 23 and 24 add a third
        // enemy. The prefab suffix steps through 1_2, 1_1, 2_1 and 3_1 as the id rises, so for
        // example id 12 spawns two enemy/enemy1_2 copies at (-400, 600) and (400, 600).
        switch (mapId)
        {
            case 0:
                creatDontMove("1_2", transform, new Vector2(-400f, 600f), new Vector2(0, 200));
                break;
            case 1:
                creatDontMove("1_2", transform, new Vector2(-400f, 600f), new Vector2(0, 200));
                break;
            case 2:
                creatDontMove("1_2", transform, new Vector2(-400f, 600f), new Vector2(0, 200));
                break;
            case 3:
                creatDontMove("1_1", transform, new Vector2(-400f, 600f), new Vector2(0, 200));
                break;
            case 4:
                creatDontMove("1_1", transform, new Vector2(-400f, 600f), new Vector2(0, 200));
                break;
            case 5:
                creatDontMove("2_1", transform, new Vector2(-400f, 600f), new Vector2(0, 200));
                break;
            case 6:
                creatDontMove("2_1", transform, new Vector2(-400f, 600f), new Vector2(0, 200));
                break;
            case 7:
                creatDontMove("2_1", transform, new Vector2(-400f, 600f), new Vector2(0, 200));
                break;
            case 8:
                creatDontMove("3_1", transform, new Vector2(-400f, 600f), new Vector2(0, 200));
                break;
            case 9:
                creatDontMove("3_1", transform, new Vector2(-400f, 600f), new Vector2(0, 200));
                break;
            case 10:
                creatDontMove("3_1", transform, new Vector2(-400f, 600f), new Vector2(0, 200));
                break;
            case 11:
                // The pair mirrors on x: the left copy starts at -400 and stops at -120, the right
                // starts at 400 and stops at 120, both at height 200.
                creatDontMove("1_2", transform, new Vector2(-400f, 600f), new Vector2(-120, 200));
                creatDontMove("1_2", transform, new Vector2(400f, 600f), new Vector2(120, 200));
                break;
            case 12:
                creatDontMove("1_2", transform, new Vector2(-400f, 600f), new Vector2(-120, 200));
                creatDontMove("1_2", transform, new Vector2(400f, 600f), new Vector2(120, 200));
                break;
            case 13:
                creatDontMove("1_2", transform, new Vector2(-400f, 600f), new Vector2(-120, 200));
                creatDontMove("1_2", transform, new Vector2(400f, 600f), new Vector2(120, 200));
                break;
            case 14:
                creatDontMove("1_1", transform, new Vector2(-400f, 600f), new Vector2(-120, 200));
                creatDontMove("1_1", transform, new Vector2(400f, 600f), new Vector2(120, 200));
                break;
            case 15:
                creatDontMove("1_1", transform, new Vector2(-400f, 600f), new Vector2(-120, 200));
                creatDontMove("1_1", transform, new Vector2(400f, 600f), new Vector2(120, 200));
                break;
            case 16:
                creatDontMove("1_1", transform, new Vector2(-400f, 600f), new Vector2(-120, 200));
                creatDontMove("1_1", transform, new Vector2(400f, 600f), new Vector2(120, 200));
                break;
            case 17:
                creatDontMove("2_1", transform, new Vector2(-400f, 600f), new Vector2(-120, 200));
                creatDontMove("2_1", transform, new Vector2(400f, 600f), new Vector2(120, 200));
                break;
            case 18:
                creatDontMove("2_1", transform, new Vector2(-400f, 600f), new Vector2(-120, 200));
                creatDontMove("2_1", transform, new Vector2(400f, 600f), new Vector2(120, 200));
                break;
            case 19:
                creatDontMove("2_1", transform, new Vector2(-400f, 600f), new Vector2(-120, 200));
                creatDontMove("2_1", transform, new Vector2(400f, 600f), new Vector2(120, 200));
                break;
            case 20:
                creatDontMove("3_1", transform, new Vector2(-400f, 600f), new Vector2(-120, 200));
                creatDontMove("3_1", transform, new Vector2(400f, 600f), new Vector2(120, 200));
                break;
            case 21:
                creatDontMove("3_1", transform, new Vector2(-400f, 600f), new Vector2(-120, 200));
                creatDontMove("3_1", transform, new Vector2(400f, 600f), new Vector2(120, 200));
                break;
            case 22:
                creatDontMove("3_1", transform, new Vector2(-400f, 600f), new Vector2(-120, 200));
                creatDontMove("3_1", transform, new Vector2(400f, 600f), new Vector2(120, 200));
                break;
            case 23:
                // The pair stops at y = 230 rather than 200 so the third enemy, entering from (0,
                // 700) on the centre line, can stop below them at (0, 130).
                creatDontMove("1_2", transform, new Vector2(-400f, 600f), new Vector2(-120, 230));
                creatDontMove("1_2", transform, new Vector2(400f, 600f), new Vector2(120, 230));

                creatDontMove("3_1", transform, new Vector2(0, 700), new Vector2(0, 130));
                break;
            case 24:
                creatDontMove("1_2", transform, new Vector2(-400f, 600f), new Vector2(-120, 230));
                creatDontMove("1_2", transform, new Vector2(400f, 600f), new Vector2(120, 230));

                creatDontMove("3_1", transform, new Vector2(0, 700), new Vector2(0, 130));
                break;

        }
    }

    /// <summary>
    /// 第二轮创建
    /// </summary>
    public void creat2(int mapId, Transform transform)
    {
        // Wave two mixes helpers: single creatDontMove spawns enter from the right at (400, 600)
        // instead of the left, while ids 5, 6, 9, 12, 15, 19 and 23 spawn one enemy through creat
        // with target (0, 300). The rest reuse wave one's pair and trio layouts with varied
        // prefabs; id 21, for instance, pairs 3_1 enemies with a 1_1 in the centre.
        switch (mapId)
        {
            case 0:
                creatDontMove("1_2", transform, new Vector2(400f, 600), new Vector2(0, 200));
                break;
            case 1:
                creatDontMove("1_1", transform, new Vector2(400f, 600), new Vector2(0, 200));
                break;
            case 2:
                creatDontMove("1_1", transform, new Vector2(400f, 600), new Vector2(0, 200));
                break;
            case 3:
                creatDontMove("2_1", transform, new Vector2(400f, 600), new Vector2(0, 200));
                break;
            case 4:
                // Id 4 already uses the mirrored pair layout that wave one reaches only at id 11.
                creatDontMove("1_2", transform, new Vector2(-400f, 600f), new Vector2(-120, 200));
                creatDontMove("1_2", transform, new Vector2(400f, 600f), new Vector2(120, 200));
                break;
            case 5:
                // creat sets isBossMove to true, unlike creatDontMove; isEnd is passed false
                // explicitly.
                creat("2_2", transform, new Vector2(400, 600), new Vector2(0, 300), false);
                break;
            case 6:
                creat("2_2", transform, new Vector2(400, 600), new Vector2(0, 300), false);
                break;
            case 7:
                creatDontMove("1_2", transform, new Vector2(-400f, 600f), new Vector2(-120, 200));
                creatDontMove("1_2", transform, new Vector2(400f, 600f), new Vector2(120, 200));
                break;
            case 8:
                creatDontMove("1_2", transform, new Vector2(-400f, 600f), new Vector2(-120, 200));
                creatDontMove("1_2", transform, new Vector2(400f, 600f), new Vector2(120, 200));
                break;
            case 9:
                creat("2_2", transform, new Vector2(400, 600), new Vector2(0, 300), false);
                break;
            case 10:
                creatDontMove("1_1", transform, new Vector2(-400f, 600f), new Vector2(-120, 200));
                creatDontMove("1_1", transform, new Vector2(400f, 600f), new Vector2(120, 200));
                break;
            case 11:
                creatDontMove("2_1", transform, new Vector2(-400f, 600f), new Vector2(-120, 200));
                creatDontMove("2_1", transform, new Vector2(400f, 600f), new Vector2(120, 200));
                break;
            case 12:
                creat("3_2", transform, new Vector2(400, 600), new Vector2(0, 300), false);
                break;
            case 13:
                creatDontMove("3_1", transform, new Vector2(-400f, 600f), new Vector2(-120, 200));
                creatDontMove("3_1", transform, new Vector2(400f, 600f), new Vector2(120, 200));
                break;
            case 14:
                creatDontMove("3_1", transform, new Vector2(-400f, 600f), new Vector2(-120, 200));
                creatDontMove("3_1", transform, new Vector2(400f, 600f), new Vector2(120, 200));
                break;
            case 15:
                creat("3_2", transform, new Vector2(400, 600), new Vector2(0, 300), false);
                break;
            case 16:
                creatDontMove("1_2", transform, new Vector2(-400f, 600f), new Vector2(-120, 230));
                creatDontMove("1_2", transform, new Vector2(400f, 600f), new Vector2(120, 230));
                creatDontMove("2_1", transform, new Vector2(0, 700), new Vector2(0, 130));
                break;
            case 17:
                creatDontMove("1_1", transform, new Vector2(-400f, 600f), new Vector2(-120, 230));
                creatDontMove("1_1", transform, new Vector2(400f, 600f), new Vector2(120, 230));
                creatDontMove("3_1", transform, new Vector2(0, 700), new Vector2(0, 130));
                break;
            case 18:
                creatDontMove("1_1", transform, new Vector2(-400f, 600f), new Vector2(-120, 230));
                creatDontMove("1_1", transform, new Vector2(400f, 600f), new Vector2(120, 230));
                creatDontMove("3_1", transform, new Vector2(0, 700), new Vector2(0, 130));
                break;
            case 19:
                creat("3_2", transform, new Vector2(400, 600), new Vector2(0, 300), false);
                break;
            case 20:
                creatDontMove("2_1", transform, new Vector2(-400f, 600f), new Vector2(-120, 230));
                creatDontMove("2_1", transform, new Vector2(400f, 600f), new Vector2(120, 230));
                creatDontMove("3_1", transform, new Vector2(0, 700), new Vector2(0, 130));
                break;
            case 21:
                creatDontMove("3_1", transform, new Vector2(-400f, 600f), new Vector2(-120, 230));
                creatDontMove("3_1", transform, new Vector2(400f, 600f), new Vector2(120, 230));
                creatDontMove("1_1", transform, new Vector2(0, 700), new Vector2(0, 130));
                break;
            case 22:
                creatDontMove("3_1", transform, new Vector2(-400f, 600f), new Vector2(-120, 230));
                creatDontMove("3_1", transform, new Vector2(400f, 600f), new Vector2(120, 230));
                creatDontMove("1_1", transform, new Vector2(0, 700), new Vector2(0, 130));
                break;
            case 23:
                // Id 23 is the only wave-two spawn using the 4_1 prefab.
                creat("4_1", transform, new Vector2(400, 600), new Vector2(0, 300), false);
                break;
            case 24:
                creatDontMove("3_1", transform, new Vector2(-400f, 600f), new Vector2(-120, 230));
                creatDontMove("3_1", transform, new Vector2(400f, 600f), new Vector2(120, 230));
                creatDontMove("2_1", transform, new Vector2(0, 700), new Vector2(0, 130));
                break;
        }
    }

    /// <summary>
    /// 第三轮创建
    /// </summary>
    public void creat3(int mapId, Transform transform)
    {
        // Wave three sets isEnd on every spawn: ids 4, 9, 14, 19 and 24 spawn boss prefabs boss1
        // to boss5 through creatBoss, and every other id spawns one enemy through creat with isEnd
        // true, entering from (-400, 600) and moving to (0, 300). Prefab suffixes range from 2_2
        // to 5_2, mostly rising with the id.
        switch (mapId)
        {
            case 0:
                creat("2_2", transform, new Vector2(-400, 600), new Vector2(0, 300), true);
                break;
            case 1:
                creat("2_2", transform, new Vector2(-400, 600), new Vector2(0, 300), true);
                break;
            case 2:
                creat("2_2", transform, new Vector2(-400, 600), new Vector2(0, 300), true);
                break;
            case 3:
                creat("3_2", transform, new Vector2(-400, 600), new Vector2(0, 300), true);
                break;
            case 4:
                // Boss start x varies: bosses 1 and 3 enter from x = -500, bosses 2, 4 and 5 from
                // x = 500, all at y = 800.
                creatBoss("1", transform, new Vector2(-500, 800));
                break;
            case 5:
                creat("3_2", transform, new Vector2(-400, 600), new Vector2(0, 300), true);
                break;
            case 6:
                creat("3_2", transform, new Vector2(-400, 600), new Vector2(0, 300), true);
                break;
            case 7:
                creat("4_1", transform, new Vector2(-400, 600), new Vector2(0, 300), true);
                break;
            case 8:
                creat("4_1", transform, new Vector2(-400, 600), new Vector2(0, 300), true);
                break;
            case 9:
                creatBoss("2", transform, new Vector2(500, 800));
                break;
            case 10:
                creat("4_1", transform, new Vector2(-400, 600), new Vector2(0, 300), true);
                break;
            case 11:
                creat("3_2", transform, new Vector2(-400, 600), new Vector2(0, 300), true);
                break;
            case 12:
                creat("3_2", transform, new Vector2(-400, 600), new Vector2(0, 300), true);
                break;
            case 13:
                creat("4_2", transform, new Vector2(-400, 600), new Vector2(0, 300), true);
                break;
            case 14:
                creatBoss("3", transform, new Vector2(-500, 800));
                break;
            case 15:
                creat("4_2", transform, new Vector2(-400, 600), new Vector2(0, 300), true);
                break;
            case 16:
                creat("4_2", transform, new Vector2(-400, 600), new Vector2(0, 300), true);
                break;
            case 17:
                creat("5_1", transform, new Vector2(-400, 600), new Vector2(0, 300), true);
                break;
            case 18:
                creat("5_1", transform, new Vector2(-400, 600), new Vector2(0, 300), true);
                break;
            case 19:
                creatBoss("4", transform, new Vector2(500, 800));
                break;
            case 20:
                creat("5_1", transform, new Vector2(-400, 600), new Vector2(0, 300), true);
                break;
            case 21:
                creat("5_2", transform, new Vector2(-400, 600), new Vector2(0, 300), true);
                break;
            case 22:
                creat("5_2", transform, new Vector2(-400, 600), new Vector2(0, 300), true);
                break;
            case 23:
                creat("5_2", transform, new Vector2(-400, 600), new Vector2(0, 300), true);
                break;
            case 24:
                creatBoss("5", transform, new Vector2(500, 800));
                break;
        }
    }

    /// <summary>
    /// Spawns one enemy with isBossMove set. The VO records the Resources path, start position sPos
    /// and first target mPos, with fixed id 1, dropId 0, lifeTime -1 and backMoveTo (1100, 0); the
    /// same constants are repeated in creatDontMove, so keeping spawns alike means changing both
    /// helpers together.
    /// </summary>
    private void creat(string name, Transform transform, Vector2 sPos, Vector2 mPos, bool isEnd = false)
    {
        CreatEnemyVO cv = new CreatEnemyVO();
        // For example name 3_2 gives enemy/enemy3_2, which creatObj loads from Resources; a
        // missing prefab makes the instantiation fail.
        cv.url = "enemy/enemy" + name;
        cv.id = 1;
        cv.pos = sPos;
        cv.dropId = 0;
        cv.startMoveTo = mPos;
        cv.lifeTime = -1;
        // backMoveTo is the same (1100, 0) for every spawn in all three helpers.
        cv.backMoveTo = new Vector2(1100, 0);
        // creatObj parents the copy under transform with zero local position and unit scale; the
        // localPosition assignment below then moves it to the start position, with the Vector2
        // widened to z = 0.
        GameObject go = CreatUI.getInstance().creatObj(cv.url, transform);
        // The prefab must carry an EnemyView and a UISprite, or these GetComponent calls return
        // null and the assignments throw.
        go.GetComponent<EnemyView>().isEnd = isEnd;
        go.GetComponent<EnemyView>().isBossMove = true;
        go.GetComponent<EnemyView>().creatEnemyVO = cv;
        go.transform.localPosition = cv.pos;
        // All three helpers give every spawn sprite depth 7.
        go.GetComponent<UISprite>().depth = 7;
    }

    /// <summary>
    /// Same setup as creat, but isBossMove is set to false and isEnd is not touched, so each spawn
    /// keeps whatever isEnd value its prefab's EnemyView starts with.
    /// </summary>
    private void creatDontMove(string name, Transform transform, Vector2 sPos, Vector2 mPos)
    {
        CreatEnemyVO cv = new CreatEnemyVO();
        cv.url = "enemy/enemy" + name;
        cv.id = 1;
        cv.pos = sPos;
        cv.dropId = 0;
        cv.startMoveTo = mPos;
        cv.lifeTime = -1;
        cv.backMoveTo = new Vector2(1100, 0);
        // creatObj runs through CreatUI's singleton, which is itself created on first use.
        GameObject go = CreatUI.getInstance().creatObj(cv.url, transform);
        go.GetComponent<EnemyView>().isBossMove = false;
        go.GetComponent<EnemyView>().creatEnemyVO = cv;
        go.transform.localPosition = cv.pos;
        go.GetComponent<UISprite>().depth = 7;
    }

    /// <summary>
    /// Spawns a boss: the path uses the enemy/boss prefix, the first move target is always (0,
    /// 200), isBossMove is left as the prefab has it, and isEnd is always set to true.
    /// </summary>
    private void creatBoss(string name, Transform transform, Vector2 sPos)
    {
        CreatEnemyVO cv = new CreatEnemyVO();
        cv.url = "enemy/boss" + name;
        // id is 0 for bosses and 1 for all other spawns.
        cv.id = 0;
        cv.pos = sPos;
        cv.dropId = 0;
        cv.startMoveTo = new Vector2(0, 200);
        cv.lifeTime = -1;
        cv.backMoveTo = new Vector2(1100, 0);
        GameObject go = CreatUI.getInstance().creatObj(cv.url, transform);
        go.GetComponent<EnemyView>().creatEnemyVO = cv;
        go.transform.localPosition = cv.pos;
        go.GetComponent<UISprite>().depth = 7;
        go.GetComponent<EnemyView>().isEnd = true;
    }
}
