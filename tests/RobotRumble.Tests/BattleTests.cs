/*
 * Each test runs inside TestGame.Run with a game instance. Some play through the scenes with key
 * presses. Others build a battle directly and call the weapon, pool, border and circle code by
 * hand. They check hit points, velocities, positions, enable flags and the current scene against
 * values worked out from the constants in those classes.
 */
using System.Threading;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using RobotRumble.Ballistics;
using RobotRumble.Input;
using RobotRumble.Scenes;
using RobotRumble.Weapons;
using Xunit;

namespace RobotRumble.Tests
{
    public class BattleTests
    {
        [Fact]
        public void ShotFromOneRobotDamagesTheOther()
        {
            TestGame.Run(game =>
            {
                EditorScene editor = TestGame.StartGame(game);
                // Player one turns the brush a quarter left, towards player two, and fits a nail
                // gun on the robot's centre.
                TestGame.Press(game, 52, Keys.OemMinus);
                TestGame.Press(game, 1, Keys.OemComma);
                BattleScene battle = TestGame.Ready(game);
                // The test takes robot two's first child as its core, starting at 100 hit points.
                Part core = (Part)battle.Robot2.GameObjects[0];

                // The test expects this press to fire one nail and the 60 frames to carry it to
                // robot two, so the core loses one nail's 8 damage.
                TestGame.Press(game, 1, Keys.OemComma);
                TestGame.Frames(game, 60);
                Assert.Equal(100 - 8, core.HitPoints);
            });
        }

        [Fact]
        public void LosingTheCoreEndsTheBattle()
        {
            TestGame.Run(game =>
            {
                TestGame.StartGame(game);
                BattleScene battle = TestGame.Ready(game);
                ((Part)battle.Robot2.GameObjects[0]).TakeDamage(100);
                // One frame is enough, because BattleScene checks for a missing core at the end of
                // its update.
                TestGame.Frames(game, 1);
                Assert.IsType<MenuScene>(TestGame.Controller(game).CurrentScene);

                // The dead robot's motor sound can still be stopped or die again, and started until
                // its start cue ends.
                battle.Robot2.Sound.Stop();
                battle.Robot2.Sound.Die();
                battle.Robot2.Sound.Start();
                // One hundred rounds of 20 ms give the sound engine about two seconds to play the
                // start cue to its end.
                for (int i = 0; i < 100; i++)
                {
                    Thread.Sleep(20);
                    GameSound.Sound.engine.Update();
                    battle.Robot2.Sound.Update();
                }
            });
        }

        [Fact]
        public void WeaponCoolsDownAndKicksBack()
        {
            TestGame.Run(game =>
            {
                Robot robot = TestGame.NewBattle(game).Robot1;
                NailGun nailGun = new NailGun(game);
                robot.AddGameObject(nailGun);
                // The cool-down starts at zero, so the first press fires.
                nailGun.HandleInput(new InputState { Action1Once = true });
                // The robot faces up, so the nail flies up and the robot is pushed down.
                Assert.Equal(0, robot.PhysicsObject.Velocity.X, 4);
                // The nail flies at 0.6 px/ms upwards, and the recoil of -0.2 turns that into 0.12
                // px/ms downwards, which is positive Y.
                Assert.Equal(0.6f * 0.2f, robot.PhysicsObject.Velocity.Y, 4);
                // 14 frames are 233 ms of the 250 ms cool-down, 16 are 267 ms.
                for (int i = 0; i < 14; i++)
                    nailGun.Update(TestGame.Frame);
                // About 17 ms of cool-down are still left, so this press is refused and the
                // velocity stays the same.
                nailGun.HandleInput(new InputState { Action1Once = true });
                Assert.Equal(0.6f * 0.2f, robot.PhysicsObject.Velocity.Y, 4);
                nailGun.Update(TestGame.Frame);
                nailGun.Update(TestGame.Frame);
                // Two more frames bring the time to about 267 ms, which takes the cool-down below
                // zero.
                Assert.True(nailGun.IsReadyToFire);
            });
        }

