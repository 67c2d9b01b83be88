/*
 * Defines a three-part labelled control (label, main content, attached content) and a holder type
 * whose inheritable attached properties set its widths, alignments and margins. Label takes each
 * layout property from LabelElement through AddOwner, so both names refer to one property with
 * LabelElement's defaults and Inherits flag. Setting, say, LabelElement.LabelWidth on a panel
 * therefore reaches every Label beneath it unless that Label sets its own value. The three content
 * slots are ordinary, non-inheriting properties registered on Label itself, and how the parts are
 * laid out is decided by the style that the static constructor selects.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace JalteVel
{
    /// <summary>
    /// Within namespace JalteVel this class hides System.Windows.Controls.Label. Child elements
    /// written in XAML go to Content.
    /// </summary>
    [ContentProperty("Content")]
    public class Label : Control
    {
        /// <summary>
        /// 带图片标签的DependencyProperty
        /// </summary>
        public static readonly DependencyProperty LabelWidthProperty = LabelElement.LabelWidthProperty.AddOwner(typeof(Label));
        /// <summary>
        /// AddOwner keeps the original identifier and metadata, so ContentWidth defaults to 1* and
        /// inherits; a Label with no value of its own takes the nearest ancestor's
        /// LabelElement.ContentWidth.
        /// </summary>
        public static readonly DependencyProperty ContentWidthProperty = LabelElement.ContentWidthProperty.AddOwner(typeof(Label));
        /// <summary>
        /// Defaults to 0*, a star weight of zero: as a Grid column width it would get no share of
        /// the leftover space while the 1* label and content widths split it, e.g. 300 pixels left
        /// gives 150, 150 and 0.
        /// </summary>
        public static readonly DependencyProperty AttachContentWidthProperty = LabelElement.AttachContentWidthProperty.AddOwner(typeof(Label));
        /// <summary>
        /// Six alignment properties start here, all Stretch by default and inheriting, so one value
        /// placed on a container lines up the matching part of every nested Label.
        /// </summary>
        public static readonly DependencyProperty LabelVerticalAlignmentProperty = LabelElement.LabelVerticalAlignmentProperty.AddOwner(typeof(Label));
        public static readonly DependencyProperty LabelHorizontalAlignmentProperty = LabelElement.LabelHorizontalAlignmentProperty.AddOwner(typeof(Label));
        /// <summary>
        /// Content alignment is kept apart from label alignment so, for example, labels can sit
        /// Right while their content stays Stretch.
        /// </summary>
        public static readonly DependencyProperty ContentVerticalAlignmentProperty = LabelElement.ContentVerticalAlignmentProperty.AddOwner(typeof(Label));
        public static readonly DependencyProperty ContentHorizontalAlignmentProperty = LabelElement.ContentHorizontalAlignmentProperty.AddOwner(typeof(Label));
        /// <summary>
        /// The attached-content pair also defaults to Stretch, though its width defaults to 0*
        /// rather than 1*.
        /// </summary>
        public static readonly DependencyProperty AttachContentVerticalAlignmentProperty = LabelElement.AttachContentVerticalAlignmentProperty.AddOwner(typeof(Label));
        public static readonly DependencyProperty AttachContentHorizontalAlignmentProperty = LabelElement.AttachContentHorizontalAlignmentProperty.AddOwner(typeof(Label));
        /// <summary>
        /// Margins default to a zero Thickness; changing one re-measures and re-renders the Label
        /// because of the AffectsMeasure and AffectsRender flags in the shared metadata.
        /// </summary>
        public static readonly DependencyProperty ContentMarginProperty = LabelElement.ContentMarginProperty.AddOwner(typeof(Label));
        /// <summary>
        /// Because the metadata includes Inherits, a margin set on a container is seen by every
        /// Label inside it, not only by direct children.
        /// </summary>
        public static readonly DependencyProperty LabelMarginProperty = LabelElement.LabelMarginProperty.AddOwner(typeof(Label));
        /// <summary>
        /// Reads a zero Thickness until a local, style or inherited value supplies one.
        /// </summary>
        public static readonly DependencyProperty AttachContentMarginProperty = LabelElement.AttachContentMarginProperty.AddOwner(typeof(Label));

        /// <summary>
        /// 内容DependencyProperty
        /// </summary>
        public static readonly DependencyProperty ContentProperty = DependencyProperty.Register(
            "Content", 
            typeof(object), 
            typeof(Label), 
            new FrameworkPropertyMetadata(null));
        /// <summary>
        /// 标签内容DependencyProperty
        /// </summary>
        public static readonly DependencyProperty LabelContentProperty = DependencyProperty.Register(
            "LabelContent",
            typeof(object),
            typeof(Label),
            new FrameworkPropertyMetadata(null));
        /// <summary>
        /// 附加内容DependencyProperty
        /// </summary>
        public static readonly DependencyProperty AttachContentProperty = DependencyProperty.Register(
            "AttachContent",
            typeof(object),
            typeof(Label),
            new FrameworkPropertyMetadata(null));

        /// <summary>
        /// Runs once, before Label is first used, and only sets the default style key.
        /// </summary>
        static Label()
        {
            // Without this, the default style key would stay Control's, so a style keyed by this
            // Label type would not be picked up.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(Label), new FrameworkPropertyMetadata(typeof(Label)));
        }

        /// <summary>
        /// 标签宽
        /// </summary>
        public GridLength LabelWidth
        {
            // GetValue cannot yield null here: the registered default is 1*, so the unboxing cast
            // always has a GridLength to read.
            get => (GridLength)GetValue(LabelWidthProperty);
            // Writing through the wrapper stores a local value, which outranks any value inherited
            // from an ancestor until ClearValue removes it.
            set => SetValue(LabelWidthProperty, value);
        }
        /// <summary>
        /// 内容宽
        /// </summary>
        public GridLength ContentWidth
        {
            // Same shared property as LabelElement.ContentWidth, so the value read may come from
            // an ancestor's attached setting rather than this Label.
            get => (GridLength)GetValue(ContentWidthProperty);
            set => SetValue(ContentWidthProperty, value);
        }
        /// <summary>
        /// 附加内容宽
        /// </summary>
        public GridLength AttachContentWidth
        {
            // Reads 0* when neither this Label nor any ancestor sets it.
            get => (GridLength)GetValue(AttachContentWidthProperty);
            set => SetValue(AttachContentWidthProperty, value);
        }

        /// <summary>
        /// 标签外边距
        /// </summary>
        public Thickness LabelMargin
        {
            // Thickness is a struct, so the cast unboxes a copy; changing its fields afterwards
            // does not touch the stored margin until it is assigned back.
            get => (Thickness)GetValue(LabelMarginProperty);
            set => SetValue(LabelMarginProperty, value);
        }
        /// <summary>
        /// 内容外边距
        /// </summary>
        public Thickness ContentMargin
        {
            // Defaults to a zero Thickness from LabelElement's registration.
            get => (Thickness)GetValue(ContentMarginProperty);
            set => SetValue(ContentMarginProperty, value);
        }
        /// <summary>
        /// 附加内容外边距
        /// </summary>
        public Thickness AttachContentMargin
        {
            get => (Thickness)GetValue(AttachContentMarginProperty);
            // Assigning triggers a new measure and render pass through the AffectsMeasure and
            // AffectsRender flags.
            set => SetValue(AttachContentMarginProperty, value);
        }

        /// <summary>
        /// 内容
        /// </summary>
        public object Content
        {
            // Unlike the layout properties this is registered on Label alone and does not inherit,
            // so each Label starts with null content.
            get => GetValue(ContentProperty);
            set => SetValue(ContentProperty, value);
        }
        /// <summary>
        /// 附加内容
        /// </summary>
        public object AttachContent
        {
            // Null by default; separate from Content so the attached part can be filled or left
            // empty independently.
            get => GetValue(AttachContentProperty);
            set => SetValue(AttachContentProperty, value);
        }
        /// <summary>
        /// 标签内容
        /// </summary>
        public object LabelContent
        {
            // Object-typed like the other slots, so it accepts text or any element; null until
            // set.
            get => GetValue(LabelContentProperty);
            set => SetValue(LabelContentProperty, value);
        }

        /// <summary>
        /// 标签垂直对齐
        /// </summary>
        public VerticalAlignment LabelVerticalAlignment
        {
            // Unboxes the registered Stretch default when nothing is set locally or inherited.
            get => (VerticalAlignment)GetValue(LabelVerticalAlignmentProperty);
            set => SetValue(LabelVerticalAlignmentProperty, value);
        }
        /// <summary>
        /// 标签水平对齐
        /// </summary>
        public HorizontalAlignment LabelHorizontalAlignment
        {
            get => (HorizontalAlignment)GetValue(LabelHorizontalAlignmentProperty);
            // Setting it on an outer Label also reaches Labels nested inside it, since the
            // property inherits.
            set => SetValue(LabelHorizontalAlignmentProperty, value);
        }
        /// <summary>
        /// 内容垂直对齐
        /// </summary>
        public VerticalAlignment ContentVerticalAlignment
        {
            // Same Stretch default as the label alignment; the two are stored independently.
            get => (VerticalAlignment)GetValue(ContentVerticalAlignmentProperty);
            set => SetValue(ContentVerticalAlignmentProperty, value);
        }
        /// <summary>
        /// 内容水平对齐
        /// </summary>
        public HorizontalAlignment ContentHorizontalAlignment
        {
            // Reads the shared LabelElement property, so an attached value on an ancestor applies
            // here too.
            get => (HorizontalAlignment)GetValue(ContentHorizontalAlignmentProperty);
            set => SetValue(ContentHorizontalAlignmentProperty, value);
        }
        /// <summary>
        /// 附加内容垂直对齐
        /// </summary>
        public VerticalAlignment AttachContentVerticalAlignment
        {
            // Stretch unless set locally, by a style, or through inheritance.
            get => (VerticalAlignment)GetValue(AttachContentVerticalAlignmentProperty);
            set => SetValue(AttachContentVerticalAlignmentProperty, value);
        }
        /// <summary>
        /// 附加内容水平对齐
        /// </summary>
        public HorizontalAlignment AttachContentHorizontalAlignment
        {
            // The shared registration fixes the stored type to HorizontalAlignment, so the cast
            // matches every value that can be held.
            get => (HorizontalAlignment)GetValue(AttachContentHorizontalAlignmentProperty);
            set => SetValue(AttachContentHorizontalAlignmentProperty, value);
        }
    }

    /// <summary>
    /// 标签元素
    /// </summary>
    public class LabelElement : FrameworkContentElement
    {
        /// <summary>
        /// 标签宽DependencyProperty
        /// </summary>
        public static readonly DependencyProperty LabelWidthProperty = DependencyProperty.RegisterAttached(
            "LabelWidth",
            typeof(GridLength),
            typeof(LabelElement),
            new FrameworkPropertyMetadata(
                new GridLength(1, GridUnitType.Star),
                FrameworkPropertyMetadataOptions.AffectsMeasure | 
                FrameworkPropertyMetadataOptions.AffectsRender |
                FrameworkPropertyMetadataOptions.Inherits));
        /// <summary>
        /// 内容宽DependencyProperty
        /// </summary>
        public static readonly DependencyProperty ContentWidthProperty = DependencyProperty.RegisterAttached(
            "ContentWidth",
            typeof(GridLength),
            typeof(LabelElement),
            new FrameworkPropertyMetadata(
                new GridLength(1, GridUnitType.Star),
                FrameworkPropertyMetadataOptions.AffectsMeasure |
                FrameworkPropertyMetadataOptions.AffectsRender |
                FrameworkPropertyMetadataOptions.Inherits));
        /// <summary>
        /// 附加内容宽DependencyProperty
        /// </summary>
        public static readonly DependencyProperty AttachContentWidthProperty = DependencyProperty.RegisterAttached(
            "AttachContentWidth",
            typeof(GridLength),
            typeof(LabelElement),
            new FrameworkPropertyMetadata(
                new GridLength(0, GridUnitType.Star),
                FrameworkPropertyMetadataOptions.AffectsMeasure |
                FrameworkPropertyMetadataOptions.AffectsRender |
                FrameworkPropertyMetadataOptions.Inherits));
        /// <summary>
        /// 附加内容垂直对齐DependencyProperty
        /// </summary>
        public static readonly DependencyProperty AttachContentVerticalAlignmentProperty = DependencyProperty.RegisterAttached(
            "AttachContentVerticalAlignment",
            typeof(VerticalAlignment),
            typeof(LabelElement),
            new FrameworkPropertyMetadata(
                VerticalAlignment.Stretch,
                FrameworkPropertyMetadataOptions.AffectsMeasure |
                FrameworkPropertyMetadataOptions.AffectsRender |
                FrameworkPropertyMetadataOptions.Inherits));
        /// <summary>
        /// 附加内容水平对齐DependencyProperty
        /// </summary>
        public static readonly DependencyProperty AttachContentHorizontalAlignmentProperty = DependencyProperty.RegisterAttached(
            "AttachContentHorizontalAlignment",
            typeof(HorizontalAlignment),
            typeof(LabelElement),
            new FrameworkPropertyMetadata(
                HorizontalAlignment.Stretch,
                 FrameworkPropertyMetadataOptions.AffectsMeasure |
                FrameworkPropertyMetadataOptions.AffectsRender |
                FrameworkPropertyMetadataOptions.Inherits));
        /// <summary>
        /// 标签垂直对齐DependencyProperty
        /// </summary>
        public static readonly DependencyProperty LabelVerticalAlignmentProperty = DependencyProperty.RegisterAttached(
            "LabelVerticalAlignment",
            typeof(VerticalAlignment),
            typeof(LabelElement),
            new FrameworkPropertyMetadata(
                VerticalAlignment.Stretch,
                FrameworkPropertyMetadataOptions.AffectsMeasure |
                FrameworkPropertyMetadataOptions.AffectsRender |
                FrameworkPropertyMetadataOptions.Inherits));
        /// <summary>
        /// 标签水平对齐DependencyProperty
        /// </summary>
        public static readonly DependencyProperty LabelHorizontalAlignmentProperty = DependencyProperty.RegisterAttached(
            "LabelHorizontalAlignment",
            typeof(HorizontalAlignment),
            typeof(LabelElement),
            new FrameworkPropertyMetadata(
                HorizontalAlignment.Stretch,
                FrameworkPropertyMetadataOptions.AffectsMeasure |
                FrameworkPropertyMetadataOptions.AffectsRender |
                FrameworkPropertyMetadataOptions.Inherits));
        /// <summary>
        /// 内容垂直对齐DependencyProperty
        /// </summary>
        public static readonly DependencyProperty ContentVerticalAlignmentProperty = DependencyProperty.RegisterAttached(
            "ContentVerticalAlignment", 
            typeof(VerticalAlignment), 
            typeof(LabelElement),
            new FrameworkPropertyMetadata(
                VerticalAlignment.Stretch,
                FrameworkPropertyMetadataOptions.AffectsMeasure |
                FrameworkPropertyMetadataOptions.AffectsRender |
                FrameworkPropertyMetadataOptions.Inherits));
        /// <summary>
        /// 内容水平对齐DependencyProperty
        /// </summary>
        public static readonly DependencyProperty ContentHorizontalAlignmentProperty = DependencyProperty.RegisterAttached(
            "ContentHorizontalAlignment", 
            typeof(HorizontalAlignment), 
            typeof(LabelElement),
            new FrameworkPropertyMetadata(
                HorizontalAlignment.Stretch,
                FrameworkPropertyMetadataOptions.AffectsMeasure |
                FrameworkPropertyMetadataOptions.AffectsRender |
                FrameworkPropertyMetadataOptions.Inherits));
        /// <summary>
        /// 附加内容外边距DependencyProperty
        /// </summary>
        public static readonly DependencyProperty AttachContentMarginProperty = DependencyProperty.RegisterAttached(
            "AttachContentMargin", 
            typeof(Thickness), 
            typeof(LabelElement),
            new FrameworkPropertyMetadata(
                new Thickness(),
                FrameworkPropertyMetadataOptions.AffectsMeasure |
                FrameworkPropertyMetadataOptions.AffectsRender |
                FrameworkPropertyMetadataOptions.Inherits));
        /// <summary>
        /// 内容外边距DependencyProperty
        /// </summary>
        public static readonly DependencyProperty ContentMarginProperty = DependencyProperty.RegisterAttached(
            "ContentMargin", 
            typeof(Thickness), 
            typeof(LabelElement),
            new FrameworkPropertyMetadata(
                new Thickness(),
                FrameworkPropertyMetadataOptions.AffectsMeasure |
                FrameworkPropertyMetadataOptions.AffectsRender |
                FrameworkPropertyMetadataOptions.Inherits));
        /// <summary>
        /// 标签外边距DependencyProperty
        /// </summary>
        public static readonly DependencyProperty LabelMarginProperty = DependencyProperty.RegisterAttached(
            "LabelMargin",
            typeof(Thickness),
            typeof(LabelElement),
            new FrameworkPropertyMetadata(
                new Thickness(),
                FrameworkPropertyMetadataOptions.AffectsMeasure |
                FrameworkPropertyMetadataOptions.AffectsRender |
                FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// Attached setter that XAML calls for LabelElement.LabelWidth on any element, not only a
        /// Label. The value is stored locally and, since the property inherits, flows down to
        /// descendants, e.g. LabelWidth=120 on a Grid gives every Label inside a 120-pixel label
        /// width unless one sets its own.
        /// </summary>
        public static void SetLabelWidth(DependencyObject element,GridLength value)
        {
            if (element == null)
            {
                // A null target fails here with ArgumentNullException naming the parameter,
                // instead of a NullReferenceException from SetValue.
                throw new System.ArgumentNullException("element");
            }
            // SetValue also checks thread access, so calling from a thread other than the
            // element's own Dispatcher throws InvalidOperationException.
            element.SetValue(LabelWidthProperty, value);
        }

        /// <summary>
        /// Same pattern as SetLabelWidth: null check, then a local value that inherits to
        /// descendants.
        /// </summary>
        public static void SetContentWidth(DependencyObject element,GridLength value)
        {
            if (element == null)
            {
                throw new System.ArgumentNullException("element");
            }
            element.SetValue(ContentWidthProperty, value);
        }

        /// <summary>
        /// Replaces the 0* default for the element and everything below it that does not set its
        /// own value.
        /// </summary>
        public static void SetAttachContentWidth(DependencyObject element,GridLength value)
        {
            if (element == null)
            {
                throw new System.ArgumentNullException("element");
            }
            element.SetValue(AttachContentWidthProperty, value);
        }

        /// <summary>
        /// Sets how label parts are placed horizontally for this element and its descendants;
        /// throws on a null element.
        /// </summary>
        public static void SetLabelHorizontalAlignment(DependencyObject element,HorizontalAlignment value)
        {
            if (element == null)
            {
                throw new System.ArgumentNullException("element");
            }
            element.SetValue(LabelHorizontalAlignmentProperty, value);
        }

        /// <summary>
        /// Vertical counterpart of SetLabelHorizontalAlignment, with the same null check and
        /// inheritance.
        /// </summary>
        public static void SetLabelVerticalAlignment(DependencyObject element,VerticalAlignment value)
        {
            if (element == null)
            {
                throw new System.ArgumentNullException("element");
            }
            element.SetValue(LabelVerticalAlignmentProperty, value); 
        }

        /// <summary>
        /// Only the content part is affected; label and attached alignments keep their own values.
        /// </summary>
        public static void SetContentHorizontalAlignment(DependencyObject element,HorizontalAlignment value)
        {
            if (element == null)
            {
                throw new System.ArgumentNullException("element");
            }
            element.SetValue(ContentHorizontalAlignmentProperty, value);
        }

        /// <summary>
        /// Vertical content alignment; like the others, a change re-measures and re-renders
        /// affected elements.
        /// </summary>
        public static void SetContentVerticalAlignment(DependencyObject element,VerticalAlignment value)
        {
            if (element == null)
            {
                throw new System.ArgumentNullException("element");
            }
            element.SetValue(ContentVerticalAlignmentProperty, value);
        }

        /// <summary>
        /// Applies to the attached part only; the value before any call is Stretch.
        /// </summary>
        public static void SetAttachContentVerticalAlignment(DependencyObject element,VerticalAlignment value)
        {
            if (element == null)
            {
                throw new System.ArgumentNullException("element");
            }
            element.SetValue(AttachContentVerticalAlignmentProperty, value);
        }

        /// <summary>
        /// Horizontal counterpart for the attached part; the null check runs before any value is
        /// stored.
        /// </summary>
        public static void SetAttachContentHorizontalAlignment(DependencyObject element,HorizontalAlignment value)
        {
            if (element == null)
            {
                throw new System.ArgumentNullException("element");
            }
            element.SetValue(AttachContentHorizontalAlignmentProperty, value);
        }
        /// <summary>
        /// A Thickness such as new Thickness(4, 0, 4, 0) gives the content part 4 pixels on left
        /// and right for every Label beneath element.
        /// </summary>
        public static void SetContentMargin(DependencyObject element, Thickness value)
        {
            if (element == null)
            {
                throw new System.ArgumentNullException("element");
            }
            element.SetValue(ContentMarginProperty, value);
        }
        /// <summary>
        /// Margin for the label part; the value passes unchanged into the shared inheritable
        /// property.
        /// </summary>
        public static void SetLabelMargin(DependencyObject element, Thickness value)
        {
            if (element == null)
            {
                throw new System.ArgumentNullException("element");
            }
            element.SetValue(LabelMarginProperty, value);
        }
        /// <summary>
        /// Margin for the attached part, completing the set of twelve layout setters, one per
        /// property registered above.
        /// </summary>
        public static void SetAttachContentMargin(DependencyObject element, Thickness value)
        {
            if (element == null)
            {
                throw new System.ArgumentNullException("element");
            }
            element.SetValue(AttachContentMarginProperty, value);
        }
    }
}
