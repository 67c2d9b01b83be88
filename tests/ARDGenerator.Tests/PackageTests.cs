/*
 * Packs an add-on the way MainWindow.Package does, inside a fresh temporary folder that Dispose
 * deletes. It clears a staging folder, adds the platform folder and copies the executable. It
 * stores the executable's MD5 in the platform config, saves the .ard and zips the staging folder.
 * The zip is then read back to check its entries and the copied bytes, and that the signature in
 * the packed .ard equals an MD5 computed here.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using ARDGenerator.ARD.FileOperation;
using ARDGenerator.ARDTemplate;
using Ionic.Zip;
using Xunit;

namespace ARDGenerator.Tests
{
    /// <summary>
    /// MainWindow.Package is WPF; these are the pieces it calls, in its order: staging folder,
    /// platform folder, copy, MD5 signature, .ard, zip.
    /// </summary>
    public class PackageTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "ardpkg-" + Guid.NewGuid().ToString("N"));

        public PackageTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        [Fact]
        public void StagedFilesZipWithArdCarryingTheExeMd5()
        {
            byte[] exeBytes = { 0x4D, 0x5A, 1, 2, 3 };
            string exe = Path.Combine(dir, "Elster.exe");
            File.WriteAllBytes(exe, exeBytes);

            string staging = Path.Combine(dir, "&TempFile");
            Directory.CreateDirectory(staging);
            // A leftover file shows that CreateDirectory with true empties a folder that already
            // exists.
            File.WriteAllText(Path.Combine(staging, "stale.txt"), "left from an earlier run");
            ARDView.Tools.CreateDirectory(staging, true);
            Assert.Empty(Directory.GetFileSystemEntries(staging));

            string x86Folder = Path.Combine(staging, AppMain.StrFileX86);
            ARDView.Tools.CreateDirectory(x86Folder, true);
            AddOnRegDataTag tag = ArdFileTests.Sample();
            AddonPlatformConfigTag x86 = tag.Addons[0].X86Config;
            x86.ExeDir = AppMain.StrFileX86;
            x86.AddonSig = ARDView.Tools.CalculateMD5(exe);
            File.Copy(exe, Path.Combine(x86Folder, "Elster.exe"));
            DataExchangeManager.Instance.SaveToXml(tag, Path.Combine(staging, tag.ExtName + ".ard"));

            string zipPath = Path.Combine(dir, "Elster.zip");
            using (ZipFile zip = new ZipFile())
            {
                zip.AddDirectory(staging);
                zip.Save(zipPath);
            }

            string expected;
            using (MD5 md5 = MD5.Create())
            {
                // BitConverter.ToString gives pairs such as 4D-5A; dropping the dashes leaves
                // upper-case hex, the form CalculateMD5 must return for the later comparison to
                // pass.
                expected = BitConverter.ToString(md5.ComputeHash(exeBytes)).Replace("-", string.Empty);
            }
            string extracted = Path.Combine(dir, "out");
            using (ZipFile zip = ZipFile.Read(zipPath))
            {
                // AddDirectory puts the staging folder's contents at the zip root, so no &TempFile
                // prefix appears. The directory entry ends in a slash, and ordinal sorting puts
                // "Elster.ard" before the "X86Client" entries because 'E' sorts before 'X'.
                Assert.Equal(new[] { "Elster.ard", "X86Client/", "X86Client/Elster.exe" }, zip.EntryFileNames.OrderBy(n => n, StringComparer.Ordinal));
                zip.ExtractAll(extracted);
            }
            Assert.Equal(exeBytes, File.ReadAllBytes(Path.Combine(extracted, "X86Client", "Elster.exe")));
            AddOnRegDataTag packed = DataExchangeManager.Instance.LoadFromXml(Path.Combine(extracted, "Elster.ard"));
            Assert.Equal(expected, packed.Addons[0].X86Config.AddonSig);
            Assert.Equal(AppMain.StrFileX86, packed.Addons[0].X86Config.ExeDir);
        }
    }
}
