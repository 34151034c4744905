using Autodesk.Internal.Windows;
using System;
using System.ComponentModel;
using System.Windows.Media;

namespace Autodesk.Windows
{
    /// <summary>
    /// The base of everything a ribbon holds: buttons, lists, separators, row panels. A host sets
    /// its text, images, size and tool tip; views bind to it and follow PropertyChanged.
    /// </summary>
    [PublicApi]
    public class RibbonItem : INotifyPropertyChanged, ICloneable, IRibbonContentUid
    {
        #region Public Constants
        /// <summary>
        /// The name of the <see cref="Id"/> property, as it would appear in PropertyChanged events.
        /// </summary>
        [PublicApi]
        public static readonly string IdPropertyName = "Id";

        /// <summary>
        /// The name of the <see cref="Name"/> property, as it would appear in PropertyChanged events.
        /// </summary>
        [PublicApi]
        public static readonly string NamePropertyName = "Name";

        /// <summary>
        /// The name of the <see cref="UID"/> property, as it would appear in PropertyChanged events.
        /// </summary>
        [PublicApi]
        public static readonly string UIDPropertyName = "UID";

        /// <summary>
        /// The name of the <see cref="Text"/> property, as it would appear in PropertyChanged events.
        /// </summary>
        [PublicApi]
        public static readonly string TextPropertyName = "Text";

        /// <summary>
        /// The name of the <see cref="TextOverride"/> property, as it would appear in PropertyChanged events.
        /// </summary>
        [PublicApi]
        public static readonly string TextOverridePropertyName = "TextOverride";

        /// <summary>
        /// The name of the <see cref="KeyTip"/> property, as it would appear in PropertyChanged events.
        /// </summary>
        [PublicApi]
        public static readonly string KeyTipPropertyName = "KeyTip";

        /// <summary>
        /// The name of the <see cref="ShowText"/> property, as it would appear in PropertyChanged events.
        /// </summary>
        [PublicApi]
        public static readonly string ShowTextPropertyName = "ShowText";

        /// <summary>
        /// The name of the <see cref="IsVisible"/> property, as it would appear in PropertyChanged events.
        /// </summary>
        [PublicApi]
        public static readonly string IsVisiblePropertyName = "IsVisible";

        /// <summary>
        /// The name of the <see cref="Size"/> property, as it would appear in PropertyChanged events.
        /// </summary>
        [PublicApi]
        public static readonly string SizePropertyName = "Size";

        /// <summary>
        /// The name of the <see cref="Width"/> property, as it would appear in PropertyChanged events.
        /// </summary>
        [PublicApi]
        public static readonly string WidthPropertyName = "Width";

        /// <summary>
        /// The name of the <see cref="Height"/> property, as it would appear in PropertyChanged events.
        /// </summary>
        [PublicApi]
        public static readonly string HeightPropertyName = "Height";

        /// <summary>
        /// The name of the <see cref="MinWidth"/> property, as it would appear in PropertyChanged events.
        /// </summary>
        [PublicApi]
        public static readonly string MinWidthPropertyName = "MinWidth";

        /// <summary>
        /// The name of the <see cref="MinHeight"/> property, as it would appear in PropertyChanged events.
        /// </summary>
        [PublicApi]
        public static readonly string MinHeightPropertyName = "MinHeight";

        /// <summary>
        /// The name of the <see cref="Parent"/> property, as it would appear in PropertyChanged events.
        /// </summary>
        [PublicApi]
        public static readonly string ParentPropertyName = "Parent";

        /// <summary>
        /// The name of the <see cref="AllowDragDropMove"/> property, as it would appear in PropertyChanged events.
        /// </summary>
        [PublicApi]
        public static readonly string AllowDragDropMovePropertyName = "AllowDragDropMove";

        /// <summary>
        /// The name of the <see cref="IsSelectedForEditing"/> property, as it would appear in PropertyChanged events.
        /// </summary>
        [PublicApi]
        public static readonly string IsSelectedForEditingPropertyName = "IsSelectedForEditing";

