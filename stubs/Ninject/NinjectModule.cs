// Stand-in for Ninject's NinjectModule (not served here): Bind<T>().To<U>(), optionally .Named(name).
using System.Collections.Generic;

namespace Ninject.Modules
{
    /// <summary>
    /// Bindings are recorded only by To, and the kernel copies them after calling Load.
    /// </summary>
    public abstract class NinjectModule
    {
        internal readonly List<Binding> Bindings = new List<Binding>();

        public abstract void Load();

        public BindingTarget<T> Bind<T>()
        {
            return new BindingTarget<T>(this);
        }

        public class BindingTarget<T>
        {
            private readonly NinjectModule module;

            internal BindingTarget(NinjectModule module)
            {
                this.module = module;
            }

            public Binding To<TImplementation>() where TImplementation : T
            {
                var binding = new Binding { Service = typeof(T), Implementation = typeof(TImplementation) };
                module.Bindings.Add(binding);
                return binding;
            }
        }
    }
}
