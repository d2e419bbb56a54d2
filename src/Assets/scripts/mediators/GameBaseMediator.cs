/*
 * Runs frame-driven UI effects for subclass mediators. The protected calls danru, danchu,
 * danrudanchu, changeScale, moveTo, move, movieClip, zhengdong and invoke each queue a job record,
 * and Update steps every queue once per frame in a fixed order before calling the gameUpdate hook.
 * A job ends by calling its callback and removing itself, and the remove* methods end or drop jobs
 * early. The static stop flag is shared by every instance and freezes the queues of any subclass
 * that keeps this Update. On Start, labels whose text holds an @key@ marker get text from the
 * language table.
 */
using strange.extensions.mediation.impl;
using strange.extensions.dispatcher.eventdispatcher.api;
using UnityEngine;
using Assets.scripts.model;
using System;
using System.Collections.Generic;
using Assets.scripts.@global;
using Assets.scripts.mediators;


namespace Assets.scripts.mediators
{
	public class GameBaseMediator : EventMediator
	{
		//另一个类
		[Inject]
		public Assets.scripts.model.IGamePorxy iGamePorxy { get; set; }

		//实例对象
		protected GameObject _view;

		//是否已经初始化完成
		protected bool isInit = false;

		protected bool isRemove;

		//点击按钮
		protected GameObject clickBtn;

		protected int pageId = 0;
		//对话显示间隔时间
		protected const float CHANGE_SPEED = 0.005f;

		protected const int TALK_WAIT = 4;//对话停留时间 / 对话换场懒得改 - -
		/// <summary>
		/// Job record shared by fade-in, fade-out and the looping in-out effect. type selects
		/// UISprite (0), UIPanel (1), UITexture (2) or UILabel (3), and time is the alpha change
		/// per frame, not seconds.
		/// </summary>
		private class DrDcObjClass
		{
			public GameObject obj;
			public int type;
			public float time;
			public float maxAlpha;
			public float minAlpha;
			public Action<GameObject> oneTimesFun;
			public Action<GameObject> fun;
			public int times;
		}  
		/// <summary>
		/// Active fade-in jobs are held in drArr and fade-out jobs in dcArr.
		/// </summary>
		private List<DrDcObjClass> drArr = new List<DrDcObjClass>();
		private List<DrDcObjClass> dcArr = new List<DrDcObjClass>();


		/// <summary>
		/// Settings of looping in-out effects. drHandler and dcHandler search from the end and stop
		/// at the first match, so only the newest record for an object is used.
		/// </summary>
		private List<DrDcObjClass> ddArr = new List<DrDcObjClass>();
		/// <summary>
		/// 放大缩小
		/// </summary>
		private class ChangeScaleClass
		{
			public GameObject obj;
			public int type;
			/// <summary>
			/// Added to or subtracted from both the x and y scale on each frame.
			/// </summary>
			public float footLong;
			public Action<GameObject> fun;
			public int frame;
		}  
		private List<ChangeScaleClass> csArr = new List<ChangeScaleClass>();


		//移动方法
		private class MoveClass
		{
			public GameObject obj;
			/// <summary>
			/// Per-frame offsets for local x and y. moveTo derives them, while move takes them as
			/// given.
			/// </summary>
			public float xFootLong;
			public float yFootLong;
			public Action<GameObject> fun;
			public int frame;
		}  
		private List<MoveClass> moveArr = new List<MoveClass>();

		/// <summary>
		/// Sprite-animation state. frame is the number of frames per sprite, and nowFrame counts
		/// down to the next sprite. index is the sprite shown, -1 before the first, and times is
		/// the passes left, or -1 for endless.
		/// </summary>
		private class MovieClipClass
		{
			public GameObject obj;
			public List<string> strList;
			public Action<GameObject> fun;
			public Action<GameObject> allFun;
			public int frame;
			public int nowFrame;
			public int index = -1;
			public int times;
		}  
		private List<MovieClipClass> mcArr = new List<MovieClipClass>();

		/// <summary>
		/// Shake state. type is the phase (0 means the next step moves down, 1 means it moves back
		/// up), frameNum counts up toward frame, and times is the down-up pairs left.
		/// </summary>
		private class ZhengdongClass
		{
			public GameObject obj;
			public Action<GameObject> fun;
			public int times;
			public int type;
			public int frameNum;
			public int frame;
		}  
		private List<ZhengdongClass> zdArr = new List<ZhengdongClass>();

