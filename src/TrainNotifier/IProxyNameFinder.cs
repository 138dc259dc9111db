/*
 * Contract that takes a name string and returns its proxy name.
 */
namespace TrainNotifier
{
    public interface IProxyNameFinder
    {
        string GetProxyName(string originalName);
    }
}
