// Stand-in for StructureMap 2.x's registry DSL: records what a Configure call asks for and hands it to StructureMap 4.
extern alias SM4;

using System;
using System.Collections.Generic;
using ConfigurationExpression = SM4::StructureMap.ConfigurationExpression;

namespace StructureMap.Configuration.DSL
{
    /// <summary>
    /// Collects the assemblies to scan and the explicit registrations of one ObjectFactory.Configure call.
    /// </summary>
    public class Registry
    {
        internal readonly List<string> Assemblies = new List<string>();
        internal readonly List<Action<ConfigurationExpression>> Registrations = new List<Action<ConfigurationExpression>>();

        public ScanAssembliesExpression ScanAssemblies()
        {
            return new ScanAssembliesExpression(Assemblies);
        }

        public CreatePluginFamilyExpression<T> BuildInstancesOf<T>() where T : class
        {
            return new CreatePluginFamilyExpression<T>(Registrations);
        }

        public AddInstanceExpression<T> AddInstanceOf<T>(T target) where T : class
        {
            var expression = new AddInstanceExpression<T>();
            Registrations.Add(x =>
            {
                var instance = x.For<T>().Add(target);
                if (expression.Name != null)
                {
                    instance.Named(expression.Name);
                }
            });
            return expression;
        }
    }

    /// <summary>
    /// Only IncludeAssembly by name exists in this stub, while StructureMap 2.x can also include
    /// the calling assembly or the assembly that holds a given type.
    /// </summary>
    public class ScanAssembliesExpression
    {
        private readonly List<string> _assemblies;

        internal ScanAssembliesExpression(List<string> assemblies)
        {
            _assemblies = assemblies;
        }

        public ScanAssembliesExpression IncludeAssembly(string assemblyName)
        {
            _assemblies.Add(assemblyName);
            return this;
        }
    }

    /// <summary>
    /// Only three family options exist in this stub; StructureMap 2.x offers more, such as choosing
    /// a cache scope with CacheBy.
    /// </summary>
    public class CreatePluginFamilyExpression<T> where T : class
    {
        private readonly List<Action<ConfigurationExpression>> _registrations;

        internal CreatePluginFamilyExpression(List<Action<ConfigurationExpression>> registrations)
        {
            _registrations = registrations;
        }

        public CreatePluginFamilyExpression<T> TheDefaultIs(T target)
        {
            _registrations.Add(x => x.For<T>().Use(target));
            return this;
        }

        public CreatePluginFamilyExpression<T> TheDefaultIsConcreteType<TConcrete>() where TConcrete : T
        {
            _registrations.Add(x => x.For<T>().Use<TConcrete>());
            return this;
        }

        public CreatePluginFamilyExpression<T> AsSingletons()
        {
            _registrations.Add(x => x.For<T>().Singleton());
            return this;
        }
    }

    public class AddInstanceExpression<T>
    {
        internal string Name { get; private set; }

        public void WithName(string name)
        {
            Name = name;
        }
    }

    public static class RegistryExpressions
    {
        /// <summary>
        /// The object itself: TheDefaultIs takes it as the family's default.
        /// </summary>
        public static T Object<T>(T target)
        {
            return target;
        }
    }
}