		//定时方法
		private class InvokeClass
		{
			public GameObject obj;
			public Action<GameObject> fun;
			/// <summary>
			/// Delay in seconds. startTime and endTimer are milliseconds since the Unix epoch.
			/// </summary>
			public float times;
			public long startTime;
			public long endTimer;
		}  
		private List<InvokeClass> invokeArr = new List<InvokeClass>();

		private int invokeIndex;

		//背景音乐
		protected GameObject backgroudMusic;

		/// <summary>
		/// Because the flag is static, setting it pauses every instance whose Update is this base
		/// version.
		/// </summary>
		public static bool stop = false;

		public void Start()
		{
			// Requires iGamePorxy to be set already, because getChild reads its language table.
			getChild(this.gameObject);
		}

		private void getChild(GameObject obj)
		{
			// Children are handled before the object itself, depth first, so the whole hierarchy
			// under this mediator is covered.
			for(int i = 0; i < obj.transform.childCount; i++)
			{
				getChild(obj.transform.GetChild(i).gameObject);
			}
			Component[] c = obj.GetComponents<Component>();
			foreach (Component temp in c) {
				// Type.ToString gives the full type name, so this matches only a component type
				// named UILabel that has no namespace.
				if (temp.GetType().ToString() == "UILabel") {
					string[] keys = obj.GetComponent<UILabel>().text.Split('@');
					// Text is replaced only when it holds at least two @ signs, and the whole text
					// becomes the looked-up string. For example, "@title@" splits into "",
					// "title", "" and uses the key title, while "a@b" gives two pieces and is left
					// unchanged.
					if (keys.Length > 2) {
						string key = keys [1];
						obj.GetComponent<UILabel> ().text = iGamePorxy.getLanguage () [key];
					}
				}
			}
		}

		public override void OnRegister()
		{
			// init is the hook where subclasses add listeners. A subclass that overrides
			// OnRegister without calling base skips it.
			init();
		}

		public override void OnRemove()
		{
		}

		/// <summary>
		/// 对话是否说完
		/// </summary>
		protected virtual void talkMsgOverHandler(IEvent str)
		{
		}

		/// <summary>
		/// 对话
		/// </summary>
		protected virtual void talkMsgEventHandler(IEvent str)
		{
		}

		protected virtual void useItemBackHandler(IEvent str)
		{
		}

		/// <summary>
		/// 里面有初始化加监听后可以覆盖执行推送消息
		/// </summary>
		protected virtual void init()
		{
		}


		/// <summary>
		/// 运行注册时间
		/// </summary>
		public virtual void Update()
		{
			// While stop is set, no job advances and gameUpdate is not called. invoke deadlines
			// still pass in real time, so due callbacks fire on the first frame after stop clears.
			if (stop) {
				return;
			}
			// Fade-in runs before fade-out, so a fade-out that drHandler starts when a fade-in
			// ends takes its first step in the same frame.
			drRun();
			dcRun();
			changeScaleRun();
			moveRun();
			movieClipRun();
			zhengdongRun();
			invokeRun();
			gameUpdate();
		}

		protected virtual void gameUpdate()
		{
		}

		/// <summary>
		/// 下一页
		/// </summary>
		protected virtual void nextPage(string url, float speed = 0.03f, int type = 0, Color c = new Color(), float time = 150)
		{
			if (this.gameObject == null) {
				return;
			}
		}

		protected GameObject playEffMusic(string soundurl, bool isEffMsic = true, bool isThisParent = true)
		{
			// Sound effects are gated by isSound and music by isMusic. When the matching setting
			// is off, the method returns null, so callers must check the result.
			if (isEffMsic && !iGamePorxy.isSound) {
				return null;
			}
			if (!isEffMsic && !iGamePorxy.isMusic) {
				return null;
			}
			var obj = GameObject.Instantiate(Resources.Load(soundurl) as GameObject, transform.position, Quaternion.identity);
			// By default the instance becomes a sibling of this object and so is not destroyed
			// with it; otherwise it becomes a child of this object.
			if (isThisParent) {
				obj.transform.parent = this.transform.parent;
			} else {
				obj.transform.parent = this.transform;
			}
			return obj;
		}

