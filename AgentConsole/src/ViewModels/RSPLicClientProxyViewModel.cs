/*
 * Provides one shared, lazily created instance of this view model through Instance, which rechecks
 * the field under lockFlag so that concurrent first reads still create only one object.
 */
using System;

namespace BELTARIA.Agent.Console.ViewModels
{
    public class RSPLicClientProxyViewModel : RSPBasicViewModel
    {
        private static RSPLicClientProxyViewModel instance = null;
        public static RSPLicClientProxyViewModel Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (lockFlag)
                    {
                        if (instance == null)
                        {
                            instance = new RSPLicClientProxyViewModel();
                        }
                    }
                }

                return instance;
            }
        }

        /// <summary>
        /// Private, so Instance is the only way to obtain an object of this class.
        /// </summary>
        private RSPLicClientProxyViewModel()
        {

        }

        private static readonly object lockFlag = new object();

        public void RefreshLicFileInfo()
        {
        }
    }
}
