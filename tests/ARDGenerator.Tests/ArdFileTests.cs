/*
 * Tests saving registration data to an .ard file and loading it back through
 * MainWindowViewModel.LoadARD, the version override from AppMain.ExtVer, the builder calls that
 * clear file lists, and the relative file names. Sample builds its data through TagBuilderService
 * builders and ends with UpdateTags. Each test gets its own object, so the constructor makes a
 * fresh temp folder and Dispose deletes it with everything saved there. ExtVer is static, so it is
 * cleared on both sides of each test and no test's version can reach the next one.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml.Linq;
using ARDGenerator;
using ARDGenerator.ARD.FileOperation;
using ARDGenerator.ARDTemplate;
using ARDGenerator.ARDViewModel;
using Xunit;

// AppMain keeps the parsed arguments in static fields, so the tests run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ARDGenerator.Tests
{
    public class ArdFileTests : IDisposable
    {
        /// <summary>
        /// A new GUID per test object keeps the .ard files of different tests in separate folders.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "ard-" + Guid.NewGuid().ToString("N"));

        public ArdFileTests()
        {
            Directory.CreateDirectory(dir);
            // An empty ExtVer keeps the saved ExtVersion and range on load, which the first test
            // relies on; the second test sets it and sees it win.
            AppMain.ExtVer = string.Empty;
        }

        public void Dispose()
        {
            AppMain.ExtVer = string.Empty;
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// Registration data as the window builds it: the exe, a COM dll with its register and
        /// unregister actions, and one parameter with a valid-value list.
        /// </summary>
        internal static AddOnRegDataTag Sample()
        {
            // The default data already holds one addon and one compatibility entry whose From is
            // null, which the first test checks after the round trip.
            AddOnRegDataTag tag = MainWindowViewModel.CreateDefault();
            tag.ExtName = "Elster";
            tag.ExtVersion = "1.0";
            tag.PartnerName = "ACME";
            AddonTag addon = tag.Addons[0];
            addon.X86Config.AddonExe = "Elster.exe";
            // The first install file is the exe with no actions, so after loading, files[0] has no
            // Register32bit while files[1], the COM dll, has one.
            TagBuilderService.GetBuilder<AddonTagBuilder>(addon).CreateX86InstallFiles().FileName = "Elster.exe";
            DeploymentFileTag com = TagBuilderService.GetBuilder<AddonTagBuilder>(addon).CreateX86InstallFiles();
            com.FileName = @"lib\com.dll";
            com.Actions.Register32bit = new Register32bitTag();
            DeploymentFileTag uncom = TagBuilderService.GetBuilder<AddonTagBuilder>(addon).CreateX86UnInstallFiles();
            uncom.FileName = @"lib\com.dll";
            uncom.Actions.Unregister32bit = new UnRegister32bitTag();
            PropertyTag mode = TagBuilderService.GetBuilder<ConfigurationTagBuilder>(tag.Configuration).CreateAssignmentProperty();
            mode.Name = "Mode";
            mode.Value = "1";
            ValidValueTag one = TagBuilderService.GetBuilder<PropertyTagBuilder>(mode).CreateValidValue();
            one.DisplayValue = "One";
            one.Value = "1";
            TagBuilderService.UpdateTags();
            return tag;
        }

        [Fact]
        public void SavedArdLoadsBackWithFilesActionsAndParameters()
        {
            string path = Path.Combine(dir, "Elster.ard");
            AddOnRegDataTag saved = Sample();
            // Package and Save copy the data with BinaryFormatter first; a bound window listens on
            // PropertyChanged, which must not be copied along.
            saved.PropertyChanged += (s, e) => Dispose();
            using (MemoryStream ms = new MemoryStream())
            {
                new BinaryFormatter().Serialize(ms, saved);
            }
            DataExchangeManager.Instance.SaveToXml(saved, path);
            Assert.Equal("AddOnRegData", XDocument.Load(path).Root.Name.LocalName);

            MainWindowViewModel viewModel = new MainWindowViewModel();
            viewModel.LoadARD(path);
            // LoadARD puts the data it read in _addOnRegTag; the asserts below read it there.
            AddOnRegDataTag tag = viewModel._addOnRegTag;

            Assert.Equal("Elster", tag.ExtName);
            Assert.Equal("1.0", tag.ExtVersion);
            Assert.Equal("3.0", tag.SchemaVersion);
            Assert.Equal("ACME", tag.PartnerName);
            DeploymentFileTag[] files = tag.Addons[0].X86Config.Installation.Files;
            // The file names are compared as an ordered sequence, so the load must keep the order
            // in which Sample created the files.
            Assert.Equal(new[] { "Elster.exe", @"lib\com.dll" }, files.Select(f => f.FileName));
            Assert.Null(files[0].Actions.Register32bit);
            Assert.NotNull(files[1].Actions.Register32bit);
            Assert.NotNull(Assert.Single(tag.Addons[0].X86Config.Uninstallation.Files).Actions.Unregister32bit);
            // Sample touches only the x86 lists, so the x64 install list must load as empty rather
            // than gain the x86 files.
            Assert.Empty(tag.Addons[0].X64Config.Installation.Files);
            PropertyTag mode = Assert.Single(tag.Configuration.Assignment.Properties);
            Assert.Equal("1", Assert.Single(mode.ValueList).Value);
            Assert.Null(tag.Validity.SBOCompatibility[0].From);
        }

        [Fact]
        public void VersionFromCommandLineOverridesTemplateAndFillsOnlyAnEmptyRange()
        {
            string ranged = Path.Combine(dir, "ranged.ard");
            AddOnRegDataTag tag = Sample();
            tag.Validity.SBOCompatibility[0].From = "9.0";
            tag.Validity.SBOCompatibility[0].To = "10.0";
            DataExchangeManager.Instance.SaveToXml(tag, ranged);
            string open = Path.Combine(dir, "open.ard");
            DataExchangeManager.Instance.SaveToXml(Sample(), open);

            // With ExtVer set to 930.120.00, ranged.ard keeps From 9.0 and To 10.0 and only its
            // ExtVersion changes. open.ard has no range, so both From and To become 930.120.00.
            AppMain.ExtVer = "930.120.00";
            MainWindowViewModel viewModel = new MainWindowViewModel();
            viewModel.LoadARD(ranged);
            Assert.Equal("930.120.00", viewModel._addOnRegTag.ExtVersion);
            Assert.Equal("9.0", viewModel._addOnRegTag.Validity.SBOCompatibility[0].From);
            Assert.Equal("10.0", viewModel._addOnRegTag.Validity.SBOCompatibility[0].To);

            // The same view model is reused, so this second load must replace the data from
            // ranged.ard.
            viewModel.LoadARD(open);
            Assert.Equal("930.120.00", viewModel._addOnRegTag.Validity.SBOCompatibility[0].From);
            Assert.Equal("930.120.00", viewModel._addOnRegTag.Validity.SBOCompatibility[0].To);
        }

        /// <summary>
        /// The file views call Delete32Bit/Delete64Bit before they reload, and command mode then
        /// marks the files the template lists; Package calls DeleteAll and rebuilds the lists.
        /// </summary>
        [Fact]
        public void FileViewClearKeepsTemplateListsWhileDeleteAllEmptiesThem()
        {
            AddOnRegDataTag tag = Sample();
            AddonTag addon = tag.Addons[0];
            // pending.dll is added after Sample's UpdateTags. After Delete32Bit and UpdateTags
            // only the two files Sample listed remain, so the count is 2.
            TagBuilderService.GetBuilder<AddonTagBuilder>(addon).CreateX86InstallFiles().FileName = "pending.dll";
            TagBuilderService.GetBuilder<AddonTagBuilder>(addon).Delete32Bit();
            TagBuilderService.UpdateTags();
            Assert.Equal(2, addon.X86Config.Installation.Files.Length);

            // Unticking a COM dll drops its register entries but not the plain ones.
            TagBuilderService.GetBuilder<AddonTagBuilder>(addon).Delete32BitTag(new DeploymentFileTag { FileName = @"lib\com.dll" });
            Assert.Equal("Elster.exe", Assert.Single(addon.X86Config.Installation.Files).FileName);
            Assert.Empty(addon.X86Config.Uninstallation.Files);

            // Unlike Delete32Bit, DeleteAll followed by UpdateTags leaves no install file at all,
            // including the exe.
            TagBuilderService.GetBuilder<AddonTagBuilder>(addon).DeleteAll();
            TagBuilderService.UpdateTags();
            Assert.Empty(addon.X86Config.Installation.Files);
        }

        /// <summary>
        /// The file views name each file by its path below the exe's folder, which ends in a
        /// separator when it is a drive root.
        /// </summary>
        [Fact]
        public void FileNamesAreRelativeToTheExeFolder()
        {
            // C:\pkg and C:\pkg\lib\a.dll give lib\a.dll. C:\ already ends in a separator, and the
            // same lib\a.dll must come out without a character cut from its front.
            Assert.Equal(@"lib\a.dll", ARDView.Tools.GetReleativePath(@"C:\pkg", @"C:\pkg\lib\a.dll"));
            Assert.Equal(@"lib\a.dll", ARDView.Tools.GetReleativePath(@"C:\", @"C:\lib\a.dll"));
        }
    }
}