		/// <summary>
		/// 单个元件淡入功能
		/// </summary>
		/// <param name="obj">Object.</param>
		/// <param name="type">Type.</param>
		/// <param name="time">Time.</param>
		protected void danru(GameObject obj, int type, float time = 0.01f, float maxAlpha = 1, Action<GameObject> fun = null)
		{
			// Only queues the job. Alpha then rises by time on each frame, so with time 0.01 a
			// fade from 0 to maxAlpha 1 takes about 100 frames.
			DrDcObjClass ddo = new DrDcObjClass ();
			ddo.obj = obj;
			ddo.type = type;
			ddo.time = time;
			ddo.maxAlpha = maxAlpha;
			ddo.fun = fun;
			drArr.Add(ddo);
		}
		private void drRun()
		{
			var clen = drArr.Count;
			if (clen == 0) {
				return;
			}
			// Walking backwards lets RemoveAt(i) drop a finished job without skipping the rest.
			// Jobs that a callback appends land above i and wait for the next frame.
			for (int i = clen - 1; i >= 0; i--) {
				if (drArr [i] != null) {
					// A type outside 0 to 3 matches no case, so that job never finishes and stays
					// in the list.
					switch (drArr [i].type) {
					case 0:
						drArr [i].obj.GetComponent<UISprite> ().alpha += drArr [i].time;
						if (drArr [i].obj.GetComponent<UISprite> ().alpha >= drArr [i].maxAlpha) {
							if (drArr [i].fun != null) {
								drArr [i].fun (drArr [i].obj);
							}
							drArr.RemoveAt (i);
						}
						break;
					case 1:
						drArr [i].obj.GetComponent<UIPanel> ().alpha += drArr [i].time;
						if (drArr [i].obj.GetComponent<UIPanel> ().alpha >= drArr [i].maxAlpha) {
							if (drArr [i].fun != null) {
								drArr [i].fun (drArr [i].obj);
							}
							drArr.RemoveAt (i);
						}
						break;
					case 2:
						drArr [i].obj.GetComponent<UITexture> ().alpha += drArr [i].time;
						if (drArr [i].obj.GetComponent<UITexture> ().alpha >= drArr [i].maxAlpha) {
							if (drArr [i].fun != null) {
								drArr [i].fun (drArr [i].obj);
							}
							drArr.RemoveAt (i);
						}
						break;
					case 3:
						drArr [i].obj.GetComponent<UILabel> ().alpha += drArr [i].time;
						if (drArr [i].obj.GetComponent<UILabel> ().alpha >= drArr [i].maxAlpha) {
							if (drArr [i].fun != null) {
								drArr [i].fun (drArr [i].obj);
							}
							drArr.RemoveAt (i);
						}
						break;
					}
				}
			}
		}
		/// <summary>
		/// 淡出某个元件
		/// </summary>
		/// <param name="obj">Object.</param>
		/// <param name="type">Type.</param>
		/// <param name="time">Time.</param>
		protected void danchu(GameObject obj, int type, float time = 0.01f, float minAlpha = 0, Action<GameObject> fun = null)
		{
			// Mirror of danru: alpha drops by time on each frame until it is at or below minAlpha,
			// then fun runs and the job is dropped.
			DrDcObjClass ddo = new DrDcObjClass ();
			ddo.obj = obj;
			ddo.type = type;
			ddo.time = time;
			ddo.minAlpha = minAlpha;
			ddo.fun = fun;
			dcArr.Add(ddo);
		}
		private void dcRun()
		{
			var clen = dcArr.Count;
			if (clen == 0) {
				return;
			}
			for (int i = clen - 1; i >= 0; i--) {
				if (dcArr [i] != null) {
					switch (dcArr [i].type) {
					case 0:
						dcArr [i].obj.GetComponent<UISprite> ().alpha -= dcArr [i].time;
						if (dcArr [i].obj.GetComponent<UISprite> ().alpha <= dcArr [i].minAlpha) {
							if (dcArr [i].fun != null) {
								dcArr [i].fun (dcArr [i].obj);
							}
							dcArr.RemoveAt (i);
						}
						break;
					case 1:
						dcArr [i].obj.GetComponent<UIPanel> ().alpha -= dcArr [i].time;
						if (dcArr [i].obj.GetComponent<UIPanel> ().alpha <= dcArr [i].minAlpha) {
							if (dcArr [i].fun != null) {
								dcArr [i].fun (dcArr [i].obj);
							}
							dcArr.RemoveAt (i);
						}
						break;
					case 2:
						dcArr [i].obj.GetComponent<UITexture> ().alpha -= dcArr [i].time;
						if (dcArr [i].obj.GetComponent<UITexture> ().alpha <= dcArr [i].minAlpha) {
							if (dcArr [i].fun != null) {
								dcArr [i].fun (dcArr [i].obj);
							}
							dcArr.RemoveAt (i);
						}
						break;
					case 3:
						dcArr [i].obj.GetComponent<UILabel> ().alpha -= dcArr [i].time;
						if (dcArr [i].obj.GetComponent<UILabel> ().alpha <= dcArr [i].minAlpha) {
							if (dcArr [i].fun != null) {
								dcArr [i].fun (dcArr [i].obj);
							}
							dcArr.RemoveAt (i);
						}
						break;
					}

				}
			}
		}

