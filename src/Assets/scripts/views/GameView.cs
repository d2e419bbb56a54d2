/*
 * Holds references to panels, text objects and the xinArr and expArr arrays as serialized public
 * fields; it declares no methods.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
namespace Assets.scripts.views
{
    public class GameView : View
    {
        public GameObject lPanel, rPanel,msgPanel;
        public GameObject bombNum, bombNumTxt,fractionTxt;
        public GameObject missionPanel, missionTxt, mission, gameover, winPanel;
        public GameObject paceNamePanel, paceNameTxt, pic;
        public GameObject[] xinArr, expArr;
        public GameObject hei;
    }
}
