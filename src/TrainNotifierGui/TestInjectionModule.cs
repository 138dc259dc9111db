/*
 * Ninject bindings in which both named loaders use TestDataLoader; the names match the Named
 * parameters of TrainStatusWatcher.
 */
using Ninject.Modules;
using TrainNotifier;

namespace TrainNotifierGui
{
    public class TestInjectionModule : NinjectModule
    {
        public override void Load()
        {
            Bind<ITrainStatusWatcher>().To<TrainStatusWatcher>();
            Bind<IDataLoader>().To<TestDataLoader>().Named("Live");
            Bind<IDataLoader>().To<TestDataLoader>().Named("Trial");
            Bind<IMessageBuilder>().To<MessageBuilder>();
        }
    }
}
