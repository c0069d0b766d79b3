/*
 * Animation playback modes; the nonzero values are separate bits, so modes can be combined with |.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace RobotRumble
{
    public enum AnimationMode
    {
        Forward = 0,
        Reverse = 1,
        Loop = 2,
        PingPong = 4
    }
}
