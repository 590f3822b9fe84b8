/*
 * Shows a modal settings page that copies the Welderix values held in static fields on Com into
 * checkboxes and writes them back only when Enter is tapped. Com.GiFrmMainSets is the page's
 * shared flag. The constructor sets it to 0, the first OnAppearing does setup and sets it to 1,
 * and Enter and Exit reset it to 0 before popping. The Prs boxes and the Dsp boxes each behave as
 * a single-choice group through their CheckedChanged handlers. The M buttons open memo text in a
 * DspMessage page pushed on top of this one.
 */
using ZXing.Net.Maui;
using System;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui;
using Microsoft.Maui.Primitives;
using ZXing.Net.Maui.Controls;

namespace BraveTo;

public partial class WelderixSets : ContentPage
{
    /// <summary>
    /// Setting GiFrmMainSets to 0 here makes the first OnAppearing load the settings. The layout
    /// scaling is applied only here, once per instance.
    /// </summary>
    public WelderixSets()
	{
		InitializeComponent();

		Com.GiFrmMainSets = 0;

        ftFormControlResize();
	}

    protected override void OnAppearing()
    {
        base.OnAppearing();

        // A later OnAppearing, such as one after the memo page pushed by ftShowMessage closes,
        // finds the flag at 1 and skips this block. Without the guard, ftReadEnvironment_Form
        // would reload the stored values and throw away checkbox changes not yet saved.
        if( Com.GiFrmMainSets == 0 )
		{
            Com.GiFrmMainSets = 1;

			// Only when Com.GiLogOn is 2 are the values loaded and every option control shown. The
			// Enter handler tests the same condition before saving, so a page whose boxes were
			// never filled never writes them back.
			if( Com.GiLogOn == 2 )
			{
                // Loading runs before the controls are shown. Checking a Prs or Dsp box here fires
                // its CheckedChanged handler, which clears the other boxes in its group.
                ftReadEnvironment_Form(); 

				PrsSeltLbl.IsVisible = true;
                DspSeltLbl.IsVisible = true;
                PrsSelt0Chk.IsVisible = true;
                PrsSelt0Lbl.IsVisible = true;
                PrsSelt1Chk.IsVisible = true;
                PrsSelt1Lbl.IsVisible = true;
                PrsSelt2Chk.IsVisible = true;
                PrsSelt2Lbl.IsVisible = true;
                PrsSelt3Chk.IsVisible = true;
                PrsSelt3Lbl.IsVisible = true;
                PrsSelt4Chk.IsVisible = true;
                PrsSelt4Lbl.IsVisible = true;

                DspSelt0Chk.IsVisible = true;
                DspSelt0Lbl.IsVisible = true;
                DspSelt1Chk.IsVisible = true;
                DspSelt1Lbl.IsVisible = true;
                DspSelt2Chk.IsVisible = true;
                DspSelt2Lbl.IsVisible = true;
                DspSelt3Chk.IsVisible = true;
                DspSelt3Lbl.IsVisible = true;

                TrsSeekChk.IsVisible = true;
                TrsSeekLbl.IsVisible = true;
                GdsSeekChk.IsVisible = true;
                GdsSeekLbl.IsVisible = true;
                GdsCompChk.IsVisible = true;
                GdsCompLbl.IsVisible = true;
                PsnTrssChk.IsVisible = true;
                PsnTrssLbl.IsVisible = true;
                JmnGodsChk.IsVisible = true;
                JmnGodsLbl.IsVisible = true;
                CarJegoChk.IsVisible = true;
                CarJegoLbl.IsVisible = true;
                GdsPNotChk.IsVisible = true;
                GdsPNotLbl.IsVisible = true;
                GdsLtDateChk.IsVisible = true;
                GdsLtDateLbl.IsVisible = true;
                GdsBar14Chk.IsVisible = true;
                GdsBar14Lbl.IsVisible = true;
                GdsPcChk.IsVisible = true;
                GdsPcLbl.IsVisible = true;

                Memo1Btn.IsVisible = true;
                Memo2Btn.IsVisible = true;
                Memo3Btn.IsVisible = true;
                Memo4Btn.IsVisible = true;
                Memo5Btn.IsVisible = true;
            }
            else
			{
                // In this branch nothing is read, and the controls and memo buttons are hidden, so
                // the boxes keep their XAML defaults.
                PrsSeltLbl.IsVisible = false;
                DspSeltLbl.IsVisible = false;
                PrsSelt0Chk.IsVisible = false;
                PrsSelt0Lbl.IsVisible = false;
                PrsSelt1Chk.IsVisible = false;
                PrsSelt1Lbl.IsVisible = false;
                PrsSelt2Chk.IsVisible = false;
                PrsSelt2Lbl.IsVisible = false;
                PrsSelt3Chk.IsVisible = false;
                PrsSelt3Lbl.IsVisible = false;
                PrsSelt4Chk.IsVisible = false;
                PrsSelt4Lbl.IsVisible = false;

                DspSelt0Chk.IsVisible = false;
                DspSelt0Lbl.IsVisible = false;
                DspSelt1Chk.IsVisible = false;
                DspSelt1Lbl.IsVisible = false;
                DspSelt2Chk.IsVisible = false;
                DspSelt2Lbl.IsVisible = false;
                DspSelt3Chk.IsVisible = false;
                DspSelt3Lbl.IsVisible = false;

                TrsSeekChk.IsVisible = false;
                TrsSeekLbl.IsVisible = false;
                GdsSeekChk.IsVisible = false;
                GdsSeekLbl.IsVisible = false;
                GdsCompChk.IsVisible = false;
                GdsCompLbl.IsVisible = false;
                PsnTrssChk.IsVisible = false;
                PsnTrssLbl.IsVisible = false;
                JmnGodsChk.IsVisible = false;
                JmnGodsLbl.IsVisible = false;
                CarJegoChk.IsVisible = false;
                CarJegoLbl.IsVisible = false;
                GdsPNotChk.IsVisible = false;
                GdsPNotLbl.IsVisible = false;
                GdsLtDateChk.IsVisible = false;
                GdsLtDateLbl.IsVisible = false;
                GdsBar14Chk.IsVisible = false;
                GdsBar14Lbl.IsVisible = false;
                GdsPcChk.IsVisible = false;
                GdsPcLbl.IsVisible = false;

                Memo1Btn.IsVisible = false;
                Memo2Btn.IsVisible = false;
                Memo3Btn.IsVisible = false;
                Memo4Btn.IsVisible = false;
                Memo5Btn.IsVisible = false;
            }
		} 

	}  

