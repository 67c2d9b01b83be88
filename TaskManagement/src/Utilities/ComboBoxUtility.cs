/*
 * Keeps one shared map from authentication types to their localized labels. The static constructor
 * fills it once, and Refresh rebuilds it so the labels follow the current resource strings.
 */
using System.Collections.Generic;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.TaskManagement.ViewModels;
using BELTARIA.Agent.Console.Globalization;


namespace BELTARIA.TaskManagement.Utilities
{
    public class ComboBoxUtility
    {


        public static Dictionary<AuthenticationType, string> PartnerAuthenticationActions;

        static ComboBoxUtility()
        {


            PartnerAuthenticationActions = new Dictionary<AuthenticationType, string>();
            Refresh();

        }

        public static void Refresh()
        {

            // Clearing first stops Add from throwing on keys that are already present when Refresh
            // runs again.
            PartnerAuthenticationActions.Clear();
            PartnerAuthenticationActions.Add(AuthenticationType.Password, GeneralResources.Auth_Label_Password);
            PartnerAuthenticationActions.Add(AuthenticationType.Certificate, GeneralResources.Auth_Label_Certificate);
        }
    }
}
