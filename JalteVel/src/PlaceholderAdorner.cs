/*
 * Adorner that draws the placeholder content at half opacity over the adorned control, sized to
 * that control's render size and ignoring mouse hits. Its visibility is bound to the adorned
 * element's IsVisible, so it disappears with the control.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Media;

namespace JalteVel
{
    class PlaceholderAdorner : Adorner
    {
        private ContentPresenter contentPresenter;

        public PlaceholderAdorner(UIElement adornedElement, object placeholderObj) : base(adornedElement)
        {
            this.IsHitTestVisible = false;

            this.contentPresenter = new ContentPresenter();
            this.contentPresenter.Content = placeholderObj;
            this.contentPresenter.Opacity = 0.5;

            Binding binding = new Binding("IsVisible");
            binding.Source = adornedElement;
            binding.Converter = new BooleanToVisibilityConverter();
            this.SetBinding(UIElement.VisibilityProperty, binding);
        }

        private Control AdornedControl
        {
            // The cast requires a Control, and PlaceholderService only creates this adorner for
            // Controls.
            get { return (Control)this.AdornedElement; }
        }

        protected override int VisualChildrenCount
        {
            get { return 1; }
        }

        protected override Visual GetVisualChild(int index)
        {
            // The index is ignored because VisualChildrenCount is always 1.
            return this.contentPresenter; ;
        }

        protected override Size MeasureOverride(Size availableSize)
        {
            // Measures against the adorned control's rendered size rather than availableSize, so
            // the placeholder covers exactly that area.
            this.contentPresenter.Measure(this.AdornedControl.RenderSize);
            return this.AdornedControl.RenderSize;
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            this.contentPresenter.Arrange(new Rect(finalSize));
            return finalSize;
        }
    }
}