        /// <summary>
        /// The name of the <see cref="IsToolTipEnabled"/> property, as it would appear in PropertyChanged events.
        /// </summary>
        [PublicApi]
        public static readonly string IsToolTipEnabledPropertyName = "IsToolTipEnabled";

        /// <summary>
        /// The name of the <see cref="ResizeStyle"/> property, as it would appear in PropertyChanged events.
        /// </summary>
        [PublicApi]
        public static readonly string ResizeStylePropertyName = "ResizeStyle";

        /// <summary>
        /// The name of the <see cref="Image"/> property, as it would appear in PropertyChanged events.
        /// </summary>
        [PublicApi]
        public static readonly string ImagePropertyName = "Image";

        /// <summary>
        /// The name of the <see cref="LargeImage"/> property, as it would appear in PropertyChanged events.
        /// </summary>
        [PublicApi]
        public static readonly string LargeImagePropertyName = "LargeImage";

        /// <summary>
        /// The name of the <see cref="ToolTip"/> property, as it would appear in PropertyChanged events.
        /// </summary>
        [PublicApi]
        public static readonly string ToolTipPropertyName = "ToolTip";

        /// <summary>
        /// The name of the <see cref="ToolTipResolver"/> property, as it would appear in PropertyChanged events.
        /// </summary>
        [PublicApi]
        public static readonly string ToolTipResolverPropertyName = "ToolTipResolver";

        /// <summary>
        /// The name of the <see cref="ShowOverlayImage"/> property, as it would appear in PropertyChanged events.
        /// </summary>
        [PublicApi]
        public static readonly string ShowOverlayImagePropertyName = "ShowOverlayImage";

        /// <summary>
        /// The name of the <see cref="OverlayImage"/> property, as it would appear in PropertyChanged events.
        /// </summary>
        [PublicApi]
        public static readonly string OverlayImagePropertyName = "OverlayImage";
        #endregion

        #region Private Data
        // this is backing data for the Id property
        private string mId;

        // this is backing data for the Name property
        private string mName;

        // this is backing data for the UID property
        private string mUid;

        // this is backing data for the Text property
        private string mText;

        // this is backing data for the TextOverride property
        private string mTextOverride;

        // this is backing data for the KeyTip property
        private string mKeyTip;

        // this is backing data for the ShowText property
        private bool mbShowText = true;

        // this is backing data for the IsVisible property
        private bool mbIsVisible = true;

        // this is backing data for the Size property
        private RibbonItemSize mnSize = RibbonItemSize.Standard;

        // this is backing data for the Width property
        private double mWidth = double.NaN;

        // this is backing data for the Height property
        private double mHeight = double.NaN;

        // this is backing data for the MinWidth property
        private double mMinWidth;

        // this is backing data for the MinHeight property
        private double mMinHeight;

        // this is backing data for the Parent property
        private IRibbonItemSource mParent;

        // this is backing data for the AllowDragDropMove property
        private bool mbAllowDragDropMove = true;

        // this is backing data for the IsSelectedForEditing property
        private bool mbIsSelectedForEditing;

        // this is backing data for the IsToolTipEnabled property
        private bool mbIsToolTipEnabled = true;

        // this is backing data for the ResizeStyle property
        private RibbonItemResizeStyles mnResizeStyle = RibbonItemResizeStyles.None;

        // this is backing data for the Image property
        private ImageSource mImage;

        // this is backing data for the LargeImage property
        private ImageSource mLargeImage;

        // this is backing data for the ToolTip property
        private object mToolTip;

        // this is backing data for the ShowOverlayImage property
        private bool mbShowOverlayImage;

        // this is backing data for the OverlayImage property
        private ImageSource mOverlayImage;
        #endregion

        #region Accessors
        /// <summary>
        /// Gets or sets the identifier of the item; <see cref="RibbonItemCollection"/> finds items by it.
        /// </summary>
        [PublicApi]
        [DefaultValue(null)]
        public string Id
        {
            get
            {
                return mId;
            }
            set
            {
                if (mId == value)
                    return;

                mId = value;
                NotifyPropertyChanged(IdPropertyName);
            }
        }

