/*
 * Checks the robot editor and its parts: players fitting parts with the brush, the brush cycling
 * through parts, a part staying with one robot until it is destroyed, and animation frame
 * stepping. Each test runs inside TestGame.Run on the shared game thread. Key-driven tests go
 * through TestGame.Press, which holds the keys for the given frames and then releases them for
 * one.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using RobotRumble.Input;
using RobotRumble.Scenes;
using RobotRumble.Weapons;
using Xunit;

namespace RobotRumble.Tests
{
    public class EditorTests
    {
        [Fact]
        public void PlayersFitPartsAtTheBrushAndGetReady()
        {
            TestGame.Run(game =>
            {
                EditorScene editor = TestGame.StartGame(game);
                // Player one moves the brush 30 px up, ahead of the robot that faces up, turns it
                // by 10 steps and fits the first part.
                TestGame.Press(game, 30, Keys.Up);
                TestGame.Press(game, 10, Keys.OemMinus);
                TestGame.Press(game, 1, Keys.OemComma);
                // The first fitted part is expected at index 1 of Robot1's objects.
                NailGun nailGun = (NailGun)editor.Robot1.GameObjects[1];
                Assert.Same(editor.Robot1, nailGun.Parent);
                Assert.Equal(30, nailGun.PhysicsObject.Position.X, 3);
                Assert.Equal(0, nailGun.PhysicsObject.Position.Y, 3);
                // Ten frames of OemMinus are expected to turn the part to -0.3, which is -0.03 per
                // frame held.
                Assert.Equal(-0.3f, nailGun.PhysicsObject.Rotation, 3);
                // Player two steps to the second part and fits it where the robot stands.
                TestGame.Press(game, 1, Keys.D2);
                TestGame.Press(game, 1, Keys.D1);
                Assert.IsType<Peagun>(editor.Robot2.GameObjects[1]);
                Assert.Equal(Vector2.Zero, editor.Robot2.GameObjects[1].PhysicsObject.Position);

                // The battle must hold the same Robot instances, so parts fitted in the editor
                // carry into the fight.
                BattleScene battle = TestGame.Ready(game);
                Assert.Same(editor.Robot1, battle.Robot1);
                Assert.Same(editor.Robot2, battle.Robot2);
            });
        }

        [Fact]
        public void BrushWrapsPastTheLastPart()
        {
            TestGame.Run(game =>
            {
                EditorScene editor = TestGame.NewEditor(game);
                // InputState is passed straight to the brush, so no keyboard or frames are
                // involved. Seven steps land on Peagun, the part one step reaches in the first
                // test, which means the brush wraps around its part list.
                for (int i = 0; i < 7; i++)
                    editor.PartBrush1.HandleInput(new InputState { Action2Once = true });
                editor.PartBrush1.HandleInput(new InputState { Action1Once = true });
                Assert.IsType<Peagun>(editor.Robot1.GameObjects[1]);
            });
        }

        [Fact]
        public void PartsBelongToOneRobotUntilTheyFallOff()
        {
            TestGame.Run(game =>
            {
                EditorScene editor = TestGame.NewEditor(game);
                NailGun nailGun = new NailGun(game);
                nailGun.PhysicsObject.Position = editor.Robot1.PhysicsObject.Position + new Vector2(0, -20);
                editor.Robot1.AddPart(nailGun);
                // Assert.Throws matches the exact type, so both calls must throw a plain
                // Exception, not a subclass.
                Assert.Throws<Exception>(() => editor.Robot2.AddPart(nailGun));
                Assert.Throws<Exception>(() => editor.Robot2.RemovePart(nailGun));

                // Damage one short of HitPoints keeps the part attached. The last point detaches
                // it and clears Parent.
                nailGun.TakeDamage(nailGun.HitPoints - 1);
                Assert.Contains(nailGun, editor.Robot1.GameObjects);
                nailGun.TakeDamage(1);
                Assert.DoesNotContain(nailGun, editor.Robot1.GameObjects);
                Assert.Null(nailGun.Parent);
            });
        }

        [Theory]
        [InlineData(AnimationMode.Forward, 0, "1 2 3 3", false)]
        [InlineData(AnimationMode.Reverse, 3, "2 1 0 0", false)]
        [InlineData(AnimationMode.Loop, 0, "1 2 3 0", true)]
        [InlineData(AnimationMode.PingPong, 0, "1 2 3 2 1 0 1", true)]
        public void AnimationSteps(AnimationMode mode, int start, string frames, bool stillPlaying)
        {
            TestGame.Run(game =>
            {
                // The expected sequences reach only frames 0 to 3, the four 10 px frames of a 40
                // px strip.
                Texture2D strip = new Texture2D(game.GraphicsDevice, 40, 10);
                Animation animation = new Animation(strip, Vector2.Zero, 10, 10, mode);
                animation.FrameIndex = start;
                animation.Play();
                string seen = "";
                foreach (string frame in frames.Split(' '))
                {
                    // 101 ms is one frame past the 100 ms span at 10 FPS.
                    animation.Update(new GameTime(TimeSpan.Zero, TimeSpan.FromMilliseconds(101)));
                    // This builds the same space-separated form as the frames argument, so the
                    // whole sequence is compared at once.
                    seen += (seen == "" ? "" : " ") + animation.FrameIndex;
                }
                Assert.Equal(frames, seen);
                // Forward and Reverse stop on their last frame, while Loop wraps 3 to 0 and
                // PingPong turns back at 3 and 0. Both of those keep playing.
                Assert.Equal(stillPlaying, animation.IsPlaying);
            });
        }
    }
}
