/*
 * Declares the map-state model: map prefab names, scroll speed, mission flags, enemy list and
 * enemy factories.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Assets.scripts.model
{
    public interface IMapPorxy
    {
        void init();
        //是否是下一个场景
        bool isNextMap { get; set; }
        //场景下标
        int mapIndex { get; set; }
        //场景上升的速度
        float speed { get; set; }
        //任务是否完成
        bool isMissionOver { get; set; }
        
		/// <summary>
		/// The outer key is a save's mapId and the inner key is mapIndex; CreatMapCommand uses the
		/// value as a prefab path.
		/// </summary>
		Dictionary<int,Dictionary<int, string>> mapIndexName
		{
			get;
			set;
		} 

		int addLvItemNum
		{
			get ;
			set ;
		}

        List<GameObject> enemyList
        {
            get;
            set;
        }
            
        GameObject getEnemy1();

        GameObject getEnemy2();

        GameObject getEnemy3();

        GameObject getEnemy4();

        bool isMapCreat
        {
            get;
            set;
        }

    }
}