        /// <summary>
        /// Gets or sets the name of the item.
        /// </summary>
        [PublicApi]
        [DefaultValue(null)]
        public string Name
        {
            get
            {
                return mName;
            }
            set
            {
                if (mName == value)
                    return;

                mName = value;
                NotifyPropertyChanged(NamePropertyName);
            }
        }

        /// <summary>
        /// Gets or sets the unique identifier that ribbon customization records the item under.
        /// </summary>
        [PublicApi]
        [DefaultValue(null)]
        public string UID
        {
            get
            {
                return mUid;
            }
            set
            {
                if (mUid == value)
                    return;

                mUid = value;
                NotifyPropertyChanged(UIDPropertyName);
            }
        }

        /// <summary>
        /// Gets or sets the text shown for the item.
        /// </summary>
        [PublicApi]
        [DefaultValue(null)]
        public string Text
        {
            get
            {
                return mText;
            }
            set
            {
                if (mText == value)
                    return;

                mText = value;
                NotifyPropertyChanged(TextPropertyName);
            }
        }

        /// <summary>
        /// Gets or sets a text that, when set, names the item in place of <see cref="Text"/>.
        /// </summary>
        [PublicApi]
        [DefaultValue(null)]
        public string TextOverride
        {
            get
            {
                return mTextOverride;
            }
            set
            {
                if (mTextOverride == value)
                    return;

                mTextOverride = value;
                NotifyPropertyChanged(TextOverridePropertyName);
            }
        }

        /// <summary>
        /// Gets or sets the key tip of the item.
        /// </summary>
        [PublicApi]
        [DefaultValue(null)]
        public string KeyTip
        {
            get
            {
                return mKeyTip;
            }
            set
            {
                if (mKeyTip == value)
                    return;

                mKeyTip = value;
                NotifyPropertyChanged(KeyTipPropertyName);
            }
        }

        /// <summary>
        /// Gets or sets whether the text is shown.
        /// </summary>
        [PublicApi]
        [DefaultValue(true)]
        public bool ShowText
        {
            get
            {
                return mbShowText;
            }
            set
            {
                if (mbShowText == value)
                    return;

                mbShowText = value;
                NotifyPropertyChanged(ShowTextPropertyName);
            }
        }

        /// <summary>
        /// Gets or sets whether the item is shown.
        /// </summary>
        [PublicApi]
        [DefaultValue(true)]
        public bool IsVisible
        {
            get
            {
                return mbIsVisible;
            }
            set
            {
                if (mbIsVisible == value)
                    return;

                mbIsVisible = value;
                NotifyPropertyChanged(IsVisiblePropertyName);
            }
        }

        /// <summary>
        /// Gets or sets the size of the item.
        /// </summary>
        [PublicApi]
        [DefaultValue(RibbonItemSize.Standard)]
        public RibbonItemSize Size
        {
            get
            {
                return mnSize;
            }
            set
            {
                if (mnSize == value)
                    return;

                mnSize = value;
                NotifyPropertyChanged(SizePropertyName);
            }
        }

        /// <summary>
        /// Gets or sets the width of the item; NaN when it is not set.
        /// </summary>
        [PublicApi]
        [DefaultValue(double.NaN)]
        public double Width
        {
            get
            {
                return mWidth;
            }
            set
            {
                if (mWidth.Equals(value))
                    return;

                mWidth = value;
                NotifyPropertyChanged(WidthPropertyName);
            }
        }

        /// <summary>
        /// Gets or sets the height of the item; NaN when it is not set.
        /// </summary>
        [PublicApi]
        [DefaultValue(double.NaN)]
        public double Height
        {
            get
            {
                return mHeight;
            }
            set
            {
                if (mHeight.Equals(value))
                    return;

                mHeight = value;
                NotifyPropertyChanged(HeightPropertyName);
            }
        }

