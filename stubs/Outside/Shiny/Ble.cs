// Stand-in for Shiny (not served by any registry here): Host.GetService<T>() and the Bluetooth LE manager.
// The Bluetooth printer is a device: a known peripheral is the printer, and the bytes written to it are appended to
// the file named by the setting BRAVETO_PRINTER_FILE. With no such setting no printer is paired (GetKnownPeripheral: null).
namespace Shiny.BluetoothLE
{
    public interface IBleManager
    {
        IPeripheral GetKnownPeripheral(string uuid);
    }

    public interface IPeripheral
    {
        string Uuid { get; }
        System.Threading.Tasks.Task WriteAsync(byte[] data);
    }

    public class BleManager : IBleManager
    {
        public IPeripheral GetKnownPeripheral(string uuid)
        {
            string file = System.Environment.GetEnvironmentVariable("BRAVETO_PRINTER_FILE");
            return string.IsNullOrEmpty(file) || string.IsNullOrEmpty(uuid) ? null : new FilePrinter(uuid, file);
        }
    }

    sealed class FilePrinter(string uuid, string file) : IPeripheral
    {
        public string Uuid => uuid;

        public System.Threading.Tasks.Task WriteAsync(byte[] data) => System.IO.File.AppendAllBytesAsync(file, data);
    }
}

namespace Shiny.Hosting
{
    public static class Host
    {
        public static T GetService<T>() => typeof(T) == typeof(BluetoothLE.IBleManager) ? (T)(object)new BluetoothLE.BleManager() : default;
    }
}
