/*
 * Plays drop.wav from the Sounds folder beside the binaries through one shared SoundPlayer, and
 * Play returns without waiting for the sound.
 */
using System;
using System.IO;
using System.Media;

namespace Common.ImageLoader.Services
{
    public class SoundWorker
    {
        private readonly SoundPlayer _dropPlayer = new SoundPlayer(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Sounds", "drop.wav"));

        public static SoundWorker Instance { get; } = new SoundWorker();

        public void PlayDrop()
        {
            _dropPlayer.Play();
        }
    }
}
