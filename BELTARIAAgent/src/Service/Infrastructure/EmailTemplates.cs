/*
 * Defines the %Name% tokens that mail templates may contain and loads a template's raw text by
 * name. Lookup first tries a file for the agent's language in the MailTemplates folder under the
 * configuration folder. It then tries a file with no language, and last a subject and body pair
 * from the service resources, where a few template names map to shorter resource names. The text
 * comes back as a new StringBuilder on each call, and EmailTemplateService keeps no state beyond
 * its single static instance.
 */
using System;
using System.IO;
using System.Text;
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Common.Utilities;
using BELTARIA.Agent.Service.Business.TaskManagement;

namespace BELTARIA.Agent.Service.Infrastructure
{
    /// <summary>
    /// A placeholder of the mail templates; its Value is the text written in the template
    /// (%Name%), which NotificationService.ApplyParameters replaces.
    /// </summary>
    public sealed class PlaceHolder
    {
        public PlaceHolder(string name)
        {
            Name = name;
            // The token is fixed at construction, e.g. new PlaceHolder("TaskName") gets the Value
            // %TaskName%, and both properties have private setters so the pair cannot drift apart.
            Value = "%" + name + "%";
        }

        public string Name { get; private set; }

        public string Value { get; private set; }

        public override string ToString()
        {
            // Returning the token lets a placeholder be concatenated or formatted straight into
            // text as %Name%.
            return Value;
        }
    }

    /// <summary>
    /// The placeholders the mail templates may hold.
    /// </summary>
    public static class EmailTemplatePlaceholders
    {
        /// <summary>
        /// In every field below the name string equals the field's own name, so a template token is
        /// the field name between percent signs, e.g. %CompanyDatabaseName%. Each is created once,
        /// at type initialization.
        /// </summary>
        public static readonly PlaceHolder CompanyDatabaseName = new PlaceHolder("CompanyDatabaseName");
        public static readonly PlaceHolder CompanyList = new PlaceHolder("CompanyList");
        public static readonly PlaceHolder CompanyName = new PlaceHolder("CompanyName");
        public static readonly PlaceHolder ContentCount = new PlaceHolder("ContentCount");
        public static readonly PlaceHolder ContentDecryptionKey = new PlaceHolder("ContentDecryptionKey");
        public static readonly PlaceHolder ContentFileSize = new PlaceHolder("ContentFileSize");
        public static readonly PlaceHolder ContentRequestPriority = new PlaceHolder("ContentRequestPriority");
        public static readonly PlaceHolder ContentWebDavDirectory = new PlaceHolder("ContentWebDavDirectory");
        public static readonly PlaceHolder ContentWebDavServer = new PlaceHolder("ContentWebDavServer");
        /// <summary>
        /// Underscores are part of the name, so the token reads %Contents_Databases%.
        /// </summary>
        public static readonly PlaceHolder Contents_Databases = new PlaceHolder("Contents_Databases");
        public static readonly PlaceHolder Contents_Files = new PlaceHolder("Contents_Files");
        public static readonly PlaceHolder Contents_Logs = new PlaceHolder("Contents_Logs");
        public static readonly PlaceHolder DatabaseServer = new PlaceHolder("DatabaseServer");
        public static readonly PlaceHolder Directory = new PlaceHolder("Directory");
        public static readonly PlaceHolder DirectorySize = new PlaceHolder("DirectorySize");
        public static readonly PlaceHolder EndDate = new PlaceHolder("EndDate");
        public static readonly PlaceHolder Error = new PlaceHolder("Error");
        public static readonly PlaceHolder GeneralRating = new PlaceHolder("GeneralRating");
        public static readonly PlaceHolder HostName = new PlaceHolder("HostName");
        public static readonly PlaceHolder InstallationNumber = new PlaceHolder("InstallationNumber");
        public static readonly PlaceHolder LogFolder = new PlaceHolder("LogFolder");
        public static readonly PlaceHolder MaximumSize = new PlaceHolder("MaximumSize");
        public static readonly PlaceHolder PackageComponent = new PlaceHolder("PackageComponent");
        public static readonly PlaceHolder PackageCurrentVersion = new PlaceHolder("PackageCurrentVersion");
        public static readonly PlaceHolder PackageDescription = new PlaceHolder("PackageDescription");
        public static readonly PlaceHolder PackageDownloadCurrentFolderSize = new PlaceHolder("PackageDownloadCurrentFolderSize");
        public static readonly PlaceHolder PackageDownloadMaximumFolderSize = new PlaceHolder("PackageDownloadMaximumFolderSize");
        public static readonly PlaceHolder PackageDownloadPath = new PlaceHolder("PackageDownloadPath");
        public static readonly PlaceHolder PackagePriority = new PlaceHolder("PackagePriority");
        public static readonly PlaceHolder PackageSapNoteUrl = new PlaceHolder("PackageSapNoteUrl");
        public static readonly PlaceHolder PackageSize = new PlaceHolder("PackageSize");
        public static readonly PlaceHolder PackageUpgradeMode = new PlaceHolder("PackageUpgradeMode");
        public static readonly PlaceHolder PackageVersion = new PlaceHolder("PackageVersion");
        public static readonly PlaceHolder ResultCreateTime = new PlaceHolder("ResultCreateTime");
        public static readonly PlaceHolder ResultDescription = new PlaceHolder("ResultDescription");
        public static readonly PlaceHolder ResultStatus = new PlaceHolder("ResultStatus");
        public static readonly PlaceHolder ServiceName = new PlaceHolder("ServiceName");
        public static readonly PlaceHolder StartDate = new PlaceHolder("StartDate");
        public static readonly PlaceHolder SystemID = new PlaceHolder("SystemID");
        public static readonly PlaceHolder SystemNumber = new PlaceHolder("SystemNumber");
        public static readonly PlaceHolder TaskCategory = new PlaceHolder("TaskCategory");
        public static readonly PlaceHolder TaskDescription = new PlaceHolder("TaskDescription");
        public static readonly PlaceHolder TaskExecuteTime = new PlaceHolder("TaskExecuteTime");
        public static readonly PlaceHolder TaskExecutionError = new PlaceHolder("TaskExecutionError");
        public static readonly PlaceHolder TaskGUID = new PlaceHolder("TaskGUID");
        public static readonly PlaceHolder TaskName = new PlaceHolder("TaskName");
        public static readonly PlaceHolder TaskPriority = new PlaceHolder("TaskPriority");
        public static readonly PlaceHolder TaskPublishDate = new PlaceHolder("TaskPublishDate");
        public static readonly PlaceHolder TaskVersion = new PlaceHolder("TaskVersion");
    }

