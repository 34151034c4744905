using Autodesk.Windows;
using System;
using System.Windows;
using System.Windows.Input;

namespace Autodesk.Internal.Windows
{
    /// <summary>
    /// Wrapper on cursor object which is used for Drag and drop visual representation.
    /// </summary>
    public class CursorWrapper : IDisposable
    {
        #region private members
        private Cursor cursor = null; 
        #endregion

        #region public properties
        /// <summary>
        /// String representation of Uri source for cursor.
        /// </summary>
        public string UriSource { get; set; }
        #endregion

        #region Constructors
        /// <summary>
        /// Default constructor.
        /// </summary>
        public CursorWrapper()
        { 
        } 
        #endregion

        #region public methods
        /// <summary>
        /// Get cursor object per Uri source.
        /// </summary>
        /// <returns>cursor object.</returns>
        public Cursor GetCursor()
        {
            //Implementing caching of the cursor.
            if (this.cursor != null)
                return this.cursor; 

            // The loaded cursor is cached, so changing UriSource after the first successful load
            // has no effect. A null UriSource returns null without caching anything, so later
            // calls try again.
            if (UriSource != null)
            {
                string uriSource = String.Empty;
                if (UriSource.StartsWith("pack"))
                {
                    uriSource = UriSource;
                }
                else
                {
                    uriSource = UriSource.Replace("../Resources", "pack://application:,,,/AlneRa;component/Resources");
                }
                using (var s = Application.GetResourceStream(new Uri(uriSource, UriKind.RelativeOrAbsolute))?.Stream)
                {
                    if (s != null)
                        cursor = new Cursor(s);
                }
            }
            return cursor;
        }

        /// <summary>
        /// Implicit conversion operator for cursor wrapper from cursor.
        /// </summary>
        /// <param name="cw">original cursor wrapper.</param>
        public static implicit operator Cursor(CursorWrapper cw)
        {
            // A null wrapper throws NullReferenceException here instead of converting to a null
            // cursor.
            return cw.GetCursor();
        } 
        #endregion

        #region IDisposable members
        #region private members
        private bool disposedValue = false;
        #endregion

        #region private methods
        /// <summary>
        /// Get rid of the objects properly.
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
            // The flag makes repeated Dispose calls do nothing.
            if (!this.disposedValue)
            {
                if (cursor != null)
                {
                    cursor.Dispose();
                }
                this.UriSource = null;
                this.disposedValue = true;
            }
        }

        /// <summary>
        /// Destructor.
        /// </summary>
        ~CursorWrapper()
        {
            this.Dispose(false);
        } 
        #endregion

        /// <summary>
        /// Dispose of the observed section.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            // Suppressing finalization keeps the finalizer from repeating this work after an
            // explicit Dispose.
            System.GC.SuppressFinalize(this);
        }
        #endregion
    }
}
