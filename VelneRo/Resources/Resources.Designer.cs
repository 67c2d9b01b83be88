namespace BELTARIA.Studio.Resources {
    /// <summary>
    ///   A strongly-typed resource class: the images the task list shows for assigned and unassigned tasks.
    /// </summary>
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("BELTARIA.Studio.Resources.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }
        
        internal static global::System.Drawing.Bitmap select {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("select"); }
        }
        
        internal static global::System.Drawing.Bitmap unselect {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("unselect"); }
        }
    }
}
