/*
 * Runs a camera barcode reader on this page and sends each decoded value either to an ID field on
 * the page or into the shared EntryVM. ScanBarcode and ScanBarcode2 set the reader options, attach
 * their own detection handler and start the camera. Each handler copies the results into the Text,
 * Format and Text2 fields, then hands them to CheckScan or CheckScan2, which branch on the format
 * name and the Type mode. A QR code read in the first mode is kept in Text2 and restarts scanning
 * in "QR2" mode, so the next code is paired with it.
 */
using Microsoft.Maui.Controls;
using System;
using ZXing.Net.Maui;
using Browser = Microsoft.Maui.ApplicationModel.Browser;
using Microsoft.VisualBasic;
using MX_Connector;
using Microsoft.Extensions.DependencyInjection;
using static System.Runtime.InteropServices.JavaScript.JSType;

namespace BraveTo
{
    public partial class BarScan : ContentPage
    {
        /// <summary>
        /// Mode tag from the last ScanBarcode or ScanBarcode2 call, such as "LastBIN" or "QR2"; the
        /// check methods read it to choose where a result goes.
        /// </summary>
        private string Type;
        private EntryVM EntryVM;

        public BarScan()
        {
            InitializeComponent();
            // EntryVM comes from the running app's provider, so the page shares its state. GetService
            // returns null if EntryVM is not registered there, and the bindings depend on it.
            IServiceProvider serviceProvider = IPlatformApplication.Current.Services;
            EntryVM = serviceProvider.GetService<EntryVM>();
            BindingContext = EntryVM;
        }

        /// <summary>
        /// Latest decoded value and format name; Text2 holds a QR value, either kept from an
        /// earlier scan for the "QR2" step or read in the same frame in the second mode.
        /// </summary>
        string Text, Format, Text2;
        public void ScanBarcode(string Tip)
        {
            Type = Tip;
            cameraBarcodeReader.Options = new BarcodeReaderOptions
            {
                Formats = BarcodeFormats.All,
                AutoRotate = true,
                TryHarder = false,
                TryInverted = false,
                Multiple = false,
            };

            // Removing before adding leaves one subscription even when ScanBarcode runs again from
            // CheckScan after a QR read; otherwise each call would add a handler and every
            // detection would run CheckScan once more.
            cameraBarcodeReader.BarcodesDetected -= CameraBarcodeReaderBarcodesDetected;
            cameraBarcodeReader.BarcodesDetected += CameraBarcodeReaderBarcodesDetected;

            cameraBarcodeReader.IsDetecting = true;
            cameraBarcodeReader.IsTorchOn = false;
            CameraView.IsVisible = true;
            LongText.IsReadOnly = true;
            LongText.Focus();
        }
        public void ScanBarcode2(string Tip)
        {
            Type = Tip;
            // Same setup as ScanBarcode, with deblurring added.
            cameraBarcodeReader.Options = new BarcodeReaderOptions
            {
                Formats = BarcodeFormats.All,
                AutoRotate = true,
                TryHarder = false,
                TryInverted = false,
                Multiple = false,
                TryDeblurred = true,
            };

            cameraBarcodeReader.BarcodesDetected -= CameraBarcodeReaderBarcodesDetected2;
            cameraBarcodeReader.BarcodesDetected += CameraBarcodeReaderBarcodesDetected2;

            cameraBarcodeReader.IsDetecting = true;
            cameraBarcodeReader.IsTorchOn = false;
            CameraView.IsVisible = true;
            LongText.IsReadOnly = true;
            LongText.Focus();
        }
        /// <summary>
        /// Restarts detection without touching the options, Type or handlers, so the next code goes
        /// through the same handler and mode.
        /// </summary>
        private void KeepScanning()
        {
            cameraBarcodeReader.IsDetecting = true;
            cameraBarcodeReader.IsTorchOn = false;
            CameraView.IsVisible = true;
            LongText.IsReadOnly = true;
            LongText.Focus();
        }
        private void CameraBarcodeReaderBarcodesDetected(object sender, BarcodeDetectionEventArgs e)
        {
            // Detection stops first so no new events arrive while this result is handled. The loop
            // takes only the first result; if Results is empty, Text and Format keep the previous
            // scan's values.
            cameraBarcodeReader.IsDetecting = false;
            foreach (var first in e.Results)
            { 
                Text = first.Value;
                Format = first.Format.ToString();
                break;
            }
            CheckScan(Type, Text, Format);
        }
        private void CheckScan(string Type, string Text, string Format)
        {
            // The check runs on the main thread because it changes UI controls and EntryVM; the
            // task is not awaited, so the handler returns at once.
            var MainThreadTask = MainThread.InvokeOnMainThreadAsync(() =>
            {
                // Branches are tried in order and each match returns. A format name containing
                // "88" always fills ScrapCottonID3, and also sets EntryVM.LastBIN in "LastBIN"
                // mode.
                if (Format.Contains("88"))
                {
                    if (Type == "LastBIN")
                    {
                        EntryVM.LastBIN=Text;
                        cameraBarcodeReader.IsDetecting = false;
                        CameraView.IsVisible = false;
                    }
                    ScrapCottonID3.Text = Text;
                    cameraBarcodeReader.IsDetecting = false;
                    CameraView.IsVisible = false;
                    return;
                }
               
                if (Format.Contains("DataM"))
                {
                    ScrapCottonID3.Text = Text;
                    cameraBarcodeReader.IsDetecting = false;
                    CameraView.IsVisible = false;
                    return;
                }
                // A QR code does not finish the scan. With QR "A" then a code "B" whose format
                // matches no branch above, the second pass reaches the "QR2" branch with Text2 "A"
                // and Text "B".
                if (Format.Contains("QRC", StringComparison.OrdinalIgnoreCase))
                {
                    Text2 = Text;
                    this.ScanBarcode("QR2");
                    return;
                }
                if (Type == "QR2")
                {
                    EntryVM.SP.ItemBarCode = Text2;
                    EntryVM.SP.SetValueChinese(Text);
                    var Index = EntryVM.ReceiveBIN.NameList.IndexOf(EntryVM.SP.ItemCname);
                    // If the name is not listed, the receive lists are cleared and reloaded, and
                    // the lookup is tried once more. An Index that is still -1 is stored in
                    // BIN_Index, but EdiPicker is skipped.
                    if (Index == -1)
                    {
                        EntryVM.CanReceive.Clear();
                        EntryVM.CanReceive2.Clear();
                        EntryVM.GetReceiveBIN();
                        Index = EntryVM.ReceiveBIN.NameList.IndexOf(EntryVM.SP.ItemCname);
                    }
                    EntryVM.SP.BIN_Index = Index;
                    if (Index != -1)
                        EntryVM.SP.EdiPicker(EntryVM.ReceiveBIN.Show[Index]);
                    // Detection resumes in "QR2" mode, so later codes pair with the same Text2.
                    this.KeepScanning();
                }
                
            });
        }
        
