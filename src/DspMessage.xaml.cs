/*
 * Shows the text held in Com.GsFrmDspMessage on a modal page scaled by the shared factors in Com;
 * either button disables both and pops the page.
 */
using System.Net.Http;
using System.Text.Json;

using Shiny.BluetoothLE;

using ZXing.Net.Maui;

namespace BraveTo;

public partial class DspMessage : ContentPage
{
	public DspMessage()
	{
		InitializeComponent();

		Com.GiFrmDspMessage = 0;
		ftFormControlResize();
	}

    protected override void OnAppearing()
    {
        base.OnAppearing();

		// Com.GiFrmDspMessage is 0 after construction or close, so the label is filled only on the
		// first appearance after each.
		if(Com.GiFrmDspMessage == 0)
		{
			Com.GiFrmDspMessage = 1;
            Memo1Lbl.Text = Com.GsFrmDspMessage;
        }
    }

    protected override bool OnBackButtonPressed()
    {
		// Returning true ignores the hardware back key, so only the buttons close the page.
		return true;

    }
/////////////////////////////////////////////////////////////////////////////////////////////
	private void WelderixExitBtn_Clicked(object sender, EventArgs e)
	{
		// Disabling both buttons first keeps a second tap from popping the modal stack twice.
		WelderixExitBtn.IsEnabled = false;
		WelderixBottomBtn.IsEnabled = false;
        ftFormClose();
    }
    private void WelderixBottomBtn_Clicked(object sender, EventArgs e)
    {
        WelderixExitBtn.IsEnabled = false;
        WelderixBottomBtn.IsEnabled = false;
        ftFormClose();
    }
    private async void ftFormClose()
	{
        Com.GiFrmDspMessage = 0;
        await Navigation.PopModalAsync();
    }
    private void ftFormControlResize()
    {
        DspMessageAlo.ScaleX = Com.GdbWx;
        DspMessageAlo.ScaleY = Com.GdbHx;
    }
}