    //하드웨어 버튼 뒤로가기 비활성화
    protected override bool OnBackButtonPressed()
    {
        // Because the back press is consumed, the page closes only through Enter or Exit, both of
        // which reset GiFrmMainSets before popping.
        return true;
    }

    private async void WelderixEnterBtn_Clicked( object sender, EventArgs e )
	{
        // Disabling the buttons stops a second tap from saving twice or popping the modal stack a
        // second time while the pop is still running.
        WelderixEnterBtn.IsEnabled = false;
        WelderixExitBtn.IsEnabled = false;

        // The flag is reset before the pop, so it reads 0 again for the next time this page is
        // opened.
        Com.GiFrmMainSets = 0;

        // The save uses the same GiLogOn test as the load in OnAppearing.
        if ( Com.GiLogOn == 2 ) 
		{
            ftWriteEnvironment_Form();
        }

        // ftWriteEnvironment_Form is synchronous, so the values are stored before the page starts
        // closing.
        await Navigation.PopModalAsync();
    }

    private async void WelderixExitBtn_Clicked( object sender, EventArgs e )
	{
        // Exit saves nothing. Checkbox edits reach the Com fields only through
        // ftWriteEnvironment_Form, so those fields keep the values read on entry.
        WelderixEnterBtn.IsEnabled = false;
        WelderixExitBtn.IsEnabled = false;

        Com.GiFrmMainSets = 0;

        await Navigation.PopModalAsync();
    }


