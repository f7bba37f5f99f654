using System.Reflection;
using System.Windows.Resources;
using System.Windows;

namespace ShareModule
{
    /// <summary>
    /// Reads descriptive values from this assembly's attributes, so they follow whatever the build
    /// stamps into it.
    /// </summary>
    class ConfigReader
    {
        #region AssemblyInfo
        public static string AssemblyTitle
        {
            get
            {
                // Stays empty when the attribute is absent or its title is empty, so callers
                // always get a non-null string.
                string title = "";
                // Get all Title attributes on this assembly
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyTitleAttribute), false);
                // If there is at least one Title attribute
                if (attributes.Length > 0)
                {
                    // Select the first one
                    AssemblyTitleAttribute titleAttribute = (AssemblyTitleAttribute)attributes[0];
                    // If it is not an empty string, return it
                    if (titleAttribute.Title != "")
                        title = titleAttribute.Title;
                }
                return title;
            }
        }

        public static string AssemblyProductName
        {
            get
            {
                // This default is kept when there is no product attribute or its product is empty.
                string product = "Greeting Card Factory";
                // Get all Product attributes on this assembly
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyProductAttribute), false);
                // If there is at least one Product attribute
                if (attributes.Length > 0)
                {
                    // Select the first one
                    AssemblyProductAttribute productAttribute = (AssemblyProductAttribute)attributes[0];
                    // If it is not an empty string, return it
                    if (productAttribute.Product != "")
                        product = productAttribute.Product;
                }
                return product;
            }
        }

        public static string AssemblyConfiguration
        {
            get
            {
                // Empty when no configuration attribute is present or its value is empty.
                string configuration = "";
                // Get all Configuration attributes on this assembly
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyConfigurationAttribute), false);
                // If there is at least one Configuration attribute
                if (attributes.Length > 0)
                {
                    // Select the first one
                    AssemblyConfigurationAttribute configurationAttributes = (AssemblyConfigurationAttribute)attributes[0];
                    // If it is not an empty string, return it
                    if (configurationAttributes.Configuration != "")
                        configuration = configurationAttributes.Configuration;
                }
                return configuration;
            }
        }
        #endregion
		 #region UpdateChecking

        // This function pulls the app version from AssemblyInfo.cs
        public static string GetProductVersionStringFromAssemblyInfo()
        {
            Assembly assembly = Assembly.GetExecutingAssembly();
            string appVersion = assembly.GetName().Version.ToString();
            return appVersion;
        }

        #endregion
    }
}
