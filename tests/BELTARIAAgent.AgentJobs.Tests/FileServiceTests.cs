/*
 * Uploads a file to the agent's file service in two chunks, then checks that it exists, its size,
 * its place in the Task folder listing, and a download of the joined content. The test class is
 * its own duplex callback, and its progress handler ignores every notification.
 */
using System.Linq;
using System.Text;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Services;
using BELTARIA.Agent.Services.DataContracts;
using Xunit;

namespace BELTARIA.Agent.AgentJobs.Tests
{
    [Collection("agent")]
    public class FileServiceTests : IFileServiceCallback
    {
        private readonly AgentHost agent;
        public FileServiceTests(AgentHost agent) { this.agent = agent; }

        public void OnFileTransfer(string fileName, long totalBytes, long transferedBytes) { }

        [Fact]
        public void FileIsUploadedInPartsListedAndDownloaded()
        {
            IFileService files = AgentHost.DuplexChannel<IFileService>(this, "FileService");
            byte[] first = Encoding.UTF8.GetBytes("<Definition>"), second = Encoding.UTF8.GetBytes("</Definition>");
            string onService = null;
            // onService goes in as null, and the ref argument returns the name the service stored
            // the file under. The second chunk reuses that name with offset first.Length (12
            // bytes), so it continues the same file.
            Assert.True(files.UploadFile(FileCategory.Task, first, 0, "jobs-upload.xml", ref onService, true));
            Assert.True(files.UploadFile(FileCategory.Task, second, first.Length, "jobs-upload.xml", ref onService, true));
            Assert.True(files.FileExists(onService));
            // 12 bytes of "<Definition>" plus 13 of "</Definition>" make the expected size of 25.
            Assert.Equal(first.Length + second.Length, files.GetFileSize(onService));
            Assert.Contains(files.GetFilesInFolder(FileCategory.Task), f => f == onService);

            int size = 1024;
            // size goes in as the most bytes wanted (1024) and comes back as the count read, here
            // 25. Only that prefix of back is decoded below.
            byte[] back = files.DownloadFile(System.IO.Path.GetDirectoryName(onService), System.IO.Path.GetFileName(onService), 0, ref size);
            Assert.Equal("<Definition></Definition>", Encoding.UTF8.GetString(back, 0, size));
            Assert.False(files.FileExists(onService + ".missing"));
        }
    }
}