    /// <summary>
    /// The five Prs boxes form a single-choice group, and checking one clears the other four. For
    /// example, checking box 1 while box 3 is checked sets box 3 to false. Box 3's handler then
    /// sees IsChecked false and does nothing, so the handlers never loop. Unchecking a box clears
    /// nothing, so the group can end up with no box checked.
    /// </summary>
    private void PrsSelt0Chk_CheckedChanged( System.Object sender, Microsoft.Maui.Controls.CheckedChangedEventArgs e )
	{
        if( PrsSelt0Chk.IsChecked )
        {
            PrsSelt1Chk.IsChecked = false;
            PrsSelt2Chk.IsChecked = false;
            PrsSelt3Chk.IsChecked = false;
            PrsSelt4Chk.IsChecked = false;
        }
    }

    private void PrsSelt1Chk_CheckedChanged( System.Object sender, Microsoft.Maui.Controls.CheckedChangedEventArgs e )
    {
        if (PrsSelt1Chk.IsChecked)
        {
            PrsSelt0Chk.IsChecked = false;
            PrsSelt2Chk.IsChecked = false;
            PrsSelt3Chk.IsChecked = false;
            PrsSelt4Chk.IsChecked = false;
        }
    }

    private void PrsSelt2Chk_CheckedChanged( System.Object sender, Microsoft.Maui.Controls.CheckedChangedEventArgs e )
    {
        if (PrsSelt2Chk.IsChecked)
        {
            PrsSelt0Chk.IsChecked = false;
            PrsSelt1Chk.IsChecked = false;
            PrsSelt3Chk.IsChecked = false;
            PrsSelt4Chk.IsChecked = false;
        }
    }

    private void PrsSelt3Chk_CheckedChanged( System.Object sender, Microsoft.Maui.Controls.CheckedChangedEventArgs e )
    {
        if (PrsSelt3Chk.IsChecked)
        {
            PrsSelt0Chk.IsChecked = false;
            PrsSelt1Chk.IsChecked = false;
            PrsSelt2Chk.IsChecked = false;
            PrsSelt4Chk.IsChecked = false;
        }
    }

    private void PrsSelt4Chk_CheckedChanged(System.Object sender, Microsoft.Maui.Controls.CheckedChangedEventArgs e)
    {
        if (PrsSelt4Chk.IsChecked)
        {
            PrsSelt0Chk.IsChecked = false;
            PrsSelt1Chk.IsChecked = false;
            PrsSelt2Chk.IsChecked = false;
            PrsSelt3Chk.IsChecked = false;
        }
    }


    /// <summary>
    /// The four Dsp boxes follow the same single-choice rule as the Prs group and map to values 0
    /// to 3.
    /// </summary>
    private void DspSelt0Chk_CheckedChanged( System.Object sender, Microsoft.Maui.Controls.CheckedChangedEventArgs e )
    {
        if (DspSelt0Chk.IsChecked)
        {
            DspSelt1Chk.IsChecked = false;
            DspSelt2Chk.IsChecked = false;
            DspSelt3Chk.IsChecked = false;
        }
    }

    private void DspSelt1Chk_CheckedChanged( System.Object sender, Microsoft.Maui.Controls.CheckedChangedEventArgs e )
    {
        if (DspSelt1Chk.IsChecked)
        {
            DspSelt0Chk.IsChecked = false;
            DspSelt2Chk.IsChecked = false;
            DspSelt3Chk.IsChecked = false;
        }
    }

    private void DspSelt2Chk_CheckedChanged( System.Object sender, Microsoft.Maui.Controls.CheckedChangedEventArgs e )
    {
        if (DspSelt2Chk.IsChecked)
        {
            DspSelt0Chk.IsChecked = false;
            DspSelt1Chk.IsChecked = false;
            DspSelt3Chk.IsChecked = false;
        }
    }

    private void DspSelt3Chk_CheckedChanged( System.Object sender, Microsoft.Maui.Controls.CheckedChangedEventArgs e )
    {
        if (DspSelt3Chk.IsChecked)
        {
            DspSelt0Chk.IsChecked = false;
            DspSelt1Chk.IsChecked = false;
            DspSelt2Chk.IsChecked = false;
        }
    }


