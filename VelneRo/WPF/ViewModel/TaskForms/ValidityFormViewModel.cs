/*
 * Backs the Validity page, which has eight editable version combo boxes plus database-type and
 * installation-type controls. It fills the boxes from fixed lists, copies the task's
 * ValidityEntity into the page controls or back, and checks the entries. Every read and write goes
 * straight to the controls of the ValidityForm passed in. The entity is re-read from
 * TaskHelper.Instance on each access. ValidityForm_Load fills the page through UpdateData(false),
 * UpdateData(true) writes the page back, and BeltariaValidate warns about the first problem it
 * finds.
 */
using MessageHelper = BELTARIA.Studio.WPF.Helper.MessageHelper;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Console.Globalization;
using BELTARIA.Agent.Console.Views.BELTARIAForm;
using BELTARIA.Studio.Class;
using BELTARIA.Studio.WPF.Controls.User;
using BELTARIA.Studio.WPF.Helper;
using BELTARIA.Studio.WPF.TaskForms;

namespace BELTARIA.Studio.WPF.ViewModel.TaskForms
{
    /// <summary>
    /// Moves the task's validity (database and installation types, version ranges) between the
    /// task and the Validity page (port of the WinForms ValidityForm).
    /// </summary>
    public class ValidityFormViewModel : BELTARIABasicViewModel
    {
        /// <summary>
        /// Choices for the B1 version boxes. Each of the four lists starts with "*", and because
        /// the boxes are editable, a value outside its list can still be typed.
        /// </summary>
        private static readonly string[] B1Versions = { "*", "670189", "680122", "680123", "680124", "680200", "680310", "680311", "680312", "680313", "680315", "680316", "680317", "680318", "680319", "680320", "680321", "680322", "740231", "740253", "800163", "800175", "800176", "800177", "800178", "800180", "800181", "800227", "800230", "800231", "800232", "800233", "800234", "860000", "860037", "860038", "860039", "860040", "880116", "880201", "880202", "880220", "880221", "880223", "880224", "880225", "880226", "880227", "880228", "880229", "880230", "880231", "880232", "880233", "880234", "880235", "880236", "880237", "880238", "880239", "881305", "881307", "881309", "881311", "881312", "881313", "881314", "881315", "881316", "881317", "881319", "881320", "881321", "882061", "882062", "882063", "882064", "882066", "882067", "882068", "882070", "900000", "900046", "900049", "900051", "900052", "900053", "900054", "900055", "900056", "900057", "900058", "900059", "900060", "900061", "910000", "910101", "910105", "910110", "910120", "910130", "910140", "910150", "910160", "910170", "910171", "910180", "910190", "910200", "910210", "910220", "910230", "920000", "920001", "920002", "920003", "920110", "920120", "920130", "920140", "920150", "920160", "920170", "920180", "920181", "920183", "920190", "920200", "920210", "930000", "930100", "930110", "930120", "930130" };
        private static readonly string[] CompanyVersions = { "*", "670189", "680122", "680123", "680124", "680200", "680310", "680311", "680312", "680313", "680315", "680316", "680317", "680318", "680319", "680320", "680321", "680322", "740231", "740253", "800163", "800175", "800176", "800177", "800178", "800180", "800181", "800227", "800230", "800231", "800232", "800233", "800234", "860000", "860037", "860038", "860039", "860040", "880116", "880201", "880202", "880220", "880221", "880223", "880224", "880225", "880226", "880227", "880228", "880229", "880230", "880231", "880232", "880233", "880234", "880235", "880236", "880237", "880238", "880239", "881305", "881307", "881309", "881311", "881312", "881313", "881314", "881315", "881316", "881317", "881319", "881320", "881321", "882061", "882062", "882063", "882064", "882066", "882067", "882068", "882070", "900000", "900046", "900049", "900051", "900052", "900053", "900054", "900055", "900056", "900057", "900058", "900059", "900060", "900061", "910000", "910101", "910105", "910110", "910120", "910130", "910140", "910150", "910160", "910170", "910171", "910180", "910190", "910200", "910210", "910220", "910230", "920000", "920001", "920002", "920003", "920110", "920120", "920130", "920140", "920150", "920160", "920170", "920180", "920181", "920183", "920190", "920200", "920210", "930000", "930100", "930110", "930120", "930130" };
        private static readonly string[] RSPVersions = { "*", "210100", "210101", "210102", "210103", "210104", "230000", "240000", "240001", "240002", "240003", "240004", "240005", "240006", "240007", "240008", "240009", "300000", "310000", "320000" };
        /// <summary>
        /// Choices for the HANA boxes. When the stored HANA value is null or empty,
        /// UpdateData(false) shows "*" in these boxes instead.
        /// </summary>
        private static readonly string[] HanaVersions = { "*", "1.00.65", "1.00.69", "1.00.74", "1.00.85", "1.00.97", "1.00.102", "1.00.112", "1.00.122", "2.00.036", "2.00.037", "2.00.042" };

