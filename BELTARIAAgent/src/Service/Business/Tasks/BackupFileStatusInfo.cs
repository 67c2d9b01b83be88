/*
 * Holds the status record for one backed-up file: its name, original and backup paths, a status
 * that starts as None, and a message.
 */
namespace BELTARIA.Agent.Service.Business.Tasks
{
    public class BackupFileStatusInfo
    {
        public string Name { get; set; }
        public string OriginalPath { get; set; }
        public string BackupPath { get; set; }
        public BackupFileStatus Status { get; set; }
        public string Message { get; set; }

        public BackupFileStatusInfo()
        {
            this.Status = BackupFileStatus.None;
        }
    }
}