        /// <summary>
        /// Gets or sets the minimum width of the item.
        /// </summary>
        [PublicApi]
        [DefaultValue(0.0)]
        public double MinWidth
        {
            get
            {
                return mMinWidth;
            }
            set
            {
                if (mMinWidth.Equals(value))
                    return;

                mMinWidth = value;
                NotifyPropertyChanged(MinWidthPropertyName);
            }
        }

        /// <summary>
        /// Gets or sets the minimum height of the item.
        /// </summary>
        [PublicApi]
        [DefaultValue(0.0)]
        public double MinHeight
        {
            get
            {
                return mMinHeight;
            }
            set
            {
                if (mMinHeight.Equals(value))
                    return;

                mMinHeight = value;
                NotifyPropertyChanged(MinHeightPropertyName);
            }
        }

        /// <summary>
        /// Gets the item source whose Items hold this item; null while it is in none.
        /// </summary>
        [PublicApi]
        public IRibbonItemSource Parent
        {
            get
            {
                return mParent;
            }
            internal set
            {
                if (mParent == value)
                    return;

                mParent = value;
                NotifyPropertyChanged(ParentPropertyName);
            }
        }

        /// <summary>
        /// Gets or sets whether ribbon customization may drag the item to another place.
        /// </summary>
        [PublicApi]
        [DefaultValue(true)]
        public bool AllowDragDropMove
        {
            get
            {
                return mbAllowDragDropMove;
            }
            set
            {
                if (mbAllowDragDropMove == value)
                    return;

                mbAllowDragDropMove = value;
                NotifyPropertyChanged(AllowDragDropMovePropertyName);
            }
        }

        /// <summary>
        /// Gets or sets whether the item is selected for editing; the item is then outlined.
        /// </summary>
        [PublicApi]
        [DefaultValue(false)]
        public bool IsSelectedForEditing
        {
            get
            {
                return mbIsSelectedForEditing;
            }
            set
            {
                if (mbIsSelectedForEditing == value)
                    return;

                mbIsSelectedForEditing = value;
                NotifyPropertyChanged(IsSelectedForEditingPropertyName);
            }
        }

        /// <summary>
        /// Gets or sets whether the tool tip of the item is shown.
        /// </summary>
        [PublicApi]
        [DefaultValue(true)]
        public bool IsToolTipEnabled
        {
            get
            {
                return mbIsToolTipEnabled;
            }
            set
            {
                if (mbIsToolTipEnabled == value)
                    return;

                mbIsToolTipEnabled = value;
                NotifyPropertyChanged(IsToolTipEnabledPropertyName);
            }
        }

        /// <summary>
        /// Gets or sets how the ribbon layout may resize the item.
        /// </summary>
        [PublicApi]
        [DefaultValue(RibbonItemResizeStyles.None)]
        public RibbonItemResizeStyles ResizeStyle
        {
            get
            {
                return mnResizeStyle;
            }
            set
            {
                if (mnResizeStyle == value)
                    return;

                mnResizeStyle = value;
                NotifyPropertyChanged(ResizeStylePropertyName);
            }
        }

        /// <summary>
        /// Gets or sets the image shown at standard size.
        /// </summary>
        [PublicApi]
        [DefaultValue(null)]
        public ImageSource Image
        {
            get
            {
                return mImage;
            }
            set
            {
                if (mImage == value)
                    return;

                mImage = value;
                NotifyPropertyChanged(ImagePropertyName);
            }
        }

        /// <summary>
        /// Gets or sets the image shown at large size.
        /// </summary>
        [PublicApi]
        [DefaultValue(null)]
        public ImageSource LargeImage
        {
            get
            {
                return mLargeImage;
            }
            set
            {
                if (mLargeImage == value)
                    return;

                mLargeImage = value;
                NotifyPropertyChanged(LargeImagePropertyName);
            }
        }

