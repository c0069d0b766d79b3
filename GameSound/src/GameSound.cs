/*
 * Plays the game's XACT sound cues through XNA audio. Sound holds one static audio engine and wave
 * bank shared by every subclass. Each subclass loads its own sound bank against that engine and
 * exposes methods that play named cues. Most methods fire a cue and forget it. RoombaSound and
 * MenuSound keep Cue objects so long sounds can be paused, resumed or stopped. RoombaSound's
 * Update must be called regularly so its start sound hands over to the move loop.
 */
using System;
using Microsoft.Xna.Framework.Audio;

namespace GameSound
{
    public class Sound
    {
        /// <summary>
        /// Shared by all sound banks below. Static initializers run in text order, so the engine
        /// exists before the wave bank that is built from it.
        /// </summary>
        public static AudioEngine engine = new AudioEngine ("Content\\Audio\\GameSound.xgs");
        public static WaveBank waveBank = new WaveBank(engine, "Content\\Audio\\KitchenConflict.xwb");
    }

    public class BiscuitLauncherSound : Sound
    {
        /// <summary>
        /// Each subclass instance loads its own copy of its sound bank file.
        /// </summary>
        private SoundBank soundbank;

        public BiscuitLauncherSound()
            : base()
        {

            soundbank = new SoundBank(engine, "Content\\Audio\\BiscuitLauncher.xsb");
        }

        public void Fire()
        {
            soundbank.PlayCue("bl-biscuit-shoot");
        }
    }

    public class RoombaSound : Sound
    {
        private SoundBank soundbank;

        private Cue start;
        private Cue move;

        private Boolean starting;

        public RoombaSound()
            : base()
        {
            soundbank = new SoundBank(engine, "Content\\Audio\\Roomba.xsb");

            // Primes the move loop: it is played, the engine is updated once so the play takes
            // effect, then it is paused. Later only Resume is needed to start the loop.
            move = soundbank.GetCue("roomba-move-moving");
            move.Play();
            RoombaSound.engine.Update();
            move.Pause();
        }

        public void Start()
        {
            // Each call fetches a fresh cue. The starting flag tells Update to watch for this
            // cue's end.
            start = soundbank.GetCue("roomba-move-start");
            start.Play();
            starting = true;
        }

        public void Stop()
        {
            // Stop the start sound, if it is playing
            if (start != null && start.IsPlaying)
            {
                start.Stop(AudioStopOptions.Immediate);
                start.Dispose();
            }
            starting = false;
            // Then stop the move loop, unless Die has already disposed it
            move?.Pause();

            // And play the end sound effect
            soundbank.PlayCue("roomba-move-end");
        }

        public void CollideWall()
        {
            soundbank.PlayCue("roomba-hit-wall");
        }

        public void CollideOpponent()
        {
            soundbank.PlayCue("roomba-hiton");
        }

        public void AddOn()
        {
            soundbank.PlayCue("part-mount");
        }

        /// <summary>
        /// The move loop and the start sound are stopped and released here. Afterwards move is
        /// null, so the null-conditional calls in Stop and Update do nothing.
        /// </summary>
        public void Die()
        {
            move?.Pause();
            StopRoombaSounds();
            soundbank.PlayCue("roomba-die");
            
        }

        /// <summary>
        /// The IsDisposed checks skip cues that Stop or Update have already disposed. Nulling the
        /// fields keeps later calls from touching released cues.
        /// </summary>
        public void StopRoombaSounds()
        {
            if (move != null && !move.IsDisposed)
            {
                move.Stop(AudioStopOptions.Immediate);
                move.Dispose();
                move = null;
            }

            if (start != null && !start.IsDisposed)
            {
                start.Stop(AudioStopOptions.Immediate);
                start.Dispose();
                start = null;
            }
            starting = false;
        }

        /// <summary>
        /// Once the start sound finishes, its cue is released and the paused move loop resumes. The
        /// two sounds play back to back.
        /// </summary>
        public void Update()
        {
            if (starting)
            {
                // start is non-null here, because starting only becomes true after Start assigns
                // it.
                if (start.IsStopped)
                {
                    start.Dispose();

                    move?.Resume();
                    
                    starting = false;
                }
            }
        }
    }

    public class EditorSound : Sound
    {
        private SoundBank soundbank;

        public EditorSound()
            : base()
        {

            soundbank = new SoundBank(engine, "Content\\Audio\\Editor.xsb");
        }

        public void Approve()
        {
            soundbank.PlayCue("part-godkend-vaben");
        }
    }

    public class PeagunSound : Sound
    {
        private SoundBank soundbank;

        public PeagunSound()
            : base()
        {

            soundbank = new SoundBank(engine, "Content\\Audio\\Peagun.xsb");
        }

        public void Fire()
        {
            soundbank.PlayCue("peagun-shoot");
        }
    }

    public class NailgunSound : Sound
    {
        private SoundBank soundbank;

        public NailgunSound()
            : base()
        {

            soundbank = new SoundBank(engine, "Content\\Audio\\Nailgun.xsb");
        }

        public void Fire()
        {
            soundbank.PlayCue("nailgun-1shot");
        }
    }

    public class BiscuitSound : Sound
    {
        private SoundBank soundbank;

        public BiscuitSound()
            : base()
        {

            soundbank = new SoundBank(engine, "Content\\Audio\\Biscuit.xsb");
        }

        public void Hit()
        {
            soundbank.PlayCue("bl-biscuit-hit");
        }
    }

    public class MenuSound : Sound
    {
        private SoundBank soundbank;

        private Cue music;

        public MenuSound()
            : base()
        {

            soundbank = new SoundBank(engine, "Content\\Audio\\Menu.xsb");
        }

        public void ChangeItem()
        {
            soundbank.PlayCue("menu-skift-menupunkt");
        }

        public void StartMusic()
        {
            // Each call gets a new cue, so the music can be started again after StopMusic.
            music = soundbank.GetCue("menu-musik");
            music.Play();
        }

        /// <summary>
        /// Expects StartMusic to have run first, because music is only assigned there.
        /// </summary>
        public void StopMusic()
        {
            music.Stop(AudioStopOptions.Immediate);
            music.Dispose();
        }

        public void Select()
        {
            soundbank.PlayCue("menu-startgame");
        }
    }

    public class ArmorSound : Sound
    {
        private SoundBank soundbank;

        public ArmorSound()
            : base()
        {
            soundbank = new SoundBank(Sound.engine, "Content\\Audio\\Armor.xsb");
        }

        public void Hit()
        {
            soundbank.PlayCue("armor-hit-smash");
        }
    }
}
