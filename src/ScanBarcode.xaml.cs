/*
 * Runs a ZXing camera scan in a modal page and hands the digits of the first usable barcode back
 * through Com.GsScanBarcode. Com.GiFrmScanBarcode marks the page as open, and OnAppearing starts
 * detection only when that flag is 0. A nonempty digit result or the exit button stops detection
 * and pops the modal. The field fiBarDetect lets only one detection event queue a read at a time.
 */
using ZXing.Net.Maui;

namespace BraveTo;

public partial class ScanBarcode : ContentPage
{
    int fiBarDetect = 0;

    //--------------------------------------------------------------
    public ScanBarcode()
	{
		InitializeComponent();

        // Both shared values start cleared, so a caller reading Com.GsScanBarcode after the page
        // closes sees "" unless a scan succeeded.
        Com.GiFrmScanBarcode = 0;
        Com.GsScanBarcode = "";

        ScanView.Options = new BarcodeReaderOptions
        {
            Formats = ZXing.Net.Maui.BarcodeFormats.All,
            AutoRotate = true,
            Multiple = true
        };

    }
    //--------------------------------------------------------------
    protected override void OnAppearing()
    {
        base.OnAppearing();
        // The flag keeps a repeated OnAppearing from restarting detection while the page is
        // already marked open.
        if (Com.GiFrmScanBarcode == 0)
        {
            Com.GiFrmScanBarcode = 1;
            fiBarDetect = 0;
            ftScanView_Enable();
        }
    }
    //--------------------------------------------------------------
    // Backkey 금지
    protected override bool OnBackButtonPressed()
    {
        // Returning true swallows the back key, so the page closes only through the exit button or
        // a successful scan.
        return true;
    }
    //=======================================================
    protected override void OnDisappearing()
    {
        base.OnDisappearing();
        // Clearing the flag here lets the next appearance start detection again.
        Com.GiFrmScanBarcode = 0;
}
    //--------------------------------------------------------------
    private void BarScanBtn_Clicked(object sender, EventArgs e)
    {
    }
    //--------------------------------------------------------------
    private void BarExitBtn_Clicked(object sender, EventArgs e)
    {
        // An empty result tells the caller the scan was cancelled.
        Com.GsScanBarcode = "";
        ftScanView_DisEnable();
        ftFormClose();
    }
    //--------------------------------------------------------------
    async void ftFormClose()
    {
        Com.GiFrmScanBarcode = 0;
        await Navigation.PopModalAsync();
    }
    //--------------------------------------------------------------
    void ZXingScannerView_BarcodesDetected(object sender, BarcodeDetectionEventArgs e)
    {
        if (fiBarDetect == 0)
        {
            fiBarDetect = 1;
            // Dispatch runs the read on the page's dispatcher, where ScanView and navigation are
            // touched.
            Dispatcher.Dispatch(() =>
            {
                {
                    // Only the first result is used even though Multiple is set. The value is
                    // reduced to its digits by Str.gsGetNumber; an empty outcome keeps detecting.
                    Com.GsScanBarcode = e.Results[0].Value;
                    Com.GsScanBarcode=Str.gsGetNumber(Com.GsScanBarcode, 0);

                    if (Com.GsScanBarcode != "")
                    { 
                        ftScanView_DisEnable();
                        ftFormClose();
                    }
                    else
                    {
                        // Releasing the guard lets the next detection event try again.
                        fiBarDetect = 0;
                    }
                }
            });
            // The guard stays set until the queued read has run, so later detection events queue
            // nothing before the page closes.
        }
    }
    //--------------------------------------------------------------
    void ftScanView_Enable()
    {
        ScanView.IsDetecting=true;
    }
    //--------------------------------------------------------------
    void ftScanView_DisEnable()
    {
        ScanView.IsDetecting = false;
    }
    //--------------------------------------------------------------

}
