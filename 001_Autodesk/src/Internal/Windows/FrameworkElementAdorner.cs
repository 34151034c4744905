using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;

namespace Autodesk.Internal.Windows
{
    /// <summary>
    /// An adorner that hosts one element, which covers the adorned element (the
    /// <see cref="AdornerPosition.Default"/> position).
    /// </summary>
    public class FrameworkElementAdorner : Adorner
    {
        #region Private Data
        private FrameworkElement mChild;
        #endregion

        #region Constructor
        public FrameworkElementAdorner(UIElement adornedElement)
            : base(adornedElement)
        {
        }
        #endregion

        #region Accessors
        /// <summary>
        /// Gets or sets the hosted element.
        /// </summary>
        public FrameworkElement Child
        {
            get { return mChild; }
            set
            {
                if (mChild != null)
                    RemoveVisualChild(mChild);
                mChild = value;
                if (mChild != null)
                    AddVisualChild(mChild);
                InvalidateMeasure();
            }
        }

        /// <summary>
        /// Gets or sets the position of the hosted element; the one arranged is
        /// <see cref="AdornerPosition.Default"/>, covering the adorned element.
        /// </summary>
        public AdornerPosition ChildPosition { get; set; }
        #endregion

        #region Overrides
        protected override int VisualChildrenCount
        {
            get { return mChild != null ? 1 : 0; }
        }

        protected override Visual GetVisualChild(int index)
        {
            return mChild;
        }

        protected override Size MeasureOverride(Size constraint)
        {
            mChild?.Measure(constraint);
            return AdornedElement.RenderSize;
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            mChild?.Arrange(new Rect(AdornedElement.RenderSize));
            return finalSize;
        }
        #endregion
    }
}