		/// <summary>
		/// 平滑渐变
		/// </summary>
		/// <param name="obj">Object.</param>
		/// <param name="type">Type.</param>
		/// <param name="time">Time.</param>
		protected void danrudanchu(GameObject obj, int type, float time = 0.01f, int times = -1, float maxAlpha = 1, float minAlpha = 0, Action<GameObject> oneTimesFun = null, Action<GameObject> fun = null)
		{
			// Stores the loop settings, then starts the first fade-in with drHandler as its
			// callback. From there, drHandler and dcHandler hand each half of the cycle to the
			// other.
			DrDcObjClass ddo = new DrDcObjClass ();
			ddo.obj = obj;
			ddo.type = type;
			ddo.time = time;
			ddo.maxAlpha = maxAlpha;
			ddo.minAlpha = minAlpha;
			ddo.fun = fun;
			ddo.times = times;
			ddo.oneTimesFun = oneTimesFun;
			ddArr.Add(ddo);
			danru(obj, type, time, maxAlpha, drHandler);
		}
		/// <summary>
		/// Called when a fade-in ends. It finds the newest loop record for the object and starts
		/// the matching fade-out with dcHandler as its callback.
		/// </summary>
		private void drHandler(GameObject obj)
		{
			var clen = ddArr.Count;
			if (clen == 0) {
				return;
			}
			for (int i = clen - 1; i >= 0; i--) {
				if (ddArr [i].obj == obj) {
					danchu(ddArr [i].obj, ddArr [i].type, ddArr [i].time, ddArr [i].minAlpha, dcHandler);
					break;
				}
			}
		}
		private void dcHandler(GameObject obj)
		{
			var clen = ddArr.Count;
			if (clen == 0) {
				return;
			}
			// Counts one finished in-out cycle. With times 2: in, out, times becomes 1 and
			// oneTimesFun runs, in, out, times becomes 0, then oneTimesFun and fun run and the
			// record is removed. A times of -1 never counts down, and 0 or 1 both end after one
			// cycle.
			for (int i = clen - 1; i >= 0; i--) {
				if (ddArr [i].obj == obj) {
					if (ddArr [i].times == -1) {
						danru(ddArr [i].obj, ddArr [i].type, ddArr [i].time, ddArr [i].maxAlpha, drHandler);
						if (ddArr [i].oneTimesFun != null) {
							ddArr [i].oneTimesFun (ddArr [i].obj);
						}
					} else {
						ddArr [i].times--;
						if (ddArr [i].times > 0) {
							danru(ddArr [i].obj, ddArr [i].type, ddArr [i].time, ddArr [i].maxAlpha, drHandler);
							if (ddArr [i].oneTimesFun != null) {
								ddArr [i].oneTimesFun (ddArr [i].obj);
							}
						} else {
							if (ddArr [i].oneTimesFun != null) {
								ddArr [i].oneTimesFun (ddArr [i].obj);
							}
							if (ddArr [i].fun != null) {
								ddArr [i].fun (ddArr [i].obj);
							}
							ddArr.RemoveAt (i);
						}
					}
					break;
				}
			}
		}

