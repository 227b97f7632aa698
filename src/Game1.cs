/*
 * Runs an XNA-style falling-item shooter in which Update and Draw each switch on currentGameStates
 * to pick one handler per screen. During play, AddSquare spawns items above the top edge on a
 * timer, UpdateSquares moves them and drops inactive ones, a single Space-fired missile changes
 * health or score when it overlaps an item, and harmful items that touch the player cost health.
 * Health is clamped to 0–100 and scaled into a bar. Score drives item levels in AddSquare and, in
 * DrawPlaying, the wave number and the warning and rage overlays. Health at or below zero leads to
 * the game-over screen and wave 10 to the won screen. StartGame resets a round and is reached from
 * the title, instructions, game-over and won screens.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System;
using System.Collections.Generic;

namespace FruitSplash
{
    public class Game1 : Game
    {
        SoundEffect VoiceWon;
        SoundEffect VoiceWarning;
        SoundEffect menuMusic;
        SoundEffect shootSound;
        SoundEffect hitsound;
        SoundEffect hitPlayer;
        SoundEffect GameOverSound;
        SoundEffect VoiceRage;
        SoundEffect GongSound;
        /// <summary>
        /// When UpdateTitleScreen finds this instance stopped, it swaps in a fresh instance from
        /// menuMusic, so the music starts again after it ends; UpdatePlayer stops it on a win.
        /// </summary>
        SoundEffectInstance menuMusicInstance;
        /// <summary>
        /// These instances are replaced in DrawPlaying only once their State reads Stopped, so one
        /// clip never overlaps a second copy of itself.
        /// </summary>
        SoundEffectInstance gongInstance;
        SoundEffectInstance voiceRageInstance;
        SoundEffectInstance voiceWarningInstance;
        /// <summary>
        /// Read once per Update and used only by UpdateMissile for the Space key; the screen
        /// handlers read the keyboard again into currentKeyboardState.
        /// </summary>
        KeyboardState keyboardState;
        Texture2D spriteTexture;
        Vector2 spritePosition = Vector2.Zero;
        Vector2 spriteSpeed = new Vector2(100, 200);
        

        GraphicsDeviceManager graphics;
        SpriteBatch spriteBatch;

        // Keep track of the window size
        public static Rectangle ScreenBounds;

        public Vector2 scoreFontPosition { get; set; }
        /// <summary>
        /// Live falling items. UpdateSquares removes any entry whose IsActive is false, so
        /// CheckForCollision only marks items, and they leave the list on the next spawn pass.
        /// </summary>
        List<Fruits> squares;
        /// <summary>
        /// Filled in LoadContent; the index chosen in AddSquare decides an item's texture, value
        /// and health.
        /// </summary>
        Texture2D[] squareTextures;


        /// <summary>
        /// Only isActive and Draw are used on these two overlays in this class; DrawPlaying
        /// switches them on and off by score.
        /// </summary>
        Rage rage;
        Rage Warning;
        /// <summary>
        /// One missile object, so at most one shot is in flight: firing requires isActive to be
        /// false.
        /// </summary>
        Missile2 missile;
  

        // spawn monito logic
        TimeSpan spawnTime;
        /// <summary>
        /// Together with spawnTime this times the regular spawns in UpdateSquares; it holds the
        /// game time of the last spawn.
        /// </summary>
        TimeSpan previousSpawnTime;

        // RandomNumber 
        Random random;

        Player player;
        Color playerColour;
        /// <summary>
        /// Changed only by missile hits in UpdateMissile and reset by StartGame; since the only
        /// negative item value is -3, it grows in steps of 3.
        /// </summary>
        int playerScore;
        /// <summary>
        /// Set to 1 by StartGame and raised from the score in DrawPlaying; UpdatePlayer ends the
        /// round when it reaches 10.
        /// </summary>
        int Wave;

        //The font
        SpriteFont scoreFont, healthFont;
        SpriteFont waveFont;
        Vector2 fontPosition;
        //  Health
        int playerHealth;
        Texture2D healthBarTxr;
        Vector2 healthBarPos;
        Vector2 healthBar1Pos;
        Rectangle healthBarRec;
        Rectangle healthBarBottomRec;
        /// <summary>
        /// Pixel width of a full bar at 100 health; UpdatePlaying scales it down by the current
        /// health.
        /// </summary>
        int healthBarWidth;

        //Health Fruit
        TimeSpan healthPreviousSpawnTime;
        /// <summary>
        /// Minimum gap between the wide texture draws in AddSquare that can pick the last four
        /// textures. healthPreviousSpawnTime starts at zero and only AddSquare updates it.
        /// </summary>
        TimeSpan healthSpawnTime;

        //Keyboard
        KeyboardState currentKeyboardState;
        KeyboardState previousKeyboardState;

        // Game States
        enum GameStates { GameOver, Instructions, Playing, Quit, TiltleScreen, wonscreen }
        /// <summary>
        /// Chooses which Update and Draw handler pair runs each frame.
        /// </summary>
        GameStates currentGameStates;

        // ScreenS
        Texture2D gameOverScreen;
        Texture2D instructionScreen;
        Texture2D playingScreen;
        Texture2D quitScreen;
        Texture2D titleScreen;
        Texture2D WonScreen;

        public Game1()
        {
            graphics = new GraphicsDeviceManager(this);
            Content.RootDirectory = "Content";
            Window.Title = "Fruit Splash - V3  - 2016 – Alex Sample";
            // Doubles the preferred back-buffer height and keeps the width; Initialize copies both
            // into ScreenBounds.
            graphics.PreferredBackBufferHeight = graphics.PreferredBackBufferHeight * 2;
            graphics.PreferredBackBufferWidth = graphics.PreferredBackBufferWidth;
            
        }

        protected override void Initialize()
        {
            // Static and sized from the preferred back buffer; every full-screen texture is
            // stretched to it and AddSquare uses its width to place items.
            ScreenBounds = new Rectangle(0, 0, graphics.PreferredBackBufferWidth, graphics.PreferredBackBufferHeight);

            healthSpawnTime = TimeSpan.FromSeconds(9.0f);

            healthBarWidth = 300;
            // GameState
            currentGameStates = GameStates.TiltleScreen;

            // Setup the spawn monitor
            previousSpawnTime = TimeSpan.Zero;
            // A spawn fires on the first update more than 0.6 s after the previous one.
            spawnTime = TimeSpan.FromSeconds(.6f);

            // Setup squares list and random number generator
            squares = new List<Fruits>();
            random = new Random();

            // Fire
            missile = new Missile2(Content.Load<Texture2D>("fire"));
            // The Rage constructor sets isActive to true, so StartGame switches both overlays off
            // before play begins.
            rage = new Rage(Content.Load<Texture2D>("Rage"));
            Warning = new Rage(Content.Load<Texture2D>("Warning"));

            // base.Initialize is what calls LoadContent, so the fields set above are ready when
            // LoadContent runs.
            base.Initialize();
        }
        protected override void LoadContent()
        {
            GongSound = Content.Load<SoundEffect>("Gong");
            VoiceRage = Content.Load<SoundEffect>("Voice");
            menuMusic = Content.Load<SoundEffect>("MenuMusic");
            VoiceWarning = Content.Load<SoundEffect>("VoiceWar");
            VoiceWon = Content.Load<SoundEffect>("voice 3");
            // Created once here. A new menuMusicInstance reports Stopped, which lets the first
            // title-screen frame replace and play it.
            gongInstance = GongSound.CreateInstance();
            voiceRageInstance = VoiceRage.CreateInstance();
            voiceWarningInstance = VoiceWarning.CreateInstance();
            menuMusicInstance = menuMusic.CreateInstance();
            shootSound = Content.Load<SoundEffect>("laserSound");
            hitsound = Content.Load<SoundEffect>("hitSound");
            hitPlayer = Content.Load<SoundEffect>("HitPlayer");
            GameOverSound = Content.Load<SoundEffect>("GameOver1");

            gameOverScreen = Content.Load<Texture2D>("GameOver");
            instructionScreen = Content.Load<Texture2D>("Instructions");
            playingScreen = Content.Load<Texture2D>("level 1");
            quitScreen = Content.Load<Texture2D>("Quit");
            titleScreen = Content.Load<Texture2D>("MainMenu");
            WonScreen = Content.Load<Texture2D>("WON");

            spriteBatch = new SpriteBatch(GraphicsDevice);
            // Indices 0–2 are fruit (value 2, health 5), 3–5 are harmful food (value -3, health
            // -10) and 6–9 are red crosses (value 0, negative health).
            squareTextures = new Texture2D[10];
            // HealthBar

            healthBarTxr = Content.Load<Texture2D>("health-bar");
            // Bar at (450, 12), 300×45 pixels. UpdatePlaying rewrites only its Width each frame.
            healthBarRec = new Rectangle(450, 12, healthBarWidth, 45);
            healthBarPos = new Vector2(healthBarRec.X + 10, healthBarRec.Y);
            healthBarTxr = Content.Load<Texture2D>("health-bar");
            healthBarBottomRec = new Rectangle(340, 12, healthBarWidth, 45);
            
            healthBar1Pos = new Vector2(healthBarRec.X + 10, healthBarRec.Y);
            // Rectangle is a struct, so this copies the full 300-pixel bar. The copy stays full
            // width as the red background while healthBarRec shrinks.
            healthBarBottomRec = healthBarRec;
            
            spriteTexture = Content.Load<Texture2D>("paddle");
            squareTextures[0] = Content.Load<Texture2D>("Apple");
            squareTextures[1] = Content.Load<Texture2D>("Banana");
            squareTextures[2] = Content.Load<Texture2D>("Strawberry");
            squareTextures[3] = Content.Load<Texture2D>("Coke");
            squareTextures[4] = Content.Load<Texture2D>("Doughunt");
            squareTextures[5] = Content.Load<Texture2D>("hamburger");
            squareTextures[6] = Content.Load<Texture2D>("RedCross1");
            squareTextures[7] = Content.Load<Texture2D>("RedCross2");
            squareTextures[8] = Content.Load<Texture2D>("RedCross3");
            squareTextures[9] = Content.Load<Texture2D>("RedCross4");

            Texture2D playerTexture = Content.Load<Texture2D>("paddle");
            // Start position handed to Player; the player object is kept between rounds.
            Vector2 playerLocation = new Vector2(280, 1100);
            playerColour = Color.DarkOrchid;
            player = new Player(playerTexture, playerLocation, playerColour);

            scoreFont = Content.Load<SpriteFont>("SpriteFont1");
            waveFont = Content.Load<SpriteFont>("WaveFont");
            fontPosition = new Vector2(250, 60);
            healthFont = Content.Load<SpriteFont>("healthFont");
        }

        protected override void UnloadContent()
        {

        }

        protected override void Update(GameTime gameTime)
        {
            // Fresh each frame for the missile check; previous and current states are shifted just
            // below.
            keyboardState = Keyboard.GetState();
            previousKeyboardState = currentKeyboardState;
            currentKeyboardState = Keyboard.GetState();
            // The gamepad Back button exits from any screen.
            if (GamePad.GetState(PlayerIndex.One).Buttons.Back == ButtonState.Pressed)
                this.Exit();

            switch (currentGameStates)
            {
                case GameStates.GameOver:
                    UpdateGameOver();
                    break;
                case GameStates.Instructions:
                    UpdateInstructions();
                    break;
                case GameStates.Playing:
                    UpdatePlaying(gameTime);
                    break;
                case GameStates.Quit:
                    UpdateQuit();
                    break;
                case GameStates.TiltleScreen:
                    UpdateTitleScreen();
                    break;
                case GameStates.wonscreen:
                    UpdateWon();
                    break;
            }
            base.Update(gameTime);
        }

        private void UpdateWon()
        {
            if (currentKeyboardState.IsKeyDown(Keys.S))
            {
                StartGame();
            }
            if (currentKeyboardState.IsKeyDown(Keys.Q))
            {
                this.Exit();
            }
        }

        /// <summary>
        /// While the missile is active, every frame checks it against every item. On a hit with
        /// Value &gt;= 0, health drops by the item's Health, so a fruit (Health 5) costs 5 and a
        /// red cross (Health -2) gives 2 back. On a hit with negative Value, the score rises by
        /// -Value, so a Value -3 item adds 3.
        /// </summary>
        private void UpdateMissile(GameTime gameTime)
        {
            // Check if Space is pressed and that there is no active missile
            if (keyboardState.IsKeyDown(Keys.Space) && !missile.isActive)
            {
                // Fire Missile (Pass in the current bounds fo the player)
                missile.FireMissile(player.GetBounds());
                missile.isActive = true;
                shootSound.Play();
            }

            // If the missile is active, update it
            if (missile.isActive)
            {
                missile.Update(gameTime);

                // Check to see if it hit the target
                for (int i = 0; i < squares.Count; i++)
                {
                    // if the missile intersects the target, then destroy both
                    if (squares[i].CheckForSquareMissileCollision(missile))
                    {
                        hitsound.Play();
                        // Example: playerHealth 60 and a fruit hit makes it 55. A doughnut-type
                        // hit (Value -3) turns score 81 into 84.
                        if (squares[i].Value >= 0)
                        {
                            playerHealth -= squares[i].Health;
                        }
                        else
                        playerScore -= squares[i].Value;
                        // Clearing the flag lets Space fire again on the next frame.
                        missile.isActive = false;
                    }
                }
            }

        }
       

        /// <summary>
        /// Keeps spritePosition inside the screen, using spriteTexture's size. Example: with width
        /// 800 and a 100-pixel-wide texture, X is capped at 700.
        /// </summary>
        private void UpdateSpritePosition()
        {
            if (spritePosition.X >= ScreenBounds.Width - spriteTexture.Width)
            {
                spritePosition.X = ScreenBounds.Width - spriteTexture.Width;
               
            }
            if (spritePosition.Y > ScreenBounds.Height - spriteTexture.Height)
            {
                spritePosition.Y = ScreenBounds.Height - spriteTexture.Height;
            }
            if (spritePosition.X <= 0)
            {
                spritePosition.X = 0;
            }
            if (spritePosition.Y <= 0)
            {
                spritePosition.Y = 0;
            }
        }
        /// <summary>
        /// Items touching the player are marked inactive, and UpdateSquares removes them. Only
        /// negative-value items hurt: their Health (-10) is added, so 100 becomes 90. The health
        /// can fall below zero here; the next UpdatePlaying clamps it and UpdatePlayer then ends
        /// the round.
        /// </summary>
        private void CheckForCollision()
        {
            for (int i = 0; i < squares.Count; i++)
            {
                if (squares[i].BoundingBox.Intersects(player.BoundingBox))
                {
                    if (squares[i].Value >= 0 )
                    {
                        squares[i].IsActive = false;
                    }
                    else 
                    {
                        playerHealth += squares[i].Health;
                        hitPlayer.Play();
                        squares[i].IsActive = false;
                    }
                }
            }
        }

        private void UpdatePlayer(GameTime gameTime)
        {
            player.Update(gameTime);
            // Speed-up once the score reaches 100; StartGame puts it back to 7.
            if (playerScore >= 100)
            {
                player.speed = 12.0f;
            }

            if (playerHealth <= 0)
            {
                // The state leaves Playing here, so UpdatePlayer stops running and the game-over
                // sound plays once.
                currentGameStates = GameStates.GameOver;
                GameOverSound.Play();
            }
            // Wave is only set in DrawPlaying, so winning depends on Draw having run with a score
            // of at least 140.
            if (Wave == 10)
            {
                // Wave keeps the value 10 until StartGame sets it back to 1.
                currentGameStates = GameStates.wonscreen;
                VoiceWon.Play();
                menuMusicInstance.Stop();
            }
        }

        private void UpdateSquares(GameTime gameTime)
        {
            // Spawn a new Square if we need to
            if (gameTime.TotalGameTime - previousSpawnTime > spawnTime)
            {
                // Spawns come from the time of this update, not from the previous spawn time plus
                // 0.6 s. Example: last spawn at 3.0 s, next on the first update after 3.6 s.
                previousSpawnTime = gameTime.TotalGameTime;
                AddSquare(gameTime);
            }

            // Update the X and Y of each target and check to see if it has ecaped.
            for (int i = 0; i < squares.Count; i++)
            {
                squares[i].Update(gameTime);

                if (!squares[i].IsActive)
                {
                    // Remove squares etc.
                    squares.RemoveAt(i);
                    // After RemoveAt the next item shifts into slot i; stepping back keeps it from
                    // being skipped.
                    i--;
                }
            }
        }
        private void AddSquare(GameTime gameTime)
        {
            int textureIndex = 0;

            // Normally random.Next(0, 6) gives 0–5, so red crosses (6–9) appear only on a wide
            // draw. A wide draw is allowed once more than 9 s have passed since the last one, and
            // picks from all ten textures with 4 in 10 odds of a red cross.
            if (gameTime.TotalGameTime - healthPreviousSpawnTime > healthSpawnTime)
            {
                healthPreviousSpawnTime = gameTime.TotalGameTime;
                textureIndex = random.Next(0, squareTextures.Length);
            }
            else
            {
                textureIndex = random.Next(0, squareTextures.Length - 4);
            }
            Texture2D texture = squareTextures[textureIndex];

            int value = 0;
            int health = 0;
            // The level used when no score threshold below applies.
            int level = 4;


            switch (textureIndex)
            {
                // The checks run in ascending order and the last one that matches wins. Example:
                // score 105 gives level 15 and score 0 keeps level 4.
                case 0:
                case 1:
                case 2:
                    health = 5;
                    value = 2;
                    if (playerScore >= 30)
                    {
                        level = 7;//1st opening
                    }
                    if (playerScore >= 50)
                    {
                        level = 9;
                    }
                    if (playerScore >= 80)
                    {
                        level = 12;
                    }
                    if (playerScore >= 100)
                    {
                        level = 15;
                    }
                    if (playerScore >= 120)
                    {
                        level = 20;
                    }
                    if (playerScore >= 125)
                    {
                        level = 25;
                    }
                    break;
                case 3:
                case 4:
                case 5:
                    // Example for harmful food: score 95 passes 30, 50, 80 and 90 but not 110, so
                    // level 20.
                    health = -10;
                    value = -3;
                    if (playerScore >= 30)
                    {
                        level = 8;
                    }
                    if (playerScore >= 50)
                    {
                        level = 10;
                    }
                    if (playerScore >= 80)
                    {
                        level = 14;
                    }
                    if (playerScore >= 90)
                    {
                        level = 20;
                    }
                    if (playerScore >= 110)
                    {
                        level = 24;
                    }
                    if (playerScore >= 120)
                    {
                        level = 28;
                    }
                    break;
                case 6:
                    // Value stays 0 here, so a missile hit heals 5 and touching the player does
                    // nothing.
                    health = -5;
                    if (playerScore >= 10)
                    {
                        level = 7;
                    }
                    if (playerScore >= 50)
                    {
                        level = 7;
                    }
                    if (playerScore >= 60)
                    {
                        level = 15;
                    }
                    if (playerScore >= 120)
                    {
                        level = 20;
                    }
                    if (playerScore >= 125)
                    {
                        level = 23;
                    }
                    level = 5;
                    break;
                case 7:
                    if (playerScore >= 10)
                    {
                        level = 7;
                    }
                    if (playerScore >= 20)
                    {
                        level = 15;
                    }
                    if (playerScore >= 50)
                    {
                        level = 19;
                    }
                    if (playerScore >= 120)
                    {
                        level = 23;
                    }
                    if (playerScore >= 125)
                    {
                        level = 26;
                    }
                    // Value stays 0, so in UpdateMissile these heal 2 when hit.
                    health = -2;
                    level = 7;
                    break;
                case 8:
                    if (playerScore >= 10)
                    {
                        level = 7;
                    }
                    if (playerScore >= 10)
                    {
                        level = 15;
                    }
                    if (playerScore >= 50)
                    {
                        level = 18;
                    }
                    if (playerScore >= 110)
                    {
                        level = 20;
                    }
                    if (playerScore >= 120)
                    {
                        level = 24;
                    }
                    if (playerScore >= 125)
                    {
                        level = 23;
                    }
                    health = -2;
                    level = 6;
                    break;
                case 9:
                    if (playerScore >= 10)
                    {
                        level = 7;
                    }
                    if (playerScore >= 10)
                    {
                        level = 13;
                    }
                    if (playerScore >= 50)
                    {
                        level = 16;
                    }
                    if (playerScore >= 110)
                    {
                        level = 19;
                    }
                    if (playerScore >= 120)
                    {
                        level = 21;
                    }
                    if (playerScore >= 125)
                    {
                        level = 27;
                    }
                    health = -2;
                    level = 5;
                    break;
            }

            // All are off screen initially
            Vector2 position = new Vector2(random.Next(0, ScreenBounds.Width - texture.Width), -texture.Height);
            // random.Next excludes its upper bound, so the item's right edge stays within
            // ScreenBounds. Y = -height puts its bottom edge at the top of the screen.
            Fruits square = new Fruits(texture, position, value, health, level);
            squares.Add(square);
        }
        // the method to start the Game
        private void StartGame()
        {
            // Resets the round-level values shared by the title, instructions, game-over and won
            // screens before switching to Playing.
            player.speed = 7.0f;
            missile.isActive = false;
            rage.isActive = false;
            Warning.isActive = false;
            // reset player's score
            playerScore = 0;
            Wave = 1;
            playerHealth = 100;
            

            currentGameStates = GameStates.Playing;

        }

        private void UpdateGame(GameTime gameTime)
        {
            // Game update will continue to update the squares
            UpdateSquares(gameTime);
            // CheckForCollision runs after UpdatePlayer, so damage taken in this frame is acted on
            // in the next frame.
            UpdatePlayer(gameTime);
            CheckForCollision();
            UpdateSpritePosition();
        }

        private void UpdateInstructions()
        {
            // Re-reads the keyboard: S starts a round and Q exits.
            currentKeyboardState = Keyboard.GetState();
            if (currentKeyboardState.IsKeyDown(Keys.S))
            {
                StartGame();
            }
            if (currentKeyboardState.IsKeyDown(Keys.Q))
            {
                this.Exit();
            }
        }

        private void UpdatePlaying(GameTime gameTime)
        {
            UpdateMissile(gameTime);
            // Clamping comes before scaling, so the bar never grows wider than 300 or goes
            // negative. Example: health 55 gives 300 × 55 / 100 = 165 pixels.
            playerHealth = MathHelper.Clamp(playerHealth, 0, 100);
            healthBarRec.Width = (healthBarWidth * playerHealth) / 100;
            // Resume only has an effect on a paused instance; the menu music is started by
            // UpdateTitleScreen.
            menuMusicInstance.Resume();
            // Q switches to the quit prompt, but UpdateGame still runs once for this frame.
            if (currentKeyboardState.IsKeyDown(Keys.Q))
            {
                currentGameStates = GameStates.Quit;
            }
            UpdateGame(gameTime);
        }

        private void UpdateQuit()
        {
            currentKeyboardState = Keyboard.GetState();
            // N goes back to Playing without StartGame, so the score, health and items are kept.
            if (currentKeyboardState.IsKeyDown(Keys.N))
            {
                currentGameStates = GameStates.Playing;
            }
            if (currentKeyboardState.IsKeyDown(Keys.Y))
            {
                this.Exit();
            }
        }

        private void UpdateTitleScreen()
        {
            currentKeyboardState = Keyboard.GetState();
            if (currentKeyboardState.IsKeyDown(Keys.S))
            {
                StartGame();
            }
            if (currentKeyboardState.IsKeyDown(Keys.I))
            {
                currentGameStates = GameStates.Instructions;
            }
            if (currentKeyboardState.IsKeyDown(Keys.Q))
            {
                this.Exit();
            }
            // Restarts the music with a fresh instance whenever the last one has finished.
            if (menuMusicInstance.State == SoundState.Stopped)
            {
                menuMusicInstance = menuMusic.CreateInstance();
                menuMusicInstance.Volume = 0.99f;
                menuMusicInstance.Play();

            }
            currentKeyboardState = Keyboard.GetState();
            if (currentKeyboardState.IsKeyDown(Keys.S))
            {
                StartGame();
            }
            if (currentKeyboardState.IsKeyDown(Keys.I))
            {
                currentGameStates = GameStates.Instructions;
            }
            if (currentKeyboardState.IsKeyDown(Keys.Q))
            {
                this.Exit();
            }
        }

        private void UpdateGameOver()
        {
            currentKeyboardState = Keyboard.GetState();
            // Restart on this screen is P rather than S.
            if (currentKeyboardState.IsKeyDown(Keys.P))
            {
                StartGame();
            }
            if (currentKeyboardState.IsKeyDown(Keys.Q))
            {
                this.Exit();
            }
        }

        protected override void Draw(GameTime gameTime)
        {
            GraphicsDevice.Clear(Color.CornflowerBlue);
            // One Begin/End pair wraps every screen, so each Draw handler assumes the batch is
            // already begun.
            spriteBatch.Begin();
            switch (currentGameStates)
            {
                case GameStates.Instructions:
                    DrawInstructions();
                    break;
                case GameStates.Playing:
                    DrawPlaying();
                    break;
                case GameStates.Quit:
                    DrawQuit();
                    break;
                case GameStates.TiltleScreen:
                    DrawTitleScreen();
                    break;
                case GameStates.GameOver:
                    DrawGameOver();
                    break;
                case GameStates.wonscreen:
                    DrawWonScreen();
                    break;
            }
            spriteBatch.End();
            base.Draw(gameTime);
        }

        private void DrawWonScreen()
        {
            // This screen also reads keys while drawing: P restarts here as well as S in
            // UpdateWon, and Q exits.
            currentKeyboardState = Keyboard.GetState();
            if (currentKeyboardState.IsKeyDown(Keys.P))
            {
                StartGame();
            }
            if (currentKeyboardState.IsKeyDown(Keys.Q))
            {
                this.Exit();
            }

            spriteBatch.Draw(WonScreen, ScreenBounds, Color.White);
            spriteBatch.DrawString(scoreFont, "Your Score: " + playerScore, Vector2.One, Color.Yellow);
        }

        private void DrawPlaying()
        {
            // The alert thresholds overlap: the warning shows from 83, and the rage alert replaces
            // it from 90 to 95. From 96 both are off and their voices are not started again.
            if (playerScore >= 83)
            {
                Warning.isActive = true;
                // The voice starts only when the previous one has stopped and the score is under
                // 90. With steps of 3, this first happens at 84.
                if (voiceWarningInstance.State == SoundState.Stopped && playerScore < 90)
                {
                    voiceWarningInstance = VoiceWarning.CreateInstance();
                    voiceWarningInstance.Volume = 1f;
                    voiceWarningInstance.Play();

                }
                
                
            }

            if (playerScore >= 90)
            {
                Warning.isActive = false;
                rage.isActive = true;
                voiceWarningInstance.Stop();
                
                // The gong and the rage voice start together, and only when the gong has stopped
                // and the score is below 96.
                if (gongInstance.State == SoundState.Stopped && playerScore < 96)
                {
                    gongInstance = GongSound.CreateInstance();
                    voiceRageInstance = VoiceRage.CreateInstance();
                    voiceRageInstance.Volume = 1f;
                    gongInstance.Play();
                    voiceRageInstance.Play();
                }
            }
            if (playerScore >= 96)
            {
                rage.isActive = false;
                gongInstance.Stop();
                voiceRageInstance.Stop();
            }
            // The last threshold met wins. Example: score 99 gives wave 6. The first score in
            // steps of 3 that reaches 140 is 141, which gives wave 10.
            if (playerScore >= 10)
            {
                Wave = 2;
            }
            if (playerScore >= 30)
            {
                Wave = 3;
            }
            if (playerScore >= 50)
            {
                Wave = 4;
            }
            if (playerScore >= 80)
            {
                Wave = 5;
            }
            if (playerScore >= 90)
            {
                Wave = 6;
            }
            if (playerScore >= 110)
            {
                Wave = 7;
            }
            if (playerScore >= 120)
            {
                Wave = 8;
            }
            if (playerScore >= 135)
            {
                Wave = 9;
            }
            if (playerScore >= 140)
            {
                Wave = 10;
            }

            // Playfield background stretched over ScreenBounds and tinted AliceBlue.
            spriteBatch.Draw(playingScreen, ScreenBounds, Color.AliceBlue);
            player.Draw(spriteBatch);
            if (missile.isActive)
                missile.Draw(spriteBatch);
            if (rage.isActive)
                rage.Draw(spriteBatch);
            if (Warning.isActive)
                Warning.Draw(spriteBatch);

            // Items are drawn after the player and the overlays, so they appear on top of them.
            for (int i = 0; i < squares.Count; i++)
            {
                squares[i].Draw(spriteBatch);
            }
            //Draw the wave
            spriteBatch.DrawString(waveFont, "WAVE: " + Wave, fontPosition, Color.Red);

            spriteBatch.DrawString(scoreFont, "Score: " + playerScore, Vector2.One, Color.Yellow);
            // Full-width red background first, then the green bar scaled to health on top; the
            // visible red is the missing health.
            spriteBatch.Draw(healthBarTxr, healthBarBottomRec, Color.Red);
            spriteBatch.Draw(healthBarTxr, healthBarRec, Color.Green);
            // Percentage text placed 10 pixels in from the bar's left edge.
            spriteBatch.DrawString(scoreFont, playerHealth + "%", healthBarPos, Color.White);
        }

        private void DrawInstructions()
        {
            spriteBatch.Draw(instructionScreen, ScreenBounds, Color.White);
        }

        private void DrawQuit()
        {
            spriteBatch.Draw(quitScreen, ScreenBounds, Color.White);
        }

        private void DrawTitleScreen()
        {
             spriteBatch.Draw(titleScreen, ScreenBounds, Color.White);
        }

        private void DrawGameOver()
        {
            spriteBatch.Draw(gameOverScreen, ScreenBounds, Color.White);
            // Shows the score the round ended with; StartGame clears it.
            spriteBatch.DrawString(scoreFont, "Your Score: " + playerScore, Vector2.One, Color.Yellow);
        }
    }
}
