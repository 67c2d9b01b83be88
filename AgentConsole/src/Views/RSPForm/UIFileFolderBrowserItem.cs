/*
 * Header object shown for each folder-browser tree node, holding a display name and an item type
 * that selects the icon.
 */
using BELTARIA.Agent.Console.Models;

namespace BELTARIA.Agent.Console.Views.RSPForm
{
    public class UIFileFolderBrowserItem : RSPData
    {
        private string displayName = string.Empty;

        public string DisplayName
        {
            get { return displayName; }
            set
            {
                displayName = value;
                OnPropertyChanged("DisplayName");
            }
        }

        private ItemType itemType = ItemType.Folder;

        public ItemType ItemType
        {
            get { return itemType; }
            set
            {
                itemType = value;
                OnPropertyChanged(nameof(ItemType));
            }
        }

        /// <summary>
        /// Maps each item type to an icon resource path; any other type falls back to the document
        /// icon.
        /// </summary>
        public string ImageSourceString
        {
            get
            {
                if (ItemType == ItemType.File)
                {
                    return "/AgentConsole;component/Resources/icons/Generic_Document.png";
                }
                else if (ItemType == ItemType.Folder)
                {
                    return "/AgentConsole;component/Resources/icons/Folder_Open.png";
                }
                else if (ItemType == ItemType.Disk)
                {
                    return "/AgentConsole;component/Resources/icons/Generic_Device.png";
                }

                return "/AgentConsole;component/Resources/icons/Generic_Document.png";
            }
        }

        /// <summary>
        /// The tree uses this text to build paths and to find nodes by name, so it must stay the
        /// bare DisplayName.
        /// </summary>
        public override string ToString()
        {
            return DisplayName.ToString();
        }
    }
}
