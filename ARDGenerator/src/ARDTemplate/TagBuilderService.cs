namespace ARDGenerator.ARDTemplate
{
	using System;
	using System.Collections.Generic;
	using System.Linq;

	/// <summary>
	/// Hands out one builder per tag object and kind. Tags a builder creates are held back until
	/// UpdateTags writes them into their arrays; deletes and clears act at once.
	/// </summary>
	public static class TagBuilderService
	{
		private static readonly List<TagBuilder> openBuilders = new List<TagBuilder>();

		public static T GetBuilder<T>(object tag) where T : TagBuilder, new()
		{
			foreach (TagBuilder open in openBuilders)
			{
				if (open is T && ReferenceEquals(open.Tag, tag))
				{
					return (T)open;
				}
			}
			T builder = new T();
			builder.Tag = tag;
			openBuilders.Add(builder);
			return builder;
		}

		/// <summary>
		/// Appends every created tag to its array, in creation order, and closes the builders.
		/// </summary>
		public static void UpdateTags()
		{
			foreach (TagBuilder builder in openBuilders)
			{
				builder.Update();
			}
			openBuilders.Clear();
		}
	}

	public abstract class TagBuilder
	{
		internal object Tag;

		internal abstract void Update();

		internal static T[] Append<T>(T[] array, List<T> created)
		{
			T[] result = (array ?? new T[0]).Concat(created).ToArray();
			created.Clear();
			return result;
		}
	}

	/// <summary>
	/// Builds the install and uninstall file lists of an AddonTag.
	/// </summary>
	public class AddonTagBuilder : TagBuilder
	{
		private readonly List<DeploymentFileTag> x86Install = new List<DeploymentFileTag>();
		private readonly List<DeploymentFileTag> x86UnInstall = new List<DeploymentFileTag>();
		private readonly List<DeploymentFileTag> x64Install = new List<DeploymentFileTag>();
		private readonly List<DeploymentFileTag> x64UnInstall = new List<DeploymentFileTag>();

		private AddonTag Addon { get { return (AddonTag)Tag; } }

		public DeploymentFileTag CreateX86InstallFiles() { return Create(x86Install); }

		public DeploymentFileTag CreateX86UnInstallFiles() { return Create(x86UnInstall); }

		public DeploymentFileTag CreateX64InstallFiles() { return Create(x64Install); }

		public DeploymentFileTag CreateX64UnInstallFiles() { return Create(x64UnInstall); }

		/// <summary>
		/// Empties all four recorded file lists and drops the entries not yet written.
		/// </summary>
		public void DeleteAll()
		{
			Delete32Bit();
			Delete64Bit();
			Addon.X86Config.Installation.Files = new DeploymentFileTag[0];
			Addon.X86Config.Uninstallation.Files = new DeploymentFileTag[0];
			Addon.X64Config.Installation.Files = new DeploymentFileTag[0];
			Addon.X64Config.Uninstallation.Files = new DeploymentFileTag[0];
		}

		/// <summary>
		/// Drops the 32-bit entries created through this builder and not yet written by
		/// UpdateTags. The recorded lists stay: the file views call this before they reload, and the
		/// reload marks the recorded files.
		/// </summary>
		public void Delete32Bit()
		{
			x86Install.Clear();
			x86UnInstall.Clear();
		}

		public void Delete64Bit()
		{
			x64Install.Clear();
			x64UnInstall.Clear();
		}

		/// <summary>
		/// Takes the given entry, and the 32-bit register/unregister entries of the same file, out
		/// of the 32-bit lists.
		/// </summary>
		public void Delete32BitTag(DeploymentFileTag file)
		{
			Predicate<DeploymentFileTag> match = f => ReferenceEquals(f, file)
				|| (f.FileName == file.FileName && (f.Actions.Register32bit != null || f.Actions.Unregister32bit != null));
			x86Install.RemoveAll(match);
			x86UnInstall.RemoveAll(match);
			Addon.X86Config.Installation.Files = Addon.X86Config.Installation.Files.Where(f => !match(f)).ToArray();
			Addon.X86Config.Uninstallation.Files = Addon.X86Config.Uninstallation.Files.Where(f => !match(f)).ToArray();
		}

		public void Delete64BitTag(DeploymentFileTag file)
		{
			Predicate<DeploymentFileTag> match = f => ReferenceEquals(f, file)
				|| (f.FileName == file.FileName && (f.Actions.Register64bit != null || f.Actions.Unregister64bit != null));
			x64Install.RemoveAll(match);
			x64UnInstall.RemoveAll(match);
			Addon.X64Config.Installation.Files = Addon.X64Config.Installation.Files.Where(f => !match(f)).ToArray();
			Addon.X64Config.Uninstallation.Files = Addon.X64Config.Uninstallation.Files.Where(f => !match(f)).ToArray();
		}

		private static DeploymentFileTag Create(List<DeploymentFileTag> created)
		{
			DeploymentFileTag file = new DeploymentFileTag();
			created.Add(file);
			return file;
		}

		internal override void Update()
		{
			Addon.X86Config.Installation.Files = Append(Addon.X86Config.Installation.Files, x86Install);
			Addon.X86Config.Uninstallation.Files = Append(Addon.X86Config.Uninstallation.Files, x86UnInstall);
			Addon.X64Config.Installation.Files = Append(Addon.X64Config.Installation.Files, x64Install);
			Addon.X64Config.Uninstallation.Files = Append(Addon.X64Config.Uninstallation.Files, x64UnInstall);
		}
	}

	/// <summary>
	/// Builds the property lists of a ConfigurationTag.
	/// </summary>
	public class ConfigurationTagBuilder : TagBuilder
	{
		private readonly List<PropertyTag> deployment = new List<PropertyTag>();
		private readonly List<PropertyTag> assignment = new List<PropertyTag>();
		private readonly List<PropertyTag> repository = new List<PropertyTag>();

		private ConfigurationTag Configuration { get { return (ConfigurationTag)Tag; } }

		public PropertyTag CreateDeploymentProperty() { return Create(deployment); }

		public PropertyTag CreateAssignmentProperty() { return Create(assignment); }

		public PropertyTag CreateRepositoryProperty() { return Create(repository); }

		public void ClearDeploymentProperty()
		{
			deployment.Clear();
			Configuration.Deployment.Properties = new PropertyTag[0];
		}

		public void ClearAssignmentProperty()
		{
			assignment.Clear();
			Configuration.Assignment.Properties = new PropertyTag[0];
		}

		public void ClearRepositoryProperty()
		{
			repository.Clear();
			Configuration.Repository.Properties = new PropertyTag[0];
		}

		private static PropertyTag Create(List<PropertyTag> created)
		{
			PropertyTag property = new PropertyTag();
			created.Add(property);
			return property;
		}

		internal override void Update()
		{
			Configuration.Deployment.Properties = Append(Configuration.Deployment.Properties, deployment);
			Configuration.Assignment.Properties = Append(Configuration.Assignment.Properties, assignment);
			Configuration.Repository.Properties = Append(Configuration.Repository.Properties, repository);
		}
	}

	/// <summary>
	/// Builds the valid-value list of a PropertyTag.
	/// </summary>
	public class PropertyTagBuilder : TagBuilder
	{
		private readonly List<ValidValueTag> validValues = new List<ValidValueTag>();

		public ValidValueTag CreateValidValue()
		{
			ValidValueTag value = new ValidValueTag();
			validValues.Add(value);
			return value;
		}

		internal override void Update()
		{
			PropertyTag property = (PropertyTag)Tag;
			if (validValues.Count != 0)
			{
				property.ValueList = Append(property.ValueList, validValues);
			}
		}
	}
}
