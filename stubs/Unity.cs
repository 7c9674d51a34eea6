// Stand-in for Microsoft.Practices.Unity (2.x-4.x) and its configuration section, and for
// CAS.Core's CustomUnityWrapper, which cannot be had here. The container hands on to the
// served Unity 5 package; the section applies the <register type="..." mapTo="..."/> entries
// of a named <container> in the "unity" section.
using System;
using System.Configuration;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using Unity;

namespace Microsoft.Practices.Unity
{
    public interface IUnityContainer : global::Unity.IUnityContainer
    {
    }

    public class UnityContainer : global::Unity.UnityContainer, IUnityContainer
    {
    }
}

namespace Microsoft.Practices.Unity.Configuration
{
    public class UnityConfigurationSection : ConfigurationSection
    {
        private XElement section;

        protected override void DeserializeSection(XmlReader reader)
        {
            section = XElement.Load(reader);
        }

        /// <summary>Registers the named container's types; throws when there is no such container.</summary>
        public void Configure(IUnityContainer container, string name)
        {
            XElement named = section?.Elements("container").FirstOrDefault(c => (string)c.Attribute("name") == name);
            if (named == null)
            {
                throw new ArgumentException("No container named " + name + " in the unity section.", nameof(name));
            }
            foreach (XElement register in named.Elements("register"))
            {
                Type from = Type.GetType((string)register.Attribute("type"), true);
                Type to = Type.GetType((string)register.Attribute("mapTo") ?? (string)register.Attribute("type"), true);
                container.RegisterType(from, to, (string)register.Attribute("name"));
            }
        }
    }
}

namespace CAS.Core
{
    public static class CustomUnityWrapper
    {
        public static Microsoft.Practices.Unity.IUnityContainer BLLContainer { get; set; }
    }
}
