using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace FruitSplash
{
    /// <summary>
    /// The paddle's shot. Rage already moves the way a shot does (placed above the paddle, flying
    /// up until it leaves the top of the window), so Missile2 is Rage under the names Game1 uses.
    /// </summary>
    class Missile2 : Rage
    {
        public Missile2(Texture2D texture) : base(texture)
        {
            // Rage starts active; a shot waits for Space.
            isActive = false;
        }

        public void FireMissile(Rectangle playerLocation)
        {
            FireText(playerLocation);
        }
    }
}