        private void CameraBarcodeReaderBarcodesDetected2(object sender, BarcodeDetectionEventArgs e)
        {
            cameraBarcodeReader.IsDetecting = false;
            // Clearing the fields first keeps an earlier scan's values out of this frame. A QR
            // result goes to Text2, and with several other results the last one sets Text and
            // Format.
            Text = "";
            Text2 = "";
            Format = "";
            foreach (var first in e.Results)
            {
                if (first.Format.ToString().Contains("QRC", StringComparison.OrdinalIgnoreCase))
                {
                    Text2 = first.Value;

                    continue;
                }
                Text = first.Value;
                Format = first.Format.ToString();
            }
            CheckScan2(Type, Text, Format, Text2);
        }
        private void CheckScan2(string Type, string Text, string Format, string Tetx2)
        {
            var MainThreadTask = MainThread.InvokeOnMainThreadAsync(() =>
            {
                // This branch fills ReceiveCottonID only and leaves EntryVM unchanged.
                if (Format.Contains("88"))
                {
                    ReceiveCottonID.Text = Text;
                    cameraBarcodeReader.IsDetecting = false;
                    CameraView.IsVisible = false;
                    return;
                }
                // Fills RC from the code and the QR value, repeats the name lookup and reload used
                // in CheckScan, then stores RC in CanReceive under the scanned text.
                if (Format.Contains("DataM"))
                {
                    ReceiveCottonID.Text = Text;
                    EntryVM.RC.CottonID = Text;
                    EntryVM.RC.ItemBarCode = Text2;
                    EntryVM.RC.SetValue(Text2,"");
                    var Index = EntryVM.ReceiveBIN.NameList.IndexOf(EntryVM.RC.ItemCname);
                    if (Index == -1)
                    {
                        EntryVM.CanReceive.Clear();
                        EntryVM.CanReceive2.Clear();
                        EntryVM.GetReceiveBIN();
                        Index = EntryVM.ReceiveBIN.NameList.IndexOf(EntryVM.RC.ItemCname);
                    }
                    EntryVM.RC.BIN_Index = Index;
                    if (Index != -1)
                        EntryVM.RC.EdiPicker(EntryVM.ReceiveBIN.Show[Index]);
                    EntryVM.CanReceive[Text] = EntryVM.RC;
                    cameraBarcodeReader.IsDetecting = false;
                    CameraView.IsVisible = false;
                    return;
                }
                
            });
        }
        /// <summary>
        /// Resets the ID fields and LastBIN and stops detection; the handlers stay subscribed and
        /// Type keeps its value.
        /// </summary>
        private void CloseScan_Clicked(object sender, EventArgs e)
        {
            CameraView.IsVisible = false;
            ScrapCottonID3.Text = string.Empty;
            ReceiveCottonID.Text = string.Empty;
            EntryVM.LastBIN = "";
            cameraBarcodeReader.IsDetecting = false;
        }
    }
}
