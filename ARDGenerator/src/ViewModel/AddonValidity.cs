using System.Collections.ObjectModel;

namespace ARDGenerator.ViewModel
{
    /// <summary>
    /// Shared list of the version ranges the version rows edit.
    /// </summary>
    public class AddonValidity : Base
    {
        private static readonly AddonValidity instance = new AddonValidity();

        public static AddonValidity Instance
        {
            get { return instance; }
        }

        public ObservableCollection<AddonVersionCompatibility> Items { get; } = new ObservableCollection<AddonVersionCompatibility>();
    }

    /// <summary>
    /// One version range row of AddonValidity.
    /// </summary>
    public class AddonVersionCompatibility : Base
    {
    }
}
