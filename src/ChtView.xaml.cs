/*
 * Shows one chit as text in a modal page and lets the user open its transaction code or a ledger
 * page for it. Callers set Com.GsFrmChtView_Date, _IO and _Chit before pushing this page.
 * Com.GiFrmChtView is a once-only flag, so the load in OnAppearing runs on the first appearance
 * and not again when a page pushed on top is popped. The transaction number and chit date captured
 * at load drive both action buttons, and closing the page resets the flag to 0.
 */
namespace BraveTo;

public partial class ChtView : ContentPage
{
	/// <summary>
	/// Transaction number and chit date, copied from Dfn after the chit is read; while the number
	/// is empty the view and detail buttons do nothing.
	/// </summary>
	string fsTrsNo;
    int fiYear;
    int fiMon;
    int fiDay;
    
    public ChtView ()
    {   
        InitializeComponent ();

        // Reset here so that the next OnAppearing performs the load.
        Com.GiFrmChtView = 0;

        ftFormControlResize();
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();

        // Set to 1 before loading so that returning from a modal pushed by this page does not
        // reload; ftFormClose sets it back to 0.
        if (Com.GiFrmChtView == 0)
        {
            Com.GiFrmChtView = 1;

            fsTrsNo = "";
            fiYear = 0;
            fiMon = 0;
            fiDay = 0;

            // The title is set only for these four IO values; any other value leaves the title
            // from the layout.
            if (Com.GsFrmChtView_IO == "매입")
            {
                WelderixTitleBtn.Text = "매입전표";
            }

            if (Com.GsFrmChtView_IO == "매출")
            {
                WelderixTitleBtn.Text = "매출전표";
            }

            if (Com.GsFrmChtView_IO == "주문")
            {
                WelderixTitleBtn.Text = "주문전표";
            }

            if (Com.GsFrmChtView_IO == "발주")
            {
                WelderixTitleBtn.Text = "발주전표";
            }

            // The read call also fills Dfn.GsTrsNo and the chit date fields, which are copied
            // next, so this order matters.
            Memo1Lbl.Text = Dfn.gsReadMipChit(Com.GsFrmChtView_Date, Com.GsFrmChtView_IO, Com.GsFrmChtView_Chit);

            fsTrsNo  = Dfn.GsTrsNo;
            fiYear   = Dfn.GiChitYear;
            fiMon    = Dfn.GiChitMon;
            fiDay    = Dfn.GiChitDay;

            // A zero year, month or day is taken as no chit loaded, and the page closes itself.
            if (fiYear == 0 || fiMon == 0 || fiDay == 0)
            {
                ftFormClose();
            }
        }
    }

    protected override bool OnBackButtonPressed()  // android back key
    {
        // Returning true swallows the Android back key, so the page closes only through its own
        // buttons.
        return true;
    }

    private void WelderixExitBtn_Clicked(System.Object sender, System.EventArgs e)
    {
        // Disabled at once so that a second tap cannot pop the modal twice.
        WelderixExitBtn.IsEnabled = false;

        ftFormClose();
    }

    private void WelderixBottomBtn_Clicked(System.Object sender, System.EventArgs e)
    {
        WelderixBottomBtn.IsEnabled = false;

        ftFormClose();
    }
    
    private async void ftFormClose()
    {
        Com.GiFrmChtView = 0;
        await Navigation.PopModalAsync();
    }

    private void ChtViewBtn_Clicked(System.Object sender, System.EventArgs e)
    {
        if (fsTrsNo != "")
        {
            // The lookup fills Com.GsMenuFrmID and the permission flags read below; an empty ID
            // means no entry, and any one of the three flags set to "1" is enough.
            Com.gtGetMenuFrmAuthority("pda01003");

            if (Com.GsMenuFrmID != "")
            {
                if (Com.GsMenuFrmAll == "1" || Com.GsMenuFrmView == "1" || Com.GsMenuFrmViewPrt == "1")
                {
                    ftShowMessage(Dfn.gsReadTrsCode(fsTrsNo));
                }
            }
        }
    }

    private async void ChtDetailBtn_Clicked(System.Object sender, System.EventArgs e)
    {
        if (fsTrsNo != "")
        {
            if (Com.GsFrmChtView_IO == "매입")
            {
                // The branch is skipped when Com.GiFrmMipWnjg is 1, and the page is pushed only
                // when it is 0.
                if (Com.GiFrmMipWnjg != 1)
                {
                    Com.gtGetMenuFrmAuthority("pda03021");

                    if (Com.GsMenuFrmID != "")
                    {
                        if (Com.GsMenuFrmAll == "1" || Com.GsMenuFrmView == "1" || Com.GsMenuFrmViewPrt == "1")
                        {
                            Com.GiFrmMipWnjg_Run = 1;

                            Com.GsFrmMipWnjg_TrsNo  = fsTrsNo;
                            
                            // The range runs from the first of the chit's month to the chit's day;
                            // for example, year Y, month 3, day 15 gives 3/1 to 3/15 of Y.
                            Com.GiFrmMipWnjg_StYear = fiYear;
                            Com.GiFrmMipWnjg_StMon  = fiMon;
                            Com.GiFrmMipWnjg_StDay  = 1;

                            Com.GiFrmMipWnjg_EdYear = fiYear;
                            Com.GiFrmMipWnjg_EdMon  = fiMon;
                            Com.GiFrmMipWnjg_EdDay  = fiDay; 

                            if (Com.GiFrmMipWnjg == 0)
                            {
                                await Navigation.PushModalAsync(new MipWnjg());
                            }
                        }
                    }
                }
            }

            // Same flow as the purchase branch, using the MchWnjg flags and menu code pda03022.
            if (Com.GsFrmChtView_IO == "매출")
            {
                if (Com.GiFrmMchWnjg != 1)
                {
                    Com.gtGetMenuFrmAuthority("pda03022");

                    if (Com.GsMenuFrmID != "")
                    {
                        if (Com.GsMenuFrmAll == "1" || Com.GsMenuFrmView == "1" || Com.GsMenuFrmViewPrt == "1")
                        {
                            Com.GiFrmMchWnjg_Run = 1;

			                Com.GsFrmMchWnjg_TrsNo  = fsTrsNo;
                            
                            Com.GiFrmMchWnjg_StYear = fiYear;
                            Com.GiFrmMchWnjg_StMon  = fiMon;
                            Com.GiFrmMchWnjg_StDay  = 1;

                            Com.GiFrmMchWnjg_EdYear = fiYear;
                            Com.GiFrmMchWnjg_EdMon  = fiMon;
                            Com.GiFrmMchWnjg_EdDay  = fiDay; 

                    	    if (Com.GiFrmMchWnjg == 0)
                    	    {
                                await Navigation.PushModalAsync(new MchWnjg());
                    	    }
                        }
                    }
                }
            }
        }
    }

    private async void ftShowMessage(string sStr)
    {
        // The text is stored before the push so the message page can read it; the page is pushed
        // only when its flag is 0.
        Com.GsFrmDspMessage = sStr;

        if (Com.GiFrmDspMessage == 0)
        {
            await Navigation.PushModalAsync(new DspMessage());
        }
    }    

    private void ftFormControlResize()
    {
        // Scales the whole layout by the width and height factors held in Com.
        ChtViewAlo.ScaleX = Com.GdbWx;
        ChtViewAlo.ScaleY = Com.GdbHx;
    }
}
