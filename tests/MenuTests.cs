/*
 * Drives the title, options, language, save and audio screens through the Game harness and checks
 * both on-screen state and PlayerPrefs. Menu navigation uses the Move helper: one axis pulse and
 * release per step, each held for a frame. A negative Vertical value moves the highlight down the
 * list. Game.Restart is used to prove that settings and saves written to PlayerPrefs survive a new
 * start. The last test calls MathUnitl directly without a Game.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Assets.scripts.model;
using Assets.scripts.unitl;
using Assets.scripts.views;
using strange.extensions.context.impl;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class MenuTests
    {
        /// <summary>
        /// Reads the NGUI sprite name, which these screens use to mark the highlighted entry.
        /// </summary>
        private static string Sprite(GameObject go)
        {
            return go.GetComponent<UISprite>().spriteName;
        }

        /// <summary>
        /// Reads an NGUI panel's alpha, where 1 means the panel is shown.
        /// </summary>
        private static float PanelAlpha(GameObject go)
        {
            return go.GetComponent<UIPanel>().alpha;
        }

        [Fact]
        public void StartGoesFullScreenAndOpensTheTitleWithItsMusic()
        {
            using (Game game = new Game())
            {
                // Three frames are too early: the screen is still windowed and no title exists
                // until about 0.2 s have passed.
                game.Run("frames 3");
                Assert.False(Screen.fullScreen);
                Assert.Empty(Game.All<StartUIView>());

                game.Run("seconds 0.2");
                Assert.True(Screen.fullScreen);
                Assert.Equal(1280, Screen.width);
                Assert.Equal(720, Screen.height);
                Assert.False(Cursor.visible);
                Assert.False(GamePorxy.isDLC1 || GamePorxy.isDLC2 || GamePorxy.isDLC3 || GamePorxy.isDLC4);
                StartUIView view = Game.One<StartUIView>();
                Assert.Equal(new[] { "Start", "Options", "Language", "Exit game" }, Array.ConvertAll(view.labelArr, Game.Label));
                Assert.Equal("start", Game.One<BackMusic>().GetComponent<AudioSource>().clip.name);
            }
        }

        [Fact]
        public void AMissingDlcFileStopsTheStartBeforeTheContext()
        {
            using (Game game = new Game())
            {
                // Hides the data file so startup fails. The finally block puts it back even if Run
                // throws, so later tests still find it.
                File.Move("fj3.xml", "fj3.xml.away");
                try
                {
                    game.Run("seconds 0.3");
                }
                finally
                {
                    File.Move("fj3.xml.away", "fj3.xml");
                }
                Assert.Null(Context.firstContext);
                Assert.Empty(Game.All<StartUIView>());
                // The failure is recorded in EngineLoop.errors rather than thrown. It is cleared
                // after the check so it does not carry into other tests.
                Assert.IsType<FileNotFoundException>(Assert.Single(EngineLoop.errors));
                EngineLoop.errors.Clear();
            }
        }

        [Fact]
        public void F5SwitchesFullScreenAndWindowWithTheCursor()
        {
            using (Game game = new Game())
            {
                // F5 toggles between modes, and the cursor is shown and unlocked only in windowed
                // mode.
                game.Run("seconds 0.2", "tap F5");
                Assert.False(Screen.fullScreen);
                Assert.True(Cursor.visible);
                Assert.Equal(CursorLockMode.None, Cursor.lockState);
                game.Run("tap F5");
                Assert.True(Screen.fullScreen);
                Assert.False(Cursor.visible);
                Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
            }
        }

        private static void Move(Game game, string axis, int value)
        {
            // Pulses the axis for one frame and then releases it for one frame, so each call moves
            // a menu by exactly one step.
            game.Run("axis " + axis + " " + value, "frames 1", "axis " + axis + " 0", "frames 1");
        }

        [Fact]
        public void TitleHighlightMovesWithoutWrappingAndEachEntryOpensItsScreen()
        {
            using (Game game = new Game())
            {
                game.Run("seconds 0.2");
                StartUIView view = Game.One<StartUIView>();
                // Moving up from the first entry keeps the highlight on the first entry, because
                // the menu does not wrap.
                Move(game, "Vertical", 1);
                Assert.Equal(new[] { "start3", "start2", "start2", "start2" }, Array.ConvertAll(view.chooseArr, Sprite));
                // Four steps down from entry 0 go 1, 2, 3 and then stay on 3, proving the bottom
                // does not wrap either.
                for (int i = 0; i < 4; i++) Move(game, "Vertical", -1);
                Assert.Equal(new[] { "start2", "start2", "start2", "start3" }, Array.ConvertAll(view.chooseArr, Sprite));
                Assert.Equal(view.chooseArr[3].transform.localPosition.y, view.zz.transform.localPosition.y);

                // Confirming the last entry, "Exit game", sets Application.isQuitting, and the
                // test resets that flag before continuing.
                game.Run("tap Return");
                Assert.True(Application.isQuitting);
                Application.isQuitting = false;

                // One step up from Exit reaches Language.
                Move(game, "Vertical", 1);
                game.Run("tap Return");
                Assert.Single(Game.All<LanguageUIView>());
                Assert.Empty(Game.All<StartUIView>());
                game.Run("tap Escape", "frames 1");
                // The rebuilt title starts on its first entry, so one step down reaches Options.
                Move(game, "Vertical", -1);
                game.Run("tap Return");
                Assert.Single(Game.All<OpitonsUIView>());
                // Confirming in Options returns to the title on Start, and the next Return opens
                // the save screen.
                game.Run("tap Return", "frames 1", "tap Return");
                Assert.Single(Game.All<SaveUIView>());
                Assert.Empty(Game.All<StartUIView>());
            }
        }

        [Fact]
        public void OptionsGoBackToTheTitleOnConfirmOrBack()
        {
            using (Game game = new Game())
            {
                game.Run("seconds 0.2");
                Move(game, "Vertical", -1);
                game.Run("tap Z");
                Assert.Single(Game.All<OpitonsUIView>());
                // Escape closes Options; Space does the same in the second round, as shown by the
                // asserts that follow.
                game.Run("tap Escape");
                Assert.Single(Game.All<StartUIView>());
                Assert.Empty(Game.All<OpitonsUIView>());
                game.Run("frames 1");
                Move(game, "Vertical", -1);
                game.Run("tap Space", "tap Space");
                Assert.Single(Game.All<StartUIView>());
                Assert.Empty(Game.All<OpitonsUIView>());
            }
        }

        [Fact]
        public void AChosenLanguageIsKeptAndTheRestartedTitleSpeaksIt()
        {
            using (Game game = new Game())
            {
                game.Run("seconds 0.2");
                // Two steps down reach Language.
                Move(game, "Vertical", -1);
                Move(game, "Vertical", -1);
                game.Run("tap Return", "frames 1");
                LanguageUIView view = Game.One<LanguageUIView>();
                Assert.Equal(new[] { "English", "中文" }, Array.ConvertAll(view.labelArr, Game.Label));
                Assert.Equal(view.labelArr[0].transform.localPosition.y, view.zz.transform.localPosition.y);
                // Horizontal input does not move the highlight. The two downs clamp at the second
                // of the two labels, which turns white when highlighted.
                Move(game, "Horizontal", 1);
                Move(game, "Vertical", -1);
                Move(game, "Vertical", -1);
                Assert.Equal(view.labelArr[1].transform.localPosition.y, view.zz.transform.localPosition.y);
                Assert.Equal(new Color(1, 1, 1), view.labelArr[1].GetComponent<UILabel>().color);

                game.Run("tap Return", "seconds 0.3");
                // Choosing the second language stores languageId 2, and the title relabels itself.
                Assert.Equal(2, PlayerPrefs.GetInt("languageId"));
                Assert.Equal("开始游戏", Game.Label(Game.One<StartUIView>().labelArr[0]));

                // After a restart the title still uses the stored language, which it reads back
                // from PlayerPrefs.
                game.Restart();
                game.Run("seconds 0.2");
                Assert.Equal("开始游戏", Game.Label(Game.One<StartUIView>().labelArr[0]));
            }
        }

        [Fact]
        public void ASaveIsMadeKeptAcrossARestartAndDeleted()
        {
            using (Game game = new Game())
            {
                // Return on Start opens the save screen. Every slot shows its no-save label at
                // first.
                game.Run("seconds 0.2", "tap Return", "frames 1");
                SaveUIView view = Game.One<SaveUIView>();
                Assert.All(view.noSaveArr, slot => Assert.Equal(1, slot.GetComponent<UILabel>().alpha));
                // Moving down marks slot 1 with the kuang2 sprite; moving back up returns to slot
                // 0.
                Move(game, "Vertical", -1);
                Assert.Equal("kuang2", Sprite(view.itemSpriteArr[1]));
                Move(game, "Vertical", 1);
                // Return on a slot opens okPanel. One step down and Return then open changePanel.
                game.Run("tap Return");
                Assert.Equal(1, PanelAlpha(view.okPanel));
                Move(game, "Vertical", -1);
                game.Run("tap Return");
                Assert.Equal(1, PanelAlpha(view.changePanel));
                // Two more Returns start the game. The hei overlay fades in, saveTime0 is written,
                // and the game view replaces the save screen within a second.
                game.Run("tap Return", "tap Return", "frames 10");
                Assert.True(PanelAlpha(view.hei) > 0);
                Assert.True(PlayerPrefs.HasKey("saveTime0"));
                game.Run("seconds 1");
                Assert.Single(Game.All<GameView>());
                Assert.Empty(Game.All<SaveUIView>());

                game.Restart();
                game.Run("seconds 0.2", "tap Return", "frames 1");
                view = Game.One<SaveUIView>();
                // After a restart, slot 0 shows its stored time and 0% complete, and its no-save
                // label is hidden.
                Assert.Equal(0, view.noSaveArr[0].GetComponent<UILabel>().alpha);
                Assert.Equal(PlayerPrefs.GetString("saveTime0"), Game.Label(view.timeArr[0]));
                Assert.Equal("0%", Game.Label(view.completeArr[0]));

                game.Run("tap Return");
                Move(game, "Vertical", -1);
                Move(game, "Vertical", -1);
                // Two steps down on okPanel reach the delete entry, which opens deletePanel.
                game.Run("tap Return");
                Assert.Equal(1, PanelAlpha(view.deletePanel));
                // Moving right highlights nBtn. Confirming it closes the prompt back to okPanel
                // and keeps the save.
                Move(game, "Horizontal", 1);
                Assert.Equal("btn2", Sprite(view.nBtn));
                game.Run("tap Return");
                Assert.Equal(1, PanelAlpha(view.okPanel));
                Assert.True(PlayerPrefs.HasKey("saveTime0"));
                Move(game, "Vertical", -1);
                Move(game, "Vertical", -1);
                // This time the delete is confirmed. Slot 0 returns to no-save and saveTime0 is
                // removed from PlayerPrefs.
                game.Run("tap Return", "tap Return");
                Assert.Equal(1, PanelAlpha(view.changePanel));
                Assert.Equal(1, view.noSaveArr[0].GetComponent<UILabel>().alpha);
                Assert.False(PlayerPrefs.HasKey("saveTime0"));

                game.Restart();
                game.Run("seconds 0.2", "tap Return", "frames 1");
                Assert.Equal(1, Game.One<SaveUIView>().noSaveArr[0].GetComponent<UILabel>().alpha);
            }
        }
    
        [Fact]
        public void MusicIsKeptAcrossScenesAndSwappedForAnotherClip()
        {
            using (Game game = new Game())
            {
                game.Run("seconds 0.2");
                BackMusic title = Game.One<BackMusic>();
                Move(game, "Vertical", -1);
                Move(game, "Vertical", -1);
                // Opens Language, confirms the first entry, and is back on the title after 0.3 s
                // with the same music object.
                game.Run("tap Return", "frames 1", "tap Return", "seconds 0.3");
                Assert.Single(Game.All<StartUIView>());
                Assert.Same(title, Game.One<BackMusic>());

                game.NewGame();
                // Starting a game destroys the title music object, which Unity's == then reports
                // as null, and a new object plays the game clip.
                Assert.True(title == null);
                Assert.Equal("game", Game.One<BackMusic>().GetComponent<AudioSource>().clip.name);
            }
        }

        [Fact]
        public void EffectSoundsGoAfterTheirFramesAndTheFlameFlickers()
        {
            using (Game game = new Game())
            {
                game.NewGame();
                game.Run("seconds 0.6", "down Z", "frames 8", "up Z");
                EffSound sound = Game.All<EffSound>()[0];
                Assert.Equal("bullet", sound.GetComponent<AudioSource>().clip.name);
                // An effect sound is destroyed once destoryNum frames have passed; one extra frame
                // is run to make sure.
                game.Run("frames " + (sound.destoryNum + 1));
                Assert.True(sound == null);

                UISprite flame = Game.One<LDY>().GetComponent<UISprite>();
                List<string> names = new List<string>();
                // Samples the flame sprite every 8 frames. Each sample must differ from the one
                // before and be named ldy1 to ldy10.
                for (int i = 0; i < 5; i++)
                {
                    game.Run("frames 8");
                    names.Add(flame.spriteName);
                }
                for (int i = 1; i < names.Count; i++) Assert.NotEqual(names[i - 1], names[i]);
                Assert.All(names, n => Assert.Matches("^ldy([1-9]|10)$", n));
            }
        }

        [Fact]
        public void ARandomSequenceDrawsDifferentNumbersBelowTheTotal()
        {
            // Asks for 4 distinct values below 10. Asking for all 6 of 6 must return a permutation
            // of 0 to 5.
            int[] some = MathUnitl.getRandomSequence(10, 4);
            Assert.Equal(4, some.Distinct().Count());
            Assert.All(some, n => Assert.InRange(n, 0, 9));
            int[] all = MathUnitl.getRandomSequence(6, 6);
            Array.Sort(all);
            Assert.Equal(new[] { 0, 1, 2, 3, 4, 5 }, all);
        }
    }
}
