// Stand-in for StructureMap 2.x attributes: marks that the compat ObjectFactory reads when it scans an assembly.
using System;
using StructureMap.Attributes;

namespace StructureMap
{
    /// <summary>
    /// Marks an interface whose implementations marked [Pluggable] are registered by scanning.
    /// </summary>
    [AttributeUsage(AttributeTargets.Interface)]
    public class PluginFamilyAttribute : Attribute
    {
        public PluginFamilyAttribute()
        {
        }

        public PluginFamilyAttribute(string defaultKey)
        {
            DefaultKey = defaultKey;
        }

        /// <summary>
        /// Key of the plugged class that is the family's default.
        /// </summary>
        public string DefaultKey { get; private set; }

        public InstanceScope Scope { get; set; }

        public bool IsSingleton
        {
            get { return Scope == InstanceScope.Singleton; }
            set { Scope = value ? InstanceScope.Singleton : InstanceScope.PerRequest; }
        }
    }

    /// <summary>
    /// Marks a class registered, under this key, in every [PluginFamily] interface it implements.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class PluggableAttribute : Attribute
    {
        public PluggableAttribute(string concreteKey)
        {
            ConcreteKey = concreteKey;
        }

        public string ConcreteKey { get; private set; }
    }
}

namespace StructureMap.Attributes
{
    public enum InstanceScope
    {
        PerRequest,
        Singleton
    }
}
