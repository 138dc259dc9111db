// Stand-in for Ninject (not served here): the members TrainNotifier calls. A kernel made from
// modules' bindings, named bindings, and constructor injection that honours [Named] parameters;
// a concrete class with no binding is made from itself, as Ninject does.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Ninject.Modules;

namespace Ninject
{
    /// <summary>
    /// Builds every requested object anew through its longest constructor, resolving parameters
    /// recursively.
    /// </summary>
    public interface IKernel
    {
        T Get<T>();
    }

    [AttributeUsage(AttributeTargets.Parameter)]
    public class NamedAttribute : Attribute
    {
        public NamedAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }

    public class Binding
    {
        internal Type Service { get; set; }

        internal Type Implementation { get; set; }

        internal string Name { get; set; }

        public Binding Named(string name)
        {
            Name = name;
            return this;
        }
    }

    public class StandardKernel : IKernel
    {
        private readonly List<Binding> bindings = new List<Binding>();

        public StandardKernel(params NinjectModule[] modules)
        {
            foreach (NinjectModule module in modules)
            {
                module.Load();
                bindings.AddRange(module.Bindings);
            }
        }

        public T Get<T>()
        {
            return (T)Get(typeof(T), null);
        }

        private object Get(Type service, string name)
        {
            // The first match wins, where Ninject throws an ActivationException when several
            // bindings match.
            Binding binding = bindings.FirstOrDefault(b => b.Service == service && (name == null || b.Name == name));
            Type implementation = binding != null ? binding.Implementation : service;
            if (implementation.IsAbstract || implementation.IsInterface)
            {
                // Ninject throws ActivationException here instead.
                throw new InvalidOperationException(string.Format("No binding for {0} named '{1}'", service, name));
            }

            ConstructorInfo constructor = implementation.GetConstructors().OrderByDescending(c => c.GetParameters().Length).First();
            object[] arguments = constructor.GetParameters()
                .Select(p => Get(p.ParameterType, p.GetCustomAttribute<NamedAttribute>()?.Name))
                .ToArray();
            return constructor.Invoke(arguments);
        }
    }
}
