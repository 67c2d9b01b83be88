/*
 * Base user control for task forms. Subclasses override UpdateData and BeltariaValidate, and the
 * default versions of both return true. A ScrollViewer can hook the wheel handler, and GetOwner
 * finds the currently active window.
 */
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows;
using TaskFormWPF;

namespace BELTARIA.Studio.WPF.TaskForms
{
    public class BaseForm : UserControl
    {
        /// <summary>
        /// Static, so one value is shared by every form instance.
        /// </summary>
        private static FormType formType;
        public static FormType FormType
        {
            get { return formType; }
            set { formType = value; }
        }

        public BaseForm()
        {
        }

        public virtual bool UpdateData(bool bUpdate)
        {
            return true;
        }
        public virtual bool BeltariaValidate()
        {
            return true;
        }

        public void OnDataGridScrollEffect(object sender, MouseWheelEventArgs e)
        {
            ScrollViewer scrollviewer = sender as ScrollViewer;
            if (scrollviewer != null)
            {
                // Delta is positive when the wheel rolls up, so subtracting it moves the view up.
                // Setting Handled keeps the event from bubbling further.
                scrollviewer.ScrollToVerticalOffset(scrollviewer.VerticalOffset - e.Delta);
                e.Handled = true;
            }
        }

        //Get Owner Window
        public Window GetOwner()
        {
            foreach (Window window in Application.Current.Windows)
            {
                if (window.IsActive)
                    return window;
            }

            // Reached when no open window is active.
            return null;
        }
    }
}
