/*
 * Opens the studio's WinForms dialogs non-modally, sets their controls and clicks their buttons,
 * then checks the effect through the backend classes or the saved settings. A button that opens a
 * modal window blocks inside the click. An Answers timer on the same message loop finds those
 * windows, confirms message boxes and hands other dialogs to a per-test handler that fills and
 * closes them. Private controls are reached by reflection through Field, and buttons through Click
 * by name or text. The database tests call BackendTests.EnsureDatabase first, while the agent test
 * hosts its own WCF user service on a free local port.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using System.Windows.Forms;
using BELTARIA.Agent.Common.WebDav;
using BELTARIA.Agent.Console.RSPAgentServiceClient;
using BELTARIA.Studio.Backend.Class;
using BELTARIA.Studio.Class.Help;
using BELTARIA.Studio.Class.Task;
using BELTARIA.Studio.Dialogs;
using Xunit;
using StudioTask = BELTARIA.Studio.Class.Task.Task;

namespace VelneRo.Tests
{
    /// <summary>
    /// The WinForms dialogs of the Tools menu and the WebDAV/database settings, shown and clicked
    /// as a user does (needs a display: run under xvfb-run -a), against the SQL Server and WebDAV
    /// stand-ins. A timer answers the windows they open.
    /// </summary>
    [Collection("TaskHelper")]
    public class DialogTests
    {
        /// <summary>
        /// Message boxes get Yes/OK (their captions are kept); other modal windows go to the handler.
        /// </summary>
        private sealed class Answers : IDisposable
        {
            /// <summary>
            /// A WinForms timer ticks on the UI thread's message loop, which a modal dialog keeps
            /// pumping. The handler therefore runs while a click is still blocked inside the
            /// dialog, and the 50 ms interval sets how quickly windows are answered.
            /// </summary>
            private readonly Timer timer = new Timer { Interval = 50 };
            public readonly List<string> Captions = new List<string>();

            public Answers(Action<Form> handle)
            {
                timer.Tick += (s, e) =>
                {
                    // The open forms are copied to a list first, because clicking closes forms and
                    // changes Application.OpenForms during the loop.
                    foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible).ToList())
                    {
                        // Forms whose type is named MessageBoxForm count as message boxes: their
                        // caption is recorded in order and a button named Yes, or labelled Yes or
                        // OK, is clicked. Every other modal form goes to the handler.
                        if (form.GetType().Name != "MessageBoxForm") { handle(form); continue; }
                        Captions.Add(form.Text);
                        Click(form, "Yes", "OK");
                    }
                };
                timer.Start();
            }

            /// <summary>
            /// Disposing stops the timer, so modal windows opened after the using block are no
            /// longer answered.
            /// </summary>
            public void Dispose() { timer.Dispose(); }
        }

        /// <summary>
        /// A button whose Name equals the first name comes first. Otherwise it takes the first
        /// button, in depth-first order, whose text without the &amp; mnemonic marker matches any
        /// of the names. For example, Click(form, "Yes", "OK") on a box with only an "&amp;OK"
        /// button clicks that button. If nothing matches, First throws and the test fails.
        /// </summary>
        private static void Click(Form form, params string[] names)
        {
            form.Controls.Find(names[0], true).OfType<Button>().Concat(Descendants(form).OfType<Button>().Where(b => names.Contains(b.Text.Replace("&", "")))).First().PerformClick();
        }

        private static IEnumerable<Control> Descendants(Control control)
        {
            // Yields each child before its own descendants, so the search runs depth-first in
            // control order.
            return control.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Descendants(c)));
        }

        private static T Field<T>(object form, string name)
        {
            // Dialog controls are private fields, so they are read by reflection, and the name
            // must match the field exactly.
            return (T)form.GetType().GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public).GetValue(form);
        }

        private static void Select(DataGridView grid, string value)
        {
            // Picks the first row with any cell equal to the value, then sets both the grid's
            // current cell and the row's selection to it.
            DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().First(r => r.Cells.Cast<DataGridViewCell>().Any(c => Equals(c.Value, value)));
            grid.CurrentCell = row.Cells[0];
            row.Selected = true;
        }

        private static string NewTask()
        {
            string guid = Guid.NewGuid().ToString();
            // The task is stored straight from a minimal definition with one Task element, so
            // these tests depend neither on TaskHelper nor on the template file.
            StudioTask.SaveTask(guid, "<Definition><Tasks><Task Name=\"Dialog task\" Category=\"GenericHealthCheck\" Priority=\"High\" Version=\"1\" /></Tasks></Definition>", null, false, false);
            return guid;
        }

        [Fact]
        public void CustomersAreAddedRenamedAndDeleted()
        {
            BackendTests.EnsureDatabase();
            string systemNumber = "SN" + Guid.NewGuid().ToString("N").Substring(0, 10);
            string name = "Added";
            using (CustomerManageForm form = new CustomerManageForm())
            using (new Answers(dialog =>
            {
                // One handler serves both the add and the edit dialog. The numbers are typed only
                // when the system number box is editable. The name is read from the captured
                // variable when the dialog appears, so setting it to "Renamed" before the update
                // click makes the edit dialog type that name.
                CustomerForm customer = (CustomerForm)dialog;
                if (!customer.txtSystemNumber.ReadOnly) { customer.txtSystemNumber.Text = systemNumber; customer.txtInstallNumber.Text = "0020000009"; }
                customer.txtCustomerName.Text = name;
                Click(customer, "OK");
            }))
            {
                form.Show();
                // The click returns only after the dialog that btnAdd opens has been answered and
                // closed, so the new customer can be checked at once.
                Click(form, "btnAdd");
                Assert.Equal("Added", Customer.LoadAllCustomers().Single(c => c.SystemNumber == systemNumber).CustomerName);
                name = "Renamed";
                Select(Field<DataGridView>(form, "dataGridCustomers"), systemNumber);
                Click(form, "btnUpdate");
                Assert.Equal("Renamed", Customer.LoadAllCustomers().Single(c => c.SystemNumber == systemNumber).CustomerName);
                Select(Field<DataGridView>(form, "dataGridCustomers"), systemNumber);
                // The timer answers Yes to any confirmation box the delete shows.
                Click(form, "btnDelete");
                Assert.False(Customer.IsExist(systemNumber, "0020000009"));
            }
        }

        [Fact]
        public void TasksAreAssignedThenUnassignedForACustomerAndDeleted()
        {
            BackendTests.EnsureDatabase();
            string systemNumber = "SN" + Guid.NewGuid().ToString("N").Substring(0, 10);
            Customer.Insert(systemNumber, "0020000008", "Customer " + systemNumber, null);
            string guid = NewTask();
            bool preselected = false;
            using (ManageTasksForm form = new ManageTasksForm())
            using (new Answers(dialog =>
            {
                // In the publish dialog, the handler records whether the task chosen in the grid
                // arrived already checked, then checks the new customer and confirms.
                CheckedListBox customers = Field<CheckedListBox>(dialog, "lstCustomers");
                preselected = Field<CheckedListBox>(dialog, "lstTasks").CheckedItems.Cast<StudioTask>().Any(t => t.TaskID == guid);
                customers.SetItemChecked(customers.Items.Cast<Customer>().ToList().FindIndex(c => c.SystemNumber == systemNumber), true);
                Click(dialog, "OK");
            }))
            {
                form.Show();
                DataGridView tasks = Field<DataGridView>(form, "TaskDataGridView");
                Select(tasks, guid);
                Click(form, "btnPublishTask");
                Assert.True(preselected);
                Assert.Contains(StudioTask.LoadTask(guid, true).Assignments, a => a.Customer.SystemNumber == systemNumber);

                using (CustomerTasksForm customers = new CustomerTasksForm())
                {
                    customers.Show();
                    TreeView tree = Field<TreeView>(customers, "CustomerList");
                    // The customer node is found through its Tag, which holds the Customer object,
                    // before the task row is selected in TasksData.
                    tree.SelectedNode = tree.Nodes.Cast<TreeNode>().First(n => ((Customer)n.Tag).SystemNumber == systemNumber);
                    Select(Field<DataGridView>(customers, "TasksData"), guid);
                    Click(customers, "btnUnassign");
                    Assert.Empty(StudioTask.LoadTask(guid, true).Assignments);
                }

                Select(tasks, guid);
                Click(form, "btnDeleteTask");
                Assert.False(StudioTask.TaskExist(guid));
            }
        }

        [Fact]
        public void WebDavAndDatabaseSettingsAreTestedAndSavedWithTheirAccount()
        {
            BackendTests.EnsureDatabase();
            using (WebDavConfigurationForm form = new WebDavConfigurationForm())
            using (Answers answers = new Answers(dialog => { }))
            {
                form.Show();
                Click(form, "btnSave");
                // Saving with unchanged settings tests both connections and shows two message
                // boxes, captured in order: one captioned "Success" and one with the localized
                // success status.
                Assert.Equal(new[] { "Success", BELTARIA.Agent.Console.Globalization.GeneralResources.TaskReport_Status_Success }, answers.Captions);
            }
            // The form starts from the settings that EnsureDatabase saved, so the saved account
            // and server are those values.
            ConnectionSetting saved = WebDavConnectionSettingUtility.Load();
            Assert.Equal("webdav", saved.Credential.UserName);
            Assert.Equal("Stand1n!", saved.Credential.Password);
            Assert.Equal("127.0.0.1,1433", saved.DatabaseServer);
        }

        [Fact]
        public void SaveWithTheProxyOnAndNoPortAsksForThePort()
        {
            BackendTests.EnsureDatabase();
            using (WebDavConfigurationForm form = new WebDavConfigurationForm())
            using (Answers answers = new Answers(dialog => { }))
            {
                form.Show();
                // With the proxy on and an empty port, the save must stop with one error box and
                // leave DialogResult at None, so the form stays open.
                Field<CheckBox>(form, "webDavProxyCheck").Checked = true;
                Field<TextBox>(form, "webDavProxyPort").Text = "";
                Click(form, "btnSave");
                Assert.Equal(new[] { BELTARIA.Agent.Console.Globalization.GeneralResources.MessageBox_Title_Error }, answers.Captions);
                Assert.Equal(DialogResult.None, form.DialogResult);
            }
        }

        /// <summary>
        /// The agent's user service as far as the connection dialog calls it (its contract's names).
        /// </summary>
        [ServiceContract(Name = "IUserService", Namespace = "http://service.vendor.example/smb/sbo/rsp/")]
        public interface IAgentUsers
        {
            /// <summary>
            /// WCF matches calls by action names built from the contract namespace, contract name
            /// and operation name. These must equal the client's for the dialog's calls to arrive.
            /// </summary>
            [OperationContract] bool LogOn(string userName, string password, ClientType clientType);
            [OperationContract] bool LogOff(string userName, ClientType clientType);
        }

        /// <summary>
        /// InstanceContextMode.Single is required because the host is created from an existing
        /// instance.
        /// </summary>
        [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
        public class AgentUsers : IAgentUsers
        {
            /// <summary>
            /// Logon succeeds only for user admin with this one password and the TaskComposer
            /// client type.
            /// </summary>
            public bool LogOn(string userName, string password, ClientType clientType) { return userName == "admin" && password == "Admin1234" && clientType == ClientType.TaskComposer; }
            public bool LogOff(string userName, ClientType clientType) { return true; }
        }

        [Fact]
        public void AgentConnectionIsSavedOnlyWhenItsLogonSucceeds()
        {
            // Listening on port 0 lets the system pick a free port, which is read and then
            // released for the service host.
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            string port = ((IPEndPoint)free.LocalEndpoint).Port.ToString();
            free.Stop();
            ServiceHost host = new ServiceHost(new AgentUsers());
            // The service listens without security at /RSP/UserService on that port, and the
            // dialog reaches it from the server and port typed into it.
            host.AddServiceEndpoint(typeof(IAgentUsers), new NetTcpBinding(SecurityMode.None), "net.tcp://localhost:" + port + "/RSP/UserService");
            host.Open();
            try
            {
                // The wrong password runs first, so no connection with this port has been saved
                // when its failure is checked. Each attempt uses a new form.
                foreach (string password in new[] { "wrong", "Admin1234" })
                {
                    using (BELTARIAConnectionConfigForPSForm form = new BELTARIAConnectionConfigForPSForm())
                    {
                        form.Show();
                        Field<TextBox>(form, "txtBeltariaServer").Text = "localhost";
                        Field<TextBox>(form, "txtBeltariaPort").Text = port;
                        Field<TextBox>(form, "txtBeltariaUserName").Text = "admin";
                        Field<TextBox>(form, "txtBeltariaPassword").Text = password;
                        Field<Button>(form, "btn_Import23").PerformClick();
                        Assert.Equal(password == "wrong" ? DialogResult.Abort : DialogResult.OK, form.DialogResult);
                        Assert.Equal(password == "wrong", form.ErrorMessage.Length > 0);
                        // After a failure, the saved config is missing or names another port, and
                        // ?. turns a missing config into a mismatch. After success, it holds the
                        // typed port.
                        Assert.Equal(password == "wrong", DatabaseAndConfigurationHelper.Current.GetRspConnectionConfig()?.Port != port);
                    }
                }
            }
            finally
            {
                // Abort closes the host immediately. It sits in finally so the port is released
                // even when an assertion fails.
                host.Abort();
            }
        }
    }
}
