/*
 * A downloader class whose only member is an empty public constructor; it does not implement
 * IResultDownloader.
 */
namespace SyveTia.ResultDownloader
{
    class RFCResultDownloader
    {
        public  RFCResultDownloader()
        {
         
        }
    }
}
