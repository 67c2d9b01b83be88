/*
 * A TextBox whose template supplies an Image named PART_SearchButton; pressing the left mouse
 * button on that image raises the bubbling SearchButtonClick routed event from this control. The
 * event is registered with Control as its owner type and exposed here through a CLR event wrapper
 * that adds and removes routed handlers.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace JalteVel
{
    public class RSPSearchTextBox : TextBox
    {
        static RSPSearchTextBox()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(RSPSearchTextBox), new FrameworkPropertyMetadata(typeof(RSPSearchTextBox)));
        }

        #region RoutedEvent
        public static readonly RoutedEvent SearchButtonClickEvent =
            EventManager.RegisterRoutedEvent("SearchButtonClick",
            RoutingStrategy.Bubble, typeof(RoutedEventHandler),
            typeof(Control));

        public event RoutedEventHandler SearchButtonClick
        {
            add { AddHandler(SearchButtonClickEvent, value); }
            remove { RemoveHandler(SearchButtonClickEvent, value); }
        }

         private Image searchImageButton;
         public override void OnApplyTemplate()
         {
             base.OnApplyTemplate();

             searchImageButton = GetTemplateChild<Image>("PART_SearchButton");
             searchImageButton.PreviewMouseLeftButtonDown += new MouseButtonEventHandler(searchImageButton_PreviewMouseLeftButtonDown);
         }

         void searchImageButton_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
         {
             this.RaiseEvent(new RoutedEventArgs(RSPSearchTextBox.SearchButtonClickEvent, this));
         }


         /// <summary>
         /// Returns the named template child cast to T, or a new detached T when the part is
         /// missing or of another type, so OnApplyTemplate can subscribe without a null check; a
         /// placeholder is not in the visual tree, so no click ever comes from it.
         /// </summary>
         private T GetTemplateChild<T>(string childName) where T : FrameworkElement, new()
         {
             T child = base.GetTemplateChild(childName) as T;
             if (child == null)
             {
                 child = new T();
             }
             return child;
         }
        #endregion RoutedEvent
    }
}
