/*
 * Extends ObjectView; childType and addNum both default to 1.
 */
using UnityEngine;

namespace Assets.scripts.views
{
    public class ItemView : ObjectView
    {
        public int childType=1;
        public int addNum=1;
    }
}
