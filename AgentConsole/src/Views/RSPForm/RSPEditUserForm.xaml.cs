/*
 * Loads its XAML and, from one button, closes with DialogResult false so the caller sees the
 * dialog as cancelled.
 */
using JalteVel;
using System;
using System.Windows;
using System.Windows.Controls;

namespace BELTARIA.Agent.Console.Views.RSPForm
{
    /// <summary>
    /// Interaction logic for RSPEditUserForm.xaml
    /// </summary>
    public partial class RSPEditUserForm : FixedWindow
    {

        public RSPEditUserForm()
        {
            InitializeComponent();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
        }

        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }
    }
}
