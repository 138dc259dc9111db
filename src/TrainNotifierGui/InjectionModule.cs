/*
 * Ninject bindings that map each TrainNotifier interface to its implementation class, used when
 * the GUI resolves them.
 */
using Ninject.Modules;
using TrainNotifier;

namespace TrainNotifierGui
{
    public class InjectionModule : NinjectModule
    {
        public override void Load()
        {
            Bind<ITrainStatusWatcher>().To<TrainStatusWatcher>();
            // IDataLoader has two bindings, told apart only by the names "Live" and "Trial". An
            // unnamed request would match both, so Ninject would fail; callers must ask for one by
            // name.
            Bind<IDataLoader>().To<DarwinDataLoader>().Named("Live");
            Bind<IDataLoader>().To<DarwinProxyDataLoader>().Named("Trial");
            Bind<IDarwinDataExtracter>().To<DarwinDataExtracter>();
            Bind<IProxyNameFinder>().To<ProxyNameFinder>();
            Bind<IMessageBuilder>().To<MessageBuilder>();
        }
    }
}
