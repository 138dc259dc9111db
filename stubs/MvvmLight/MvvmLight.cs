// Stand-in for MVVM Light (not served here): the members TrainNotifier calls.
using System;
using System.Collections.Generic;
using System.Windows.Input;
using CommonServiceLocator;

namespace GalaSoft.MvvmLight
{
    public abstract class ViewModelBase
    {
    }
}

namespace GalaSoft.MvvmLight.CommandWpf
{
    public class RelayCommand<T> : ICommand
    {
        private readonly Action<T> execute;

        public RelayCommand(Action<T> execute)
        {
            this.execute = execute;
        }

        // It can always execute, so it never raises this.
        public event EventHandler CanExecuteChanged { add { } remove { } }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            execute((T)parameter);
        }
    }
}

namespace GalaSoft.MvvmLight.Ioc
{
    // A locator that makes one instance of each class registered with it, when it is first asked for.
    public class SimpleIoc : ServiceLocatorImplBase
    {
        private readonly Dictionary<Type, object> instances = new Dictionary<Type, object>();

        public static readonly SimpleIoc Default = new SimpleIoc();

        public void Register<TClass>() where TClass : class
        {
            lock (instances)
            {
                if (!instances.ContainsKey(typeof(TClass)))
                {
                    instances.Add(typeof(TClass), null);
                }
            }
        }

        protected override object DoGetInstance(Type serviceType, string key)
        {
            lock (instances)
            {
                return instances[serviceType] ?? (instances[serviceType] = Activator.CreateInstance(serviceType));
            }
        }

        protected override IEnumerable<object> DoGetAllInstances(Type serviceType)
        {
            return new[] { DoGetInstance(serviceType, null) };
        }
    }
}
