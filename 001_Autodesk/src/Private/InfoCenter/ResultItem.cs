using System;

namespace Autodesk.Private.InfoCenter
{
    /// <summary>
    /// Base of the InfoCenter request results. It tells its listeners when the user clicks the
    /// result.
    /// </summary>
    internal class ResultItem
    {
        /// <summary>
        /// Raised when the user clicks the result.
        /// </summary>
        public event EventHandler<ResultClickEventArgs> ResultClicked;

        /// <summary>
        /// Raises ResultClicked.
        /// </summary>
        /// <param name="e">event arguments</param>
        protected virtual void OnResultClicked(ResultClickEventArgs e)
        {
            EventHandler<ResultClickEventArgs> handler = ResultClicked;
            if (handler != null)
            {
                handler(this, e);
            }
        }
    }
}
