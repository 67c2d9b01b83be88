/*
 * A WinForms page for editing the validity settings of the current task. It has From/To combo
 * boxes for four version ranges and checklists for database and installation types. On Load,
 * UpdateData(false) copies the shared TaskHelper.Instance.Validity entity into the controls.
 * InitialContextText then sets the localized captions and registers dbType_ItemCheck. RspValidate
 * checks the checked database types and the combo texts, and UpdateData(true) writes the control
 * state back into that same entity. Whether the HANA group is enabled depends on the HANA and Any
 * checks, both at load and after each database-type click.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Studio.Class;
using BELTARIA.Studio.Controls;
using BELTARIA.Agent.Console.Globalization;

namespace BELTARIA.Studio.Dialogs
{
	/// <summary>
	/// Dialog page that edits the validity of the current task; reads from and writes to
	/// TaskHelper.Instance.Validity, so every instance edits the same shared entity.
	/// </summary>
	public class ValidityForm : BELTARIA.Studio.Dialogs.BaseForm
	{
		/// <summary>
		/// Shared by every instance of the form; the static constructor creates it empty.
		/// </summary>
		private static Dictionary<string, string> b1Versions;
		/// <summary>
		/// InitializeComponent here never assigns it, so while it stays null, Dispose skips the
		/// components branch.
		/// </summary>
		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.Panel panelValidity;

		private System.Windows.Forms.GroupBox groupBoxCompanyVersion;

		private System.Windows.Forms.Label lblCmpTo;

		private System.Windows.Forms.Label lblCmpFrom;

		private System.Windows.Forms.GroupBox groupBoxB1Version;

		private System.Windows.Forms.Label lblB1To;

		private System.Windows.Forms.Label lblB1From;

		/// <summary>
		/// Both selection controls are created hidden, and neither UpdateData nor RspValidate reads
		/// them, so nothing they hold reaches the entity.
		/// </summary>
		private BELTARIA.Studio.Controls.SelectionValidityItemControl ucOperatingSystems;

		private BELTARIA.Studio.Controls.SelectionValidityItemControl ucLocalizations;

		/// <summary>
		/// Its checked items become Validity.DbTypeList, and whether HANA or Any is checked decides
		/// the HANA group's Enabled state and whether the HANA range is required.
		/// </summary>
		private BELTARIA.Studio.Controls.DBTypeValidityItemControl ucDatabaseTypes;

		/// <summary>
		/// Its two items map onto the B1OnPremise and B1OnDemand flags, which are 1 when the item
		/// is checked and 0 otherwise.
		/// </summary>
		private BELTARIA.Studio.Controls.InstallationTypeValidityItemControl ucInstallationTypes;

		private System.Windows.Forms.GroupBox groupBoxRSPVersion;

		private System.Windows.Forms.Label lblRSPTo;

		private System.Windows.Forms.Label lblRSPFrom;

		/// <summary>
		/// The EWA combos sit in groupBoxRSPVersion, and their Text maps to EWAVersionFrom and
		/// EWAVersionTo.
		/// </summary>
		private System.Windows.Forms.ComboBox cmbEWAVersionTo;

		private System.Windows.Forms.ComboBox cmbEWAVersionFrom;

		private System.Windows.Forms.ComboBox cmbB1ComVersionTo;

		private System.Windows.Forms.ComboBox cmbB1ComVersionFrom;

		private System.Windows.Forms.ComboBox cmbB1VersionTo;

		private System.Windows.Forms.ComboBox cmbB1VersionFrom;

		/// <summary>
		/// Its Enabled state is recomputed at load from the entity's database types and again on
		/// every HANA or Any click.
		/// </summary>
		private System.Windows.Forms.GroupBox groupBoxHANAVersion;

		private System.Windows.Forms.ComboBox cmbHanaTo;

		private System.Windows.Forms.ComboBox cmbHanaFrom;

		private System.Windows.Forms.Label lblHanaTo;

		private System.Windows.Forms.Label lblHanaFrom;

		/// <summary>
		/// Nothing is cached: each access reads TaskHelper.Instance.Validity again.
		/// UpdateData(true) uses it without a null test, while the load branch tests it first.
		/// </summary>
		public BELTARIA.Agent.Common.Entities.ValidityEntity Validity
		{
			get
			{
				return TaskHelper.Instance.Validity;
			}
		}

		static ValidityForm()
		{
			b1Versions = new Dictionary<string, string>();
		}

		/// <summary>
		/// Only the controls are built here; the entity is read later, in the Load handler.
		/// </summary>
		public ValidityForm()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// bUpdate true copies the controls into the entity; false copies the entity into the
		/// controls. Always returns true; input checks live in RspValidate.
		/// </summary>
		public override bool UpdateData(bool bUpdate)
		{
			if (bUpdate)
			{
				// The list is cleared first so unchecked database types do not survive from an
				// earlier save.
				this.Validity.DbTypeList.Clear();
				// Example: with MSSQL_2019 and HANA checked, DbTypeList ends up holding exactly
				// those two strings, since it was cleared just before.
				string[] chekedItems = this.ucDatabaseTypes.ChekedItems;
				for (int i = 0; i < chekedItems.Length; i++)
				{
					string str = chekedItems[i];
					this.Validity.DbTypeList.Add(str);
				}
				// Combo Text is saved as it stands, so a typed value that is not in the item list
				// is stored too.
				this.Validity.B1VersionFrom = this.cmbB1VersionFrom.Text;
				this.Validity.B1VersionTo = this.cmbB1VersionTo.Text;
				this.Validity.CompanyVersionFrom = this.cmbB1ComVersionFrom.Text;
				this.Validity.CompanyVersionTo = this.cmbB1ComVersionTo.Text;
				this.Validity.EWAVersionFrom = this.cmbEWAVersionFrom.Text;
				this.Validity.EWAVersionTo = this.cmbEWAVersionTo.Text;
				this.Validity.HanaVersionFrom = this.cmbHanaFrom.Text;
				this.Validity.HanaVersionTo = this.cmbHanaTo.Text;
				// Both install flags are reset to 0 before the loop, so an install type left
				// unchecked is saved as 0 rather than keeping its old value.
				this.Validity.B1OnDemand = 0;
				this.Validity.B1OnPremise = 0;
				chekedItems = this.ucInstallationTypes.ChekedItems;
				// Each install type is tested separately rather than with else-if, so both flags
				// can become 1. Example: only OnDemandString checked gives B1OnPremise 0 and
				// B1OnDemand 1.
				for (int i = 0; i < chekedItems.Length; i++)
				{
					string text = chekedItems[i];
					if (text == BELTARIA.Studio.Controls.InstallationTypeValidityItemControl.OnPremiseString)
					{
						this.Validity.B1OnPremise = 1;
					}
					if (text == BELTARIA.Studio.Controls.InstallationTypeValidityItemControl.OnDemandString)
					{
						this.Validity.B1OnDemand = 1;
					}
				}
			}
			else if (this.Validity != null)
			{
				// The control gets an array copy of the list, so clicks change DbTypeList only
				// when UpdateData(true) rebuilds it.
				this.ucDatabaseTypes.ChekedItems = this.Validity.DbTypeList.ToArray();
				this.cmbB1VersionFrom.Text = this.Validity.B1VersionFrom;
				this.cmbB1VersionTo.Text = this.Validity.B1VersionTo;
				this.cmbB1ComVersionFrom.Text = this.Validity.CompanyVersionFrom;
				this.cmbB1ComVersionTo.Text = this.Validity.CompanyVersionTo;
				this.cmbEWAVersionFrom.Text = this.Validity.EWAVersionFrom;
				this.cmbEWAVersionTo.Text = this.Validity.EWAVersionTo;
				// An empty stored HANA range is shown as "*", so a task saved without a HANA range
				// still passes the HANA checks in RspValidate. The other ranges are loaded as
				// stored and may show empty.
				this.cmbHanaFrom.Text = (this.Validity.HanaVersionFrom.Length == 0 ? "*" : this.Validity.HanaVersionFrom);
				this.cmbHanaTo.Text = (this.Validity.HanaVersionTo.Length == 0 ? "*" : this.Validity.HanaVersionTo);
				// The HANA group is enabled only when "HANA" or "Any" is checked, matching the
				// rule dbType_ItemCheck applies on later clicks.
				this.groupBoxHANAVersion.Enabled = (this.ucDatabaseTypes.isAnyChecked() || this.ucDatabaseTypes.isHanaChecked());
				// Unset flags become empty strings in the array, so the control always receives
				// two entries, some possibly empty.
				this.ucInstallationTypes.ChekedItems = new string[] { (this.Validity.B1OnPremise == 1 ? BELTARIA.Studio.Controls.InstallationTypeValidityItemControl.OnPremiseString : string.Empty), (this.Validity.B1OnDemand == 1 ? BELTARIA.Studio.Controls.InstallationTypeValidityItemControl.OnDemandString : string.Empty) };
			}
			return true;
		}

		/// <summary>
		/// Checks run in a fixed order and stop at the first failure, so only one warning is shown.
		/// A failing combo is cleared to point the user at it. Example: a 256-character B1 "From"
		/// text is rejected and emptied; 255 characters pass.
		/// </summary>
		public override bool RspValidate()
		{
			// Both a null array and an empty one are rejected, so at least one database type must
			// be checked.
			if (this.ucDatabaseTypes.ChekedItems == null || this.ucDatabaseTypes.ChekedItems.Length == 0)
			{
				MessageHelper.ShowWarning(GeneralResources.Studio_Validity_SupportDb);
				return false;
			}
			// A length of 0 means empty. The designer default "*" has length 1 and passes, so the
			// wildcard counts as a filled-in version.
			if (this.cmbB1VersionFrom.Text.Length == 0 || this.cmbB1VersionFrom.Text.Length > 255)
			{
				MessageHelper.ShowWarning(GeneralResources.Studio_Validity_FillB1Version);
				this.cmbB1VersionFrom.Text = "";
				return false;
			}
			if (this.cmbB1VersionTo.Text.Length == 0 || this.cmbB1VersionTo.Text.Length > 255)
			{
				MessageHelper.ShowWarning(GeneralResources.Studio_Validity_FillB1Version);
				this.cmbB1VersionTo.Text = "";
				return false;
			}
			if (this.cmbB1ComVersionFrom.Text.Length == 0 || this.cmbB1ComVersionFrom.Text.Length > 255)
			{
				MessageHelper.ShowWarning(GeneralResources.Studio_Validity_FillCmpVersion);
				this.cmbB1ComVersionFrom.Text = "";
				return false;
			}
			if (this.cmbB1ComVersionTo.Text.Length == 0 || this.cmbB1ComVersionTo.Text.Length > 255)
			{
				MessageHelper.ShowWarning(GeneralResources.Studio_Validity_FillCmpVersion);
				this.cmbB1ComVersionTo.Text = "";
				return false;
			}
			// Only the "From" side of the support platform range is checked; its "To" side is
			// saved without a length check.
			if (this.cmbEWAVersionFrom.Text.Length == 0 || this.cmbEWAVersionFrom.Text.Length > 255)
			{
				MessageHelper.ShowWarning(GeneralResources.Studio_Validity_FillRSPVersion);
				this.cmbEWAVersionFrom.Text = "";
				return false;
			}
			// The HANA range is required only while HANA or Any is checked; otherwise its text is
			// saved unchecked.
			if (this.ucDatabaseTypes.isHanaChecked() || this.ucDatabaseTypes.isAnyChecked())
			{
				if (this.cmbHanaFrom.Text.Length == 0 || this.cmbHanaFrom.Text.Length > 255)
				{
					MessageHelper.ShowWarning(GeneralResources.Studio_Validity_FillHanaVersion);
					this.cmbHanaFrom.Text = "";
					return false;
				}
				if (this.cmbHanaTo.Text.Length == 0 || this.cmbHanaTo.Text.Length > 255)
				{
					MessageHelper.ShowWarning(GeneralResources.Studio_Validity_FillHanaVersion);
					this.cmbHanaTo.Text = "";
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Data is loaded before the captions and the item-check callback are set, so filling the
		/// database list here does not go through dbType_ItemCheck.
		/// </summary>
		private void ValidityForm_Load(object sender, EventArgs e)
		{
			this.UpdateData(false);
			// The GeneralResources strings replace the English captions set in
			// InitializeComponent.
			this.InitialContextText();
		}

		private void InitialContextText()
		{
			this.ucDatabaseTypes.Caption = GeneralResources.Connection_Label_DbType;
			this.ucInstallationTypes.Caption = GeneralResources.Installation_Type_Label;
			this.groupBoxB1Version.Text = GeneralResources.Studio_Validity_B1Version;
			this.groupBoxCompanyVersion.Text = GeneralResources.Studio_Validity_CmpVersion;
			this.groupBoxRSPVersion.Text = GeneralResources.Studio_Validity_RSPVersion;
			this.groupBoxHANAVersion.Text = GeneralResources.Studio_Validity_HanaVersion;
			this.lblB1From.Text = GeneralResources.DateRange_From;
			this.lblB1To.Text = GeneralResources.DateRange_To;
			this.lblCmpFrom.Text = GeneralResources.DateRange_From;
			this.lblCmpTo.Text = GeneralResources.DateRange_To;
			this.lblRSPFrom.Text = GeneralResources.DateRange_From;
			this.lblRSPTo.Text = GeneralResources.DateRange_To;
			this.lblHanaFrom.Text = GeneralResources.DateRange_From;
			this.lblHanaTo.Text = GeneralResources.DateRange_To;
			// The callback is set last, so only check changes after load reach dbType_ItemCheck.
			this.ucDatabaseTypes.setItemCheckFunct(new BELTARIA.Studio.Controls.DBTypeValidityItemControl.ItemCheckDelegate(this.dbType_ItemCheck));
		}

		/// <summary>
		/// Copying the selected item into Text makes the committed choice visible in Text right
		/// away, since UpdateData and RspValidate read only Text.
		/// </summary>
		private void cmbEWAVersionFrom_SelectionChangeCommitted(object sender, EventArgs e)
		{
			this.cmbEWAVersionFrom.Text = this.cmbEWAVersionFrom.SelectedItem.ToString();
		}

		private void cmbEWAVersionTo_SelectionChangeCommitted(object sender, EventArgs e)
		{
			this.cmbEWAVersionTo.Text = this.cmbEWAVersionTo.SelectedItem.ToString();
		}

		private void cmbB1ComVersionFrom_SelectionChangeCommitted(object sender, EventArgs e)
		{
			this.cmbB1ComVersionFrom.Text = this.cmbB1ComVersionFrom.SelectedItem.ToString();
		}

		private void cmbB1ComVersionTo_SelectionChangeCommitted(object sender, EventArgs e)
		{
			this.cmbB1ComVersionTo.Text = this.cmbB1ComVersionTo.SelectedItem.ToString();
		}

		private void cmbB1VersionFrom_SelectionChangeCommitted(object sender, EventArgs e)
		{
			// Each of the six SelectionChangeCommitted handlers follows the same pattern for its
			// own combo.
			this.cmbB1VersionFrom.Text = this.cmbB1VersionFrom.SelectedItem.ToString();
		}

		private void cmbB1VersionTo_SelectionChangeCommitted(object sender, EventArgs e)
		{
			this.cmbB1VersionTo.Text = this.cmbB1VersionTo.SelectedItem.ToString();
		}

		/// <summary>
		/// The HANA combos use SelectedIndexChanged instead of SelectionChangeCommitted, so this
		/// also runs when the index changes from code.
		/// </summary>
		private void cmbHanaFrom_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.cmbHanaFrom.Text = this.cmbHanaFrom.SelectedItem.ToString();
		}

		private void cmbHanaTo_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.cmbHanaTo.Text = this.cmbHanaTo.SelectedItem.ToString();
		}

		/// <summary>
		/// ItemCheck fires before the check state changes, so the clicked item's new state comes
		/// from e.NewValue, while the other item is read from the control. Example: unchecking
		/// "HANA" while "Any" stays checked keeps the group enabled.
		/// </summary>
		private void dbType_ItemCheck(object sender, ItemCheckEventArgs e)
		{
			// e.Index points into the control's Items. With the designer list, index 9 is "HANA"
			// and index 8 is "Any MSSQL".
			string str = this.ucDatabaseTypes.Items[e.Index];
			if (string.IsNullOrEmpty(str))
			{
				return;
			}
			bool value = false;
			// string.Equals is ordinal and case-sensitive, so only the exact text "HANA" matches
			// here.
			if (str.Equals("HANA"))
			{
				if (e.NewValue == CheckState.Checked || this.ucDatabaseTypes.isAnyChecked())
				{
					value = true;
				}
				else
				{
					value = false;
				}
			}
			else if (!str.Equals("Any"))
			{
				// For any item other than HANA or Any the method returns early, so checking an
				// MSSQL entry leaves the group's Enabled state as it was.
				return;
			}
			else
			{
				if (e.NewValue == CheckState.Checked || this.ucDatabaseTypes.isHanaChecked())
				{
					value = true;
				}
				else
				{
					value = false;
				}
			}
			// Both branches end here with one assignment, so the group follows the clicked item's
			// new state or the other item's current state.
			this.groupBoxHANAVersion.Enabled = value;
		}

		/// <summary>
		/// Besides the components container, the fonts assigned in InitializeComponent are disposed
		/// here. The panelValidity null test guards against a form whose InitializeComponent never
		/// ran.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			if (disposing && this.panelValidity != null)
			{
				// Only the fonts created explicitly in InitializeComponent are disposed. Labels
				// and combos use the ambient font of their parent and are not touched.
				this.panelValidity.Font.Dispose();
				this.groupBoxHANAVersion.Font.Dispose();
				this.groupBoxRSPVersion.Font.Dispose();
				this.groupBoxCompanyVersion.Font.Dispose();
				this.groupBoxB1Version.Font.Dispose();
				this.ucDatabaseTypes.Font.Dispose();
				this.ucInstallationTypes.Font.Dispose();
				this.Font.Dispose();
			}
			// The base call runs after the fonts are released, and it is the call that disposes
			// the child controls.
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds a panel with four version group boxes, each holding From/To combos that are
		/// sorted and preloaded with "*" plus a version list, with "*" as the starting Text. The
		/// HANA combos are wired to SelectedIndexChanged and the other six to
		/// SelectionChangeCommitted. It also adds the two visible checklists and the two hidden
		/// selection controls, and hooks the Load handler.
		/// </summary>
		private void InitializeComponent()
		{
			this.panelValidity = new System.Windows.Forms.Panel();
			this.groupBoxHANAVersion = new System.Windows.Forms.GroupBox();
			this.cmbHanaTo = new System.Windows.Forms.ComboBox();
			this.cmbHanaFrom = new System.Windows.Forms.ComboBox();
			this.lblHanaTo = new System.Windows.Forms.Label();
			this.lblHanaFrom = new System.Windows.Forms.Label();
			this.groupBoxRSPVersion = new System.Windows.Forms.GroupBox();
			this.cmbEWAVersionTo = new System.Windows.Forms.ComboBox();
			this.cmbEWAVersionFrom = new System.Windows.Forms.ComboBox();
			this.lblRSPTo = new System.Windows.Forms.Label();
			this.lblRSPFrom = new System.Windows.Forms.Label();
			this.groupBoxCompanyVersion = new System.Windows.Forms.GroupBox();
			this.cmbB1ComVersionTo = new System.Windows.Forms.ComboBox();
			this.cmbB1ComVersionFrom = new System.Windows.Forms.ComboBox();
			this.lblCmpTo = new System.Windows.Forms.Label();
			this.lblCmpFrom = new System.Windows.Forms.Label();
			this.groupBoxB1Version = new System.Windows.Forms.GroupBox();
			this.cmbB1VersionTo = new System.Windows.Forms.ComboBox();
			this.cmbB1VersionFrom = new System.Windows.Forms.ComboBox();
			this.lblB1To = new System.Windows.Forms.Label();
			this.lblB1From = new System.Windows.Forms.Label();
			this.ucOperatingSystems = new BELTARIA.Studio.Controls.SelectionValidityItemControl();
			this.ucLocalizations = new BELTARIA.Studio.Controls.SelectionValidityItemControl();
			this.ucDatabaseTypes = new BELTARIA.Studio.Controls.DBTypeValidityItemControl();
			this.ucInstallationTypes = new BELTARIA.Studio.Controls.InstallationTypeValidityItemControl();
			this.panelValidity.SuspendLayout();
			this.groupBoxHANAVersion.SuspendLayout();
			this.groupBoxRSPVersion.SuspendLayout();
			this.groupBoxCompanyVersion.SuspendLayout();
			this.groupBoxB1Version.SuspendLayout();
			base.SuspendLayout();
			this.panelValidity.Controls.Add(this.groupBoxHANAVersion);
			this.panelValidity.Controls.Add(this.groupBoxRSPVersion);
			this.panelValidity.Controls.Add(this.groupBoxCompanyVersion);
			this.panelValidity.Controls.Add(this.groupBoxB1Version);
			this.panelValidity.Controls.Add(this.ucOperatingSystems);
			this.panelValidity.Controls.Add(this.ucLocalizations);
			this.panelValidity.Controls.Add(this.ucDatabaseTypes);
			this.panelValidity.Controls.Add(this.ucInstallationTypes);
			this.panelValidity.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelValidity.Font = new System.Drawing.Font("Arial", 11.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
			this.panelValidity.Location = new System.Drawing.Point(0, 0);
			this.panelValidity.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.panelValidity.Name = "panelValidity";
			this.panelValidity.Size = new System.Drawing.Size(700, 591);
			this.panelValidity.TabIndex = 0;
			this.groupBoxHANAVersion.Controls.Add(this.cmbHanaTo);
			this.groupBoxHANAVersion.Controls.Add(this.cmbHanaFrom);
			this.groupBoxHANAVersion.Controls.Add(this.lblHanaTo);
			this.groupBoxHANAVersion.Controls.Add(this.lblHanaFrom);
			this.groupBoxHANAVersion.Font = new System.Drawing.Font("Arial", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
			this.groupBoxHANAVersion.Location = new System.Drawing.Point(20, 398);
			this.groupBoxHANAVersion.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.groupBoxHANAVersion.Name = "groupBoxHANAVersion";
			this.groupBoxHANAVersion.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.groupBoxHANAVersion.Size = new System.Drawing.Size(552, 62);
			this.groupBoxHANAVersion.TabIndex = 3;
			this.groupBoxHANAVersion.TabStop = false;
			this.groupBoxHANAVersion.Text = "SAP HANA Version";
			this.cmbHanaTo.FormattingEnabled = true;
			this.cmbHanaTo.Items.AddRange(new object[] { "*", "1.00.65", "1.00.69", "1.00.74", "1.00.85", "1.00.97", "1.00.102", "1.00.112", "1.00.122", "2.00.036", "2.00.037", "2.00.042" });
			this.cmbHanaTo.Location = new System.Drawing.Point(332, 23);
			this.cmbHanaTo.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.cmbHanaTo.Name = "cmbHanaTo";
			this.cmbHanaTo.Size = new System.Drawing.Size(116, 24);
			this.cmbHanaTo.Sorted = true;
			this.cmbHanaTo.TabIndex = 3;
			this.cmbHanaTo.Text = "*";
			this.cmbHanaTo.SelectedIndexChanged += new System.EventHandler(this.cmbHanaTo_SelectedIndexChanged);
			this.cmbHanaFrom.FormattingEnabled = true;
			this.cmbHanaFrom.Items.AddRange(new object[] { "*", "1.00.65", "1.00.69", "1.00.74", "1.00.85", "1.00.97", "1.00.102", "1.00.112", "1.00.122", "2.00.036", "2.00.037", "2.00.042" });
			this.cmbHanaFrom.Location = new System.Drawing.Point(57, 23);
			this.cmbHanaFrom.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.cmbHanaFrom.Name = "cmbHanaFrom";
			this.cmbHanaFrom.Size = new System.Drawing.Size(116, 24);
			this.cmbHanaFrom.Sorted = true;
			this.cmbHanaFrom.TabIndex = 1;
			this.cmbHanaFrom.Text = "*";
			this.cmbHanaFrom.SelectedIndexChanged += new System.EventHandler(this.cmbHanaFrom_SelectedIndexChanged);
			this.lblHanaTo.AutoSize = true;
			this.lblHanaTo.Location = new System.Drawing.Point(299, 28);
			this.lblHanaTo.Name = "lblHanaTo";
			this.lblHanaTo.Size = new System.Drawing.Size(25, 16);
			this.lblHanaTo.TabIndex = 2;
			this.lblHanaTo.Text = "To:";
			this.lblHanaFrom.AutoSize = true;
			this.lblHanaFrom.Location = new System.Drawing.Point(7, 28);
			this.lblHanaFrom.Name = "lblHanaFrom";
			this.lblHanaFrom.Size = new System.Drawing.Size(42, 16);
			this.lblHanaFrom.TabIndex = 0;
			this.lblHanaFrom.Text = "From:";
			this.groupBoxRSPVersion.Controls.Add(this.cmbEWAVersionTo);
			this.groupBoxRSPVersion.Controls.Add(this.cmbEWAVersionFrom);
			this.groupBoxRSPVersion.Controls.Add(this.lblRSPTo);
			this.groupBoxRSPVersion.Controls.Add(this.lblRSPFrom);
			this.groupBoxRSPVersion.Font = new System.Drawing.Font("Arial", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
			this.groupBoxRSPVersion.Location = new System.Drawing.Point(20, 330);
			this.groupBoxRSPVersion.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.groupBoxRSPVersion.Name = "groupBoxRSPVersion";
			this.groupBoxRSPVersion.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.groupBoxRSPVersion.Size = new System.Drawing.Size(552, 62);
			this.groupBoxRSPVersion.TabIndex = 3;
			this.groupBoxRSPVersion.TabStop = false;
			this.groupBoxRSPVersion.Text = "Version of the remote support platform for SAP JalbeVio";
			this.cmbEWAVersionTo.FormattingEnabled = true;
			this.cmbEWAVersionTo.Items.AddRange(new object[] { "*", "210100", "210101", "210102", "210103", "210104", "230000", "240000", "240001", "240002", "240003", "240004", "240005", "240006", "240007", "240008", "240009", "300000", "310000", "320000" });
			this.cmbEWAVersionTo.Location = new System.Drawing.Point(332, 23);
			this.cmbEWAVersionTo.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.cmbEWAVersionTo.Name = "cmbEWAVersionTo";
			this.cmbEWAVersionTo.Size = new System.Drawing.Size(116, 24);
			this.cmbEWAVersionTo.Sorted = true;
			this.cmbEWAVersionTo.TabIndex = 3;
			this.cmbEWAVersionTo.Text = "*";
			this.cmbEWAVersionTo.SelectionChangeCommitted += new System.EventHandler(this.cmbEWAVersionTo_SelectionChangeCommitted);
			this.cmbEWAVersionFrom.FormattingEnabled = true;
			this.cmbEWAVersionFrom.Items.AddRange(new object[] { "*", "210100", "210101", "210102", "210103", "210104", "230000", "240000", "240001", "240002", "240003", "240004", "240005", "240006", "240007", "240008", "240009", "300000", "310000", "320000" });
			this.cmbEWAVersionFrom.Location = new System.Drawing.Point(57, 23);
			this.cmbEWAVersionFrom.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.cmbEWAVersionFrom.Name = "cmbEWAVersionFrom";
			this.cmbEWAVersionFrom.Size = new System.Drawing.Size(116, 24);
			this.cmbEWAVersionFrom.Sorted = true;
			this.cmbEWAVersionFrom.TabIndex = 1;
			this.cmbEWAVersionFrom.Text = "*";
			this.cmbEWAVersionFrom.SelectionChangeCommitted += new System.EventHandler(this.cmbEWAVersionFrom_SelectionChangeCommitted);
			this.lblRSPTo.AutoSize = true;
			this.lblRSPTo.Location = new System.Drawing.Point(299, 28);
			this.lblRSPTo.Name = "lblRSPTo";
			this.lblRSPTo.Size = new System.Drawing.Size(25, 16);
			this.lblRSPTo.TabIndex = 2;
			this.lblRSPTo.Text = "To:";
			this.lblRSPFrom.AutoSize = true;
			this.lblRSPFrom.Location = new System.Drawing.Point(7, 28);
			this.lblRSPFrom.Name = "lblRSPFrom";
			this.lblRSPFrom.Size = new System.Drawing.Size(42, 16);
			this.lblRSPFrom.TabIndex = 0;
			this.lblRSPFrom.Text = "From:";
			this.groupBoxCompanyVersion.Controls.Add(this.cmbB1ComVersionTo);
			this.groupBoxCompanyVersion.Controls.Add(this.cmbB1ComVersionFrom);
			this.groupBoxCompanyVersion.Controls.Add(this.lblCmpTo);
			this.groupBoxCompanyVersion.Controls.Add(this.lblCmpFrom);
			this.groupBoxCompanyVersion.Font = new System.Drawing.Font("Arial", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
			this.groupBoxCompanyVersion.Location = new System.Drawing.Point(20, 262);
			this.groupBoxCompanyVersion.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.groupBoxCompanyVersion.Name = "groupBoxCompanyVersion";
			this.groupBoxCompanyVersion.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.groupBoxCompanyVersion.Size = new System.Drawing.Size(552, 62);
			this.groupBoxCompanyVersion.TabIndex = 2;
			this.groupBoxCompanyVersion.TabStop = false;
			this.groupBoxCompanyVersion.Text = "SAP JalbeVio Company Version";
			this.cmbB1ComVersionTo.FormattingEnabled = true;
			this.cmbB1ComVersionTo.Items.AddRange(new object[] { 
				"*", "670189", "680122", "680123", "680124", "680200", "680310", "680311", "680312", "680313", "680315", "680316", "680317", "680318", "680319", "680320", 
				"680321", "680322", "740231", "740253", "800163", "800175", "800176", "800177", "800178", "800180", "800181", "800227", "800230", "800231", "800232", "800233", 
				"800234", "860000", "860037", "860038", "860039", "860040", "880116", "880201", "880202", "880220", "880221", "880223", "880224", "880225", "880226", "880227", 
				"880228", "880229", "880230", "880231", "880232", "880233", "880234", "880235", "880236", "880237", "880238", "880239", "881305", "881307", "881309", "881311", 
				"881312", "881313", "881314", "881315", "881316", "881317", "881319", "881320", "881321", "882061", "882062", "882063", "882064", "882066", "882067", "882068", 
				"882070", "900000", "900046", "900049", "900051", "900052", "900053", "900054", "900055", "900056", "900057", "900058", "900059", "900060", "900061", "910000", 
				"910101", "910105", "910110", "910120", "910130", "910140", "910150", "910160", "910170", "910171", "910180", "910190", "910200", "910210", "910220", "910230", 
				"920000", "920001", "920002", "920003", "920110", "920120", "920130", "920140", "920150", "920160", "920170", "920180", "920181", "920183", "920190", "920200", 
				"920210", "930000", "930100", "930110", "930120", "930130"
			});
			this.cmbB1ComVersionTo.Location = new System.Drawing.Point(332, 23);
			this.cmbB1ComVersionTo.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.cmbB1ComVersionTo.Name = "cmbB1ComVersionTo";
			this.cmbB1ComVersionTo.Size = new System.Drawing.Size(116, 24);
			this.cmbB1ComVersionTo.Sorted = true;
			this.cmbB1ComVersionTo.TabIndex = 3;
			this.cmbB1ComVersionTo.Text = "*";
			this.cmbB1ComVersionTo.SelectionChangeCommitted += new System.EventHandler(this.cmbB1ComVersionTo_SelectionChangeCommitted);
			this.cmbB1ComVersionFrom.FormattingEnabled = true;
			this.cmbB1ComVersionFrom.Items.AddRange(new object[] { 
				"*", "670189", "680122", "680123", "680124", "680200", "680310", "680311", "680312", "680313", "680315", "680316", "680317", "680318", "680319", "680320", 
				"680321", "680322", "740231", "740253", "800163", "800175", "800176", "800177", "800178", "800180", "800181", "800227", "800230", "800231", "800232", "800233", 
				"800234", "860000", "860037", "860038", "860039", "860040", "880116", "880201", "880202", "880220", "880221", "880223", "880224", "880225", "880226", "880227", 
				"880228", "880229", "880230", "880231", "880232", "880233", "880234", "880235", "880236", "880237", "880238", "880239", "881305", "881307", "881309", "881311", 
				"881312", "881313", "881314", "881315", "881316", "881317", "881319", "881320", "881321", "882061", "882062", "882063", "882064", "882066", "882067", "882068", 
				"882070", "900000", "900046", "900049", "900051", "900052", "900053", "900054", "900055", "900056", "900057", "900058", "900059", "900060", "900061", "910000", 
				"910101", "910105", "910110", "910120", "910130", "910140", "910150", "910160", "910170", "910171", "910180", "910190", "910200", "910210", "910220", "910230", 
				"920000", "920001", "920002", "920003", "920110", "920120", "920130", "920140", "920150", "920160", "920170", "920180", "920181", "920183", "920190", "920200", 
				"920210", "930000", "930100", "930110", "930120", "930130"
			});
			this.cmbB1ComVersionFrom.Location = new System.Drawing.Point(57, 23);
			this.cmbB1ComVersionFrom.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.cmbB1ComVersionFrom.Name = "cmbB1ComVersionFrom";
			this.cmbB1ComVersionFrom.Size = new System.Drawing.Size(116, 24);
			this.cmbB1ComVersionFrom.Sorted = true;
			this.cmbB1ComVersionFrom.TabIndex = 1;
			this.cmbB1ComVersionFrom.Text = "*";
			this.cmbB1ComVersionFrom.SelectionChangeCommitted += new System.EventHandler(this.cmbB1ComVersionFrom_SelectionChangeCommitted);
			this.lblCmpTo.AutoSize = true;
			this.lblCmpTo.Location = new System.Drawing.Point(295, 28);
			this.lblCmpTo.Name = "lblCmpTo";
			this.lblCmpTo.Size = new System.Drawing.Size(25, 16);
			this.lblCmpTo.TabIndex = 2;
			this.lblCmpTo.Text = "To:";
			this.lblCmpFrom.AutoSize = true;
			this.lblCmpFrom.Location = new System.Drawing.Point(7, 28);
			this.lblCmpFrom.Name = "lblCmpFrom";
			this.lblCmpFrom.Size = new System.Drawing.Size(42, 16);
			this.lblCmpFrom.TabIndex = 0;
			this.lblCmpFrom.Text = "From:";
			this.groupBoxB1Version.Controls.Add(this.cmbB1VersionTo);
			this.groupBoxB1Version.Controls.Add(this.cmbB1VersionFrom);
			this.groupBoxB1Version.Controls.Add(this.lblB1To);
			this.groupBoxB1Version.Controls.Add(this.lblB1From);
			this.groupBoxB1Version.Font = new System.Drawing.Font("Arial", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
			this.groupBoxB1Version.Location = new System.Drawing.Point(20, 195);
			this.groupBoxB1Version.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.groupBoxB1Version.Name = "groupBoxB1Version";
			this.groupBoxB1Version.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.groupBoxB1Version.Size = new System.Drawing.Size(552, 62);
			this.groupBoxB1Version.TabIndex = 1;
			this.groupBoxB1Version.TabStop = false;
			this.groupBoxB1Version.Text = "SAP JalbeVio Version";
			this.cmbB1VersionTo.FormattingEnabled = true;
			this.cmbB1VersionTo.Items.AddRange(new object[] { 
				"*", "670189", "680122", "680123", "680124", "680200", "680310", "680311", "680312", "680313", "680315", "680316", "680317", "680318", "680319", "680320", 
				"680321", "680322", "740231", "740253", "800163", "800175", "800176", "800177", "800178", "800180", "800181", "800227", "800230", "800231", "800232", "800233", 
				"800234", "860000", "860037", "860038", "860039", "860040", "880116", "880201", "880202", "880220", "880221", "880223", "880224", "880225", "880226", "880227", 
				"880228", "880229", "880230", "880231", "880232", "880233", "880234", "880235", "880236", "880237", "880238", "880239", "881305", "881307", "881309", "881311", 
				"881312", "881313", "881314", "881315", "881316", "881317", "881319", "881320", "881321", "882061", "882062", "882063", "882064", "882066", "882067", "882068", 
				"882070", "900000", "900046", "900049", "900051", "900052", "900053", "900054", "900055", "900056", "900057", "900058", "900059", "900060", "900061", "910000", 
				"910101", "910105", "910110", "910120", "910130", "910140", "910150", "910160", "910170", "910171", "910180", "910190", "910200", "910210", "910220", "910230", 
				"920000", "920001", "920002", "920003", "920110", "920120", "920130", "920140", "920150", "920160", "920170", "920180", "920181", "920183", "920190", "920200", 
				"920210", "930000", "930100", "930110", "930120", "930130"
			});
			this.cmbB1VersionTo.Location = new System.Drawing.Point(332, 23);
			this.cmbB1VersionTo.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.cmbB1VersionTo.Name = "cmbB1VersionTo";
			this.cmbB1VersionTo.Size = new System.Drawing.Size(116, 24);
			this.cmbB1VersionTo.Sorted = true;
			this.cmbB1VersionTo.TabIndex = 3;
			this.cmbB1VersionTo.Text = "*";
			this.cmbB1VersionTo.SelectionChangeCommitted += new System.EventHandler(this.cmbB1VersionTo_SelectionChangeCommitted);
			this.cmbB1VersionFrom.FormattingEnabled = true;
			this.cmbB1VersionFrom.Items.AddRange(new object[] { 
				"*", "670189", "680122", "680123", "680124", "680200", "680310", "680311", "680312", "680313", "680315", "680316", "680317", "680318", "680319", "680320", 
				"680321", "680322", "740231", "740253", "800163", "800175", "800176", "800177", "800178", "800180", "800181", "800227", "800230", "800231", "800232", "800233", 
				"800234", "860000", "860037", "860038", "860039", "860040", "880116", "880201", "880202", "880220", "880221", "880223", "880224", "880225", "880226", "880227", 
				"880228", "880229", "880230", "880231", "880232", "880233", "880234", "880235", "880236", "880237", "880238", "880239", "881305", "881307", "881309", "881311", 
				"881312", "881313", "881314", "881315", "881316", "881317", "881319", "881320", "881321", "882061", "882062", "882063", "882064", "882066", "882067", "882068", 
				"882070", "900000", "900046", "900049", "900051", "900052", "900053", "900054", "900055", "900056", "900057", "900058", "900059", "900060", "900061", "910000", 
				"910101", "910105", "910110", "910120", "910130", "910140", "910150", "910160", "910170", "910171", "910180", "910190", "910200", "910210", "910220", "910230", 
				"920000", "920001", "920002", "920003", "920110", "920120", "920130", "920140", "920150", "920160", "920170", "920180", "920181", "920183", "920190", "920200", 
				"920210", "930000", "930100", "930110", "930120", "930130"
			});
			this.cmbB1VersionFrom.Location = new System.Drawing.Point(57, 23);
			this.cmbB1VersionFrom.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.cmbB1VersionFrom.Name = "cmbB1VersionFrom";
			this.cmbB1VersionFrom.Size = new System.Drawing.Size(116, 24);
			this.cmbB1VersionFrom.Sorted = true;
			this.cmbB1VersionFrom.TabIndex = 1;
			this.cmbB1VersionFrom.Text = "*";
			this.cmbB1VersionFrom.SelectionChangeCommitted += new System.EventHandler(this.cmbB1VersionFrom_SelectionChangeCommitted);
			this.lblB1To.AutoSize = true;
			this.lblB1To.Location = new System.Drawing.Point(299, 28);
			this.lblB1To.Name = "lblB1To";
			this.lblB1To.Size = new System.Drawing.Size(25, 16);
			this.lblB1To.TabIndex = 2;
			this.lblB1To.Text = "To:";
			this.lblB1From.AutoSize = true;
			this.lblB1From.Location = new System.Drawing.Point(7, 28);
			this.lblB1From.Name = "lblB1From";
			this.lblB1From.Size = new System.Drawing.Size(42, 16);
			this.lblB1From.TabIndex = 0;
			this.lblB1From.Text = "From:";
			this.ucOperatingSystems.BackColor = System.Drawing.Color.Transparent;
			this.ucOperatingSystems.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.ucOperatingSystems.Caption = "Operation Systems";
			this.ucOperatingSystems.Items = new string[] { "Windows XP", "Windows 2003", "Windows Vista", "Any" };
			this.ucOperatingSystems.Location = new System.Drawing.Point(429, 522);
			this.ucOperatingSystems.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.ucOperatingSystems.Name = "ucOperatingSystems";
			this.ucOperatingSystems.Padding = new System.Windows.Forms.Padding(5, 5, 5, 5);
			this.ucOperatingSystems.Size = new System.Drawing.Size(53, 39);
			this.ucOperatingSystems.TabIndex = 4;
			this.ucOperatingSystems.Visible = false;
			this.ucLocalizations.BackColor = System.Drawing.Color.Transparent;
			this.ucLocalizations.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.ucLocalizations.Caption = "Localizations";
			this.ucLocalizations.Items = new string[] { "CZ", "DK", "NL", "FI", "FR", "HU", "IT", "NO", "PL", "RU", "SK", "SE", "BR", "PT", "GB", "US", "CN", "TW", "DE", "GR", "IL", "JP", "KR", "CO", "ES", "Any" };
			this.ucLocalizations.Location = new System.Drawing.Point(512, 522);
			this.ucLocalizations.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.ucLocalizations.Name = "ucLocalizations";
			this.ucLocalizations.Padding = new System.Windows.Forms.Padding(5, 5, 5, 5);
			this.ucLocalizations.Size = new System.Drawing.Size(61, 39);
			this.ucLocalizations.TabIndex = 5;
			this.ucLocalizations.Visible = false;
			this.ucDatabaseTypes.BackColor = System.Drawing.Color.Transparent;
			this.ucDatabaseTypes.Caption = "Database Types";
			this.ucDatabaseTypes.Font = new System.Drawing.Font("Arial", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
			this.ucDatabaseTypes.Items = new string[] { "MSSQL_2000", "MSSQL_2005", "MSSQL_2008", "MSSQL_2012", "MSSQL_2014", "MSSQL_2016", "MSSQL_2017", "MSSQL_2019", "Any MSSQL", "HANA" };
			this.ucDatabaseTypes.Location = new System.Drawing.Point(19, 14);
			this.ucDatabaseTypes.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.ucDatabaseTypes.Name = "ucDatabaseTypes";
			this.ucDatabaseTypes.Padding = new System.Windows.Forms.Padding(6, 6, 6, 6);
			this.ucDatabaseTypes.Size = new System.Drawing.Size(259, 169);
			this.ucDatabaseTypes.TabIndex = 0;
			this.ucInstallationTypes.BackColor = System.Drawing.Color.Transparent;
			this.ucInstallationTypes.Caption = "Installation Types";
			this.ucInstallationTypes.Font = new System.Drawing.Font("Arial", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
			this.ucInstallationTypes.Items = new string[] { BELTARIA.Studio.Controls.InstallationTypeValidityItemControl.OnPremiseString, BELTARIA.Studio.Controls.InstallationTypeValidityItemControl.OnDemandString };
			this.ucInstallationTypes.Location = new System.Drawing.Point(313, 14);
			this.ucInstallationTypes.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.ucInstallationTypes.Name = "ucInstallationTypes";
			this.ucInstallationTypes.Padding = new System.Windows.Forms.Padding(6, 6, 6, 6);
			this.ucInstallationTypes.Size = new System.Drawing.Size(259, 169);
			this.ucInstallationTypes.TabIndex = 0;
			base.AutoScaleDimensions = new System.Drawing.SizeF(7f, 16f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.ClientSize = new System.Drawing.Size(700, 591);
			base.Controls.Add(this.panelValidity);
			base.Font = new System.Drawing.Font("Arial", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
			base.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			base.Name = "ValidityForm";
			this.Text = "ValidityForm";
			base.Load += new System.EventHandler(this.ValidityForm_Load);
			this.panelValidity.ResumeLayout(false);
			this.groupBoxHANAVersion.ResumeLayout(false);
			this.groupBoxHANAVersion.PerformLayout();
			this.groupBoxRSPVersion.ResumeLayout(false);
			this.groupBoxRSPVersion.PerformLayout();
			this.groupBoxCompanyVersion.ResumeLayout(false);
			this.groupBoxCompanyVersion.PerformLayout();
			this.groupBoxB1Version.ResumeLayout(false);
			this.groupBoxB1Version.PerformLayout();
			base.ResumeLayout(false);
		}
	}
}
