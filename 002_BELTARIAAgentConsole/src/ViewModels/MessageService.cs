using JalteVel;
using System.Windows;

namespace BELTARIA.Agent.Console.ViewModels {
  
    /// <summary>
    /// Shows message boxes owned by the given window so they stay in front of it.
    /// </summary>
    public class MessageService : IMessageService {
        private Window owner;

        public MessageService(Window owner)
        {
            this.owner = owner;
        }

        public void ShowWarning(string msg)
        {
            RSPMessageBox.ShowWarning(owner, msg);
        }

        public void ShowInfo(string msg)
        {           
            RSPMessageBox.ShowInfo(owner, msg);
        }

        public void ShowError(string msg)
        {           
            RSPMessageBox.ShowError(owner, msg);
        }
    }
}
