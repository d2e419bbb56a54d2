using Assets.scripts.views;
using UnityEngine;

namespace Assets.scripts.mediators
{
    public class BombMediator : GameBaseMediator
    {
    }
}
