using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;

namespace Autodesk.Internal.Windows
{
    /// <summary>
    /// An adorner that hosts one element. At <see cref="AdornerPosition.Default"/> the element
    /// covers the adorned element; at the other positions it sits as a badge against a corner,
    /// or centred on it.
    /// </summary>
    public class FrameworkElementAdorner : Adorner
    {
        #region Private Data
        private FrameworkElement mChild;
        private AdornerPosition mChildPosition = AdornerPosition.Default;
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
        /// Gets or sets where the hosted element sits over the adorned element.
        /// </summary>
        public AdornerPosition ChildPosition
        {
            get { return mChildPosition; }
            set
            {
                mChildPosition = value;
                InvalidateArrange();
            }
        }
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
            if (mChild == null)
                return finalSize;

            Size adorned = AdornedElement.RenderSize;
            if (mChildPosition == AdornerPosition.Default)
            {
                mChild.Arrange(new Rect(adorned));
                return finalSize;
            }
            // Odd values are left corners, even ones right; 3, 4, 7 and 8 are bottom corners; 1 to
            // 4 are centred on the corner.
            int pos = (int)mChildPosition;
            bool right = pos % 2 == 0, bottom = (pos - 1) % 4 >= 2, center = pos <= 4;
            Size child = mChild.DesiredSize;
            double x = (right ? adorned.Width : 0) - (center ? child.Width / 2 : (right ? child.Width : 0));
            double y = (bottom ? adorned.Height : 0) - (center ? child.Height / 2 : (bottom ? child.Height : 0));
            mChild.Arrange(new Rect(new Point(x, y), child));
            return finalSize;
        }
        #endregion
    }
}
