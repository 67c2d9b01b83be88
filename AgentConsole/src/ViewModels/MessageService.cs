/*
 * Implements IMessageService by passing warning, info and error texts to BELTARIAMessageBox. The
 * window given at construction is used as the owner of each box.
 */
using JalteVel;
using System.Windows;

namespace BELTARIA.Agent.Console.ViewModels {
  
    public class MessageService : IMessageService {
        private Window owner;

        public MessageService(Window owner)
        {
            this.owner = owner;
        }

        public void ShowWarning(string msg)
        {
            BELTARIAMessageBox.ShowWarning(owner, msg);
        }

        public void ShowInfo(string msg)
        {           
            BELTARIAMessageBox.ShowInfo(owner, msg);
        }

        public void ShowError(string msg)
        {           
            BELTARIAMessageBox.ShowError(owner, msg);
        }
    }
}
