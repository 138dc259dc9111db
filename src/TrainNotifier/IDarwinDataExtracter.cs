/*
 * Contract for turning a Darwin station board into a ServiceResponse.
 */
namespace TrainNotifier
{
    public interface IDarwinDataExtracter
    {
        ServiceResponse ExtractData(NationalRailDarwin.StationBoard data);
    }
}
