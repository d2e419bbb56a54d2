/*
 * Restarts play by loading the scene named "1" asynchronously; it reads no event data and uses no
 * injected models.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Assets.scripts.command;
using Assets.scripts.@global;
using Assets.scripts.ievent;
using Assets.scripts.model;
using strange.extensions.command.impl;

namespace Assets.scripts.command
{
    class ReGameCommand:EventCommand
    {


        public override void Execute()
        {
            SceneManager.LoadSceneAsync("1");
        }
    }
}
