/*
 * Scrolls one map segment down each frame at the proxy's shared speed and, once the segment has
 * travelled far enough, requests the next segment or moves the save to its next map. On init it
 * records the saved map id, requests enemies for its child type and, for child type 2, schedules
 * arming of enemies and cannons. The proxy's mapIndex and speed are shared across segments. A
 * segment destroys itself once it has scrolled past its own height, or 1.5 after a next-mission
 * event.
 */
using Assets.scripts.@global;
using Assets.scripts.model;
using Assets.scripts.views;
using System;
using UnityEngine;

namespace Assets.scripts.mediators
{
    public class MapMediator : GameBaseMediator
    {
        [Inject]
        public MapView view { get; set; }
        [Inject]
        public IMapPorxy iMapPorxy { get; set; }
        /// <summary>
        /// Set on the first frame past the handoff threshold, so each segment requests a map or
        /// advances mapIndex only once.
        /// </summary>
        bool isCommandChange;
        bool isDelete;
        int index;
        /// <summary>
        /// Captured at init, so a later map advance in gameUpdate does not change which movement
        /// moveEnemyForMap uses.
        /// </summary>
        int thisMapId;
        protected override void init()
        {
            thisMapId = iGamePorxy.saveVOs[iGamePorxy.saveId].mapId;
            dispatcher.Dispatch(GlobalEvent.CREAT_ENEMY, view.childType);

            if (view.childType > 0)
            {
                iMapPorxy.speed = 1;
            }
            if (view.childType == 2)
            {
                invoke(moveEnemyForMap, 12);
            }
            dispatcher.AddListener(GlobalEvent.NEXT_MISSION, nextMission);
           
        }

        public override void OnRemove()
        {
            dispatcher.RemoveListener(GlobalEvent.NEXT_MISSION, nextMission);
            
        }
        private void nextMission(strange.extensions.dispatcher.eventdispatcher.api.IEvent _str )
        {
           
            invoke(nextMissionHandler, 1.5f);
        }
        private void nextMissionHandler(GameObject obj=null)
        {
           
            if (this.gameObject != null)
            {
                
                GameObject.Destroy(this.gameObject);
            }
        }
        private void moveEnemyForMap(GameObject obj=null)
        {
           
            // The first half of gameObjectArr holds enemies and the second half cannons, so index
            // i pairs with midLen+i.
            int midLen = view.gameObjectArr.Length / 2;
            for (int i = 0; i < midLen; i++)
            {
                view.gameObjectArr[i].GetComponent<EnemyView>().isTraget = true;
                view.gameObjectArr[midLen + i].GetComponent<CannonView>().isFire = true;
            }
            // Map ids other than 0 and 1 still arm enemies and cannons but leave moveEnemySprite
            // in place.
            if (thisMapId == 0)
            {
                moveTo(view.moveEnemySprite, 0, -200, 30);
            }
            else if (thisMapId == 1)
            {
                moveTo(view.moveEnemySprite, 0, -150, 30);
            }
        }
        protected override void gameUpdate()
        {
            // Scaling by deltaTime * 60 keeps movement per second steady: speed 1 gives 1 unit per
            // frame at 60 fps and 2 units per frame at 30 fps.
            view.transform.localPosition -= new Vector3(0, iMapPorxy.speed * Time.deltaTime * 60, 0);
            if (view.moveSprite != null)
            {
                // The second sprite moves at a quarter of the speed, so speed 8 gives 2 units per
                // frame at 60 fps.
                view.moveSprite.transform.localPosition -= new Vector3(0, iMapPorxy.speed / 4 * Time.deltaTime * 60, 0);
            }
            // With spriteHeight 3000 the handoff fires once y reaches -1920.
            if (view.transform.localPosition.y <= -view.spriteHeight + 1080 && !isCommandChange )
            {
                isCommandChange = true;
                // Type 1 segments step mapIndex 0 to 1 to 2, dispatching OPEN_BJZ on the step from
                // 1. At 3 they move to the next map id at speed 8, or end the game once map id 24
                // is reached.
                if (view.type == 1)
                {
                    if (iMapPorxy.mapIndex < 2)
                    {
                        if(iMapPorxy.mapIndex == 1)
                        {
                            dispatcher.Dispatch(GlobalEvent.OPEN_BJZ);
                        }
                        iMapPorxy.mapIndex += 1;
                    }
                    else if (iMapPorxy.mapIndex == 3)
                    {
                        if (iGamePorxy.saveVOs[iGamePorxy.saveId].mapId < 24)
                        {
                            iMapPorxy.speed = 8;
                            iGamePorxy.saveVOs[iGamePorxy.saveId].mapId += 1;
                            iMapPorxy.mapIndex = 0;
                        }
                        else
                        {
                            iMapPorxy.speed = 1;
                            dispatcher.Dispatch(GlobalEvent.GAME_OVER);
                         
                        }
                    }
                }

                // Looked up with the map id as possibly just advanced; once mapIndex reaches its
                // count, scrolling stops.
                var list = iMapPorxy.mapIndexName[iGamePorxy.saveVOs[iGamePorxy.saveId].mapId];
                if (list == null)
                {
                    return;
                }
                if (iMapPorxy.mapIndex >= list.Count)
                {
                    iMapPorxy.speed = 0;
                }
                else
                {
                   
                    dispatcher.Dispatch(GlobalEvent.CREAT_MAP, view );
                }
            }
            if (view.transform.localPosition.y <= -view.spriteHeight - 200)
            {
                UnityEngine.GameObject.Destroy(view.gameObject);
            }
        }
    }
}