        /// <summary>
        /// Gets or sets the tool tip: a string, a <see cref="RibbonToolTip"/> or other content.
        /// </summary>
        [PublicApi]
        [DefaultValue(null)]
        public object ToolTip
        {
            get
            {
                return mToolTip;
            }
            set
            {
                if (mToolTip == value)
                    return;

                mToolTip = value;
                NotifyPropertyChanged(ToolTipPropertyName);
                NotifyPropertyChanged(ToolTipResolverPropertyName);
            }
        }

        /// <summary>
        /// Gets or sets whether <see cref="OverlayImage"/> is shown over the image.
        /// </summary>
        [PublicApi]
        [DefaultValue(false)]
        public bool ShowOverlayImage
        {
            get
            {
                return mbShowOverlayImage;
            }
            set
            {
                if (mbShowOverlayImage == value)
                    return;

                mbShowOverlayImage = value;
                NotifyPropertyChanged(ShowOverlayImagePropertyName);
            }
        }

        /// <summary>
        /// Gets or sets the image shown over the image of the item.
        /// </summary>
        [PublicApi]
        [DefaultValue(null)]
        public ImageSource OverlayImage
        {
            get
            {
                return mOverlayImage;
            }
            set
            {
                if (mOverlayImage == value)
                    return;

                mOverlayImage = value;
                NotifyPropertyChanged(OverlayImagePropertyName);
            }
        }

        /// <summary>
        /// Gets the tool tip content for views; it follows <see cref="ToolTip"/>.
        /// </summary>
        [PublicApi]
        public object ToolTipResolver
        {
            get
            {
                return Autodesk.Private.Windows.ToolTipResolver.Create(mToolTip);
            }
        }
        #endregion

        #region Bindings
        /// <summary>
        /// The binding overrides of this item; null until <see cref="CreateBindings"/> runs.
        /// </summary>
        internal RibbonItemBindings Bindings { get; private set; }

        /// <summary>
        /// Creates the binding overrides of this item, of the kind that fits its type, and keeps
        /// them as <see cref="Bindings"/>.
        /// </summary>
        internal virtual RibbonItemBindings CreateBindings()
        {
            return StoreBindings(new RibbonItemBindings());
        }

        /// <summary>
        /// Keeps new binding overrides as <see cref="Bindings"/>, owned by this item.
        /// </summary>
        internal RibbonItemBindings StoreBindings(RibbonItemBindings bindings)
        {
            bindings.Owner = this;
            Bindings = bindings;
            return bindings;
        }
        #endregion

        #region Public interface
        /// <summary>
        /// Copies the settings of the source item to this one. The parent, the editing selection
        /// and the binding overrides are not copied.
        /// </summary>
        [PublicApi]
        public virtual void CopyFrom(RibbonItem source)
        {
            Id = source.Id;
            Name = source.Name;
            UID = source.UID;
            Text = source.Text;
            TextOverride = source.TextOverride;
            KeyTip = source.KeyTip;
            ShowText = source.ShowText;
            IsVisible = source.IsVisible;
            Size = source.Size;
            Width = source.Width;
            Height = source.Height;
            MinWidth = source.MinWidth;
            MinHeight = source.MinHeight;
            AllowDragDropMove = source.AllowDragDropMove;
            IsToolTipEnabled = source.IsToolTipEnabled;
            ResizeStyle = source.ResizeStyle;
            Image = source.Image;
            LargeImage = source.LargeImage;
            ToolTip = source.ToolTip;
            ShowOverlayImage = source.ShowOverlayImage;
            OverlayImage = source.OverlayImage;
        }

        /// <summary>
        /// Creates an item of the same type through its parameterless constructor and copies this
        /// one into it with <see cref="CopyFrom"/>.
        /// </summary>
        object ICloneable.Clone()
        {
            RibbonItem item = (RibbonItem)Activator.CreateInstance(GetType());
            item.CopyFrom(this);
            return item;
        }

        /// <summary>
        /// Raised after a property of the item changed.
        /// </summary>
        [PublicApi]
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        #region Protected Methods
        /// <summary>
        /// Raises <see cref="PropertyChanged"/> for the named property.
        /// </summary>
        protected internal void NotifyPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
    }
}