    /// <summary>
    /// Com.gtReadEnvironment_Form fills the Com fields first, and then each value is mapped onto a
    /// control. The group boxes are only ever set to true. The other boxes in a group are cleared
    /// by the CheckedChanged handlers, not here. A price value outside 0 to 4, or a size value
    /// outside 0 to 3, checks no box in its group.
    /// </summary>
    private void ftReadEnvironment_Form()
	{
        Com.gtReadEnvironment_Form();

        // For example, a GiWelderixTrsPriceMon of 2 checks PrsSelt2Chk, and that box's handler
        // clears boxes 0, 1, 3 and 4.
        if (Com.GiWelderixTrsPriceMon == 0) PrsSelt0Chk.IsChecked = true;
        if (Com.GiWelderixTrsPriceMon == 1) PrsSelt1Chk.IsChecked = true;
        if (Com.GiWelderixTrsPriceMon == 2) PrsSelt2Chk.IsChecked = true;
        if (Com.GiWelderixTrsPriceMon == 3) PrsSelt3Chk.IsChecked = true;
        if (Com.GiWelderixTrsPriceMon == 4) PrsSelt4Chk.IsChecked = true;

        if (Com.GiWelderixDispSizeSel == 0) DspSelt0Chk.IsChecked = true;
        if (Com.GiWelderixDispSizeSel == 1) DspSelt1Chk.IsChecked = true;
        if (Com.GiWelderixDispSizeSel == 2) DspSelt2Chk.IsChecked = true;
        if (Com.GiWelderixDispSizeSel == 3) DspSelt3Chk.IsChecked = true;

        // Each on/off option is checked only when its field is exactly 1. Any other value, such as
        // 0 or 2, leaves the box unchecked.
        if (Com.GiWelderixTrsSeek == 1) TrsSeekChk.IsChecked = true;
        else TrsSeekChk.IsChecked = false;

        if (Com.GiWelderixGdsSeek == 1) GdsSeekChk.IsChecked = true;
        else GdsSeekChk.IsChecked = false;

        if (Com.GiWelderixGdsComp == 1) GdsCompChk.IsChecked = true;
        else GdsCompChk.IsChecked = false;

        if (Com.GiWelderixPsnTrss == 1) PsnTrssChk.IsChecked = true;
        else PsnTrssChk.IsChecked = false;

        if (Com.GiWelderixJmnGods == 1) JmnGodsChk.IsChecked = true;
        else JmnGodsChk.IsChecked = false;

        if (Com.GiWelderixCarJego == 1) CarJegoChk.IsChecked = true;
        else CarJegoChk.IsChecked = false;

        if (Com.GiWelderixGdsPNot == 1) GdsPNotChk.IsChecked = true;
        else GdsPNotChk.IsChecked = false;
        
        if (Com.GiWelderixGdsLtDate == 1) GdsLtDateChk.IsChecked = true;
        else GdsLtDateChk.IsChecked = false;
         
        if (Com.GiWelderixGdsBar14 == 1) GdsBar14Chk.IsChecked = true;
        else GdsBar14Chk.IsChecked = false;
         
        if (Com.GiWelderixGdsPc == 1) GdsPcChk.IsChecked = true;
        else GdsPcChk.IsChecked = false;
    }

