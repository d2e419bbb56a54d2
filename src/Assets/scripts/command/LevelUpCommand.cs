/*
 * Spawns wingman planes for each of the first ddNum slots in wingArr that are still empty. Each
 * one is parented beside the player plane and placed in a fixed formation relative to it. Filled
 * slots are skipped, so running the command again only adds slots that a larger ddNum has opened.
 */
using UnityEngine;
using Assets.scripts.model;
using strange.extensions.command.impl;
using Assets.scripts.views;


namespace Assets.scripts.command
{
    class LevelUpCommand:EventCommand
    {

        [Inject]
        public IGamePorxy iGamePorxy { get; set; }

        public override void Execute()
        {
            if (iGamePorxy.ddNum>0)
            {
                // wingArr must hold at least ddNum entries, or indexing it throws.
                for (int i = 0; i < iGamePorxy.ddNum; i++)
                {
                    // Nothing is spawned while the player plane is null, and those slots stay
                    // empty until a later call.
                    if (iGamePorxy.wingArr[i] == null && iGamePorxy.my!=null)
                    {
                        GameObject item = CreatUI.getInstance().creatObj("my/myl"+(iGamePorxy.myPlaneId+1), iGamePorxy.my.transform.parent);
                        item.GetComponent<WingmanView>().pos = i;
                        iGamePorxy.wingArr[i] = item;
                        // Slots 0 and 1 sit 70 units left and right, and slots 2 and 3 sit 100
                        // units out, all 25 below the player. A player at (10, 200) puts slot 1 at
                        // (80, 175). Slots from 4 up are created but keep their spawned position.
                        switch (i)
                        {
                            case 0:
                                item.transform.localPosition = new Vector3(iGamePorxy.my.transform.localPosition.x - 70, iGamePorxy.my.transform.localPosition.y - 25, 0);
                                break;
                            case 1:
                                item.transform.localPosition = new Vector3(iGamePorxy.my.transform.localPosition.x + 70, iGamePorxy.my.transform.localPosition.y - 25, 0);
                                break;
                            case 2:
                                item.transform.localPosition = new Vector3(iGamePorxy.my.transform.localPosition.x - 100, iGamePorxy.my.transform.localPosition.y - 25, 0);
                                break;
                            case 3:
                                item.transform.localPosition = new Vector3(iGamePorxy.my.transform.localPosition.x + 100, iGamePorxy.my.transform.localPosition.y - 25, 0);
                                break;
                            default:
                                break;

                        }
                    }
                }
            }
            
        }
    }
}
