using UnityEngine;

namespace Assets.scripts.model
{
    /// <summary>
    /// How an enemy comes in: its prefab, where it starts, where it flies to, how many frames it
    /// stays (-1 for ever) and where it leaves to.
    /// </summary>
    public class CreatEnemyVO
    {
        public string url;
        public int id;
        public Vector2 pos;
        public int dropId;
        public Vector2 startMoveTo;
        public int lifeTime;
        public Vector2 backMoveTo;
    }
}
