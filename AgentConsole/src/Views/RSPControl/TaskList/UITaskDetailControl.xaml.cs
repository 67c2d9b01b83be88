/*
 * Code-behind for the task detail view. Its only logic opens a note whose number is the clicked
 * LinkButton's CommandParameter, converted with Convert.ToInt32.
 */
using JalteVel;
using System;
using System.Windows;
using System.Windows.Controls;

namespace BELTARIA.Agent.Console.Views.RSPControl.TaskList
{
    /// <summary>
    /// UITaskDetailControl.xaml 的交互逻辑
    /// </summary>
    public partial class UITaskDetailControl : UserControl
    {
        public UITaskDetailControl()
        {
            InitializeComponent();
        }

        private void LinkButton_Click(object sender, RoutedEventArgs e)
        {
            BELTARIA.Agent.Common.Utilities.LinkUtility.OpenNote(Convert.ToInt32(((LinkButton)sender).CommandParameter)); 
        }
    }
}
