using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace FruitSplash
{
    /// <summary>
    /// The paddle: the Left and Right arrow keys move it by speed, and it is kept wholly inside
    /// Game1.ScreenBounds.
    /// </summary>
    class Player
    {
        // The image used to draw.
        Texture2D Texture;

        // The current position of the paddle
        Vector2 Position;

        // The tint it is drawn with
        Color Colour;

        // Speed defines the distance it will move per update; Game1 sets it.
        public float speed;

        public Player(Texture2D texture, Vector2 position, Color colour)
        {
            Texture = texture;
            Position = position;
            Colour = colour;
        }

        public void Update(GameTime gameTime)
        {
            KeyboardState keyboardState = Keyboard.GetState();
            if (keyboardState.IsKeyDown(Keys.Left))
            {
                Position.X -= speed;
            }
            if (keyboardState.IsKeyDown(Keys.Right))
            {
                Position.X += speed;
            }

            // Keep the whole texture on screen
            Position.X = MathHelper.Clamp(Position.X, 0, Game1.ScreenBounds.Width - Texture.Width);
            Position.Y = MathHelper.Clamp(Position.Y, 0, Game1.ScreenBounds.Height - Texture.Height);
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            spriteBatch.Draw(Texture, Position, Colour);
        }

        // The paddle's rectangle for use in collision detection.
        public Rectangle BoundingBox
        {
            get { return new Rectangle((int)Position.X, (int)Position.Y, Texture.Width, Texture.Height); }
        }

        public Rectangle GetBounds()
        {
            return BoundingBox;
        }
    }
}
