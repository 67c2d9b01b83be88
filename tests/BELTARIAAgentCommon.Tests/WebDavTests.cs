/*
 * Exercises the agent's WebDAV client against a live server. Folders and files are created,
 * listed, uploaded, read, locked, copied, moved and deleted under the root that OpenRoot returns,
 * each test working in uniquely named folders. Two tests need no server: one parses an indented
 * lockdiscovery body with LockExtractor, and one serializes SAPTasksList XML again.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml;
using BELTARIA.Agent.Common.WebDav;
using Xunit;

namespace BELTARIAAgentCommon.Tests
{
    public class WebDavTests
    {
        /// <summary>The stand-in's root folder, opened as the agent's WebDAV connection opens it.</summary>
        private static IFolder OpenRoot()
        {
            // The server is started first when needed, so any test that calls OpenRoot can run on
            // its own.
            WebDavStandIn.EnsureRunning();
            ConnectionSetting setting = new ConnectionSetting(WebDavStandIn.Url, false)
            {
                Credential = new NetworkCredential(WebDavStandIn.User, WebDavStandIn.Password)
            };
            return new WebDavConnection(setting).OpenFolder(setting.Root);
        }

        [Fact]
        public void ClientListsPutsGetsLocksAndDeletesOnTheServer()
        {
            IFolder root = OpenRoot();
            Assert.NotNull(root);

            // A GUID name keeps runs apart and lets the listing check find exactly this folder.
            string folderName = "test-" + Guid.NewGuid().ToString("N");
            IFolder folder = root.CreateFolder(folderName);
            // The new folder must appear in root's listing with ItemType.Folder.
            Assert.Contains(root.GetChildren(false), r => r.ItemType == ItemType.Folder && r.DisplayName == folderName);

            IFile file = folder.CreateFile("Result.xml");
            byte[] content = Encoding.UTF8.GetBytes("<Result>ok</Result>");
            file.Upload(new MemoryStream(content));

            IFile listed = folder.GetChildren(false).OfType<IFile>().Single(f => f.DisplayName == "Result.xml");
            // ContentLength from the listing equals the uploaded byte count, so the server reports
            // the size that was sent.
            Assert.Equal(content.Length, listed.ContentLength);
            IFile read = folder.GetFile("Result.xml");
            using (StreamReader reader = new StreamReader(read.GetReadStream(), Encoding.UTF8))
                Assert.Equal("<Result>ok</Result>", reader.ReadToEnd());

            // Deleting through the handle from GetFile removes the file on the server, as the
            // following listing shows.
            read.Delete();
            Assert.DoesNotContain(folder.GetChildren(false), r => r.DisplayName == "Result.xml");

            // An exclusive lock keeps other writers out until it is unlocked.
            IFile locked = folder.CreateFile("Locked.xml");
            LockInfo lockInfo = locked.Lock(LockScope.Exclusive, false, "agent", TimeSpan.FromSeconds(600));
            Assert.Equal(LockScope.Exclusive, lockInfo.LockScope);
            Assert.Equal("agent", lockInfo.Owner);
            // While the exclusive lock is held, an upload fails with a WebException whose response
            // carries status 423 (Locked).
            WebException refused = Assert.Throws<WebException>(() => locked.Upload(new MemoryStream(content)));
            Assert.Equal((HttpStatusCode)423, ((HttpWebResponse)refused.Response).StatusCode);
            locked.Unlock();
            // After Unlock, a new handle from GetFile can write the file again.
            folder.GetFile("Locked.xml").Upload(new MemoryStream(content));

            // The folder is deleted while Locked.xml is still inside, and it disappears from
            // root's listing.
            folder.Delete();
            Assert.DoesNotContain(root.GetChildren(false), r => r.DisplayName == folderName);
        }

        // A copy and a move land in the destination folder under the given name.
        [Fact]
        public void FileIsCopiedAndMovedIntoAnotherFolder()
        {
            IFolder root = OpenRoot();
            IFolder source = root.CreateFolder("test-" + Guid.NewGuid().ToString("N"));
            IFolder target = root.CreateFolder("test-" + Guid.NewGuid().ToString("N"));
            try
            {
                IFile file = source.CreateFile("Result.xml");
                // The copy leaves Result.xml in source, and the move afterwards takes it out, so
                // target ends up with both names and source with neither.
                file.CopyTo(target, "Copy.xml", false, false);
                file.MoveTo(target, "Moved.xml", false, false);
                Assert.True(target.Exist("Copy.xml", false));
                Assert.True(target.Exist("Moved.xml", false));
                Assert.False(source.Exist("Result.xml", false));
            }
            finally
            {
                // Both folders are removed even when an assertion fails, so no test folders remain
                // on the server.
                source.Delete();
                target.Delete();
            }
        }

        // A server that indents its XML puts whitespace between lockscope and its child.
        [Fact]
        public void IndentedLockDiscoveryIsRead()
        {
            // Newlines and spaces sit between lockscope and its shared child, so the extractor has
            // to pass over whitespace nodes to find the scope element.
            string xml = "<D:lockdiscovery xmlns:D=\"DAV:\">\n <D:activelock>\n  <D:lockscope>\n   <D:shared/>\n  </D:lockscope>\n"
                + "  <D:owner>agent</D:owner>\n </D:activelock>\n</D:lockdiscovery>";
            using (XmlReader reader = XmlReader.Create(new StringReader(xml)))
            {
                LockInfo lockInfo = new LockExtractor(reader, false).Lock;
                Assert.Equal(LockScope.Shared, lockInfo.LockScope);
                Assert.Equal("agent", lockInfo.Owner);
            }
        }

        // A task list read back from the share, with a task lacking its optional attributes, is written again.
        [Fact]
        public void TaskListWithATaskLackingOptionalAttributesIsSerializedAgain()
        {
            // The Task sets only TaskID and Name, so serialization has to cope with every other
            // attribute left unset.
            SAPTasksList list = SAPTasksList.DeserializeFromXml("<SAPTasks SystemNumber=\"1\"><Task TaskID=\"t1\" Name=\"Backup\" /></SAPTasks>");
            string xml = list.SerializeToXml();
            // Only the name is compared. What matters is that SerializeToXml does not throw and
            // yields XML that reads back.
            Assert.Equal("Backup", SAPTasksList.DeserializeFromXml(xml).Tasks[0].Name);
        }
    }
}
