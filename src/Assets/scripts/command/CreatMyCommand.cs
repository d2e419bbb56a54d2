using UnityEngine;
using Assets.scripts.ext;
using Assets.scripts.model;
using strange.extensions.command.impl;
using Assets.scripts.MyEvent;
using Assets.scripts.views;
using Assets.scripts.Data;
using Assets.scripts.DataProxy;
using Assets.scripts.DAT;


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
            // myPlaneId is zero-based; id 0 loads "my/my1". The created object isn't kept.
            GameObject _my = CreatUI.getInstance().creatObj("my/my"+(iGamePorxy.myPlaneId+1),iGamePorxy.myPanel.transform);
        }
	}
}
