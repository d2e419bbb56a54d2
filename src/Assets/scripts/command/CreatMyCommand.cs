/*
 * Spawns the player's plane under myPanel from the prefab "my/my" plus the one-based plane id, so
 * myPlaneId 0 loads "my/my1".
 */
using UnityEngine;
using Assets.scripts.model;
using strange.extensions.command.impl;
using Assets.scripts.views;


namespace Assets.scripts.command
{
	class CreatMyCommand :EventCommand
	{
        [Inject]
        public IMapPorxy iMapPorxy { get; set; }

        [Inject]
        public IGamePorxy iGamePorxy { get; set; }

		public override void Execute()
		{
            CreatUI.getInstance().creatObj("my/my"+(iGamePorxy.myPlaneId+1),iGamePorxy.myPanel.transform);
        }
	}
}
