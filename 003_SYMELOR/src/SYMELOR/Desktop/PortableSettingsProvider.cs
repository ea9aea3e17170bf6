using System.Collections.Specialized;
using System.Configuration;
using System.IO;
using System.Xml.Linq;

namespace SYMELOR.Desktop
{
    /// <summary>
    /// Keeps application settings in the file "portable.settings" in the program's folder instead
    /// of the user's profile, so a copied program folder takes its settings along. FormMain turns
    /// it on when a ".portable" file is there.
    /// </summary>
    class PortableSettingsProvider : SettingsProvider
    {
        private const string SETTINGSFILE = "portable.settings";

        public override string ApplicationName { get { return "SYMELOR"; } set { } }

        public override string Name { get { return "PortableSettingsProvider"; } }

        /// <summary>
        /// Makes this provider the store of every setting of each settings class given, and
        /// reads their values from it.
        /// </summary>
        public static void ApplyProvider(params ApplicationSettingsBase[] settingsList)
        {
            foreach (ApplicationSettingsBase settings in settingsList)
            {
                PortableSettingsProvider provider = new PortableSettingsProvider();
                provider.Initialize(provider.Name, new NameValueCollection());
                settings.Providers.Add(provider);
                foreach (SettingsProperty property in settings.Properties)
                    property.Provider = provider;
                settings.Reload();
            }
        }

        public override SettingsPropertyValueCollection GetPropertyValues(SettingsContext context, SettingsPropertyCollection collection)
        {
            XElement root = load();
            SettingsPropertyValueCollection values = new SettingsPropertyValueCollection();
            foreach (SettingsProperty property in collection)
            {
                // A setting not in the file keeps its default value.
                SettingsPropertyValue value = new SettingsPropertyValue(property);
                XElement saved = root.Element(property.Name);
                if (saved != null)
                    value.SerializedValue = saved.Value;
                value.IsDirty = false;
                values.Add(value);
            }
            return values;
        }

        public override void SetPropertyValues(SettingsContext context, SettingsPropertyValueCollection collection)
        {
            XElement root = load();
            foreach (SettingsPropertyValue value in collection)
                root.SetElementValue(value.Name, value.SerializedValue);
            root.Save(SETTINGSFILE);
        }

        private static XElement load()
        {
            return File.Exists(SETTINGSFILE) ? XElement.Load(SETTINGSFILE) : new XElement("settings");
        }
    }
}