		/// <summary>
		/// Drops the newest loop record and the newest fade-in and fade-out job for the object, one
		/// of each. Alpha stays where it is, no further cycle starts and no callback runs.
		/// </summary>
		protected void removeDanrudanchu(GameObject obj)
		{
			var clen = ddArr.Count;
			if (clen == 0) {
				return;
			}
			for (int i = clen - 1; i >= 0; i--) {
				if (ddArr [i].obj == obj) {
					ddArr.RemoveAt (i);
					break;
				}
			}

			clen = drArr.Count;
			if (clen != 0) {
				for (int i = clen - 1; i >= 0; i--) {
					if (drArr [i].obj == obj) {
						drArr.RemoveAt (i);
						break;
					}
				}
			}	
			clen = dcArr.Count;
			if (clen != 0) {
				for (int i = clen - 1; i >= 0; i--) {
					if (dcArr [i].obj == obj) {
						dcArr.RemoveAt (i);
						break;
					}
				}
			}
		}

		/// <summary>
		/// 放大缩小
		/// </summary>
		/// <param name="obj">Object.</param>
		/// <param name="type">Type.</param>
		/// <param name="footLong">Foot long.</param>
		protected void changeScale(GameObject obj, int type, float footLong, int frame = -1, Action<GameObject> fun = null)
		{
			// type 0 grows and type 1 shrinks; any other type changes nothing but still counts
			// frames. For example, with frame 10 and footLong 0.05, type 0 adds 0.5 to the x and y
			// scale in total and then runs fun. The z scale is set to 1 on every step.
			ChangeScaleClass ddo = new ChangeScaleClass ();
			ddo.obj = obj;
			ddo.type = type;
			ddo.footLong = footLong;
			ddo.frame = frame;
			ddo.fun = fun;
			csArr.Add(ddo);
		}
		private void changeScaleRun()
		{
			var clen = csArr.Count;
			if (clen == 0) {
				return;
			}
			for (int i = clen - 1; i >= 0; i--) {
				if (csArr [i] != null) {
					switch (csArr [i].type) {
					case 0:
						csArr [i].obj.transform.localScale = new Vector3(csArr [i].obj.transform.localScale.x + csArr [i].footLong,csArr [i].obj.transform.localScale.y + csArr [i].footLong,1);
						break;
					case 1:
						csArr [i].obj.transform.localScale = new Vector3(csArr [i].obj.transform.localScale.x - csArr [i].footLong,csArr [i].obj.transform.localScale.y - csArr [i].footLong,1);
						break;
					}
					// A zero or negative frame count never reaches the removal branch, so that job
					// runs until removeChangeScale.
					if (csArr [i].frame > 0) {
						csArr [i].frame--;
						if (csArr [i].frame == 0) {
							if (csArr [i].fun != null) {
								csArr [i].fun (csArr [i].obj);
							}
							csArr.RemoveAt (i);
						}
					}
				}
			}
		}
		/// <summary>
		/// Applies to every job for the object, not just the newest, and also ends jobs that were
		/// started with no frame limit.
		/// </summary>
		protected void removeChangeScale(GameObject obj)
		{
			int clen = csArr.Count;
			if (clen == 0) {
				return;
			}
			for (int i = clen - 1; i >= 0; i--) {
				if (csArr [i].obj == obj) {
					csArr [i].frame = 1;
				}
			}	
		}

		/// <summary>
		/// 移动到目标位置
		/// </summary>
		/// <param name="obj">目标对象</param>
		/// <param name="tx">目标所在局部坐标x</param>
		/// <param name="ty">目标所在局部坐标y</param>
		/// <param name="frame">需要多少帧</param>
		protected void moveTo(GameObject obj, float tx, float ty, int frame = 50, Action<GameObject> fun = null)
		{
			// The step is fixed from the position at call time: going from x 0 to tx 100 over 50
			// frames gives 2 per frame. If anything else moves the object in the meantime, it ends
			// offset by that amount.
			if (frame <= 0) {
				Debug.Log ("frame not > 0");
				return;
			}
			MoveClass ddo = new MoveClass ();
			ddo.obj = obj;
			ddo.xFootLong = (tx - obj.transform.localPosition.x) / frame;
			ddo.yFootLong = (ty - obj.transform.localPosition.y) / frame;
			ddo.fun = fun;
			ddo.frame = frame;
			moveArr.Add(ddo);
		}

