using BELTARIA.Agent.Common.Extensions;
using BELTARIA.Agent.Console.Globalization;
using BELTARIA.Agent.Console.Models;
using BELTARIA.Agent.Console.RSPAgentServiceClient;
using System;

namespace BELTARIA.Agent.Console.ViewModels
{
  /// <summary>
  /// this class is used for the UI data binding
  /// </summary>
  public class UICURSelectedFileItem : RSPData
  {
    /// <summary>
    /// file name, it is the file key
    /// </summary>
    string name = "";

    /// <summary>
    ///  the location the file stored
    ///  in console, service or database
    /// </summary>
    FileContentLocationType location = FileContentLocationType.Console;

    string locationString = "";

    /// <summary>
    /// the size of file
    /// </summary>
    long size = 0;
    /// <summary>
    /// Holds the display text for the size, kept separately from the numeric size.
    /// </summary>
    string sizeString = "";

    /// <summary>
    /// the file name to indentify the file
    /// </summary>
    public string Name
    {
      get { return name; }
      set
      {
        name = value;
        OnPropertyChanged("Name");
      }
    }

    /// <summary>
    /// the file location
    /// </summary>
    public FileContentLocationType Location
    {
      get { return location; }
      set
      {
        location = value;
        OnPropertyChanged("Location");
      }
    }
    public string LocationString
    {
      get
      {
        // Each known location maps to its localized label. Any other value shows the general
        // not-available text, and the stored locationString is not read.
        switch (this.Location)
        {
          case FileContentLocationType.Console:
            return GeneralResources.CUR_Text_Location_Console;
          case FileContentLocationType.Service:
            return GeneralResources.CUR_Text_Location_Service;
          case FileContentLocationType.Database:
            return GeneralResources.CUR_Text_Location_DbServer;
          default:
            return GeneralResources.General_Text_NotAvailable;
        }
      }
      set
      {
        locationString = value;
        OnPropertyChanged("LocationString");
      }
    }

    /// <summary>
    /// file size
    /// </summary>
    public long Size
    {
      get { return size; }
      set
      {
        size = value;

        OnPropertyChanged("Size");
      }
    }

    /// <summary>
    /// SizeString is returned exactly as it was set and is not derived from Size, so callers set
    /// both values.
    /// </summary>
    public string SizeString
    {
      get { return sizeString; }
      set
      {
        sizeString = value;

        OnPropertyChanged("SizeString");
      }
    }

  }
}