        private readonly ValidityForm form;

        /// <summary>
        /// All eight boxes are filled and the two group controls get captions from
        /// GeneralResources. Fill only appends, so building a second view model on the same form
        /// would list each item twice.
        /// </summary>
        public ValidityFormViewModel(ValidityForm form)
        {
            this.form = form;
            Fill(form.B1From, B1Versions);
            Fill(form.B1To, B1Versions);
            Fill(form.CmpFrom, CompanyVersions);
            Fill(form.CmpTo, CompanyVersions);
            Fill(form.BELTARIAFrom, RSPVersions);
            Fill(form.BELTARIATo, RSPVersions);
            Fill(form.HanaFrom, HanaVersions);
            Fill(form.HanaTo, HanaVersions);
            form.DBType.Caption = GeneralResources.Connection_Label_DbType;
            form.InstallationType.Caption = GeneralResources.Installation_Type_Label;
        }

        /// <summary>
        /// Makes the box editable so that a version not in the list can be typed, then appends the
        /// items in array order after any items already present.
        /// </summary>
        private static void Fill(ComboBox box, string[] items)
        {
            box.IsEditable = true;
            foreach (string item in items)
                box.Items.Add(item);
        }

        /// <summary>
        /// A picked list item wins; otherwise the typed text is returned. For example, typing 123
        /// without picking anything gives "123".
        /// </summary>
        private static string Chosen(ComboBox box)
        {
            return box.SelectedItem != null ? box.SelectedItem.ToString() : box.Text;
        }

        private ValidityEntity Validity
        {
            get { return TaskHelper.Instance.Validity; }
        }

        /// <summary>
        /// Read-only views of each box's current choice through Chosen. Nothing here raises
        /// PropertyChanged, so a binding is not told about later edits.
        /// </summary>
        public string B1From { get { return Chosen(form.B1From); } }
        public string B1To { get { return Chosen(form.B1To); } }
        public string CmpFrom { get { return Chosen(form.CmpFrom); } }
        public string CmpTo { get { return Chosen(form.CmpTo); } }
        public string BELTARIAFrom { get { return Chosen(form.BELTARIAFrom); } }
        public string BELTARIATo { get { return Chosen(form.BELTARIATo); } }
        public string HanaFrom { get { return Chosen(form.HanaFrom); } }
        public string HanaTo { get { return Chosen(form.HanaTo); } }

        public void ValidityForm_Load()
        {
            UpdateData(false);
        }

