/*
 * Chooses a media player for a file extension: the factory lowercases the extension, tests it
 * against two patterns and returns a player bound to the given container, or null. Players share a
 * base whose virtual lifecycle methods default to doing nothing or returning false.
 */
using System;
using System.Text.RegularExpressions;

namespace Autodesk.Internal.Windows
{
    public class MediaPlayerBase
    {
        protected string mSource;
        protected bool mKeyPressed;
        public string Source
        {
            get { return mSource; }
            set { mSource = value; }
        }
        public void SetKeyPressed(bool pressed)
        {
            mKeyPressed = pressed;
        }
        /// <summary>
        /// Players override this and the other virtual members; the base reports failure.
        /// </summary>
        public virtual bool Create() { return false; }
        public virtual void Close() { }
        public virtual bool StartNewVideo() { return false; }
        public virtual void RestartExistingVideo() { }
        public virtual bool IsPlaying() { return false; }
        public virtual bool GotoStartFrame() { return false; }
    }

    public class MediaPlayerFactory
    {
        static readonly Regex fileExtension_SWF = new Regex("swf");
        static readonly Regex fileExtension_WPF = new Regex("wmv|mp4");

        public static MediaPlayerBase CreateMediaPlayer(string fileExtension, MediaPlayerContainer containerPanel)
        {
            // The patterns match anywhere in the lowercased text, so "SWF" and ".swf" both match;
            // SWF is tested first and wins if both patterns match.
            if (fileExtension_SWF.IsMatch(fileExtension.ToLower()))
            {
                return new SwfMediaPlayer(containerPanel);
            }
            else if (fileExtension_WPF.IsMatch(fileExtension.ToLower()))
            {
                return new WpfMediaPlayer(containerPanel);
            }
            // Callers must check for null, because an unmatched extension gets no player.
            return null;
        }
    }
}
