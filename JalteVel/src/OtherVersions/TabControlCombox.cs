namespace JalteVel
{
    using System.Windows;
    using System.Windows.Controls;


    using System.Collections.Generic;

    /// <summary>
    /// A tab control that also offers its tab headers in a combo box.
    /// </summary>
    public class TabControlCombox : TabControl
    {
        /// <summary>
        /// combox name
        /// </summary>
        private const string ComboBoxFilter = "comboBoxFilter";

        /// <summary>
        /// The combo box listing the tab headers.
        /// </summary>
        private ComboBox comboBox;

        /// <summary>
        /// Initializes static members of the <see cref="TabControlCombox"/> class.
        /// </summary>
        static TabControlCombox()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata
                (typeof(TabControlCombox), new FrameworkPropertyMetadata(typeof(TabControlCombox)));
        }

        /// <summary>
        /// override apply template
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // A template without comboBoxFilter gets a detached ComboBox, so the lines below never
            // meet null.
            comboBox = this.GetTemplateChild<ComboBox>(ComboBoxFilter);
            // The header list is a snapshot taken at template time, so tabs added later are not
            // listed. Every item must be a TabItem with a non-null Header.
            comboBox.ItemsSource = this.tabHeader;
            comboBox.SelectionChanged += comboBox_SelectionChanged;
          
            // Selects the first tab when none is selected, so the combo text has something to
            // show.
            if (this.SelectedItem == null && this.Items.Count>0)
            {
                this.SelectedItem = this.Items[0];
            }
            if (this.SelectedItem != null)
            {
                comboBox.Text = ((TabItem)this.SelectedItem).Header.ToString();
            }        
            // Subscribed after the initial selection, so that assignment does not pass through
            // this handler.
            this.SelectionChanged += TabControlCombox_SelectionChanged;
        }

        void TabControlCombox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            TabControl tabControl = sender as TabControl;
            {
                if ( tabControl != null)
                {
                    // SelectionChanged is a routed event, so this also runs for selectors inside
                    // the tabs. Sender is always this control, and re-syncing to the same index
                    // changes nothing. The guard keeps the index within the combo's list.
                    if (comboBox.Items.Count > tabControl.SelectedIndex) comboBox.SelectedIndex = tabControl.SelectedIndex;
                }
            }
        }

        /// <summary>
        /// when want to use header menu , 
        /// we need to make the head menu first 
        /// , then show on the conbox
        /// </summary>
        private List<string> tabHeader
        {
            get
            {
                List<string> lists = new List<string>();
                foreach (TabItem item in this.Items)
                {
                  lists .Add (  item.Header.ToString() );
                }
                return lists;
            }                                                                        
        }

        /// <summary>
        /// combox select changed
        /// </summary>
        void comboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The two handlers feed each other, and setting the same index again raises no further
            // change, so the exchange stops. An index of -1 or one out of range throws, and the
            // catch leaves the tab selection as it was.
            if (this.Items != null && this.Items.Count > 0)
            {
                try
                {
                    //tab空次内容进行输入
                    this.SelectedItem = this.Items[((ComboBox)e.Source).SelectedIndex];
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Gets the named template child, or a new instance when it is missing.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="childName"></param>
        /// <returns></returns>
        private T GetTemplateChild<T>(string childName)
            where T : FrameworkElement, new()
        {
            T child = this.GetTemplateChild(childName) as T;
            if (child == null)
            {
                child = new T();
            }
            return child;
        }
    }
}
