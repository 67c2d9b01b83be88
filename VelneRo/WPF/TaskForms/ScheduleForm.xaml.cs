/*
 * Code-behind for the schedule page, forwarding load and UpdateData to its view model. It
 * restricts two text boxes by checking each keystroke against the text it would produce. The
 * hourly box accepts only whole numbers 1 to 23, and the monthly box only 1 to 31.
 */
using BELTARIA.Studio.WPF.ViewModel.TaskForms;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace BELTARIA.Studio.WPF.TaskForms
{
    /// <summary>
    /// ScheduleForm.xaml 的交互逻辑
    /// </summary>
    public partial class ScheduleForm : BaseForm
    {
        private ScheduleFormViewModel viewModel;

        public ScheduleForm()
        {
            InitializeComponent();
            this.viewModel = new ScheduleFormViewModel(this);
            this.DataContext = this.viewModel;
            this.Loaded += ScheduleForm_Load;
        }

        private void ScheduleForm_Load(object sender, RoutedEventArgs e)
        {
            this.viewModel.ScheduleForm_Load();
        }

        public override bool UpdateData(bool bUpdate)
        {
            return this.viewModel.UpdateData(bUpdate);
        }

        private void txtHourly_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            var tb = sender as TextBox;

            int ihour = 0;
            // The prospective text replaces the selected span with the typed text at the caret:
            // with "2" in the box and the caret at the end, typing "3" gives "23" and is accepted,
            // while "4" gives "24" and is blocked.
            string newText = tb.Text.Remove(tb.SelectionStart, tb.SelectionLength).Insert(tb.SelectionStart, e.Text);
            if (int.TryParse(newText, out ihour))
            {
                if (ihour < 1 || ihour > 23)
                {
                    e.Handled = true;
                    return;
                }
            }
            else
            {
                // Text that does not parse as an int, such as a letter, is blocked as well.
                e.Handled = true;
                return;
            }
        }

        private void txtMonthly_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            var tb = sender as TextBox;

            int idate = 0;
            string newText = tb.Text.Remove(tb.SelectionStart, tb.SelectionLength).Insert(tb.SelectionStart, e.Text);
            // Same check with the day range: "3" then "2" gives "32", which is blocked, and a lone
            // "0" is blocked because it is below 1.
            if (int.TryParse(newText, out idate))
            {
                if (idate < 1 || idate > 31)
                {
                    e.Handled = true;
                    return;
                }
            }
            else
            {
                e.Handled = true;
                return;
            }
        }
    }
}
