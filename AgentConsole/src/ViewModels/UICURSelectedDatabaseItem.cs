/*
 * Wraps a company as a checkable row whose company and group name are fixed at construction, with
 * DatabaseName read from the company and IsSelected reporting each change to bindings.
 */
using BELTARIA.Agent.Console.Models;
using BELTARIA.Agent.Console.RSPAgentServiceClient;

namespace BELTARIA.Agent.Console.ViewModels
{
  /// <summary>
  /// A company database chosen for a content upload request, grouped by its database server.
  /// </summary>
  public class UICURSelectedDatabaseItem : RSPData
  {
    bool isSelected;

    public UICURSelectedDatabaseItem(CompanyEntity company, string groupName)
    {
      this.Company = company;
      this.GroupName = groupName;
    }

    public CompanyEntity Company { get; private set; }

    public string DatabaseName
    {
      // A null company gives an empty name instead of throwing.
      get { return Company == null ? string.Empty : Company.dbName; }
    }

    public string GroupName { get; private set; }

    public bool IsSelected
    {
      get { return isSelected; }
      set
      {
        isSelected = value;
        // The notification is raised on every set, even when the value is unchanged.
        OnPropertyChanged("IsSelected");
      }
    }
  }
}
