/*
 * Shows Com.GsFrmDspListBox as text in a modal page. Each newline-separated row of ‡-separated
 * fields becomes one line, with the fields joined by " , ". Com.GiFrmDspListBox guards the
 * once-only load in OnAppearing and is reset on close.
 */
namespace BraveTo;

public partial class DspListBox : ContentPage
{
    public DspListBox ()
    {   
        InitializeComponent ();

        Com.GiFrmDspListBox = 0;
        ftFormControlResize();
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();

        if (Com.GiFrmDspListBox == 0)
        {
            Com.GiFrmDspListBox = 1;            
            ftDisplayWebBrowser();
        }
    }

    protected override bool OnBackButtonPressed()  // android back key
    {
        return true;
    }

    private void WelderixExitBtn_Clicked(System.Object sender, System.EventArgs e)
    {
        // Both close buttons are disabled so that neither can pop the page a second time.
        WelderixExitBtn.IsEnabled = false;
        WelderixBottomBtn.IsEnabled = false;

        ftFormClose();
    }

    private void WelderixBottomBtn_Clicked(System.Object sender, System.EventArgs e)
    {
        WelderixExitBtn.IsEnabled = false;
        WelderixBottomBtn.IsEnabled = false;

        ftFormClose();
    }
    
    private async void ftFormClose()
    {
        Com.GiFrmDspListBox = 0;
        await Navigation.PopModalAsync();
    }

    private void ftDisplayWebBrowser()
    {
        int li_L1, li_L2;        
        string ls_str = "";

        // The string is split into rows, which are read from Str.GsSplitStr starting at index 1;
        // with zero rows the label is left unchanged.
        li_L1 = Str.giSplitString(Com.GsFrmDspListBox, Str.gsChr(10), 0);

        if (li_L1 != 0)
        {
            for (int i = 1; i <= li_L1; ++i)
            {
                // The fields of row i are read from Str.GsSplitStr1, also from index 1; for
                // example, "a‡b‡c" becomes "a , b , c" followed by a newline.
                li_L2 = Str.giSplitString(Str.GsSplitStr[i], "‡", 1);

                // A row with no fields ends the loop, so later rows are dropped, but the lines
                // built so far are still shown.
                if (li_L2 == 0)
                {
                    break;
                }

                for (int j = 1; j <= li_L2; j++)
                {
                    ls_str += Str.GsSplitStr1[j];

                    if (j < li_L2)
                    {
                        ls_str += " , ";
                    }
                }
                ls_str += Str.gsChr(10);
            }
            
            Memo1Lbl.Text = ls_str;
        }
    }

    private void ftFormControlResize()
    {
        DspListBoxAlo.ScaleX = Com.GdbWx;
        DspListBoxAlo.ScaleY = Com.GdbHx;
    }
}
