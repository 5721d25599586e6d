using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using AvatarOnslaught;

namespace LGSE.Helpers
{
    /// <summary>
    /// Plays one song at a time, each a cue of Main.SoundBank. Nothing is started while
    /// Settings.Music is off.
    /// </summary>
    public class MusicPlayer
    {
        /// <summary>
        /// The song that is playing, or null.
        /// </summary>
        Cue currentSong;

        public MusicPlayer()
        {
        }

        /// <summary>
        /// Stops the current song, if any, and starts the named one.
        /// </summary>
        public void PlaySong(string cue)
        {
            StopSong();

            if (!Settings.Music)
            {
                return;
            }

            currentSong = Main.SoundBank.GetCue(cue);
            currentSong.Play();
        }

        /// <summary>
        /// Switches to the named song unless it is the one already playing.
        /// </summary>
        public void ChangeSong(string cue)
        {
            if (currentSong != null && currentSong.Name == cue && currentSong.IsPlaying)
            {
                return;
            }

            PlaySong(cue);
        }

        /// <summary>
        /// Lets go of a song that has finished or was stopped from outside (the Music category
        /// is stopped when music is switched off).
        /// </summary>
        public void Update(GameTime gameTime)
        {
            if (currentSong != null && currentSong.IsStopped)
            {
                currentSong.Dispose();
                currentSong = null;
            }
        }

        void StopSong()
        {
            if (currentSong != null)
            {
                currentSong.Stop(AudioStopOptions.Immediate);
                currentSong.Dispose();
                currentSong = null;
            }
        }
    }
}
