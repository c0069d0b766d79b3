using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
namespace RobotRumble
{
    /// <summary>
    /// Plays a horizontal strip of equal-width frames from one texture; frame times are in
    /// milliseconds.
    /// </summary>
    public class Animation
    {
        Texture2D texture;
        public Texture2D Texture { get { return texture; } set { texture = value; } }
        Vector2 origin = Vector2.Zero;
        public Vector2 Origin { get { return origin; } set { origin = value; } }
        bool isPlaying;
        public bool IsPlaying { get { return isPlaying; } }
        bool isFinished;
        public bool IsFinished { get { return isFinished; } }
        AnimationMode mode;
        public AnimationMode Mode { get { return mode; } set { mode = value; } }
        /// <summary>
        /// Integer division: any leftover pixels narrower than one frame are ignored, for example a
        /// 250 px texture with 64 px frames gives 3 frames.
        /// </summary>
        public int FrameCount
        {
            get
            {
                return Texture.Width / FrameWidth;
            }
        }
        int frameIndex;
        public int FrameIndex { get { return frameIndex; } set { frameIndex = value; } }
        int frameWidth;
        public int FrameWidth { get { return frameWidth; } set { frameWidth = value; } }
        float frameTime;
        public float FrameTime { get { return frameTime; } }
        float frameTimeSpan;
        public float FrameTimeSpan { get { return frameTimeSpan; } }
        /// <summary>
        /// Stored as milliseconds per frame; 20 FPS gives 50 ms. Setting FPS to 0 makes the span
        /// infinite, so frames never advance.
        /// </summary>
        public float FPS { get { return 1000f / FrameTimeSpan; } set { frameTimeSpan = 1000f / value; } }
        public Animation()
        {
        }
        public Animation(Texture2D texture, Vector2 origin, int frameWidth, float fps,
            AnimationMode mode)
        {
            this.texture = texture;
            this.origin = origin;
            this.frameWidth = frameWidth;
            this.FPS = fps;
            this.mode = mode;
        }
        public void Play()
        {
            isPlaying = true;
        }
        public void Stop()
        {
            isPlaying = false;
        }
        /// <summary>
        /// Clears only the frame index and the finished flag; accumulated frameTime and the Reverse
        /// flag are left as they are.
        /// </summary>
        public void Reset()
        {
            FrameIndex = 0;
            isFinished = false;
        }
        public void Update(GameTime gameTime)
        {
            if (IsPlaying)
            {
                // Update the frame time
                frameTime += (float)gameTime.ElapsedGameTime.TotalMilliseconds;
                // While the frameTime is greater than the time per frame
                while (FrameTime > FrameTimeSpan)
                {
                    // We're advancing a frame, so we want to subtract a frame's
                    // worth of time, but in such a way that we preserve the
                    // extra frame time in case we're behind.
                    frameTime -= FrameTimeSpan;
                    // If we're in ping-pong mode then we need to do a few things
                    if ((Mode & AnimationMode.PingPong) == AnimationMode.PingPong)
                    {
                        // If we've hit the last frame of the animation then we need
                        // to reverse direction so we'll use the Reverse flag
                        if (FrameIndex == FrameCount - 1)
                        {
                            Mode |= AnimationMode.Reverse;
                        }
                        // Otherwise, if we're at the end of an animation and we change
                        // directions we need to remove the Reverse flag
                        else if (FrameIndex == 0)
                        {
                            // Clearing Reverse at frame 0 heads ping-pong forward again, also on the first step.
                            Mode &= ~AnimationMode.Reverse;
                        }
                    }
                    // If we're supposed to be doing the animation in reverse
                    if ((Mode & AnimationMode.Reverse) == AnimationMode.Reverse)
                    {
                        // Decrease the frame index and we're done
                        FrameIndex -= 1;
                    }
                    else
                    {
                        // If we're not in reverse, then we're going forward
                        FrameIndex += 1;
                    }
                    // If we're looping, then we need to set the frame index to the
                    // first frame if we've reached the end
                    if ((Mode & AnimationMode.Loop) == AnimationMode.Loop)
                    {
                        // In ping-pong we always need to check the ends for FrameIndex
                        if (FrameIndex == FrameCount)
                        {
                            FrameIndex = 0;
                        }
                        else if (FrameIndex < 0)
                        {
                            FrameIndex = FrameCount - 1;
                        }
                    }
                    // If we're not looping, then we need to clamp the FrameIndex
                    // and stop the animation
                    if (FrameIndex == FrameCount)
                    {
                        FrameIndex -= 1;
                        isPlaying = false;
                        isFinished = true;
                    }
                    else if (FrameIndex < 0)
                    {
                        FrameIndex += 1;
                        isPlaying = false;
                        isFinished = true;
                    }
                }
            }
        }
        public void Draw(GameTime gameTime, SpriteBatch spriteBatch, Vector2 position,
            float rotation, SpriteEffects spriteEffects)
        {
            // Frame N is taken from x = N * FrameWidth across the full texture height.
            Rectangle sourceRectangle = new Rectangle(FrameIndex * FrameWidth, 0,
                FrameWidth, Texture.Height);
            spriteBatch.Draw(Texture, position, sourceRectangle, Color.White, rotation,
                origin, 1f, spriteEffects, 0f);
        }
        public Rectangle CurrentFrameRectangle
        {
            get { return new Rectangle(FrameIndex * FrameWidth, 0, FrameWidth, Texture.Height); }
        }
    }
}