        /// <summary>
        /// The flag sets the direction: true copies the page into the entity, false copies the
        /// entity into the page. With no task or no validity entity, nothing is copied. Both paths
        /// and the no-task case return true, so the result never signals a failure.
        /// </summary>
        public bool UpdateData(bool bUpdate)
        {
            if (TaskHelper.Instance.Task == null || this.Validity == null)
            {
                return true;
            }
            if (bUpdate)
            {
                // Cleared first so unchecked database types do not survive from an earlier save.
                this.Validity.DbTypeList.Clear();
                // Example: if only Any is checked, the stored list is {"***"}; the load path maps
                // "***" back to Any.
                this.Validity.DbTypeList.AddRange(form.DBType.CheckedItems.Select(t => t == "Any" ? "***" : t)); // agents know any type as ***
                // Saving reads each box's Text, not Chosen, so the stored value is whatever the
                // box shows, including an empty string. Validation is a separate call.
                this.Validity.B1VersionFrom = form.B1From.Text;
                this.Validity.B1VersionTo = form.B1To.Text;
                this.Validity.CompanyVersionFrom = form.CmpFrom.Text;
                this.Validity.CompanyVersionTo = form.CmpTo.Text;
                this.Validity.EWAVersionFrom = form.BELTARIAFrom.Text;
                this.Validity.EWAVersionTo = form.BELTARIATo.Text;
                this.Validity.HanaVersionFrom = form.HanaFrom.Text;
                this.Validity.HanaVersionTo = form.HanaTo.Text;
                // The installation types are stored as 1 or 0. The load path treats only an exact
                // 1 as checked, so any other stored number leaves that type unchecked.
                this.Validity.B1OnPremise = form.InstallationType.IsChecked(InstallationTypeValidityItemControl.OnPremiseString) ? 1 : 0;
                this.Validity.B1OnDemand = form.InstallationType.IsChecked(InstallationTypeValidityItemControl.OnDemandString) ? 1 : 0;
            }
            else
            {
                // The stored database types are mapped back, with *** becoming Any, before they
                // are handed to the control.
                form.DBType.CheckedItems = this.Validity.DbTypeList.Select(t => t == "***" ? "Any" : t).ToArray();
                form.B1From.Text = this.Validity.B1VersionFrom;
                form.B1To.Text = this.Validity.B1VersionTo;
                form.CmpFrom.Text = this.Validity.CompanyVersionFrom;
                form.CmpTo.Text = this.Validity.CompanyVersionTo;
                form.BELTARIAFrom.Text = this.Validity.EWAVersionFrom;
                form.BELTARIATo.Text = this.Validity.EWAVersionTo;
                // Only the two HANA boxes get a "*" default. The other six receive the stored
                // value as it is, null included.
                form.HanaFrom.Text = string.IsNullOrEmpty(this.Validity.HanaVersionFrom) ? "*" : this.Validity.HanaVersionFrom;
                form.HanaTo.Text = string.IsNullOrEmpty(this.Validity.HanaVersionTo) ? "*" : this.Validity.HanaVersionTo;
                List<string> installTypes = new List<string>();
                if (this.Validity.B1OnPremise == 1) installTypes.Add(InstallationTypeValidityItemControl.OnPremiseString);
                if (this.Validity.B1OnDemand == 1) installTypes.Add(InstallationTypeValidityItemControl.OnDemandString);
                // Built from the two flags, so the array holds zero, one or two names.
                form.InstallationType.CheckedItems = installTypes.ToArray();
            }
            return true;
        }

        /// <summary>
        /// Checks stop at the first failure, and the failing box is cleared. The HANA range is
        /// required only while HANA or Any is checked.
        /// </summary>
        public bool BeltariaValidate()
        {
            // At least one database type must be checked, and this runs before any version box is
            // looked at.
            if (form.DBType.CheckedItems.Length == 0)
            {
                MessageHelper.ShowWarning(GeneralResources.Studio_Validity_SupportDb);
                return false;
            }
            // Boxes are checked in this order: B1 from, B1 to, company from, company to, BELTARIA
            // from. The || chain stops at the first failing box, so only one warning appears.
            if (!Filled(form.B1From, GeneralResources.Studio_Validity_FillB1Version)
                || !Filled(form.B1To, GeneralResources.Studio_Validity_FillB1Version)
                || !Filled(form.CmpFrom, GeneralResources.Studio_Validity_FillCmpVersion)
                || !Filled(form.CmpTo, GeneralResources.Studio_Validity_FillCmpVersion)
                || !Filled(form.BELTARIAFrom, GeneralResources.Studio_Validity_FillRSPVersion))
            {
                return false;
            }
            // These two boxes are looked at only after every earlier check has passed.
            if (form.DBType.isHanaChecked() || form.DBType.isAnyChecked())
            {
                if (!Filled(form.HanaFrom, GeneralResources.Studio_Validity_FillHanaVersion)
                    || !Filled(form.HanaTo, GeneralResources.Studio_Validity_FillHanaVersion))
                {
                    return false;
                }
            }
            return true;
        }

        private static bool Filled(ComboBox box, string message)
        {
            // Fails on an empty box or on more than 255 characters. For example, 256 characters
            // fail and exactly 255 pass. The warning is shown before the text is cleared.
            if (box.Text.Length == 0 || box.Text.Length > 255)
            {
                MessageHelper.ShowWarning(message);
                box.Text = "";
                return false;
            }
            return true;
        }
    }
}
