namespace SyveTia.ResultProcessor
{
    /// <summary>
    /// Holds only the data folder path it was given.
    /// </summary>
    public class OverviewDataGenerator
    {
        private string dataFolder = string.Empty;
        public OverviewDataGenerator(string path)
        {
            dataFolder = path;
        }
    }
}
