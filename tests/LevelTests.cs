/*
 * Plays scripted levels through the Game harness. Each test opens a Game in a using block and
 * drives it with Run command strings such as "seconds", "frames", "down"/"up" and "tap" keys, and
 * "axis" values. It then asserts on live views and static proxies. Bullet counts rely on the
 * "(Clone)" suffix that Unity gives instantiated objects.
 */
using System;
using Assets.scripts;
using Assets.scripts.mediators;
using Assets.scripts.views;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class LevelTests
    {
        /// <summary>
        /// Counts live bullets spawned from the named prefab by matching the clone name Unity
        /// assigns, so bullets from other prefabs are not counted.
        /// </summary>
        private static int Bullets(string name)
        {
            return Game.All<BulletView>().FindAll(b => b.name == name + "(Clone)").Count;
        }

        [Fact]
        public void ALevelShowsItsHudThePlaneFliesInSteersFiresAndTheStripsLeadToTheStation()
        {
            using (Game game = new Game())
            {
                GameView view = game.NewGame();
                Assert.Equal("x0", Game.Label(view.bombNumTxt));
                Assert.Equal("0", Game.Label(view.fractionTxt));
                // Only the first three xinArr sprites are visible at start; the last two have
                // alpha 0.
                Assert.Equal(new float[] { 1, 1, 1, 0, 0 }, Array.ConvertAll(view.xinArr, x => x.GetComponent<UISprite>().alpha));
                Assert.All(view.expArr, e => Assert.Equal("exp0", e.GetComponent<UISprite>().spriteName));
                MyView my = Game.One<MyView>();
                // The plane starts below its resting height and is checked again at -300 after
                // flying in for 0.6 s.
                Assert.True(my.transform.localPosition.y < -300);

                game.Run("seconds 0.6");
                // The third argument is xUnit's decimal precision, so the height only has to round
                // to -300.0.
                Assert.Equal(-300, my.transform.localPosition.y, 1);

                game.Run("down Z", "frames 8");
                int volley = Bullets("bullet_my1");
                // The first volley after 8 frames of held Z is either 2 or 4 shots, and 7 more
                // frames add exactly 2 more.
                Assert.True(volley == 2 || volley == 4);
                BulletView bullet = Game.All<BulletView>()[0];
                float y = bullet.transform.localPosition.y;
                game.Run("frames 7");
                Assert.Equal(volley + 2, Bullets("bullet_my1"));
                Assert.True(bullet.transform.localPosition.y > y);
                game.Run("up Z");

                // Waits until the shop view is the only one present, with 4 as the limit passed to
                // Until; by then the third map strip is loaded.
                game.Until(() => Game.All<BJZUIView>().Count == 1, 4);
                Assert.Equal(2, Game.MapPorxy.mapIndex);
                Assert.Equal(new[] { "map1_1(Clone)", "map1_2(Clone)", "map1_3(Clone)" }, Game.All<MapView>().ConvertAll(m => m.name));

                // Escape closes the shop first, so the following axis input steers the plane
                // instead of a menu.
                game.Run("tap Escape", "axis Vertical -1", "seconds 0.3", "axis Vertical 0");
                Assert.Equal(-0.9f, my.transform.position.y, 3);
                game.Run("axis Horizontal 1", "seconds 1", "axis Horizontal 0");
                // The right edge is 260 minus half of 80, which is 260 - 40 = 220, because 80 / 2
                // is integer division here.
                Assert.Equal(260 - 80 / 2, my.transform.localPosition.x, 1);
            }
        }

        [Fact]
        public void OwnedWingmenLaserSideAndSplitShotsFireBesideTheGun()
        {
            using (Game game = new Game())
            {
                // Writes a save for slot 0 before Restart, so the new game starts with the items
                // encoded in that string.
                Game.WriteSave(0, 0, "110001001001");
                game.Restart();
                game.NewGame();
                game.Run("seconds 0.6");
                Assert.Equal(2, Game.All<WingmanView>().Count);
                game.Run("down Z", "frames 65", "up Z");
                Assert.True(Bullets("bullet_my1_0") > 0);
                Assert.True(Bullets("bullet_mylx1") > 0);
                // The side shot fires exactly two bullets, while the other weapons only need to
                // have fired at least once.
                Assert.Equal(2, Bullets("bullet_my_sx"));
                Assert.True(Bullets("bullet_myl1") > 0);
            }
        }

        [Fact]
        public void EscapePausesTheLevelResumeGoesOnAndRestartLoadsTheTitle()
        {
            using (Game game = new Game())
            {
                game.NewGame();
                game.Run("seconds 0.6", "tap Escape", "frames 1");
                ExitUIView exit = Game.One<ExitUIView>();
                Assert.True(GameBaseMediator.stop);
                MyView my = Game.One<MyView>();
                game.Run("axis Horizontal 1", "frames 10", "axis Horizontal 0");
                // While paused, horizontal input leaves the plane at x = 0.
                Assert.Equal(0, my.transform.localPosition.x);

                game.Run("tap Return");
                // The comparison uses Unity's overloaded ==, which treats a destroyed view as
                // null.
                Assert.True(exit == null);
                Assert.False(GameBaseMediator.stop);
                game.Run("axis Horizontal 1", "frames 10", "axis Horizontal 0");
                Assert.True(my.transform.localPosition.x > 0);

                // On the pause menu, one step down selects the entry that returns to the title.
                game.Run("tap Escape", "frames 1", "axis Vertical -1", "frames 1", "axis Vertical 0", "tap Return", "seconds 0.3");
                Assert.Single(Game.All<StartUIView>());
                Assert.Empty(Game.All<GameView>());
                Assert.False(MainRoot.inGame);
            }
        }

        [Fact]
        public void TheStationSellsForMoneyOnlyAndLeavingLetsTheWavesBegin()
        {
            using (Game game = new Game())
            {
                // Enters the station with 150 money.
                game.ToStation(150, 0, "");
                BJZUIView shop = Game.One<BJZUIView>();
                game.Run("frames 1");
                Assert.Equal("150", Game.Label(shop.moneyTxt));
                Assert.Equal("Wingman", Game.Label(shop.itemArr[0]));
                Assert.Equal("100", Game.Label(shop.xianArr[0]));

                // Buying the first item costs 100, so 150 - 100 leaves 50. Both the label and the
                // saved PlayerPrefs value show this, and a wingman appears 70 units left of the
                // plane.
                game.Run("tap Return");
                Assert.Equal("50", Game.Label(shop.moneyTxt));
                Assert.Equal(1, shop.ckArr[0].GetComponent<UISprite>().alpha);
                Assert.Equal(50, PlayerPrefs.GetInt("saveMoney0"));
                Assert.StartsWith("1", PlayerPrefs.GetString("saveItem0"));
                WingmanView wingman = Game.One<WingmanView>();
                MyView my = Game.One<MyView>();
                Assert.Equal(my.transform.localPosition.x - 70, wingman.transform.localPosition.x);

                // Five single-step downs move the cursor from item 0 to item 5, which costs more
                // than the 50 left.
                for (int i = 0; i < 5; i++) game.Run("axis Vertical -1", "frames 1", "axis Vertical 0", "frames 1");
                game.Run("tap Return");
                Assert.Equal("Not enough money", Game.Label(shop.msgTxt));
                Assert.Equal(1, shop.msgPanel.GetComponent<UIPanel>().alpha);
                Assert.Equal("50", Game.Label(shop.moneyTxt));
                // The failed purchase leaves money unchanged and item 5 unchecked.
                Assert.Equal(0, shop.ckArr[5].GetComponent<UISprite>().alpha);

                // Leaving the station with Escape does not open the pause menu and does not stop
                // the game.
                game.Run("tap Escape", "frames 1");
                Assert.True(shop == null);
                Assert.False(GameBaseMediator.stop);
                Assert.Empty(Game.All<ExitUIView>());
                game.Run("down Z", "frames 60", "up Z");
                Assert.True(Bullets("bullet_myl1") > 0);

                // The map scrolls at speed 8 after leaving the station and drops to 1 within 3.2
                // s. After that, the first enemy must appear within the limit of 1.
                Assert.Equal(8, Game.MapPorxy.speed);
                game.Run("seconds 3.2");
                Assert.Equal(1, Game.MapPorxy.speed);
                game.Until(() => Game.Named("enemy1_3(Clone)") != null, 1);
            }
        }
    }
}