        [Fact]
        public void PoolHandsBackAFreedProjectile()
        {
            TestGame.Run(game =>
            {
                ProjectilePool pool = TestGame.NewBattle(game).Robot1.ProjectilePool;
                Projectile projectile = pool.GetProjectile();
                // Freeing disables the projectile, and the next request hands back the same one,
                // enabled again.
                pool.FreeProjectile(projectile);
                Assert.False(projectile.PhysicsObject.Enable);
                Assert.Same(projectile, pool.GetProjectile());
                Assert.True(projectile.PhysicsObject.Enable);
            });
        }

        [Fact]
        public void BorderBouncesRobotsAndFreesProjectilesThatLeave()
        {
            TestGame.Run(game =>
            {
                BattleScene battle = TestGame.NewBattle(game);
                Projectile projectile = battle.Robot1.ProjectilePool.GetProjectile();
                projectile.Owner = battle.Robot1;
                projectile.PhysicsObject.Position = new Vector2(-3, 300);
                projectile.PhysicsObject.Velocity = new Vector2(-0.5f, 0);
                battle.Robot2.PhysicsObject.Position = new Vector2(70, 300);
                battle.Robot2.PhysicsObject.Velocity = new Vector2(-0.5f, 0);

                // In one frame the projectile moves from -3 to about -11 and leaves. Robot two
                // moves from 70 to about 62, past the edge it may reach.
                battle.PhysicsSimulator.Update(TestGame.Frame);
                Assert.False(projectile.PhysicsObject.Enable);
                Assert.Same(projectile, battle.Robot1.ProjectilePool.GetProjectile());
                // The expected 64 is the left edge plus the robot's radius. The velocity flips
                // because the robot was heading out.
                Assert.Equal(64, battle.Robot2.PhysicsObject.Position.X);
                Assert.Equal(0.5f, battle.Robot2.PhysicsObject.Velocity.X);
            });
        }

        [Fact]
        public void ShotsPassOverTheirOwnRobotAndHitTheOther()
        {
            TestGame.Run(game =>
            {
                BattleScene battle = TestGame.NewBattle(game);
                Part core = (Part)battle.Robot1.GameObjects[0];
                Projectile own = battle.Robot1.ProjectilePool.GetProjectile();
                own.Owner = battle.Robot1;
                own.Damage = 10;
                own.PhysicsObject.Position = battle.Robot1.PhysicsObject.Position;
                // The robot's own shot lies over it but passes, so it does no damage and stays
                // enabled.
                battle.CircleCollisionSpace.Update();
                Assert.Equal(100, core.HitPoints);
                Assert.True(own.PhysicsObject.Enable);

                // Disabling the own shot keeps it out of the next pair tests.
                own.PhysicsObject.Enable = false;
                Projectile foreign = battle.Robot2.ProjectilePool.GetProjectile();
                foreign.Owner = battle.Robot2;
                foreign.Damage = 10;
                foreign.PhysicsObject.Position = battle.Robot1.PhysicsObject.Position;
                // The other robot's shot hits. The test expects the core to lose the shot's 10
                // damage and the shot to be disabled.
                battle.CircleCollisionSpace.Update();
                Assert.Equal(90, core.HitPoints);
                Assert.False(foreign.PhysicsObject.Enable);
            });
        }

        [Fact]
        public void RobotsThatMeetArePushedApartAndBounce()
        {
            TestGame.Run(game =>
            {
                BattleScene battle = TestGame.NewBattle(game);
                battle.Robot1.PhysicsObject.Position = new Vector2(560, 300);
                battle.Robot1.PhysicsObject.Velocity = new Vector2(-0.3f, 0);
                battle.Robot2.PhysicsObject.Position = new Vector2(440, 300);
                // The robots are 120 apart, and their radii of 64 sum to 128, so each is pushed 4
                // pixels, to 564 and 436. The closing speed along the normal (-1, 0) is 0.3, so
                // robot one stops and robot two takes -0.3.
                battle.CircleCollisionSpace.Update();
                Assert.Equal(128, battle.Robot1.PhysicsObject.Position.X - battle.Robot2.PhysicsObject.Position.X, 3);
                Assert.Equal(0, battle.Robot1.PhysicsObject.Velocity.X, 4);
                Assert.Equal(-0.3f, battle.Robot2.PhysicsObject.Velocity.X, 4);
            });
        }
    }
}
