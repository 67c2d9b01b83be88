/*
 * Kinds of constraint on a configuration value; the members are implicit, so None is 0 and the
 * default, Range is 1 and Set is 2.
 */
using System;
using System.Windows.Controls;
using BELTARIA.Agent.Console.RSPAgentServiceClient;
using System.Windows;
using BELTARIA.Agent.Console.ViewModels;

namespace BELTARIA.Agent.Console.Views.RSPControl
{
    /// <summary>
    /// Constraints type enum
    /// </summary>
    public enum ConstraintsType
    {
        None,
        Range,
        Set,
    }
}
