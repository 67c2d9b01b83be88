/*
 * Holds one log entry row for data binding, with a selection flag, an identifier, machine, server
 * and common database names, and a log entity whose date and size supply the displayed time and
 * size. Setting a property raises a change notification under its own name. Setting IsSelected
 * also raises OnSelectedChanged first, and the constructor subscribes an empty handler so that
 * event has a subscriber from construction on.
 */
using System;
using BELTARIA.Agent.Common.Utilities;
using BELTARIA.Agent.Console.Models;
using BELTARIA.Agent.Console.RSPAgentServiceClient;

namespace BELTARIA.Agent.Console.ViewModels
{
  public class UICURSelectedLogItem : RSPData
  {
    // items 
    B1LogItemMemoryEntity entity = new B1LogItemMemoryEntity();
    bool isSelected = false;
    int logID = 0;
    string pcName = string.Empty;
    DateTime createTime = DateTime.Now;
    string createTimeString = string.Empty;
    long size = 0;
    string sizeString = "";
    DbConnectionConfig dbConnConfig;
    string server = "";
    string commonDbName = "";


    public bool IsSelected
    {
      get { return isSelected; }
      set
      {
        isSelected = value;
        // Raised directly without a null check, which relies on the handler the constructor
        // attaches.
        OnSelectedChanged();
        OnPropertyChanged("IsSelected");
      }
    }

    public B1LogItemMemoryEntity Entity
    {
      get { return entity; }
      set
      {
        entity = value;
        OnPropertyChanged("Entity");
      }
    }

    public int LogID
    {
      get { return logID; }
      set
      {
        logID = value;
        OnPropertyChanged("LogID");
      }
    }

    public string PcName
    {
      get { return pcName; }
      set
      {
        pcName = value;

        OnPropertyChanged("PcName");
      }
    }

    public DateTime CreateTime
    {
      get { return createTime; }
      set
      {
        createTime = value;

        OnPropertyChanged("CreateTime");
      }
    }

    public string CreateTimeString
    {
      get
      {
        // The text is derived from the entity's log date each time; the setter's stored string is
        // not what this returns.
        return DateUtility.ToLocalShortGeneralDisplayString(Entity.logDate);
      }
      set
      {
        createTimeString = value;

        OnPropertyChanged("CreateTimeString");
      }
    }

    public long Size
    {
      // Reads the entity's log size, so the value the setter stores is not what this getter
      // returns.
      get { return Entity.logSize; }
      set
      {
        size = value;

        OnPropertyChanged("Size");
      }
    }

    public string SizeString
    {
      get
      {
        // Formats the entity-backed Size on every read.
        return Common.Extensions.Long.FormatSize(Size);
      }
      set
      {
        sizeString = value;

        OnPropertyChanged("SizeString");
      }
    }

    public string Server
    {
      get { return server; }
      set
      {
        server = value;

        OnPropertyChanged("Server");
      }
    }

    public string CommonDbName
    {
      get { return commonDbName; }
      set
      {
        commonDbName = value;

        OnPropertyChanged("CommonDbName");
      }
    }

    public string ServerCommonDbName
    {
      // Joins the two names with a pipe, for example CommonDbName "A" and Server "S" give "A|S".
      get { return String.Format("{0}|{1}", commonDbName, server); }
    }

    public DbConnectionConfig DbConnectionConfig
    {
      get { return dbConnConfig; }
      set
      {
        dbConnConfig = value;
        OnPropertyChanged("DbConnectionConfig");
      }
    }

    public UICURSelectedLogItem()
    {
      // Keeps the event non-null so IsSelected can raise it safely.
      OnSelectedChanged += UICURSelectedLogItem_OnSelectedChanged;
    }

    private void UICURSelectedLogItem_OnSelectedChanged()
    {
    }

    public event IsSelectedChangedHandler OnSelectedChanged;
  }
}
