/*
 * An Expander whose templated FirstToggleButton also flips IsExpanded on a mouse double-click.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace JalteVel
{
    [TemplatePart(Name = "FirstToggleButton", Type = typeof(ToggleButton))]
    public class Expander : System.Windows.Controls.Expander
    {
        static Expander()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(Expander), new FrameworkPropertyMetadata(typeof(Expander)));
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // If the template has no ToggleButton named FirstToggleButton, no double-click handler
            // is attached.
            var tb = this.GetTemplateChild("FirstToggleButton") as ToggleButton;
            if (tb != null)
            {
                tb.MouseDoubleClick += (sender, e) =>
                {
                    this.IsExpanded = !this.IsExpanded;
                };
            }
        }
    }
}
