using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace FruitSplash
{
    /// <summary>
    /// The paddle's shot: FireMissile places it above the paddle, and it flies up until it leaves
    /// the top of the window or Game1 ends it on a hit.
    /// </summary>
    class Missile2
    {
        // The image used to draw.
        Texture2D Texture;

        // The current position of the missile
        Vector2 Position;

        // Private helper rectangle
        Rectangle bounds;

        // Missile movespeed defines the distance it will move per update
        float missileMoveSpeed;

        // An on or off flag
        public bool isActive;

        public Missile2(Texture2D texture)
        {
            Texture = texture;
            bounds = new Rectangle(0, 0, Width, Height);
            missileMoveSpeed = 10.0f;
            isActive = false;
        }

        public void FireMissile(Rectangle playerLocation)
        {
            // Center the location of the missile with the player texture
            Position.X = playerLocation.X + ((playerLocation.Width - Width) / 2);

            // Place at the top of the player
            Position.Y = playerLocation.Y - Height;

            isActive = true;
        }

        public void Update(GameTime gameTime)
        {
            // Move up
            Position.Y -= missileMoveSpeed;

            // Set to Inactive if off screen, so a new one can be fired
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
                bounds.X = (int)Position.X;
                bounds.Y = (int)Position.Y;
                return bounds;
            }
        }
    }
}
