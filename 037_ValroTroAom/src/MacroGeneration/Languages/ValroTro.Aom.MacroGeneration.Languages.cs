namespace ValroTro.Aom.MacroGeneration.Languages
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class macrocodefragments {
        
        private macrocodefragmentsAom aomField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public macrocodefragmentsAom aom {
            get {
                return this.aomField;
            }
            set {
                this.aomField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class macrocodefragmentsAom {
        
        private string initializeapplicationField;
        
        private string initializeapplicationcommentField;
        
        private string initializeapplicationoneoffcommentField;
        
        private string stateinitializationcommentField;
        
        private string stateinitializationheaderField;
        
        private string stateinitializationconcatentationField;
        
        private string stateinitializationfooterField;
        
        private string manufactureinstanceField;
        
        private string manufactureinstancearrayviewField;
        
        private string propertychangedField;
        
        private string propertychangedobjectField;
        
        private string propertychangedobjectcommentField;
        
        private string arrayaddField;
        
        private string arrayaddcommentField;
        
        private string arrayinsertField;
        
        private string arrayinsertcommentField;
        
        private string arrayremoveField;
        
        private string arrayremovecommentField;
        
        private string arrayreorderField;
        
        private string arrayreordercommentField;
        
        private string arrayunreorderField;
        
        private string arrayunreordercommentField;
        
        private string arrayswapField;
        
        private string arrayswapcommentField;
        
        private string arrayremovemultipleField;
        
        private string arrayremovemultiplecommentField;
        
        private string arrayremovecollectionField;
        
        private string arrayremovecollectioncommentField;
        
        private string arrayinsertmultipleField;
        
        private string arrayinsertmultiplecommentField;
        
        private string arrayinsertcollectionField;
        
        private string arrayinsertcollectioncommentField;
        
        private string arrayputitemField;
        
        private string arrayputitemcommentField;
        
        private string collectionclearField;
        
        private string collectionclearcommentField;
        
        private string mapinsertField;
        
        private string mapinsertcommentField;
        
        private string mapremoveField;
        
        private string mapremovecommentField;
        
        private string parsexmlfromurlField;
        
        private string parsexmlfromurlcommentField;
        
        private string connectionconnectField;
        
        private string connectiondisconnectField;
        
        private string connectionuploadField;
        
        private string connectiondownloadField;
        
        private string enumerationcommentField;
        
        private string enumerationidentifierField;
        
        private string undoField;
        
        private string redoField;
        
        private string methodinvokeremoteField;
        
        private string methodinvokeremotecommentField;
        
        private string methodinvokelocalField;
        
        private string methodinvokelocalcommentField;
        
        private string methodparametercommentField;
        
        private string enumerationconstantprefixField;
        
        private string variableprefixField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string initializeapplication {
            get {
                return this.initializeapplicationField;
            }
            set {
                this.initializeapplicationField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string initializeapplicationcomment {
            get {
                return this.initializeapplicationcommentField;
            }
            set {
                this.initializeapplicationcommentField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string initializeapplicationoneoffcomment {
            get {
                return this.initializeapplicationoneoffcommentField;
            }
            set {
                this.initializeapplicationoneoffcommentField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string stateinitializationcomment {
            get {
                return this.stateinitializationcommentField;
            }
            set {
                this.stateinitializationcommentField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string stateinitializationheader {
            get {
                return this.stateinitializationheaderField;
            }
            set {
                this.stateinitializationheaderField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string stateinitializationconcatentation {
            get {
                return this.stateinitializationconcatentationField;
            }
            set {
                this.stateinitializationconcatentationField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string stateinitializationfooter {
            get {
                return this.stateinitializationfooterField;
            }
            set {
                this.stateinitializationfooterField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string manufactureinstance {
            get {
                return this.manufactureinstanceField;
            }
            set {
                this.manufactureinstanceField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string manufactureinstancearrayview {
            get {
                return this.manufactureinstancearrayviewField;
            }
            set {
                this.manufactureinstancearrayviewField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string propertychanged {
            get {
                return this.propertychangedField;
            }
            set {
                this.propertychangedField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string propertychangedobject {
            get {
                return this.propertychangedobjectField;
            }
            set {
                this.propertychangedobjectField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string propertychangedobjectcomment {
            get {
                return this.propertychangedobjectcommentField;
            }
            set {
                this.propertychangedobjectcommentField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string arrayadd {
            get {
                return this.arrayaddField;
            }
            set {
                this.arrayaddField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string arrayaddcomment {
            get {
                return this.arrayaddcommentField;
            }
            set {
                this.arrayaddcommentField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string arrayinsert {
            get {
                return this.arrayinsertField;
            }
            set {
                this.arrayinsertField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string arrayinsertcomment {
            get {
                return this.arrayinsertcommentField;
            }
            set {
                this.arrayinsertcommentField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string arrayremove {
            get {
                return this.arrayremoveField;
            }
            set {
                this.arrayremoveField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string arrayremovecomment {
            get {
                return this.arrayremovecommentField;
            }
            set {
                this.arrayremovecommentField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string arrayreorder {
            get {
                return this.arrayreorderField;
            }
            set {
                this.arrayreorderField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string arrayreordercomment {
            get {
                return this.arrayreordercommentField;
            }
            set {
                this.arrayreordercommentField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string arrayunreorder {
            get {
                return this.arrayunreorderField;
            }
            set {
                this.arrayunreorderField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string arrayunreordercomment {
            get {
                return this.arrayunreordercommentField;
            }
            set {
                this.arrayunreordercommentField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string arrayswap {
            get {
                return this.arrayswapField;
            }
            set {
                this.arrayswapField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string arrayswapcomment {
            get {
                return this.arrayswapcommentField;
            }
            set {
                this.arrayswapcommentField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string arrayremovemultiple {
            get {
                return this.arrayremovemultipleField;
            }
            set {
                this.arrayremovemultipleField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string arrayremovemultiplecomment {
            get {
                return this.arrayremovemultiplecommentField;
            }
            set {
                this.arrayremovemultiplecommentField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string arrayremovecollection {
            get {
                return this.arrayremovecollectionField;
            }
            set {
                this.arrayremovecollectionField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string arrayremovecollectioncomment {
            get {
                return this.arrayremovecollectioncommentField;
            }
            set {
                this.arrayremovecollectioncommentField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string arrayinsertmultiple {
            get {
                return this.arrayinsertmultipleField;
            }
            set {
                this.arrayinsertmultipleField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string arrayinsertmultiplecomment {
            get {
                return this.arrayinsertmultiplecommentField;
            }
            set {
                this.arrayinsertmultiplecommentField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string arrayinsertcollection {
            get {
                return this.arrayinsertcollectionField;
            }
            set {
                this.arrayinsertcollectionField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string arrayinsertcollectioncomment {
            get {
                return this.arrayinsertcollectioncommentField;
            }
            set {
                this.arrayinsertcollectioncommentField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string arrayputitem {
            get {
                return this.arrayputitemField;
            }
            set {
                this.arrayputitemField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string arrayputitemcomment {
            get {
                return this.arrayputitemcommentField;
            }
            set {
                this.arrayputitemcommentField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string collectionclear {
            get {
                return this.collectionclearField;
            }
            set {
                this.collectionclearField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string collectionclearcomment {
            get {
                return this.collectionclearcommentField;
            }
            set {
                this.collectionclearcommentField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string mapinsert {
            get {
                return this.mapinsertField;
            }
            set {
                this.mapinsertField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string mapinsertcomment {
            get {
                return this.mapinsertcommentField;
            }
            set {
                this.mapinsertcommentField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string mapremove {
            get {
                return this.mapremoveField;
            }
            set {
                this.mapremoveField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string mapremovecomment {
            get {
                return this.mapremovecommentField;
            }
            set {
                this.mapremovecommentField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string parsexmlfromurl {
            get {
                return this.parsexmlfromurlField;
            }
            set {
                this.parsexmlfromurlField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string parsexmlfromurlcomment {
            get {
                return this.parsexmlfromurlcommentField;
            }
            set {
                this.parsexmlfromurlcommentField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string connectionconnect {
            get {
                return this.connectionconnectField;
            }
            set {
                this.connectionconnectField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string connectiondisconnect {
            get {
                return this.connectiondisconnectField;
            }
            set {
                this.connectiondisconnectField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string connectionupload {
            get {
                return this.connectionuploadField;
            }
            set {
                this.connectionuploadField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string connectiondownload {
            get {
                return this.connectiondownloadField;
            }
            set {
                this.connectiondownloadField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string enumerationcomment {
            get {
                return this.enumerationcommentField;
            }
            set {
                this.enumerationcommentField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string enumerationidentifier {
            get {
                return this.enumerationidentifierField;
            }
            set {
                this.enumerationidentifierField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string undo {
            get {
                return this.undoField;
            }
            set {
                this.undoField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string redo {
            get {
                return this.redoField;
            }
            set {
                this.redoField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string methodinvokeremote {
            get {
                return this.methodinvokeremoteField;
            }
            set {
                this.methodinvokeremoteField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string methodinvokeremotecomment {
            get {
                return this.methodinvokeremotecommentField;
            }
            set {
                this.methodinvokeremotecommentField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string methodinvokelocal {
            get {
                return this.methodinvokelocalField;
            }
            set {
                this.methodinvokelocalField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string methodinvokelocalcomment {
            get {
                return this.methodinvokelocalcommentField;
            }
            set {
                this.methodinvokelocalcommentField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string methodparametercomment {
            get {
                return this.methodparametercommentField;
            }
            set {
                this.methodparametercommentField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string enumerationconstantprefix {
            get {
                return this.enumerationconstantprefixField;
            }
            set {
                this.enumerationconstantprefixField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string variableprefix {
            get {
                return this.variableprefixField;
            }
            set {
                this.variableprefixField = value;
            }
        }
    }
}