		/// <summary>
		/// The default frame of -1 keeps moving until removeMove. A positive frame stops after that
		/// many steps and runs fun.
		/// </summary>
		protected void move(GameObject obj, float xFootLong, float yFootLong, int frame = -1, Action<GameObject> fun = null)
		{
			MoveClass ddo = new MoveClass ();
			ddo.obj = obj;
			ddo.xFootLong = xFootLong;
			ddo.yFootLong = yFootLong;
			ddo.fun = fun;
			ddo.frame = frame;
			moveArr.Add(ddo);
		}

		private void moveRun()
		{
			int clen = moveArr.Count;
			if (clen == 0) {
				return;
			}
			for (int i = clen - 1; i >= 0; i--) {
				if (moveArr [i] != null) {
					// z is set to 0 on every step.
					moveArr [i].obj.transform.localPosition = new Vector3(moveArr [i].obj.transform.localPosition.x + moveArr [i].xFootLong, moveArr [i].obj.transform.localPosition.y + moveArr [i].yFootLong, 0);
				}
				if (moveArr [i].frame > 0) {
					moveArr [i].frame--;
					if(moveArr [i].frame == 0){
						if (moveArr [i].fun != null) {
							moveArr [i].fun (moveArr [i].obj);
						}
						moveArr.RemoveAt (i);
					}
				}
			}
		}

		protected void removeMove(GameObject obj)
		{
			int clen = moveArr.Count;
			if (clen == 0) {
				return;
			}
			for (int i = clen - 1; i >= 0; i--) {
				if (moveArr [i].obj == obj) {
					// As with removeChangeScale, the object moves one more step before fun runs
					// and the job is dropped.
					moveArr [i].frame = 1;
				}
			}	
		}

		/// <summary>
		/// 元件动画功能
		/// </summary>
		/// <param name="obj">Object.</param>
		/// <param name="strList">Sprite names.</param>
		/// <param name="frame">Frames per sprite.</param>
		/// <param name="fun">Fun.</param>
		protected void movieClip(GameObject obj, List<string> strList, int frame, Action<GameObject> fun = null, Action<GameObject> allFun = null, int times = 1)
		{
			MovieClipClass mcl = new MovieClipClass ();
			mcl.obj = obj;
			mcl.strList = strList;
			mcl.fun = fun;
			mcl.allFun = allFun;
			mcl.frame = frame;
			mcl.nowFrame = frame;
			mcl.times = times;
			mcArr.Add(mcl);
		}
		private void movieClipRun()
		{
			int clen = mcArr.Count;
			if (clen == 0) {
				return;
			}
			for (int i = clen - 1; i >= 0; i--) {
				if (mcArr [i] != null) {
					// Example with three names and frame 2: names 0, 1 and 2 show on frames 2, 4
					// and 6, and on frame 8 the pass ends and fun runs. frame must be at least 1,
					// or nowFrame never reaches 0 and the sprite never changes.
					mcArr [i].nowFrame--;
					if (mcArr [i].nowFrame == 0) {
						mcArr [i].nowFrame = mcArr [i].frame;
						mcArr [i].index++;
						if (mcArr [i].index >= mcArr [i].strList.Count) {
							if (mcArr [i].fun != null) {
								mcArr [i].fun (mcArr [i].obj);
							}
							// Setting nowFrame to 1 makes the first sprite of the next pass show
							// on the very next frame (frame 9 in the example above).
							if (mcArr [i].times == -1) {
								mcArr [i].index = -1;
								mcArr [i].nowFrame = 1;
							} else {
								mcArr [i].times--;
								mcArr [i].index = -1;
								mcArr [i].nowFrame = 1;
								if (mcArr [i].times == 0) {
									if (mcArr [i].allFun != null) {
										mcArr [i].allFun (mcArr [i].obj);
									}
									mcArr.RemoveAt (i);
								}
							}
						} else {
							mcArr [i].obj.GetComponent<UISprite> ().spriteName = mcArr [i].strList [mcArr [i].index];
						}
					}
				}
			}
		}

