namespace SyveTia.ResultDownloader
{
    /// <summary>
    /// Both methods return a success flag to the caller.
    /// </summary>
    interface IResultDownloader
    {
        /// <summary>
        /// Start to downloader
        /// </summary>
        bool Start();
        /// <summary>
        /// Stop to downloader
        /// </summary>
        bool Stop();
    }
}
