namespace Resources {
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Web.Application.StronglyTypedResourceProxyBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resource {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resource() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Resources.Resource", global::System.Reflection.Assembly.Load("App_GlobalResources"));
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string Aboutus {
            get {
                return ResourceManager.GetString("Aboutus", resourceCulture);
            }
        }
        
        internal static string Accountingandfinance {
            get {
                return ResourceManager.GetString("Accountingandfinance", resourceCulture);
            }
        }
        
        internal static string Apply {
            get {
                return ResourceManager.GetString("Apply", resourceCulture);
            }
        }
        
        internal static string Careers {
            get {
                return ResourceManager.GetString("Careers", resourceCulture);
            }
        }
        
        internal static string CategoryManagement {
            get {
                return ResourceManager.GetString("CategoryManagement", resourceCulture);
            }
        }
        
        internal static string Comment {
            get {
                return ResourceManager.GetString("Comment", resourceCulture);
            }
        }
        
        internal static string Configuration {
            get {
                return ResourceManager.GetString("Configuration", resourceCulture);
            }
        }
        
        internal static string contactus {
            get {
                return ResourceManager.GetString("contactus", resourceCulture);
            }
        }
        
        internal static string Controlpanel {
            get {
                return ResourceManager.GetString("Controlpanel", resourceCulture);
            }
        }
        
        internal static string CURRENTAVAILABLEJOBS {
            get {
                return ResourceManager.GetString("CURRENTAVAILABLEJOBS", resourceCulture);
            }
        }
        
        internal static string Department {
            get {
                return ResourceManager.GetString("Department", resourceCulture);
            }
        }
        
        internal static string Description {
            get {
                return ResourceManager.GetString("Description", resourceCulture);
            }
        }
        
        internal static string DutchGeneralInfo {
            get {
                return ResourceManager.GetString("DutchGeneralInfo", resourceCulture);
            }
        }
        
        internal static string Email {
            get {
                return ResourceManager.GetString("Email", resourceCulture);
            }
        }
        
        internal static string ENCompanyName {
            get {
                return ResourceManager.GetString("ENCompanyName", resourceCulture);
            }
        }
        
        internal static string EnglishGeneralInfo {
            get {
                return ResourceManager.GetString("EnglishGeneralInfo", resourceCulture);
            }
        }
        
        internal static string ExploreMore {
            get {
                return ResourceManager.GetString("ExploreMore", resourceCulture);
            }
        }
        
        internal static string Female {
            get {
                return ResourceManager.GetString("Female", resourceCulture);
            }
        }
        
        internal static string FrenshGeneralInfo {
            get {
                return ResourceManager.GetString("FrenshGeneralInfo", resourceCulture);
            }
        }
        
        internal static string Gender {
            get {
                return ResourceManager.GetString("Gender", resourceCulture);
            }
        }
        
        internal static string Home {
            get {
                return ResourceManager.GetString("Home", resourceCulture);
            }
        }
        
        internal static string Hr {
            get {
                return ResourceManager.GetString("Hr", resourceCulture);
            }
        }
        
        internal static string Image {
            get {
                return ResourceManager.GetString("Image", resourceCulture);
            }
        }
        
        internal static string isProudlyPoweredby {
            get {
                return ResourceManager.GetString("isProudlyPoweredby", resourceCulture);
            }
        }
        
        internal static string Jobsandinternships {
            get {
                return ResourceManager.GetString("Jobsandinternships", resourceCulture);
            }
        }
        
        internal static string Kindlyfillintheapplication {
            get {
                return ResourceManager.GetString("Kindlyfillintheapplication", resourceCulture);
            }
        }
        
        internal static string Male {
            get {
                return ResourceManager.GetString("Male", resourceCulture);
            }
        }
        
        internal static string Name {
            get {
                return ResourceManager.GetString("Name", resourceCulture);
            }
        }
        
        internal static string Parent {
            get {
                return ResourceManager.GetString("Parent", resourceCulture);
            }
        }
        
        internal static string Pleaseenteravalidemailaddress {
            get {
                return ResourceManager.GetString("Pleaseenteravalidemailaddress", resourceCulture);
            }
        }
        
        internal static string pleasefilloutthisfield {
            get {
                return ResourceManager.GetString("pleasefilloutthisfield", resourceCulture);
            }
        }
        
        internal static string Position {
            get {
                return ResourceManager.GetString("Position", resourceCulture);
            }
        }
        
        internal static string ProductCategoryManagement {
            get {
                return ResourceManager.GetString("ProductCategoryManagement", resourceCulture);
            }
        }
        
        internal static string Products {
            get {
                return ResourceManager.GetString("Products", resourceCulture);
            }
        }
        
        internal static string Purchasing {
            get {
                return ResourceManager.GetString("Purchasing", resourceCulture);
            }
        }
        
        internal static string Salesandmarketing {
            get {
                return ResourceManager.GetString("Salesandmarketing", resourceCulture);
            }
        }
        
        internal static string Save {
            get {
                return ResourceManager.GetString("Save", resourceCulture);
            }
        }
        
        internal static string SaveandContinue {
            get {
                return ResourceManager.GetString("SaveandContinue", resourceCulture);
            }
        }
        
        internal static string Search {
            get {
                return ResourceManager.GetString("Search", resourceCulture);
            }
        }
        
        internal static string Submit {
            get {
                return ResourceManager.GetString("Submit", resourceCulture);
            }
        }
        
        internal static string Support {
            get {
                return ResourceManager.GetString("Support", resourceCulture);
            }
        }
        
        internal static string Title {
            get {
                return ResourceManager.GetString("Title", resourceCulture);
            }
        }
        
        internal static string WelcometoBMScontentmanagementsystem {
            get {
                return ResourceManager.GetString("WelcometoBMScontentmanagementsystem", resourceCulture);
            }
        }
        
        internal static string WhyTORSATRA {
            get {
                return ResourceManager.GetString("WhyTORSATRA", resourceCulture);
            }
        }
    }
}