    /// <summary>
    /// This method turns the controls back into numbers in the Com fields, and then persists them
    /// with a single call at the end. Every field must be set before that call, or the stored
    /// settings would mix new and old values.
    /// </summary>
    private void ftWriteEnvironment_Form()
    {
        // The default of 0 means a Prs group with no box checked saves 0, the same as when box 0
        // is checked. If more than one box were checked, the later test, with the higher index,
        // would win.
        Com.GiWelderixTrsPriceMon = 0;
        if( PrsSelt0Chk.IsChecked) Com.GiWelderixTrsPriceMon = 0;
        if( PrsSelt1Chk.IsChecked) Com.GiWelderixTrsPriceMon = 1;
        if( PrsSelt2Chk.IsChecked) Com.GiWelderixTrsPriceMon = 2;
        if( PrsSelt3Chk.IsChecked) Com.GiWelderixTrsPriceMon = 3;
        if( PrsSelt4Chk.IsChecked) Com.GiWelderixTrsPriceMon = 4;

        // The Dsp group gets the same default. With no box checked it saves 0.
        Com.GiWelderixDispSizeSel = 0;
        if (DspSelt0Chk.IsChecked) Com.GiWelderixDispSizeSel = 0;
        if (DspSelt1Chk.IsChecked) Com.GiWelderixDispSizeSel = 1;
        if (DspSelt2Chk.IsChecked) Com.GiWelderixDispSizeSel = 2;
        if (DspSelt3Chk.IsChecked) Com.GiWelderixDispSizeSel = 3;

        // The on/off options store 1 when checked and 0 when not, matching the exact-1 test used
        // when reading.
        if (TrsSeekChk.IsChecked) Com.GiWelderixTrsSeek = 1;
        else Com.GiWelderixTrsSeek = 0;

        if (GdsSeekChk.IsChecked) Com.GiWelderixGdsSeek = 1;
        else Com.GiWelderixGdsSeek = 0;

        if (GdsCompChk.IsChecked) Com.GiWelderixGdsComp = 1;
        else Com.GiWelderixGdsComp = 0;

        if (PsnTrssChk.IsChecked) Com.GiWelderixPsnTrss = 1;
        else Com.GiWelderixPsnTrss = 0;

        if (JmnGodsChk.IsChecked) Com.GiWelderixJmnGods = 1;
        else Com.GiWelderixJmnGods = 0;

        if (CarJegoChk.IsChecked) Com.GiWelderixCarJego = 1;
        else Com.GiWelderixCarJego = 0;

        if (GdsPNotChk.IsChecked) Com.GiWelderixGdsPNot = 1;
        else Com.GiWelderixGdsPNot = 0;

        if (GdsLtDateChk.IsChecked) Com.GiWelderixGdsLtDate = 1;
        else Com.GiWelderixGdsLtDate = 0;

        if (GdsBar14Chk.IsChecked) Com.GiWelderixGdsBar14 = 1;
        else Com.GiWelderixGdsBar14 = 0;

        if (GdsPcChk.IsChecked) Com.GiWelderixGdsPc = 1;
        else Com.GiWelderixGdsPc = 0;

        Com.gtWriteEnvironment_Form();
    }

    /// <summary>
    /// Each memo button passes its own index, 1 to 5, to ftDisplayMemo.
    /// </summary>
    private void Memo1Btn_Clicked( System.Object sender, System.EventArgs e )
    {
        ftDisplayMemo(1);
    }
    private void Memo2Btn_Clicked( System.Object sender, System.EventArgs e )
    {
        ftDisplayMemo(2);
    }
    private void Memo3Btn_Clicked( System.Object sender, System.EventArgs e )
    {
        ftDisplayMemo(3);
    }
    private void Memo4Btn_Clicked( System.Object sender, System.EventArgs e )
    {
        ftDisplayMemo(4);
    }
    private void Memo5Btn_Clicked( System.Object sender, System.EventArgs e )
    {
        ftDisplayMemo(5);
    }

    private void ftDisplayMemo( int idx )
    {
        // The memo text comes from Dfn.gsGetWelderixMemo for indexes 1 to 5, one per M button.
        ftShowMessage(Dfn.gsGetWelderixMemo(idx));
    }


    /// <summary>
    /// The text is put in Com.GsFrmDspMessage before any page is pushed. When Com.GiFrmDspMessage
    /// is not 0, no new DspMessage page is pushed and only the shared text changes. Being async
    /// void, this method returns to the click handler before the push finishes.
    /// </summary>
    private async void ftShowMessage( string sStr )
    {
        Com.GsFrmDspMessage = sStr;

        if( Com.GiFrmDspMessage == 0 )
		{ 
            await Navigation.PushModalAsync(new DspMessage());
        }
    }

    /// <summary>
    /// The root layout is scaled by the shared factors Com.GdbWx and Com.GdbHx. For example,
    /// factors of 0.8 and 1.0 shrink it to 80% of its width and leave the height unchanged. Because
    /// this runs only from the constructor, a later change to those factors is not applied to a
    /// page that is already open.
    /// </summary>
    private void ftFormControlResize()
    {
        //20240405
        //화면 크기 변경에 의해 전체 비율을 조정한다.

        WelderixSetsAlo.ScaleX = Com.GdbWx;
        WelderixSetsAlo.ScaleY = Com.GdbHx;
    }

}
