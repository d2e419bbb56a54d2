/*
 * Drives a two-entry menu for the view. Vertical input moves a selection index between 0 and 1,
 * and showChoose repaints the sprites, label colours and pointer to match it. A confirm key acts
 * on the index: 0 clears the shared stop flag and destroys the view, and 1 clears the flag and
 * dispatches REGAME_COMMAND.
 */
using Assets.scripts.model;
using Assets.scripts.mediators;
using strange.extensions.dispatcher.eventdispatcher.api;
using Assets.scripts.@global;
using UnityEngine;

namespace Assets.scripts.mediators
{
public class ExitUIMediator : GameBaseMediator
	{
		//选择菜单的ID
		private int choosId;

		//背景音乐
		private GameObject bgm;

		[Inject]
		public Assets.scripts.views.ExitUIView view { get; set; }

		[Inject]
		public IMapPorxy iMapPorxy { get; set; }

		//创建时被自动调用
		public override void OnRegister()
		{
			showChoose();
		}

		//移除时被自动调用
		public override void OnRemove()
		{
		}

		//每帧被自动调用
		public override void Update()
		{


			// This overrides the base Update without calling it. As a result, the menu keeps
			// reading input while GameBaseMediator.stop is set, and none of the base animation
			// queues run here.
			float axisV = Input.GetAxis("Vertical");
			if(axisV==0)
			{
				axisV = UnityEngine.Input.GetAxis("Vertical_360");
			}

			// The index is clamped to 0..1. While the axis is held, it moves by one on each frame
			// until it reaches a bound.
			if(axisV > 0 && choosId > 0)
			{
				choosId--;
				showChoose();
			}
			if(axisV < 0 && choosId < 1)
			{
				choosId++;
				showChoose();
			}

			if(Input.GetKeyDown(iGamePorxy.key_fire) || Input.GetKeyDown(KeyCode.Z) || Input.GetKeyDown(KeyCode.Space) || Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.JoystickButton2) || Input.GetKeyDown(KeyCode.JoystickButton0))
			{
				switch(choosId)
				{
				case 0:
					GameBaseMediator.stop = false;
					GameObject.Destroy(this.view.gameObject);
					break;
				case 1:
					GameBaseMediator.stop = false;
					dispatcher.Dispatch(GlobalEvent.REGAME_COMMAND);
					break;
				}
			}
		}

		private void showChoose()
		{
			//当选择第一个的时候
			if(this.choosId == 0)
			{
				this.view.goon.GetComponent<UISprite>().spriteName = "start3";
				this.view.exit.GetComponent<UISprite>().spriteName = "start2";
				//设置指针的位置
				this.view.zz.transform.localPosition = new Vector3(this.view.zz.transform.localPosition.x, this.view.goon.transform.localPosition.y, 0);
				this.view.goonLabel.GetComponent<UILabel>().color = new Color(1, 1, 1);
				this.view.exitLabel.GetComponent<UILabel>().color = new Color(0.8588235f, 0.8588235f, 0.8588235f);
			}else{
				this.view.goon.GetComponent<UISprite>().spriteName = "start2";
				this.view.exit.GetComponent<UISprite>().spriteName = "start3";
				//设置指针的位置
				this.view.zz.transform.localPosition = new Vector3(this.view.zz.transform.localPosition.x, this.view.exit.transform.localPosition.y, 0);
				this.view.goonLabel.GetComponent<UILabel>().color = new Color(0.8588235f, 0.8588235f, 0.8588235f);
				this.view.exitLabel.GetComponent<UILabel>().color = new Color(1, 1, 1);
			}
		}
	}
}
