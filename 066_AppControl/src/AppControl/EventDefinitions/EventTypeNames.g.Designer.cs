namespace AppControl.EventDefinitions {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class EventTypeNames_g {

        private static System.Resources.ResourceManager resourceMan;

        private static System.Globalization.CultureInfo resourceCulture;

        internal EventTypeNames_g() {
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public static System.Resources.ResourceManager ResourceManager {
            get {
                if ((EventTypeNames_g.resourceMan == null)) {
                    System.Resources.ResourceManager temp = new System.Resources.ResourceManager("AppControl.EventDefinitions.EventTypeNames.g", typeof(EventTypeNames_g).Assembly);
                    EventTypeNames_g.resourceMan = temp;
                }
                return EventTypeNames_g.resourceMan;
            }
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public static System.Globalization.CultureInfo Culture {
            get {
                return EventTypeNames_g.resourceCulture;
            }
            set {
                EventTypeNames_g.resourceCulture = value;
            }
        }

        public static string Description9000
        {
            get { return ResourceManager.GetString("Description9000", resourceCulture); }
        }
        public static string Description9001
        {
            get { return ResourceManager.GetString("Description9001", resourceCulture); }
        }
        public static string Description9002
        {
            get { return ResourceManager.GetString("Description9002", resourceCulture); }
        }
        public static string Description9003
        {
            get { return ResourceManager.GetString("Description9003", resourceCulture); }
        }
        public static string Description9004
        {
            get { return ResourceManager.GetString("Description9004", resourceCulture); }
        }
        public static string Description9005
        {
            get { return ResourceManager.GetString("Description9005", resourceCulture); }
        }
        public static string Description9006
        {
            get { return ResourceManager.GetString("Description9006", resourceCulture); }
        }
        public static string Description9007
        {
            get { return ResourceManager.GetString("Description9007", resourceCulture); }
        }
        public static string Description9009
        {
            get { return ResourceManager.GetString("Description9009", resourceCulture); }
        }
        public static string Description9010
        {
            get { return ResourceManager.GetString("Description9010", resourceCulture); }
        }
        public static string Description9011
        {
            get { return ResourceManager.GetString("Description9011", resourceCulture); }
        }
        public static string Description9015
        {
            get { return ResourceManager.GetString("Description9015", resourceCulture); }
        }
        public static string Description9016
        {
            get { return ResourceManager.GetString("Description9016", resourceCulture); }
        }
        public static string Description9017
        {
            get { return ResourceManager.GetString("Description9017", resourceCulture); }
        }
        public static string Description9018
        {
            get { return ResourceManager.GetString("Description9018", resourceCulture); }
        }
        public static string Description9023
        {
            get { return ResourceManager.GetString("Description9023", resourceCulture); }
        }
        public static string Description9024
        {
            get { return ResourceManager.GetString("Description9024", resourceCulture); }
        }
        public static string Description9055
        {
            get { return ResourceManager.GetString("Description9055", resourceCulture); }
        }
        public static string Description9056
        {
            get { return ResourceManager.GetString("Description9056", resourceCulture); }
        }
        public static string Name9000
        {
            get { return ResourceManager.GetString("Name9000", resourceCulture); }
        }
        public static string Name9001
        {
            get { return ResourceManager.GetString("Name9001", resourceCulture); }
        }
        public static string Name9002
        {
            get { return ResourceManager.GetString("Name9002", resourceCulture); }
        }
        public static string Name9003
        {
            get { return ResourceManager.GetString("Name9003", resourceCulture); }
        }
        public static string Name9004
        {
            get { return ResourceManager.GetString("Name9004", resourceCulture); }
        }
        public static string Name9005
        {
            get { return ResourceManager.GetString("Name9005", resourceCulture); }
        }
        public static string Name9006
        {
            get { return ResourceManager.GetString("Name9006", resourceCulture); }
        }
        public static string Name9007
        {
            get { return ResourceManager.GetString("Name9007", resourceCulture); }
        }
        public static string Name9009
        {
            get { return ResourceManager.GetString("Name9009", resourceCulture); }
        }
        public static string Name9010
        {
            get { return ResourceManager.GetString("Name9010", resourceCulture); }
        }
        public static string Name9011
        {
            get { return ResourceManager.GetString("Name9011", resourceCulture); }
        }
        public static string Name9015
        {
            get { return ResourceManager.GetString("Name9015", resourceCulture); }
        }
        public static string Name9016
        {
            get { return ResourceManager.GetString("Name9016", resourceCulture); }
        }
        public static string Name9017
        {
            get { return ResourceManager.GetString("Name9017", resourceCulture); }
        }
        public static string Name9018
        {
            get { return ResourceManager.GetString("Name9018", resourceCulture); }
        }
        public static string Name9023
        {
            get { return ResourceManager.GetString("Name9023", resourceCulture); }
        }
        public static string Name9024
        {
            get { return ResourceManager.GetString("Name9024", resourceCulture); }
        }
        public static string Name9055
        {
            get { return ResourceManager.GetString("Name9055", resourceCulture); }
        }
        public static string Name9056
        {
            get { return ResourceManager.GetString("Name9056", resourceCulture); }
        }
    }
}
