using System.Reflection;

namespace VpxConfigurator.UserInterface
{
    /// <summary>
    /// What the configurator tells the customer about itself.
    /// </summary>
    public class CustomerContact
    {
        /// <returns>The configurator's version (major.minor.build.revision); its major and minor
        /// name the firmware archives shipped with it</returns>
        public string GetVersion()
        {
            // Taken from the assembly's version; without a version attribute this gives 0.0.0.0.
            return Assembly.GetExecutingAssembly().GetName().Version.ToString();
        }
    }
}
