/*
 * Tab control whose only change is its own default style key, so a theme can give it its own
 * style.
 */
using System.Windows.Controls;
using System.Windows;

namespace JalteVel
{
  public class TabControlLeft : TabControl 
  {
      static TabControlLeft()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(TabControlLeft), new FrameworkPropertyMetadata(typeof(TabControlLeft)));
        }
  }
}
