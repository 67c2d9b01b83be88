/*
 * Enumerations for a folder-browser dialog, giving an item's kind and a folder's location.
 */
using System;
using System.Windows;
using System.IO;
using BELTARIA.Agent.Console.ViewModels;
using System.Windows.Interop;
using System.Windows.Controls;
using BELTARIA.Agent.Console.RSPAgentServiceClient;
using System.Security.Authentication;

namespace BELTARIA.Agent.Console.Views.RSPForm
{
	//Item type in dialog
	public enum ItemType
	{
		File = 0,
		Folder,
        /// <summary>
        /// Disk takes the implicit value 2, after File at 0 and Folder at 1.
        /// </summary>
        Disk
	}

	//Folder location type
	public enum FolderLocation
	{
		Local,
		Server,
        DatabaseServer
	}
}