		/// <summary>
		/// Sets the remaining passes to one, so the current pass finishes, fun and allFun run and
		/// the job is dropped. This also ends endless clips.
		/// </summary>
		protected void removeMovieClip(GameObject obj)
		{
			int clen = mcArr.Count;
			if (clen == 0) {
				return;
			}
			for (int i = clen - 1; i >= 0; i--) {
				if (mcArr [i].obj == obj) {
					mcArr [i].times = 1;
				}
			}	
		}

		/// <summary>
		/// 震动
		/// </summary>
		protected void zhengdong(GameObject obj, int times = 2, int frame = 5, Action<GameObject> fun = null)
		{
			// Example with times 2 and frame 5: the object moves down 5 on frame 5, up on frame
			// 10, down on 15 and up on 20, then fun runs.
			ZhengdongClass ddo = new ZhengdongClass ();
			ddo.obj = obj;
			ddo.times = times;
			ddo.fun = fun;
			ddo.frame = frame;
			zdArr.Add(ddo);
		}
		private void zhengdongRun()
		{
			int clen = zdArr.Count;
			if (clen == 0) {
				return;
			}
			for (int i = clen - 1; i >= 0; i--) {
				if (zdArr [i] != null) {
					zdArr [i].frameNum++;
					if (zdArr [i].frameNum >= zdArr [i].frame) {
						zdArr [i].frameNum = 0;
						if (zdArr [i].type == 0) {
							zdArr [i].obj.transform.localPosition = new Vector3(zdArr [i].obj.transform.localPosition.x, zdArr [i].obj.transform.localPosition.y - 5, 0);
							zdArr [i].type = 1;
						} else {
							zdArr [i].obj.transform.localPosition = new Vector3(zdArr [i].obj.transform.localPosition.x, zdArr [i].obj.transform.localPosition.y + 5, 0);
							zdArr [i].type = 0;
							zdArr [i].times--;
							// The job ends only after an up step, so the object finishes at the
							// height it started from.
							if (zdArr [i].times <= 0) {
								if (zdArr [i].fun != null) {
									zdArr [i].fun (zdArr [i].obj);
								}
								zdArr.RemoveAt (i);
							}
						}
					}
				}
			}

		}

		/// <summary>
		/// 删除本对象
		/// </summary>
		/// <param name="str">String.</param>
		protected void deleteHandler(IEvent str)
		{
			// Takes an IEvent so it fits an event-listener slot, but the event itself is not read.
			GameObject.Destroy(this.gameObject);
		}

		/// <summary>
		/// 执行到期的定时事件
		/// </summary>
		private void invokeRun()
		{
			int clen = invokeArr.Count;
			if (clen == 0) {
				return;
			}
			for (int i = clen - 1; i >= 0; i--) {
				if (invokeArr [i] != null) {
					// The current time is read as milliseconds since the Unix epoch, the same
					// clock invoke uses.
					TimeSpan ts = DateTime.UtcNow - new DateTime (1970, 1, 1, 0, 0, 0, 0);
					long time = Convert.ToInt64 (ts.TotalMilliseconds);
					// Jobs due in the same frame fire newest first, because the loop runs from the
					// end of the list.
					if (invokeArr [i].endTimer <= time) {
						if (invokeArr [i].fun != null) {
							invokeArr [i].fun (invokeArr [i].obj);
						}
						invokeArr.RemoveAt (i);
					}
				}
			}
		}
		protected void invoke(Action<GameObject> fun, float times, GameObject obj = null)
		{
			InvokeClass ddo = new InvokeClass ();
			ddo.obj = obj;
			ddo.fun = fun;
			ddo.times = times;
			TimeSpan ts = DateTime.UtcNow - new DateTime (1970, 1, 1, 0, 0, 0, 0);
			ddo.startTime = Convert.ToInt64 (ts.TotalMilliseconds);
			// Wall-clock deadline: times 1.5 puts it 1500 ms after the call. Unlike the other
			// queues, it does not depend on frame rate.
			ddo.endTimer = ddo.startTime + (long)(ddo.times * 1000);
			invokeArr.Add(ddo);
		}
	}
}
