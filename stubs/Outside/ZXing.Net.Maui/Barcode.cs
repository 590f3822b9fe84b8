// Stand-in for the ZXing.Net.Maui library (not served by any registry here): only the members BraveTo calls.
// The camera is a device: CameraBarcodeReaderView is a plain view, and the host reports what the camera read
// through Detect(code); the view raises BarcodesDetected only while detecting, for the formats its Options allow.
using System.Linq;
using Microsoft.Maui.Controls;

namespace ZXing.Net.Maui
{
    [System.Flags]
    public enum BarcodeFormat
    {
        Code128 = 16,
        Ean8 = 64,
        Ean13 = 128,
        QrCode = 2048,
    }

    public static class BarcodeFormats
    {
        public static BarcodeFormat All => BarcodeFormat.Code128 | BarcodeFormat.Ean8 | BarcodeFormat.Ean13 | BarcodeFormat.QrCode;
    }

    public record BarcodeReaderOptions
    {
        public BarcodeFormat Formats { get; init; } = BarcodeFormats.All;
        public bool AutoRotate { get; init; }
        public bool Multiple { get; init; }
    }

    public class BarcodeResult
    {
        public string Value { get; init; }
        public BarcodeFormat Format { get; init; }
    }

    public class BarcodeDetectionEventArgs : System.EventArgs
    {
        public BarcodeDetectionEventArgs(BarcodeResult[] results) => Results = results;
        public BarcodeResult[] Results { get; }
    }
}

namespace ZXing.Net.Maui.Controls
{
    public class CameraBarcodeReaderView : View
    {
        public BarcodeReaderOptions Options { get; set; } = new();
        public bool IsDetecting { get; set; } = true;
        public bool IsTorchOn { get; set; } = true;
        public event System.EventHandler<BarcodeDetectionEventArgs> BarcodesDetected;

        // The camera read a code: digits of EAN length are EAN-13 / EAN-8, anything else Code 128.
        public bool Detect(string code)
        {
            bool digits = code.Length > 0 && code.All(char.IsAsciiDigit);
            var format = digits && code.Length == 13 ? BarcodeFormat.Ean13
                       : digits && code.Length == 8 ? BarcodeFormat.Ean8 : BarcodeFormat.Code128;
            if (!IsDetecting || (Options.Formats & format) == 0) return false;
            BarcodesDetected?.Invoke(this, new BarcodeDetectionEventArgs([new BarcodeResult { Value = code, Format = format }]));
            return true;
        }
    }
}
