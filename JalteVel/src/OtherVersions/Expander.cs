namespace JalteVel
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;

    /// <summary>
    /// A control that could cotains other controls collapse.
    /// </summary>
    [TemplatePart(Name = @"FirstToggleButton", Type = typeof(ToggleButton))]
    public class Expander : System.Windows.Controls.Expander
    {
        /// <summary>
        /// Initializes static members of the <see cref="Expander"/> class.
        /// </summary>
        static Expander()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(Expander), new FrameworkPropertyMetadata(typeof(Expander)));   
        }


        /// <summary>
        /// When overridden in a derived class, is invoked whenever application code or internal processes (such as a rebuilding layout pass) call <see cref="M:System.Windows.Controls.Control.ApplyTemplate"/>. 
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            ToggleButton firstTButton = GetTemplateChild("FirstToggleButton") as ToggleButton;

            if (firstTButton != null)
            {


                // Double-clicking the header toggle flips IsExpanded. A template without
                // FirstToggleButton simply lacks this behaviour.
                firstTButton.MouseDoubleClick += (sender, e) =>
                {
                    this.IsExpanded = !this.IsExpanded;
                };             
                
            }       
        }
    }
}
