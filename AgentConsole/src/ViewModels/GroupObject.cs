namespace BELTARIA.Agent.Console.ViewModels
{
    /// <summary>
    /// Group header of a database server in the backup strategy list: the server, its instance
    /// backup text, the database backup text and the colour of the backup availability mark.
    /// </summary>
    public class GroupObject
    {
        public string Name { get; set; }
        public string InstanceBackup { get; set; }
        public string DatabaseBackup { get; set; }
        public string Color { get; set; }

        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// Rows are grouped by this object, so equal server names make one group.
        /// </summary>
        public override bool Equals(object obj)
        {
            GroupObject other = obj as GroupObject;
            return other != null && other.Name == this.Name;
        }

        public override int GetHashCode()
        {
            return Name == null ? 0 : Name.GetHashCode();
        }
    }
}
