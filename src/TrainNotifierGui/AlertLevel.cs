/*
 * Alert severity that App maps to red or amber tray icons.
 */
namespace TrainNotifierGui
{
    public enum AlertLevel
    {
        None,
        Error,
        Warning
    }
}
