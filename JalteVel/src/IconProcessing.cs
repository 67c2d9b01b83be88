/*
 * Declares an animated control whose template supplies an Ellipse named "ellipse". After the
 * template is applied, it looks up a Storyboard resource from that ellipse and starts it once the
 * ellipse has loaded, skipping all of this when ListBoxGrouping.IsInDesignMode is true.
 */
using System;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using System.Windows.Threading;

namespace JalteVel
{
    /// <summary>
    /// 自定义加载动画
    /// </summary>
    [TemplatePart(Name = "ellipse", Type = typeof(Ellipse))]
    public class IconProcessing: Control
    {
        static IconProcessing()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(IconProcessing), new FrameworkPropertyMetadata(typeof(IconProcessing)));
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            if (!ListBoxGrouping.IsInDesignMode)
            {
                if (this.GetTemplateChild("ellipse") is Ellipse ell)
                {
                    // The as-cast leaves null for a resource that is not a Storyboard, and the
                    // Loaded handler then starts nothing.
                    var stroyBoard = ell.FindResource("processingStroy") as Storyboard;


                    ell.Loaded += (sender, e)=> {
                        if(stroyBoard != null)
                        {
                            ell.BeginStoryboard(stroyBoard);
                        }
                    };
                }
            }
        }
    }
}
