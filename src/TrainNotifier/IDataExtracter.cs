/*
 * Contract for reading a ServiceResponse out of a raw input stream.
 */
using System.IO;

namespace TrainNotifier
{
    public interface IDataExtracter
    {
        ServiceResponse ExtractData(Stream input);
    }
}
