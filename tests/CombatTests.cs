/*
 * Plays the game through the Game harness, giving it the player commands tap, down, up, axis,
 * frames and seconds, and checks the results in GamePorxy, MapPorxy, the saved PlayerPrefs and the
 * components on screen. Each test starts from a save in slot 0 that ToStation writes before it
 * restarts the game and waits for the BJZUIView, and tapping Escape then leaves that station, so
 * this step comes before any shooting. Play adds that Escape and 3.2 seconds of play. ShootDown
 * steers and fires frame by frame, Hit puts an enemy bullet on the plane, and EndEnemy makes a
 * level's end enemy.
 */
using System;
using System.Collections.Generic;
using Assets.scripts.views;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class CombatTests
    {
        /// <summary>
        /// From a save, through the station, to the first seconds of the waves.
        /// </summary>
        private static GameView Play(Game game, int mapId = 0, string items = "")
        {
            // The items string is saved as the slot's item string. Money always starts at 0, so
            // the money checks later count only what this run earns.
            GameView view = game.ToStation(0, mapId, items);
            game.Run("tap Escape", "seconds 3.2");
            return view;
        }

        /// <summary>
        /// Steers under the target and holds fire until it is gone.
        /// </summary>
        private static void ShootDown(Game game, GameObject target, Action everyFrame = null)
        {
            game.Run("down Z");
            // The loop runs at most 900 frames, which is 15 seconds at the 60 frames a second that
            // Until assumes. Unity's overloaded == makes target compare equal to null once it is
            // destroyed, so the loop stops on the kill.
            for (int i = 0; i < 900 && target != null; i++)
            {
                if (everyFrame != null) everyFrame();
                float dx = target.transform.position.x - Game.One<MyView>().transform.position.x;
                // The dead zone of 0.01 stops the plane from jittering round the target. A dx of
                // 0.3 gives axis 1, -0.3 gives -1, and 0.005 gives 0.
                game.Run("axis Horizontal " + (dx > 0.01f ? 1 : dx < -0.01f ? -1 : 0), "frames 1");
            }
            game.Run("up Z", "axis Horizontal 0");
            // This fails the test if the 900 frames run out while the target still lives.
            Assert.True(target == null);
        }

        /// <summary>
        /// An enemy bullet laid on the plane.
        /// </summary>
        private static void Hit(Game game)
        {
            // Bullets already on screen are destroyed first, so that the frames that follow only
            // see the one made here.
            foreach (BulletView old in Game.All<BulletView>()) UnityEngine.Object.Destroy(old.gameObject);
            GameObject bullet = CreatUI.getInstance().creatObj("bullet/bullet_enemy1", Game.GamePorxy.myPanel.transform);
            bullet.transform.position = Game.One<MyView>().transform.position;
            // Two frames are run so that the hit has been dealt with before the callers read hp or
            // the hearts.
            game.Run("frames 2");
        }

        [Fact]
        public void AnEnemyShotDownLeavesABlastCoinsExpAndTheCoinsMoney()
        {
            using (Game game = new Game())
            {
                GameView view = Play(game);
                game.Until(() => Game.Named("enemy1_3(Clone)") != null, 2);
                // One more frame passes after the enemy appears before its EnemyView is read and
                // looked for in enemyList.
                game.Run("frames 1");
                EnemyView enemy = Game.Named("enemy1_3(Clone)").GetComponent<EnemyView>();
                Assert.Contains(enemy.gameObject, Game.MapPorxy.enemyList);
                List<ItemView> coins = new List<ItemView>();
                // Coins are destroyed once they are picked up, so a single All<ItemView>() call
                // would miss coins already gone. Calling this every frame keeps each coin ever
                // seen in the list.
                Action noteCoins = () =>
                {
                    foreach (ItemView coin in Game.All<ItemView>()) if (!coins.Contains(coin)) coins.Add(coin);
                };
                ShootDown(game, enemy.gameObject, noteCoins);
                Assert.True(Game.All<BlastView>().Exists(b => b.name == "blast1(Clone)" && b.go));
                Assert.NotEmpty(Game.All<ItemView>());
                Assert.True(Game.GamePorxy.exp >= 10);
                // The sprite index is exp / 100 + 1, cut to an int. An exp of 10 gives exp1, and
                // 250 gives exp3.
                Assert.Equal("exp" + (int)(Game.GamePorxy.exp / 100 + 1), view.expArr[0].GetComponent<UISprite>().spriteName);
                Assert.DoesNotContain(enemy.gameObject, Game.MapPorxy.enemyList);

                // Every coin flies to the plane and adds 10 to the money the kills gave.
                for (int i = 0; i < 90; i++)
                {
                    noteCoins();
                    game.Run("frames 1");
                }
                Assert.Empty(Game.All<ItemView>());
                // Money must equal exp plus 10 per coin seen. For example, exp 10 and 2 coins give
                // 30.
                Assert.Equal(Game.GamePorxy.exp + 10 * coins.Count, Game.GamePorxy.saveVOs[0].money);
                // The money label shows the same number as plain text.
                Assert.Equal("" + Game.GamePorxy.saveVOs[0].money, Game.Label(view.fractionTxt));
            }
        }

        [Fact]
        public void AHomingWingmanShotTurnsTheShortWayToItsTargetAndThenHoldsIt()
        {
            using (Game game = new Game())
            {
                Play(game, 0, "11111");
                game.Until(() => Game.Named("enemy1_3(Clone)") != null, 2);
                game.Run("down Z");
                // Fire is held only until the first bullet with childType 5 appears. That bullet
                // is then followed, with the enemy from getEnemy1 as its target.
                game.Until(() => Game.All<BulletView>().Exists(b => b.childType == 5), 1);
                game.Run("up Z", "frames 1");
                BulletView bullet = Game.All<BulletView>().Find(b => b.childType == 5);
                GameObject target = Game.MapPorxy.getEnemy1();

                // Heading 350 with the target kept at 10 degrees: 20 degrees to turn through 0.
                bullet.transform.eulerAngles = new Vector3(0, 0, 350);
                // Rotating the up vector by 10 degrees about z gives (-sin 10, cos 10), about
                // (-0.174, 0.985). Putting the target one unit along it each frame keeps its
                // bearing at 10 however the bullet moves.
                Vector3 ahead = new Vector3(-Mathf.Sin(10 * Mathf.PI / 180), Mathf.Cos(10 * Mathf.PI / 180), 0);
                List<float> headings = new List<float>();
                for (int i = 0; i < 30; i++)
                {
                    target.transform.position = bullet.transform.position + ahead;
                    game.Run("frames 1");
                    headings.Add(bullet.transform.eulerAngles.z);
                }
                // After one frame the heading has risen by about 1 degree, from 350 towards 360.
                // Turning the long way through 340 would bring it below 350.
                Assert.InRange(headings[0], 350.5f, 351.5f);
                // The last six of the 30 frames (indices 24 to 29) must lie within 0.3 degrees of
                // 10, so the turn has ended and does not overshoot.
                Assert.All(headings.GetRange(24, 6), h => Assert.InRange(h, 9.7f, 10.3f));
            }
        }

        [Fact]
        public void HitsTakeHeartsAndLosingTheLastLifeEndsInANewGamePanel()
        {
            using (Game game = new Game())
            {
                // This test leaves the station without Play's extra 3.2 seconds, so the first hit
                // comes straight away.
                GameView view = game.ToStation(0, 0, "1111");
                game.Run("tap Escape");
                Hit(game);
                Assert.Equal(2, Game.GamePorxy.hp);
                // Exactly two of the five heart sprites are fully opaque, as many as the hp of 2.
                Assert.Equal(new float[] { 1, 1, 0, 0, 0 }, Array.ConvertAll(view.xinArr, x => x.GetComponent<UISprite>().alpha));
                Hit(game);
                Assert.Equal(2, Game.GamePorxy.hp);

                // Hit every plane as soon as it can be hit, until no life is left.
                List<MyView> planes = new List<MyView>();
                List<int> lives = new List<int>();
                List<int> hearts = new List<int>();
                List<int> wingmen = new List<int>();
                List<int> hits = new List<int>();
                float fade = 0;
                // The loop is capped at 20 seconds of frames. It ends early when the GameView is
                // destroyed, which Unity's == then reports as null.
                for (int i = 0; i < 60 * 20 && view != null; i++)
                {
                    List<MyView> my = Game.All<MyView>();
                    // A MyView not seen before is counted as a new plane. The lives counter is
                    // read as it appears, and its hit count starts at 0.
                    if (my.Count == 1 && !planes.Contains(my[0]))
                    {
                        planes.Add(my[0]);
                        lives.Add(Game.GamePorxy.myNum);
                        hits.Add(0);
                    }
                    // This keeps the highest alpha of the hei panel, which must pass 0.9 by the
                    // end.
                    fade = Math.Max(fade, view.hei.GetComponent<UIPanel>().alpha);
                    // A hit is made only while exactly one plane exists and type is 0. Every other
                    // pass just runs a frame.
                    if (my.Count == 1 && Game.GamePorxy.type == 0)
                    {
                        // The post-increment compares the old count with 0. Hearts and living
                        // wingmen are therefore recorded once per plane, before its first hit.
                        if (hits[hits.Count - 1]++ == 0)
                        {
                            hearts.Add(Array.FindAll(view.xinArr, x => x.GetComponent<UISprite>().alpha == 1).Length);
                            wingmen.Add(Game.All<WingmanView>().FindAll(w => !w.isDeath).Count);
                        }
                        Hit(game);
                    }
                    else game.Run("frames 1");
                }
                Assert.True(view == null);
                // These are the myNum values read as each of the three planes appeared.
                Assert.Equal(new[] { 3, 2, 1 }, lives);
                // A plane that comes back has its hearts and wingmen, and lives through its first hit.
                Assert.Equal(new[] { 2, 3, 3 }, hearts);
                Assert.Equal(new[] { 4, 4, 4 }, wingmen);
                // A count above 1 means each plane needed at least two Hit calls before it was
                // gone.
                Assert.All(hits, h => Assert.True(h > 1));
                Assert.True(fade > 0.9f);
                // The GameView that is left is not the destroyed one held in view, which now
                // compares as null.
                Assert.Single(Game.All<GameView>());
            }
        }

        [Fact]
        public void ABombHurtsTheEnemiesEndsAndThePlaneCanBeHitAgain()
        {
            using (Game game = new Game())
            {
                GameView view = Play(game, 0, "000000000000000100000");
                // With this save's item string, the bomb label starts at x1.
                Assert.Equal("x1", Game.Label(view.bombNumTxt));
                game.Until(() => Game.Named("enemy1_3(Clone)") != null, 2);
                GameObject enemy = Game.Named("enemy1_3(Clone)");
                game.Run("tap X");
                Assert.True(Game.GamePorxy.isBomb);
                Assert.Equal("x0", Game.Label(view.bombNumTxt));
                Assert.Single(Game.All<BombView>());
                game.Run("frames 2");
                // Two frames after the bomb, the enemy waited for above has been destroyed.
                Assert.True(enemy == null);
                Hit(game);
                // A hit while isBomb is set leaves hp at 3.
                Assert.Equal(3, Game.GamePorxy.hp);

                // isBomb must clear within 3.2 seconds. After that no BombView remains and a hit
                // takes hp down to 2.
                game.Until(() => !Game.GamePorxy.isBomb, 3.2);
                Assert.Empty(Game.All<BombView>());
                Hit(game);
                Assert.Equal(2, Game.GamePorxy.hp);
            }
        }

        /// <summary>
        /// The last wave's end enemy of the given level, made as the 100 s wave makes it, with
        /// one hp left so that a volley brings it down.
        /// </summary>
        private static GameObject EndEnemy(Game game, int mapId)
        {
            // creat3 puts the level's enemies under the GameView. If none has isEnd, Find gives
            // null and the next line throws.
            LvCreat.instance.creat3(mapId, Game.One<GameView>().transform);
            EnemyView end = Game.All<EnemyView>().Find(e => e.isEnd);
            end.hp = 1;
            game.Run("seconds 2");
            return end.gameObject;
        }

        [Fact]
        public void TheEndEnemysDeathLeadsToTheNextLevel()
        {
            using (Game game = new Game())
            {
                Play(game);
                ShootDown(game, EndEnemy(game, 0));
                // Killing level 0's end enemy raises lv to at least 1.
                Assert.True(Game.GamePorxy.lv >= 1);
                // mapIndex must reach 3 within 3 seconds. Within 45 seconds more the slot's mapId
                // must become 1 and mapIndex must be 0 again, and then the station opens.
                game.Until(() => Game.MapPorxy.mapIndex == 3, 3);
                game.Until(() => Game.GamePorxy.saveVOs[0].mapId == 1, 45);
                Assert.Equal(0, Game.MapPorxy.mapIndex);
                game.Until(() => Game.All<BJZUIView>().Count == 1, 5);

                // Leaving the station keeps the money and the level reached.
                Assert.Equal(0, PlayerPrefs.GetInt("saveMapId0"));
                game.Run("tap Escape");
                // Until Escape is tapped the stored mapId stays 0. The tap is what writes the new
                // level and money to PlayerPrefs.
                Assert.Equal(1, PlayerPrefs.GetInt("saveMapId0"));
                Assert.Equal(Game.GamePorxy.saveVOs[0].money, PlayerPrefs.GetInt("saveMoney0"));
                // The end enemy's kill earns money, so a positive stored amount shows that it was
                // kept.
                Assert.True(PlayerPrefs.GetInt("saveMoney0") > 0);
            }
        }

        [Fact]
        public void TheLastLevelsEndEnemyLeadsToTheCongratulationsAndSceneTwo()
        {
            using (Game game = new Game())
            {
                Play(game, 24);
                ShootDown(game, EndEnemy(game, 24));
                // Killing level 24's end enemy sets isHot and turns every exp sprite into exp5.
                Assert.True(Game.GamePorxy.isHot);
                Assert.All(Game.One<GameView>().expArr, e => Assert.Equal("exp5", e.GetComponent<UISprite>().spriteName));
                game.Until(() => Game.Named("congratulations(Clone)") != null, 45);
                // Within 45 seconds the congratulations object appears. Within 6 more, scene 2 is
                // active and no GameView remains.
                game.Until(() => EngineLoop.activeScene == "2", 6);
                Assert.Empty(Game.All<GameView>());
            }
        }
    }
}
