// Stand-in for Shiny (not served by any registry here): Host.GetService<T>() and the Bluetooth LE manager.
// The Bluetooth printer is a device: this manager stands in for it.
namespace Shiny.BluetoothLE
{
    public interface IBleManager
    {
    }

    public class BleManager : IBleManager
    {
    }
}

namespace Shiny.Hosting
{
    public static class Host
    {
        public static T GetService<T>() => typeof(T) == typeof(BluetoothLE.IBleManager) ? (T)(object)new BluetoothLE.BleManager() : default;
    }
}
