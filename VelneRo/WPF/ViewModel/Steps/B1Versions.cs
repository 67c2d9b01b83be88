/*
 * Plain string pair that B1VersionDetailViewModel maps to a Version element's key and value.
 */
namespace BELTARIA.Studio.WPF.ViewModel.Steps
{
    public class B1Versions
    {
        public string VersionNumber
        {
            get;
            set;
        }

        public string VersionString
        {
            get;
            set;
        }
    }
}
