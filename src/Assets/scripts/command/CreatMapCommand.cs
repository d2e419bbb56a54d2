/*
 * Places the next scrolling map segment under the player's panel. With no event data it goes at y
 * 0; otherwise it is stacked on the MapView passed in. Its UIPanel depth is then set from the
 * map's type.
 */
using Assets.scripts.ievent;
using UnityEngine;
using Assets.scripts.views;
using Assets.scripts.model;
using strange.extensions.command.impl;


namespace Assets.scripts.command
{
	class CreatMapCommand : EventCommand
	{
        [Inject]
        public IMapPorxy iMapPorxy { get; set; }

        [Inject]
        public IGamePorxy iGamePorxy { get; set; }

		public override void Execute()
		{
            float posY = 0;
            if (evt.data!=null)
            {
                MapView _mapView = (MapView)evt.data;
                // The new map sits at the previous map's top minus 3. For example, a map at y 100
                // with spriteHeight 400 gives posY 497.
                posY = _mapView.transform.localPosition.y + _mapView.spriteHeight - 3;
            }
            // The prefab path is looked up first by the current save's mapId and then by mapIndex.
            // Either key missing from mapIndexName throws.
            GameObject _map = CreatUI.getInstance().creatObj(iMapPorxy.mapIndexName[iGamePorxy.saveVOs[iGamePorxy.saveId].mapId][iMapPorxy.mapIndex], iGamePorxy.myPanel.transform);
			_map.transform.localPosition = new Vector3 (0, posY, 0);
            if (_map.GetComponent<MapView>().type==0)
            {
                _map.GetComponent<UIPanel>().depth = 0;
               
            }
            else
            {
                _map.GetComponent<UIPanel>().depth = 1;
            }
		}

	}
}
