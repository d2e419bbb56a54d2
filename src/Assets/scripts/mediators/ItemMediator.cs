/*
 * A pickup that scatters in a random direction for a quarter second, then homes in on the player
 * ship. When it collides with an object whose ObjectView type is 1, it adds money according to its
 * childType, plays a sound, sends CHANGE_MSG so the HUD redraws, and destroys itself.
 */
using Assets.scripts.@global;
using Assets.scripts.model;
using Assets.scripts.views;
using UnityEngine;
namespace Assets.scripts.mediators
{
    public class ItemMediator : GameBaseMediator
    {
        /// <summary>
        /// Scatter direction chosen in init. The pairs are not unit length, so (1, 1) moves faster
        /// than (1, 0).
        /// </summary>
        private float moveX;
        private float moveY;
        private int leftTime = 1800;
        /// <summary>
        /// Homing speed in world units per second.
        /// </summary>
        private float nowSpeed = 5;
        /// <summary>
        /// Seconds of scatter left before homing starts.
        /// </summary>
        private float runNum = 0.25f;
        private int cdTime = 0;
        private Vector3 tar;
        [Inject]
        public ItemView view { get; set; }
        [Inject]
        public IMapPorxy iMapPorxy { get; set; }
        protected override void init()
        {
            view.GetComponent<UISprite>().depth = 11;
            // Random.Range with ints excludes the upper bound, so i is 0 to 15 and every value has
            // a case. The pairs run counterclockwise from (1, 0).
            int i = UnityEngine.Random.Range(0, 16);
            switch (i)
            {
                case 0:
                    moveX = 1;
                    moveY = 0;
                    break;
                case 1:
                    moveX = 1;
                    moveY = 0.5f;
                    break;
                case 2:
                    moveX = 1;
                    moveY = 1;
                    break;
                case 3:
                    moveX = 0.5f;
                    moveY = 1;
                    break;
                case 4:
                    moveX = 0;
                    moveY = 1;
                    break;
                case 5:
                    moveX = -0.5f;
                    moveY = 1;
                    break;
                case 6:
                    moveX = -1;
                    moveY = 1;
                    break;
                case 7:
                    moveX = -1;
                    moveY = 0.5f;
                    break;
                case 8:
                    moveX = -1;
                    moveY = 0;
                    break;
                case 9:
                    moveX = -1;
                    moveY = -0.5f;
                    break;
                case 10:
                    moveX = -1;
                    moveY = -1;
                    break;
                case 11:
                    moveX = -0.5f;
                    moveY = -1;
                    break;
                case 12:
                    moveX = 0;
                    moveY = -1;
                    break;
                case 13:
                    moveX = 0.5f;
                    moveY = -1;
                    break;
                case 14:
                    moveX = 1;
                    moveY = -1;
                    break;
                case 15:
                    moveX = 1;
                    moveY = -0.5f;
                    break;

                default:
                    break;
            }
        }
        protected override void gameUpdate()
        {
            if (runNum > 0)
            {
                runNum -= Time.deltaTime;
                // Translate works in local space here, at twice the direction per second, and the
                // early return holds off homing until runNum is used up.
                this.transform.Translate(new Vector3(moveX * Time.deltaTime * 2, moveY * Time.deltaTime * 2, 0));
                return;
            }
            // With no ship, the item stays where the scatter left it.
            if (iGamePorxy.my != null)
            {
                tar = iGamePorxy.my.transform.position;
                Vector3 dir = tar - transform.position;//获得追踪物体到被追踪物体的方向  
                // A zero direction normalizes to zero, so an item sitting on the ship does not
                // move.
                transform.position += dir.normalized * nowSpeed * Time.deltaTime;//乘以指定的速度    
            }
        }
        protected void OnCollisionEnter2D(Collision2D coll)
        {
            // Only contact with an object whose ObjectView type is 1 counts, and that object must
            // have an ObjectView.
            if (coll.gameObject.GetComponent<ObjectView>().type == 1)
            {
                // childType 0, 1 and 2 add 1, 10 and 100 money. Any other value adds nothing, but
                // the sound, the message and the destroy still happen.
                switch (view.childType)
                {
                    case 0:
                        iGamePorxy.saveVOs[iGamePorxy.saveId].money += 1;
                        break;
                    case 1:
                        iGamePorxy.saveVOs[iGamePorxy.saveId].money += 10;
                        break;
                    case 2:
                        iGamePorxy.saveVOs[iGamePorxy.saveId].money += 100;
                        break;
                }
                playEffMusic("sounds/addGold");
                dispatcher.Dispatch(GlobalEvent.CHANGE_MSG);
                GameObject.Destroy(view.gameObject);
            }
        }
    }
}
