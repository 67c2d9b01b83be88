/*
 * Declares two delegate types that take no arguments and return nothing, so methods of that shape
 * can be passed around and invoked later.
 */
using System;
using System.Windows.Forms;
using BELTARIA.Studio.WPF.Dialog.Task;
using BELTARIA.Studio.WPF.Dialog.Task.BO;
using BELTARIA.Studio.WPF.Dialog.Task.UserControlls;
using PropertyTools.DataAnnotations;
using BELTARIA.Studio.WPF.Dialog.UI;
using BELTARIA.Studio.WPF.Dialog.ImportExport;
using AgentConsole.Globalization;
using BELTARIA.Agent.Console.RSPAgentServiceClient;
using BELTARIA.Agent.Console.ViewModels;
using BELTARIA.Studio.WPF.Dialog.Company.UserControlls;
using BELTARIA.Studio.Controls.Basic;
using BELTARIA.Studio.WPF.Dialog.TaskForm;
using RSPFramework;
using System.ServiceModel;
using BELTARIA.Agent.Console.ViewModels.CallbackListener;


namespace BELTARIA.Agent.Console.Views.RSPForm
{
    /// <summary>
    /// Any void method without parameters fits, and a lambda such as () =&gt; { } converts to it
    /// implicitly.
    /// </summary>
    public delegate void AsynLoadData();
    /// <summary>
    /// It has the same shape as AsynLoadData but is a distinct type, so neither can be assigned to
    /// the other without wrapping.
    /// </summary>
    public delegate void RefreshUIDelegate();
}
