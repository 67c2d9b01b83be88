/*
 * Exposes one open database session for data binding, reading the database name and group from a
 * selected database item and the program, host, user and status from a session entity, and writing
 * those four session values straight back into that entity. Replacing either object raises change
 * notifications for the properties derived from it. The nested comparer and the overridden hash
 * both use the same six values, so items holding equal values hash alike.
 */
using BELTARIA.Agent.Console.RSPAgentServiceClient;
using System;
using System.Collections.Generic;
using BELTARIA.Agent.Console.Models;

namespace BELTARIA.Agent.Console.ViewModels
{
  public class UICUROpenDBConnectionItem : RSPData
  {
    UICURSelectedDatabaseItem dbItem;
    DbSessionMemoryEntity sessionEntity;

    public static IEqualityComparer<UICUROpenDBConnectionItem> GetComparer()
    {
      return new Comparer();
    }

    /// <summary>
    /// Two items count as the same session when their database name, group, host, user, status
    /// and program all match, so this comparer can be used to drop duplicates from a list.
    /// </summary>
    internal class Comparer : IEqualityComparer<UICUROpenDBConnectionItem>
    {
      /// <summary>
      /// Two nulls are equal and one null is not; otherwise all six strings must match by ordinal
      /// value comparison.
      /// </summary>
      public bool Equals(UICUROpenDBConnectionItem b1, UICUROpenDBConnectionItem b2)
      {
        if (b1 == null && b2 == null)
        {
          return true;
        }
        else if (b1 == null || b2 == null)
        {
          return false;
        }
        else if (b1.DBName == b2.DBName && b1.GroupName == b2.GroupName && b1.HostName == b2.HostName
          && b1.UserName == b2.UserName && b1.Status == b2.Status && b1.ProgramName == b2.ProgramName)
        {
          return true;
        }
        else
        {
          return false;
        }
      }
      /// <summary>
      /// Delegates to the item's overridden GetHashCode, which uses the same six fields that Equals
      /// compares, so hash-based collections group equal items together.
      /// </summary>
      public int GetHashCode(UICUROpenDBConnectionItem ocItem)
      {
        return ocItem.GetHashCode();
      }
    }

    public override int GetHashCode()
    {
      // XOR of the six string hashes, so field order does not affect the result; every one of
      // these values must be non-null or the call throws.
      return DBName.GetHashCode() ^ DbItem.GroupName.GetHashCode() ^ HostName.GetHashCode() ^ UserName.GetHashCode() ^ Status.GetHashCode()
        ^ ProgramName.GetHashCode();
    }

    /// <summary>
    /// Both arguments are stored without checks, and every derived property dereferences them, so
    /// they must be non-null before binding reads any value.
    /// </summary>
    public UICUROpenDBConnectionItem(UICURSelectedDatabaseItem item, DbSessionMemoryEntity session)
    {
      this.dbItem = item;
      this.sessionEntity = session;
    }

    public UICURSelectedDatabaseItem DbItem
    {
      get { return dbItem; }
      // GroupName is computed from the database item, so the binding is told to re-read it as
      // well.
      set
      {
        dbItem = value;
        OnPropertyChanged("DbItem");
        OnPropertyChanged("GroupName");
      }
    }
    public string GroupName
    {
      get { return dbItem.GroupName; }
    }

    public string DBName
    {
      get { return dbItem.DatabaseName; }
    }

    public DbSessionMemoryEntity SessionEntity
    {
      get { return sessionEntity; }
      // All four session properties read through this entity, so each one is re-announced when it
      // is replaced.
      set
      {
        sessionEntity = value;
        OnPropertyChanged("SessionEntity");
        OnPropertyChanged("ProgramName");
        OnPropertyChanged("HostName");
        OnPropertyChanged("UserName");
        OnPropertyChanged("Status");
      }
    }

    public string ProgramName
    {
      get { return sessionEntity.programName; }
      set
      {
        // The value goes into the shared session entity itself, so any other holder of that entity
        // sees the change.
        sessionEntity.programName = value;
        OnPropertyChanged("ProgramName");
      }
    }
    public string HostName
    {
      get { return sessionEntity.hostName; }
      set
      {
        sessionEntity.hostName = value;
        OnPropertyChanged("HostName");
      }
    }
    public string UserName
    {
      get { return sessionEntity.loginUserName; }
      set
      {
        sessionEntity.loginUserName = value;
        OnPropertyChanged("UserName");
      }
    }
    public string Status
    {
      get { return sessionEntity.status; }
      set
      {
        sessionEntity.status = value;
        OnPropertyChanged("Status");
      }
    }
  }
}
