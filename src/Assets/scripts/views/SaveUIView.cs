using UnityEngine;
using strange.extensions.mediation.impl;
namespace Assets.scripts.views
{
    /// <summary>
    /// Holds the slot list, the OK/Back/Delete panel, the yes/no panel and the black overlay.
    /// </summary>
    public class SaveUIView : View
    {
        public GameObject changePanel, okPanel, deletePanel, hei;
        public GameObject[] itemSpriteArr, noSaveArr, timeArr, moneyArr, completeArr, moneySpriteArr;
        public GameObject okBtn, backBtn, deleteBtn, yBtn, nBtn;
    }
}
