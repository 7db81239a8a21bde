using System.Configuration;
using System.Web;
using System.Web.Configuration;

namespace evreTra.Web
{
    /// <summary>
    /// Writes the appSettings of an opened web configuration to web.config. Mono's Configuration.Save()
    /// writes the sections that the running site has loaded with their changed values only, and so drops
    /// providers, connection strings and more; here the settings go through a freshly opened copy of the
    /// file, whose other sections are written back as they stand.
    /// </summary>
    public static class WebConfig
    {
        public static void Save(System.Configuration.Configuration configuration)
        {
            var map = new WebConfigurationFileMap();
            map.VirtualDirectories.Add("/", new VirtualDirectoryMapping(HttpRuntime.AppDomainAppPath, true));
            var file = WebConfigurationManager.OpenMappedWebConfiguration(map, "/");
            file.AppSettings.Settings.Clear();
            foreach (KeyValueConfigurationElement setting in configuration.AppSettings.Settings)
                file.AppSettings.Settings.Add(setting.Key, setting.Value);
            file.Save();
        }
    }
}
