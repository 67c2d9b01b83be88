/*
 * Packs a temporary folder with ZipWrapper and extracts it again with the right password, with a
 * wrong one, and with a manifest that selects entries. Each test builds its tree under a fresh
 * GUID folder in the temp path and deletes that folder in finally.
 */
using System;
using System.IO;
using BELTARIA.Agent.Common.Utilities;
using SharpSevenZip.Exceptions;
using Xunit;

namespace BELTARIAAgentCommon.Tests
{
    public class ZipWrapperTests
    {
        // A folder packed with a password unpacks equal with it; without it or with another the
        // extraction is refused with the archive library's exception, as the callers catch it.
        [Fact]
        public void DirectoryPackedWithAPasswordUnpacksEqualAndAWrongPasswordIsRefused()
        {
            string root = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            string source = Path.Combine(root, "package");
            Directory.CreateDirectory(Path.Combine(source, "sub"));
            File.WriteAllText(Path.Combine(source, "upgrade.exe"), "tool");
            // 70000 zero bytes make a binary entry in a subfolder, so the extracted copy is
            // compared byte for byte and the nested path must be kept.
            File.WriteAllBytes(Path.Combine(source, "sub", "data.bin"), new byte[70000]);
            try
            {
                var zipper = new ZipWrapper { Password = "Stand1n!" };
                // CompressDirectory returns archive paths. This one folder yields exactly one
                // archive, named after the folder and placed in root.
                string zip = Assert.Single(zipper.CompressDirectory(source, root, true));
                Assert.Equal(Path.Combine(root, "package.zip"), zip);
                Assert.True(zipper.IsZipFilePasswordProtected(zip));

                Assert.True(zipper.ExtractFile(zip, Path.Combine(root, "out"), true));
                Assert.Equal("tool", File.ReadAllText(Path.Combine(root, "out", "upgrade.exe")));
                Assert.Equal(new byte[70000], File.ReadAllBytes(Path.Combine(root, "out", "sub", "data.bin")));

                Exception error = null;
                var wrong = new ZipWrapper { Password = "wrong" };
                // ExtractFile reports failure by returning false and raising ZipError, so the
                // handler captures the exception and its type can be checked.
                wrong.ZipError += (s, e) => error = e.Exception;
                Assert.False(wrong.ExtractFile(zip, Path.Combine(root, "wrong"), true));
                Assert.IsType<SharpSevenZipException>(error);
                // The refused extraction leaves no file of the archive in the target folder.
                Assert.False(File.Exists(Path.Combine(root, "wrong", "upgrade.exe")));
            }
            finally { Directory.Delete(root, true); }
        }

        // A pretest extracts only the entries its package manifest includes.
        [Fact]
        public void ExtractionWithAManifestExtractsOnlyTheIncludedEntries()
        {
            string root = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            string source = Path.Combine(root, "package");
            Directory.CreateDirectory(Path.Combine(source, "sub"));
            File.WriteAllText(Path.Combine(source, "upgrade.exe"), "tool");
            File.WriteAllText(Path.Combine(source, "sub", "data.bin"), "data");
            try
            {
                var zipper = new ZipWrapper { Password = "Stand1n!" };
                string zip = Assert.Single(zipper.CompressDirectory(source, root, true));

                // The manifest "+upgrade.exe" lists one entry; the entry under sub is not listed
                // and stays packed.
                Assert.True(zipper.ExtractFile(zip, Path.Combine(root, "out"), "+upgrade.exe"));
                Assert.Equal("tool", File.ReadAllText(Path.Combine(root, "out", "upgrade.exe")));
                Assert.False(File.Exists(Path.Combine(root, "out", "sub", "data.bin")));
            }
            finally { Directory.Delete(root, true); }
        }
    }
}
