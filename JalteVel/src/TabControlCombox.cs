/*
 * A TabControl whose template contains a ComboBox listing the tab headers. Choosing a header
 * selects the tab at the same index, and changing the tab moves the combo to that index. The
 * header list is a snapshot built when the template is applied, so tabs added later are not listed
 * until the template is applied again.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Collections.Generic;


namespace JalteVel
{
    public class TabControlCombox : TabControl
    {
        private const string ComboBoxFilter = "comboBoxFilter";

        private ComboBox comboBox;

        static TabControlCombox()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(TabControlCombox), new FrameworkPropertyMetadata(typeof(TabControlCombox)));
        }


        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();           
            // If the template has no comboBoxFilter part, a detached ComboBox is used, so the
            // lines below still run.
            comboBox = this.GetTemplateChild<ComboBox>(ComboBoxFilter);
            // Each read of tabHeader builds a new list. Every item must be a TabItem with a
            // non-null Header, or the loop throws.
            comboBox.ItemsSource = this.tabHeader;

            comboBox.SelectionChanged += new SelectionChangedEventHandler(comboBox_SelectionChanged);

            // Selects the first tab if none is selected, so the combo starts with a header shown.
            if (this.SelectedItem == null && this.Items.Count > 0)
            {
                this.SelectedItem = this.Items[0];
            }

            if (this.SelectedItem != null)
            {
                comboBox.Text = ((TabItem)this.SelectedItem).Header.ToString();
            }

            this.SelectionChanged +=new SelectionChangedEventHandler(TabControlCombox_SelectionChanged);
        }

        private void TabControlCombox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            TabControl tabControl = sender as TabControl;
            if (tabControl != null)
            {
                // Only indexes the combo holds are copied. A SelectedIndex of -1 passes this test
                // and clears the combo's selection.
                if (comboBox.Items.Count > tabControl.SelectedIndex)
                    comboBox.SelectedIndex = tabControl.SelectedIndex;
            }
        }

        private List<string> tabHeader
        {
            get
            {
                List<string> tabHeaders = new List<string>();
                foreach (TabItem tab in this.Items)
                {
                    tabHeaders.Add(tab.Header.ToString());
                }
                return tabHeaders;
            }
        }

        void comboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this.Items != null && this.Items.Count > 0)
            {
                try
                {
                    // A combo SelectedIndex of -1 makes the Items indexer throw. The empty catch
                    // swallows that, and the tab selection stays unchanged.
                    this.SelectedItem = this.Items[((ComboBox)e.Source).SelectedIndex];
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Same helper as in StatusIcon: a missing or mistyped part becomes a new T.
        /// </summary>
        private T GetTemplateChild<T>(string childName) where T : FrameworkElement, new()
        {
            T child = GetTemplateChild(childName) as T;
            if (child == null)
            {
                child = new T();
            }

            return (child);
        }
    }
}
