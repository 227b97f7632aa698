using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System.Linq;

namespace FruitSplash
{
    /// <summary>
    /// A picture overlay, drawn at a fixed spot unless FireText moves it; Game1 toggles only
    /// isActive.
    /// </summary>
    class Rage
    {
        // The image used to draw.
        Texture2D Texture;

        // The current position of the text
        Vector2 Position;

        // Private helper rectangle
        Rectangle bounds;

        // Text movespeed defines the distance it will move per update
        float textMoveSpeed;

        // An on or off flag
        public bool isActive;

        // Constructor. Dimentions are a short hand for texture.With and .Height.
        public Rage(Texture2D texture)
        {
            Texture = texture;
            // Width and Height read Texture, so it must be assigned first.
            bounds = new Rectangle(0, 0, Width, Height);
            textMoveSpeed = 10.0f;
            Position = new Vector2(50, 250);
            // Starts active; Game1 turns both overlays off in StartGame.
            isActive = true;
        }

        public void FireText(Rectangle playerLocation)
        {
            // Center the location of the text with the player texture
            Position.X = playerLocation.X + ((playerLocation.Width - Width) / 2);

            // Place at the top of the player
            Position.Y = playerLocation.Y - Height;

            isActive = true;
        }

        public void Update(GameTime gameTime)
        {
            // Move up
            Position.Y -= textMoveSpeed;

            // Set to Inactive if off screen, removing it from the game
            if (Position.Y < 0)
            {
                isActive = false;
            }
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            if (isActive)
            {
                spriteBatch.Draw(Texture, Position, Color.White);
            }
        }

        // Dimensions of the texture and its rectangle for use in collision detection.
        public int Width
        {
            get { return Texture.Width; }
        }

        public int Height
        {
            get { return Texture.Height; }
        }

        public Rectangle Bounds
        {
            get
            {
                // The cached rectangle is refreshed from Position on every read, truncating toward
                // zero.
                bounds.X = (int)Position.X;
                bounds.Y = (int)Position.Y;
                return bounds;
            }
        }
    }
}
