/*
 * Holds the customer list and the customer window's editable fields in one shared instance.
 * InitializeContent loads all customers into the base list. Setting Customer copies its three
 * fields into the bound properties, so the window edits these copies and not the customer object.
 */
using Customer = BELTARIA.Studio.Class.Task.Customer;

namespace BELTARIA.TaskManagement.ViewModels
{
    /// <summary>
    /// The Customers tab, and the customer being added or edited in the customer window.
    /// </summary>
    public class RSPCustomersViewModel : SearchableListViewModel<Customer>
    {
        private static readonly RSPCustomersViewModel instance = new RSPCustomersViewModel();
        private Customer customer;
        private string customerName = string.Empty;
        private string systemNumber = string.Empty;
        private string installationNumber = string.Empty;

        public static RSPCustomersViewModel Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// Gives the base class each customer's name, system number and installation number as the
        /// strings it works with for that customer.
        /// </summary>
        private RSPCustomersViewModel()
            : base(c => new[] { c.CustomerName, c.SystemNumber, c.InstallationNumber })
        {
        }

        public System.Collections.ObjectModel.ObservableCollection<Customer> CustomerList
        {
            get { return Items; }
        }

        /// <summary>
        /// The customer the customer window edits; null (adding) empties its fields.
        /// </summary>
        public Customer Customer
        {
            get { return customer; }
            set
            {
                // The field is assigned directly, so bindings to Customer itself get no change
                // notice; only the three copied fields notify.
                customer = value;
                CustomerName = value == null ? string.Empty : value.CustomerName;
                SystemNumber = value == null ? string.Empty : value.SystemNumber;
                InstallationNumber = value == null ? string.Empty : value.InstallationNumber;
            }
        }

        /// <summary>
        /// A plain flag with no change notice, and nothing in this class sets it.
        /// </summary>
        public bool IsAddCustomer { get; set; }

        public string CustomerName { get { return customerName; } set { Set(ref customerName, value, "CustomerName"); } }

        public string SystemNumber { get { return systemNumber; } set { Set(ref systemNumber, value, "SystemNumber"); } }

        public string InstallationNumber { get { return installationNumber; } set { Set(ref installationNumber, value, "InstallationNumber"); } }

        public void InitializeContent()
        {
            // Replaces the base list's items with the loaded customers, and CustomerList returns
            // the same Items collection.
            SetItems(Customer.LoadAllCustomers());
        }
    }
}
