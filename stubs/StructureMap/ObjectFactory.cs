// Stand-in for StructureMap 2.x's static ObjectFactory: one StructureMap 4 container behind the old static API.
extern alias SM4;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using StructureMap.Attributes;
using StructureMap.Configuration.DSL;
using ConfigurationExpression = SM4::StructureMap.ConfigurationExpression;
using Container = SM4::StructureMap.Container;
using Lifecycles = SM4::StructureMap.Pipeline.Lifecycles;

namespace StructureMap
{
    public static class ObjectFactory
    {
        private static Container _container = new Container();

        /// <summary>
        /// Plugged classes (and their keys) found so far, per family, across Configure calls.
        /// </summary>
        private static Dictionary<Type, List<KeyValuePair<Type, string>>> _plugged = new Dictionary<Type, List<KeyValuePair<Type, string>>>();

        /// <summary>
        /// Adds to the container: scanned assemblies first, then the explicit registrations, so these
        /// win; the defaults of a later call override those of an earlier one.
        /// </summary>
        public static void Configure(Action<Registry> configure)
        {
            var registry = new Registry();
            configure(registry);
            _container.Configure(x =>
            {
                foreach (var assemblyName in registry.Assemblies)
                {
                    Scan(x, Assembly.Load(assemblyName));
                }
                foreach (var registration in registry.Registrations)
                {
                    registration(x);
                }
            });
        }

        public static T GetInstance<T>()
        {
            return _container.GetInstance<T>();
        }

        public static T GetNamedInstance<T>(string instanceKey)
        {
            return _container.GetInstance<T>(instanceKey);
        }

        /// <summary>
        /// Passes the argument to the constructor of the next instance built.
        /// </summary>
        public static ExplicitArgsExpression With<T>(T arg)
        {
            var args = _container.With(arg);
            return new ExplicitArgsExpression(type => args.GetInstance(type));
        }

        private static void Scan(ConfigurationExpression x, Assembly assembly)
        {
            var found = new Dictionary<Type, List<KeyValuePair<Type, string>>>();
            foreach (var type in assembly.GetTypes().Where(t => t.IsClass && !t.IsAbstract))
            {
                var pluggable = (PluggableAttribute)Attribute.GetCustomAttribute(type, typeof(PluggableAttribute), false);
                if (pluggable == null)
                {
                    continue;
                }
                foreach (var family in type.GetInterfaces().Where(i => i.IsDefined(typeof(PluginFamilyAttribute), false)))
                {
                    if (!found.ContainsKey(family))
                    {
                        found[family] = new List<KeyValuePair<Type, string>>();
                    }
                    found[family].Add(new KeyValuePair<Type, string>(type, pluggable.ConcreteKey));
                }
            }

            foreach (var pair in found)
            {
                var family = pair.Key;
                var attribute = (PluginFamilyAttribute)Attribute.GetCustomAttribute(family, typeof(PluginFamilyAttribute), false);
                if (!_plugged.ContainsKey(family))
                {
                    _plugged[family] = new List<KeyValuePair<Type, string>>();
                }
                var all = _plugged[family];
                all.AddRange(pair.Value);

                // The default is the class plugged under the family's default key, or else the only one.
                var byKey = all.Where(p => p.Value == attribute.DefaultKey).ToList();
                var defaults = byKey.Count > 0 ? byKey : all.Count == 1 ? all : new List<KeyValuePair<Type, string>>();

                var expression = attribute.Scope == InstanceScope.Singleton ? x.For(family, Lifecycles.Singleton) : x.For(family);
                foreach (var plugged in pair.Value)
                {
                    if (defaults.Count > 0 && defaults[0].Key == plugged.Key)
                    {
                        expression.Use(plugged.Key).Named(plugged.Value);
                    }
                    else
                    {
                        expression.Add(plugged.Key).Named(plugged.Value);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Only GetInstance exists in this stub, while StructureMap 2.x's expression also lets further
    /// With calls add more arguments before the instance is built.
    /// </summary>
    public class ExplicitArgsExpression
    {
        private readonly Func<Type, object> _getInstance;

        internal ExplicitArgsExpression(Func<Type, object> getInstance)
        {
            _getInstance = getInstance;
        }

        public T GetInstance<T>()
        {
            return (T)_getInstance(typeof(T));
        }
    }
}
