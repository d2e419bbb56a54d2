namespace Assets.scripts.model
{
    /// <summary>
    /// One save slot: when it was made, the money, the level reached and the items bought.
    /// </summary>
    public class SaveVO
    {
        public string time;
        public int money;
        public int mapId;
        public bool[] itemArr = new bool[GamePorxy.itemNum];
    }
}
