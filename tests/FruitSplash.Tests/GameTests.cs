/*
 * Drives the real Game1 through xUnit tests. TestGame runs one MonoGame frame so the game is
 * loaded, then Step forces held keys through Keyboard's non-public SetKeys and calls Update with a
 * total time the test controls, while Render calls Draw. Private Game1 fields are read and written
 * by name through reflection, so tests can seed score or health and inspect the items list, paddle
 * and shot. Each test starts on the title screen, usually enters a round with Play, and checks
 * positions, state names and counters traced from those forced inputs.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace FruitSplash.Tests
{
    /// <summary>
    /// The real Game1, started by one MonoGame frame, then stepped with the test's own GameTime
    /// and keys; its private state is read by reflection.
    /// </summary>
    class TestGame : Game1
    {
        /// <summary>
        /// Step hands this the list of keys to hold, and Keyboard.GetState then reports them, as
        /// Player.Update reads them.
        /// </summary>
        static readonly MethodInfo setKeys =
            typeof(Keyboard).GetMethod("SetKeys", BindingFlags.Static | BindingFlags.NonPublic);

        // Total game time of every step; it stays at zero unless a test moves it, so nothing spawns.
        public TimeSpan Time = TimeSpan.Zero;

        public TestGame()
        {
            // Disposing the previous test's game shut the sound system down; this opens it again.
            typeof(SoundEffect).Assembly.GetType("Microsoft.Xna.Framework.Audio.OpenALSoundController")
                .GetMethod("EnsureInitialized").Invoke(null, null);
            // Runs one frame so the game is initialized and its content loaded, since Drop needs
            // squareTextures.
            RunOneFrame();
        }

        public void Step(params Keys[] keys)
        {
            setKeys.Invoke(null, new object[] { new List<Keys>(keys) });
            // Each update is 1/60 s, but the total time is never advanced here; only a test that
            // changes Time moves it.
            Update(new GameTime(Time, TimeSpan.FromSeconds(1 / 60.0)));
        }

        public void Render()
        {
            // Some score effects are asserted only after a Draw, such as Wave going to 2 when the
            // score is 10.
            Draw(new GameTime(Time, TimeSpan.FromSeconds(1 / 60.0)));
        }

        // S on the title screen, then a step that settles the paddle from Y 1100 on the bottom edge.
        public void Play()
        {
            Step(Keys.S);
            Step();
        }

        public T Get<T>(string name)
        {
            return (T)Field(name).GetValue(this);
        }

        public void Set(string name, object value)
        {
            Field(name).SetValue(this, value);
        }

        /// <summary>
        /// Only fields declared on Game1 itself are found; an unknown name gives null, so Get or
        /// Set then throws NullReferenceException.
        /// </summary>
        static FieldInfo Field(string name)
        {
            return typeof(Game1).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic);
        }

        /// <summary>
        /// Turns the enum value into its name, so tests compare names as spelled, such as
        /// TiltleScreen.
        /// </summary>
        public string State { get { return Get<object>("currentGameStates").ToString(); } }
        public List<Fruits> Squares { get { return Get<List<Fruits>>("squares"); } }
        public Player Paddle { get { return Get<Player>("player"); } }
        public Missile2 Missile { get { return Get<Missile2>("missile"); } }

        // Puts a 48x48 item that falls 4 pixels per update into the round.
        public Fruits Drop(int x, int y, int value, int health)
        {
            var item = new Fruits(Get<Texture2D[]>("squareTextures")[0], new Vector2(x, y), value, health, 4);
            // Squares returns Game1's live list, so the item joins the round on the next update.
            Squares.Add(item);
            return item;
        }
    }

    /// <summary>
    /// xUnit builds a new instance for each test, so each test gets a fresh game, which Dispose
    /// releases.
    /// </summary>
    public class GameTests : IDisposable
    {
        TestGame game = new TestGame();

        public void Dispose()
        {
            game.Dispose();
        }

        [Fact]
        public void TitleAndInstructionsStartARound()
        {
            Assert.Equal("TiltleScreen", game.State);
            game.Step(Keys.S);
            Assert.Equal("Playing", game.State);
            Assert.Equal(0, game.Get<int>("playerScore"));
            Assert.Equal(100, game.Get<int>("playerHealth"));
            Assert.Equal(1, game.Get<int>("Wave"));

            // A second game is needed to reach Instructions from the title screen; after
            // reassigning, Dispose releases the new one.
            game.Dispose();
            game = new TestGame();
            game.Step(Keys.I);
            Assert.Equal("Instructions", game.State);
            game.Step(Keys.S);
            Assert.Equal("Playing", game.State);
        }

        [Fact]
        public void QuitScreenResumesWithN()
        {
            game.Play();
            game.Step(Keys.Q);
            Assert.Equal("Quit", game.State);
            game.Step(Keys.N);
            Assert.Equal("Playing", game.State);
        }

        [Fact]
        public void PaddleMovesAlongTheBottomAndStopsAtTheSides()
        {
            game.Play();
            Assert.Equal(new Rectangle(280, 940, 120, 20), game.Paddle.BoundingBox);
            game.Step(Keys.Right);
            // Speed starts at 7: 280 + 7 = 287.
            Assert.Equal(287, game.Paddle.BoundingBox.X);
            for (int i = 0; i < 100; i++)
                game.Step(Keys.Right);
            // The clamp stops X at 800 - 120 = 680, so the right edge is 800.
            Assert.Equal(800, game.Paddle.BoundingBox.Right);
            for (int i = 0; i < 200; i++)
                game.Step(Keys.Left);
            Assert.Equal(new Rectangle(0, 940, 120, 20), game.Paddle.BoundingBox);
        }

        [Fact]
        public void ItemsSpawnAtTheTopAndLeaveAtTheBottom()
        {
            game.Play();
            // At 0.7 s total one item spawns, above the top edge.
            game.Time = TimeSpan.FromSeconds(0.7);
            game.Step();
            Assert.Single(game.Squares);
            Assert.True(game.Squares[0].BoundingBox.Y < 0);

            // The paddle rests at Y 940 with height 20, so the window is 960 high; 957 + 4 = 961
            // is past it, and the item is removed.
            Fruits falling = game.Drop(0, 957, 2, 5);
            game.Step();
            Assert.DoesNotContain(falling, game.Squares);
            Assert.Single(game.Squares);
        }

        [Fact]
        public void ShotsScoreOnJunkCostHealthOnFruitAndHealOnPickups()
        {
            game.Play();
            // The shot leaves the paddle's centre at X 336 and meets an item at (316, 880).
            game.Drop(316, 880, -3, -10);
            game.Step(Keys.Space);
            // A shot item with Value -3 raises the score by 3.
            Assert.Equal(3, game.Get<int>("playerScore"));
            Assert.Empty(game.Squares);
            Assert.False(game.Missile.isActive);

            game.Drop(316, 880, 2, 5);
            game.Step(Keys.Space);
            // A shot item with Health 5 takes 5 health (100 to 95); one with Health -2 gives 2
            // back (95 to 97).
            Assert.Equal(95, game.Get<int>("playerHealth"));

            game.Drop(316, 880, 0, -2);
            game.Step(Keys.Space);
            Assert.Equal(97, game.Get<int>("playerHealth"));
        }

        [Fact]
        public void OneShotFliesUntilItIsAboveTheWindow()
        {
            game.Play();
            game.Step(Keys.Space);
            // The shot starts with its bottom at 930, 10 pixels above the paddle's top at 940.
            Assert.Equal(new Rectangle(336, 906, 8, 24), game.Missile.Bounds);
            game.Step(Keys.Space);
            // Space while the shot flies does not restart it; it has moved up 10.
            Assert.Equal(896, game.Missile.Bounds.Y);
            for (int i = 0; i < 89; i++)
                game.Step();
            Assert.True(game.Missile.isActive);
            game.Step();
            // 89 steps of 10 take Y from 896 to 6; one more takes it to -4 and ends the shot.
            Assert.False(game.Missile.isActive);
            game.Step(Keys.Space);
            Assert.True(game.Missile.isActive);
        }

        [Fact]
        public void CaughtJunkCostsTenAndCaughtFruitIsOnlyRemoved()
        {
            game.Play();
            // The item falls to 904, so its bottom at 952 overlaps the paddle's top at 940.
            game.Drop(300, 900, -3, -10);
            game.Step();
            Assert.Equal(90, game.Get<int>("playerHealth"));
            game.Step();
            // The caught item is gone one update after the catch.
            Assert.Empty(game.Squares);

            game.Drop(300, 900, 2, 5);
            game.Step();
            game.Step();
            Assert.Empty(game.Squares);
            Assert.Equal(90, game.Get<int>("playerHealth"));
        }

        [Fact]
        public void ScoreRaisesTheWaveAndThePaddleSpeed()
        {
            game.Play();
            game.Set("playerScore", 10);
            game.Render();
            Assert.Equal(2, game.Get<int>("Wave"));
            game.Set("playerScore", 100);
            game.Step();
            Assert.Equal(12.0f, game.Paddle.speed);

            // Past the alerts (96 and up) no voice or gong is started again on each frame.
            game.Set("playerScore", 96);
            game.Render();
            // Both instances are taken after one Draw at 96; a second Draw must leave the same
            // objects.
            object gong = game.Get<object>("gongInstance"), warning = game.Get<object>("voiceWarningInstance");
            game.Render();
            Assert.Same(gong, game.Get<object>("gongInstance"));
            Assert.Same(warning, game.Get<object>("voiceWarningInstance"));
        }

        [Fact]
        public void NoHealthEndsTheRoundAndPStartsAnother()
        {
            game.Play();
            game.Set("playerHealth", 0);
            // One update with zero health ends the round.
            game.Step();
            Assert.Equal("GameOver", game.State);
            game.Step(Keys.P);
            Assert.Equal("Playing", game.State);
            // P starts a new round with full health.
            Assert.Equal(100, game.Get<int>("playerHealth"));
        }

        [Fact]
        public void ScoreOf140WinsAndSStartsAnother()
        {
            game.Play();
            game.Set("playerScore", 140);
            // The win is seen only after a Draw and then an update at score 140.
            game.Render();
            game.Step();
            Assert.Equal("wonscreen", game.State);
            game.Step(Keys.S);
            Assert.Equal("Playing", game.State);
            // S starts a new round with the score back at zero.
            Assert.Equal(0, game.Get<int>("playerScore"));
        }
    }
}
