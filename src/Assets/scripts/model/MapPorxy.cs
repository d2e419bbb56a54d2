/*
 * Holds the map state and the shared list of enemy objects. init names each level's strips, and
 * the getEnemy methods choose a tracking target from the live enemies ordered by distance from the
 * player's plane.
 */
using System.Collections.Generic;
using Assets.scripts.views;
using UnityEngine;

namespace Assets.scripts.model
{
    /// <summary>
    /// 地图数据
    /// </summary>
    public class MapPorxy : IMapPorxy
    {
        [Inject]
        public IGamePorxy iGamePorxy { get; set; }

        public bool isNextMap { get; set; }
        public int mapIndex { get; set; }
        public float speed { get; set; }
        public bool isMissionOver { get; set; }
        public Dictionary<int, Dictionary<int, string>> mapIndexName { get; set; }
        public int addLvItemNum { get; set; }
        public List<GameObject> enemyList { get; set; }
        public bool isMapCreat { get; set; }

        /// <summary>
        /// 25 levels, four strips each; every five levels share one set of strips.
        /// </summary>
        public void init()
        {
            mapIndexName = new Dictionary<int, Dictionary<int, string>>();
            for (int mapId = 0; mapId < 25; mapId++)
            {
                // Level 7 gives set 2, so its strips are map/map2_1 to map/map2_4.
                int set = mapId / 5 + 1;
                mapIndexName[mapId] = new Dictionary<int, string>();
                for (int i = 0; i < 4; i++)
                {
                    mapIndexName[mapId][i] = "map/map" + set + "_" + (i + 1);
                }
            }
            enemyList = new List<GameObject>();
        }

        /// <summary>
        /// Live targets, nearest to the plane first.
        /// </summary>
        private List<GameObject> getTargets()
        {
            // Destroyed objects compare equal to null in Unity, so they are dropped here.
            enemyList.RemoveAll(e => e == null);
            // Without a plane, distances are measured from the world origin.
            Vector3 from = iGamePorxy.my != null ? iGamePorxy.my.transform.position : Vector3.zero;
            List<GameObject> list = enemyList.FindAll(e => !e.GetComponent<EnemyView>().isDeath && e.GetComponent<EnemyView>().isTraget);
            // Sorted by world distance on every call, nearest first.
            list.Sort((a, b) => (a.transform.position - from).magnitude.CompareTo((b.transform.position - from).magnitude));
            return list;
        }

        //近距离追踪: 最近的敌人
        public GameObject getEnemy1()
        {
            List<GameObject> list = getTargets();
            return list.Count > 0 ? list[0] : null;
        }

        //中距离追踪: 距离居中的敌人
        public GameObject getEnemy2()
        {
            List<GameObject> list = getTargets();
            // With 5 targets this picks index 2; with 4 it also picks index 2, the farther of the
            // two middle ones.
            return list.Count > 0 ? list[list.Count / 2] : null;
        }

        //近距离追踪: 第二近的敌人, 只有一个时取它
        public GameObject getEnemy3()
        {
            List<GameObject> list = getTargets();
            // One target gives index 0, from Min(1, 0).
            return list.Count > 0 ? list[System.Math.Min(1, list.Count - 1)] : null;
        }

        //近距离追踪: 第三近的敌人, 不够时取最远的
        public GameObject getEnemy4()
        {
            List<GameObject> list = getTargets();
            return list.Count > 0 ? list[System.Math.Min(2, list.Count - 1)] : null;
        }
    }
}
