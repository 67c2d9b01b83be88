#region using

using System.Windows.Controls;
using System.Windows;
using System.Windows.Controls.Primitives;

#endregion

namespace JalteVel
{
    /// <summary>
    /// 扩展的展开器控件
    /// </summary>
    [TemplatePart(Name = "FirstToggleButton", Type = typeof(ToggleButton))]
    public class Expander : System.Windows.Controls.Expander
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        static Expander()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(Expander), new FrameworkPropertyMetadata(typeof(Expander)));
        }
        /// <summary>
        /// When overridden in a derived class, is invoked whenever application code or internal processes (such as a rebuilding layout pass) call <see cref="M:System.Windows.Controls.Control.ApplyTemplate"/>. In simplest terms, this means the method is called just before a UI element displays in an application. For more information, see Remarks.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // If the template has no FirstToggleButton, the double-click toggle is simply not
            // wired.
            ToggleButton firstToggleButton = GetTemplateChild("FirstToggleButton") as ToggleButton;
            if (firstToggleButton != null)
            {
                // A double-click on the header button flips IsExpanded. The handler is attached to
                // each new template instance.
                firstToggleButton.MouseDoubleClick += (sender, e) =>
                {
                    IsExpanded = !IsExpanded;
                };
            }

        }
    }
}
