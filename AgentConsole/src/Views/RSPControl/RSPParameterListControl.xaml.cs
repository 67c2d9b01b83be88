/*
 * Shows an agent's parameter list and reads XML value constraints. SetParameterList keeps only the
 * read-write parameter entities, wraps each in a UIParameterItem and refills DisplayParameterList,
 * which the control binds to through its own DataContext. ValueConstraints sorts a constraint XML
 * string into a range, a set or none. SetConstraints reads the set's flag and items from that same
 * string and parses it again on every property read.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Runtime.CompilerServices;
using BELTARIA.Agent.Console.RSPAgentServiceClient;
using System.Xml;

namespace BELTARIA.Agent.Console.Views.RSPControl
{
    /// <summary>
    /// RSPParameterListControl.xaml 的交互逻辑
    /// </summary>
    public partial class RSPParameterListControl : UserControl, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        public RSPParameterListControl()
        {
            InitializeComponent();
            // Bindings in the XAML resolve against this control's own properties, such as
            // DisplayParameterList.
            this.DataContext = this;
        }
        /// <summary>
        /// 设置参数列表
        /// </summary>
        public void SetParameterList(ObservableCollection<ParameterEntity> list)
        {
            // The existing collection is cleared and refilled rather than replaced, so anything
            // bound to it sees each item change; a null list throws at the foreach.
            DisplayParameterList.Clear();
            foreach (ParameterEntity item in list)
            {
                //只用于显示可见的参数
                if (item.visibility == VisibilityType.ReadWrite)
                {
                    DisplayParameterList.Add(new UIParameterItem(item));
                }
            }
            OnPropertyChanged("DisplayParameterList");
        }
        protected void OnPropertyChanged(string info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
        public ObservableCollection<UIParameterItem> DisplayParameterList
        {
            get
            {
                return this.displayParameterList;
            }
            set
            {
                this.displayParameterList = value;
                OnPropertyChanged("DisplayParameterList");
            }
        }
        /// <summary>
        /// Starts non-null so SetParameterList can call Clear on first use.
        /// </summary>
        private ObservableCollection<UIParameterItem> displayParameterList = new ObservableCollection<UIParameterItem>();
    }
    public class ValueConstraints
    {
        protected string constraints = string.Empty;

        public ValueConstraints(string constraints)
        {
            this.constraints = constraints;
        }
        public ConstraintsType Type
        {
            get
            {
                // A null or empty string means no constraint and is never parsed; any other text
                // must be well-formed XML or LoadXml throws.
                if (constraints == null || constraints == string.Empty)
                {
                    return ConstraintsType.None;
                }
                else
                {
                    XmlDocument xd = new XmlDocument();
                    xd.LoadXml(constraints);
                    // A range needs a root Range element holding both From and To; with only one
                    // of them the check falls through to Set and then to None.
                    if (xd.SelectSingleNode("Range/From") != null && xd.SelectSingleNode("Range/To") != null)
                    {
                        return ConstraintsType.Range;
                    }
                    else if (xd.SelectSingleNode("Set") != null)
                    {
                        return ConstraintsType.Set;
                    }
                    else
                    {
                        return ConstraintsType.None;
                    }
                }
            }
        }
    }
    public class SetConstraints : ValueConstraints
    {
        public SetConstraints(string constraints) : base(constraints) { }
        public bool Custimzable
        {
            get
            {
                if (this.Type == ConstraintsType.Set)
                {
                    XmlDocument xd = new XmlDocument();
                    xd.LoadXml(constraints);
                    XmlNode xn = xd.SelectSingleNode("Set");
                    // Only the first attribute of Set is checked, whatever its name, and its value
                    // must be exactly lowercase "true", so "True" gives false.
                    if (xn.Attributes.Count > 0 && xn.Attributes[0].Value == bool.TrueString.ToLower())
                    {
                        return true;
                    }
                }
                return false;
            }
        }
        public ObservableCollection<string> Items
        {
            get
            {
                // A new collection is built on each read, and it comes back empty when the
                // constraint is not a set.
                ObservableCollection<string> returnCollection = new ObservableCollection<string>();
                if (this.Type == ConstraintsType.Set)
                {
                    XmlDocument xd = new XmlDocument();
                    xd.LoadXml(constraints);
                    // Item texts are added in document order, with duplicates kept.
                    foreach (XmlNode xn in xd.SelectNodes("Set/Item"))
                    {
                        returnCollection.Add(xn.InnerText);
                    }
                }
                return returnCollection;
            }
        }
    }
}
