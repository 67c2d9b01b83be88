/*
 * Code-behind for the overview control; it only loads its XAML-defined layout and holds no logic
 * of its own.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace BELTARIA.Agent.Console.Views.BELTARIAControl
{
    /// <summary>
    /// Interaction logic for BELTARIAOverviewControl.xaml
    /// </summary>
    public partial class BELTARIAOverviewControl : UserControl
    {
        public BELTARIAOverviewControl()
        {
            this.InitializeComponent();
        }
    }
}
