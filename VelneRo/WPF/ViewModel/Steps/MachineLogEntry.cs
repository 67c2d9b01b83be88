/*
 * Plain data holder for a machine name and two DateTime bounds; the class itself enforces no order
 * between them.
 */
using System;

namespace BELTARIA.Studio.WPF.ViewModel.Steps
{
    public class MachineLogEntry
    {
        public string MachineName
        {
            get;
            set;
        }

        public DateTime DateFrom
        {
            get;
            set;
        }

        public DateTime DateTo
        {
            get;
            set;
        }
    }
}
