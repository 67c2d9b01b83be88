/*
 * Subclasses the WPF ToolTip without adding any members, giving it a separate type name.
 */
namespace JalteVel
{
    public class ToolTip : System.Windows.Controls.ToolTip
    {
    }
}