    /// <summary>
    /// Reads the mail templates: Config/MailTemplates/&lt;name&gt;.&lt;language&gt;.txt for the configured
    /// language, else Config/MailTemplates/&lt;name&gt;.txt, else the service resources
    /// Subject_&lt;name&gt; and Body_&lt;name&gt;. The first line is the subject, the rest the body.
    /// </summary>
    public sealed class EmailTemplateService
    {
        /// <summary>
        /// Created eagerly with the class; it has no instance fields, so one shared instance serves
        /// every caller.
        /// </summary>
        private static readonly EmailTemplateService instance = new EmailTemplateService();

        public static EmailTemplateService Instance
        {
            get { return instance; }
        }

        public string TemplateFolder
        {
            // Recomputed on each access, so it follows Utility.ConfigurationFolder as that value
            // stands when a template is read.
            get { return Path.Combine(Utility.ConfigurationFolder, "MailTemplates"); }
        }

        /// <summary>
        /// The template text; a template that does not exist throws FileNotFoundException.
        /// </summary>
        public StringBuilder ReadTemplate(string templateName)
        {
            string language = null;
            try
            {
                // A failure to get the language is logged only at debug level, and the read
                // carries on with the language-neutral file.
                language = AgentController.Current.GetLanguage();
            }
            catch (Exception ex)
            {
                LogManager.Logger.Debug("No language for mail template {0}: {1}", templateName, ex.Message);
            }

            // For a template Alert and language de this is Alert.de.txt; with a null language the
            // name becomes Alert..txt, which the next check replaces with Alert.txt.
            string file = Path.Combine(TemplateFolder, templateName + "." + language + ".txt");
            // If the language file is absent the neutral name is used, and the resource fallback
            // below runs only when that file is absent as well.
            if (string.IsNullOrEmpty(language) || !File.Exists(file))
                file = Path.Combine(TemplateFolder, templateName + ".txt");
            // A file is read whole as UTF-8 and returned unchanged, so its own first line is taken
            // as the subject.
            if (File.Exists(file))
                return new StringBuilder(File.ReadAllText(file, Encoding.UTF8));

            string resourceName;
            // Names outside the mapping are used unchanged; OutgoingSystemResult and
            // OutgoingDatabaseResult both read Subject_OutgoingResult and Body_OutgoingResult.
            if (!ResourceNames.TryGetValue(templateName, out resourceName))
                resourceName = templateName;
            // ResourceManager.GetString returns null for a name it does not hold in the current
            // culture and its fallbacks.
            string subject = Globalization.ServiceResources.ResourceManager.GetString("Subject_" + resourceName, Globalization.ServiceResources.Culture);
            string body = Globalization.ServiceResources.ResourceManager.GetString("Body_" + resourceName, Globalization.ServiceResources.Culture);
            // Only when both parts are missing does the lookup fail; the exception's FileName is
            // the neutral file path last tried.
            if (subject == null && body == null)
                throw new FileNotFoundException("No mail template " + templateName, file);
            // If just one part exists the other contributes nothing, so a body-only template
            // yields an empty subject line followed by the body.
            return new StringBuilder(subject).AppendLine().Append(body);
        }

        /// <summary>
        /// Templates whose resources carry a shorter name.
        /// </summary>
        private static readonly System.Collections.Generic.Dictionary<string, string> ResourceNames = new System.Collections.Generic.Dictionary<string, string>
        {
            { "DatabaseServiceOffline", "Offline" },
            { "ImmediateContentUploadFinished", "ImCURFinish" },
            { "OutgoingSystemResult", "OutgoingResult" },
            { "OutgoingDatabaseResult", "OutgoingResult" }
        };
    }
}
