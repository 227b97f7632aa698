using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace FruitSplash
{
    /// <summary>
    /// A falling item (fruit, junk food or red-cross pickup): it falls level pixels per update
    /// and turns inactive once it is wholly below the window or shot.
    /// </summary>
    class Fruits
    {
        // The image used to draw.
        Texture2D Texture;

        // The current position of the item
        Vector2 Position;

        // Pixels it falls per update
        int level;

        // What shooting or catching it is worth; Game1 reads both.
        public int Value { get; }
        public int Health { get; }

        // An on or off flag; Game1 removes an inactive item.
        public bool IsActive;

        public Fruits(Texture2D texture, Vector2 position, int value, int health, int level)
        {
            Texture = texture;
            Position = position;
            Value = value;
            Health = health;
            this.level = level;
            IsActive = true;
        }

        public void Update(GameTime gameTime)
        {
            // Fall
            Position.Y += level;

            // Set to Inactive once wholly below the screen, removing it from the game
            if (Position.Y >= Game1.ScreenBounds.Height)
            {
                IsActive = false;
            }
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            if (IsActive)
            {
                spriteBatch.Draw(Texture, Position, Color.White);
            }
        }

        // The item's rectangle for use in collision detection.
        public Rectangle BoundingBox
        {
            get { return new Rectangle((int)Position.X, (int)Position.Y, Texture.Width, Texture.Height); }
        }

        // True when the active item meets the missile; the item is then destroyed.
        public bool CheckForSquareMissileCollision(Missile2 missile)
        {
            if (IsActive && BoundingBox.Intersects(missile.Bounds))
            {
                IsActive = false;
                return true;
            }
            return false;
        }
    }
}
