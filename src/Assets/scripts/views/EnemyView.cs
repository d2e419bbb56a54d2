/*
 * Extends CannonView, so it carries ObjectView's id and hp and CannonView's bulletId, plus a
 * CreatEnemyVO; three flags default to true.
 */
using UnityEngine;
using Assets.scripts.model;

namespace Assets.scripts.views
{
    public class EnemyView: CannonView
    {
        public CreatEnemyVO creatEnemyVO;
        public bool isTraget = true;
        public GameObject light;
        public bool isKeng = true;
        public bool isBossMove = true;
        public GameObject[] yanArr;
        public int lv;
        public bool isEnd;
    }
}
