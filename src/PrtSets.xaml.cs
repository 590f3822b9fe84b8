/*
 * Edits 34 on/off settings, A01–A17 and B01–B17, shown as checkboxes on a modal page and held as
 * integer fields on Sel. On the page's first appearance it calls Com.gtReadEnvironment_Prt and
 * then copies each Sel field into its checkbox. Enter copies the checkboxes back into Sel as 1 or
 * 0, calls Com.gtWriteEnvironment_Prt and closes the page, while Exit closes it without copying
 * anything back. The shared flag Com.GiFrmPrtSets records whether the current opening has already
 * loaded its values, and it is cleared to 0 whenever the page is built or closed.
 */
namespace BraveTo;

public partial class PrtSets : ContentPage
{
    public PrtSets()
    {
        InitializeComponent();

        // Clearing the shared flag here makes the first OnAppearing of this new instance load and
        // display the settings, even if an earlier page left the flag at 1.
        Com.GiFrmPrtSets = 0;

        // Scaling is done once at construction, so the factors in Com at that moment decide the
        // page's size for its whole life.
        ftFormControlResize();

    }

    /// <summary>
    /// OnAppearing can run more than once for the same page, for example when another page on top
    /// of it closes, so the load is guarded by the flag.
    /// </summary>
    protected override void OnAppearing()
    {
        base.OnAppearing();

        if (Com.GiFrmPrtSets is 0)
        {
            // The flag is set before loading, so a later OnAppearing during the same opening skips
            // the reload and does not overwrite checkbox edits the user has not saved yet.
            Com.GiFrmPrtSets = 1;

            // The read must come before ftDisplayPrtSets, because the display copies from the Sel
            // fields as they stand after this call.
            Com.gtReadEnvironment_Prt();

            ftDisplayPrtSets();
        }
    }


    /// <summary>
    /// Returning true marks the hardware back button as handled, so the page stays open and can
    /// only be left through Enter or Exit.
    /// </summary>
    protected override bool OnBackButtonPressed()
    {
        return true;
    }


    async void WelderixEnterBtn_Clicked(object sender, EventArgs e)
    {
        // Disabling the button first stops a second tap from saving and popping again while this
        // handler is still awaiting. The button is never re-enabled because the page closes.
        WelderixEnterBtn.IsEnabled = false;

        Com.GiFrmPrtSets = 0;


        // The Sel fields are updated before gtWriteEnvironment_Prt runs, so that call sees the
        // states just chosen rather than the values loaded on opening.
        ftMoveSetsToVars();

        Com.gtWriteEnvironment_Prt();


        await Navigation.PopModalAsync();
    }

    /// <summary>
    /// Closes without calling ftMoveSetsToVars or gtWriteEnvironment_Prt, so checkbox changes are
    /// not copied into Sel.
    /// </summary>
    async void WelderixExitBtn_Clicked(object sender, EventArgs e)
    {

        // Resetting the flag lets the next opening reload the settings.
        Com.GiFrmPrtSets = 0;

        await Navigation.PopModalAsync();
    }


    /// <summary>
    /// Only a value of exactly 1 ticks a box, and any other value unticks it. For example,
    /// GiPrtSetsA05 = 2 or -1 shows as unchecked.
    /// </summary>
    void ftDisplayPrtSets()
    {
        if (Sel.GiPrtSetsA01 is 1) PrtSetA01Chk.IsChecked = true;
        else PrtSetA01Chk.IsChecked = false;

        if (Sel.GiPrtSetsA02 is 1) PrtSetA02Chk.IsChecked = true;
        else PrtSetA02Chk.IsChecked = false;

        if (Sel.GiPrtSetsA03 is 1) PrtSetA03Chk.IsChecked = true;
        else PrtSetA03Chk.IsChecked = false;

        if (Sel.GiPrtSetsA04 is 1) PrtSetA04Chk.IsChecked = true;
        else PrtSetA04Chk.IsChecked = false;

        if (Sel.GiPrtSetsA05 is 1) PrtSetA05Chk.IsChecked = true;
        else PrtSetA05Chk.IsChecked = false;

        if (Sel.GiPrtSetsA06 is 1) PrtSetA06Chk.IsChecked = true;
        else PrtSetA06Chk.IsChecked = false;

        if (Sel.GiPrtSetsA07 is 1) PrtSetA07Chk.IsChecked = true;
        else PrtSetA07Chk.IsChecked = false;

        if (Sel.GiPrtSetsA08 is 1) PrtSetA08Chk.IsChecked = true;
        else PrtSetA08Chk.IsChecked = false;

        if (Sel.GiPrtSetsA09 is 1) PrtSetA09Chk.IsChecked = true;
        else PrtSetA09Chk.IsChecked = false;

        if (Sel.GiPrtSetsA10 is 1) PrtSetA10Chk.IsChecked = true;
        else PrtSetA10Chk.IsChecked = false;

        if (Sel.GiPrtSetsA11 is 1) PrtSetA11Chk.IsChecked = true;
        else PrtSetA11Chk.IsChecked = false;

        if (Sel.GiPrtSetsA12 is 1) PrtSetA12Chk.IsChecked = true;
        else PrtSetA12Chk.IsChecked = false;

        if (Sel.GiPrtSetsA13 is 1) PrtSetA13Chk.IsChecked = true;
        else PrtSetA13Chk.IsChecked = false;

        if (Sel.GiPrtSetsA14 is 1) PrtSetA14Chk.IsChecked = true;
        else PrtSetA14Chk.IsChecked = false;

        if (Sel.GiPrtSetsA15 is 1) PrtSetA15Chk.IsChecked = true;
        else PrtSetA15Chk.IsChecked = false;

        if (Sel.GiPrtSetsA16 is 1) PrtSetA16Chk.IsChecked = true;
        else PrtSetA16Chk.IsChecked = false;

        if (Sel.GiPrtSetsA17 is 1) PrtSetA17Chk.IsChecked = true;
        else PrtSetA17Chk.IsChecked = false;

        if (Sel.GiPrtSetsB01 is 1) PrtSetB01Chk.IsChecked = true;
        else PrtSetB01Chk.IsChecked = false;

        if (Sel.GiPrtSetsB02 is 1) PrtSetB02Chk.IsChecked = true;
        else PrtSetB02Chk.IsChecked = false;

        if (Sel.GiPrtSetsB03 is 1) PrtSetB03Chk.IsChecked = true;
        else PrtSetB03Chk.IsChecked = false;

        if (Sel.GiPrtSetsB04 is 1) PrtSetB04Chk.IsChecked = true;
        else PrtSetB04Chk.IsChecked = false;

        if (Sel.GiPrtSetsB05 is 1) PrtSetB05Chk.IsChecked = true;
        else PrtSetB05Chk.IsChecked = false;

        if (Sel.GiPrtSetsB06 is 1) PrtSetB06Chk.IsChecked = true;
        else PrtSetB06Chk.IsChecked = false;

        if (Sel.GiPrtSetsB07 is 1) PrtSetB07Chk.IsChecked = true;
        else PrtSetB07Chk.IsChecked = false;

        if (Sel.GiPrtSetsB08 is 1) PrtSetB08Chk.IsChecked = true;
        else PrtSetB08Chk.IsChecked = false;

        if (Sel.GiPrtSetsB09 is 1) PrtSetB09Chk.IsChecked = true;
        else PrtSetB09Chk.IsChecked = false;

        if (Sel.GiPrtSetsB10 is 1) PrtSetB10Chk.IsChecked = true;
        else PrtSetB10Chk.IsChecked = false;

        if (Sel.GiPrtSetsB11 is 1) PrtSetB11Chk.IsChecked = true;
        else PrtSetB11Chk.IsChecked = false;

        if (Sel.GiPrtSetsB12 is 1) PrtSetB12Chk.IsChecked = true;
        else PrtSetB12Chk.IsChecked = false;

        if (Sel.GiPrtSetsB13 is 1) PrtSetB13Chk.IsChecked = true;
        else PrtSetB13Chk.IsChecked = false;

        if (Sel.GiPrtSetsB14 is 1) PrtSetB14Chk.IsChecked = true;
        else PrtSetB14Chk.IsChecked = false;

        if (Sel.GiPrtSetsB15 is 1) PrtSetB15Chk.IsChecked = true;
        else PrtSetB15Chk.IsChecked = false;

        if (Sel.GiPrtSetsB16 is 1) PrtSetB16Chk.IsChecked = true;
        else PrtSetB16Chk.IsChecked = false;

        if (Sel.GiPrtSetsB17 is 1) PrtSetB17Chk.IsChecked = true;
        else PrtSetB17Chk.IsChecked = false;
    }

    /// <summary>
    /// Each field is written as exactly 1 or 0, so saving normalises odd stored values. For
    /// example, a GiPrtSetsA05 of 2 shows unchecked and becomes 0 after Enter, even if the user did
    /// not touch that box.
    /// </summary>
    void ftMoveSetsToVars()
    {
        if (PrtSetA01Chk.IsChecked is true) Sel.GiPrtSetsA01 = 1;
        else Sel.GiPrtSetsA01 = 0;

        if (PrtSetA02Chk.IsChecked is true) Sel.GiPrtSetsA02 = 1;
        else Sel.GiPrtSetsA02 = 0;

        if (PrtSetA03Chk.IsChecked is true) Sel.GiPrtSetsA03 = 1;
        else Sel.GiPrtSetsA03 = 0;

        if (PrtSetA04Chk.IsChecked is true) Sel.GiPrtSetsA04 = 1;
        else Sel.GiPrtSetsA04 = 0;

        if (PrtSetA05Chk.IsChecked is true) Sel.GiPrtSetsA05 = 1;
        else Sel.GiPrtSetsA05 = 0;

        if (PrtSetA06Chk.IsChecked is true) Sel.GiPrtSetsA06 = 1;
        else Sel.GiPrtSetsA06 = 0;

        if (PrtSetA07Chk.IsChecked is true) Sel.GiPrtSetsA07 = 1;
        else Sel.GiPrtSetsA07 = 0;

        if (PrtSetA08Chk.IsChecked is true) Sel.GiPrtSetsA08 = 1;
        else Sel.GiPrtSetsA08 = 0;

        if (PrtSetA09Chk.IsChecked is true) Sel.GiPrtSetsA09 = 1;
        else Sel.GiPrtSetsA09 = 0;

        if (PrtSetA10Chk.IsChecked is true) Sel.GiPrtSetsA10 = 1;
        else Sel.GiPrtSetsA10 = 0;

        if (PrtSetA11Chk.IsChecked is true) Sel.GiPrtSetsA11 = 1;
        else Sel.GiPrtSetsA11 = 0;

        if (PrtSetA12Chk.IsChecked is true) Sel.GiPrtSetsA12 = 1;
        else Sel.GiPrtSetsA12 = 0;

        if (PrtSetA13Chk.IsChecked is true) Sel.GiPrtSetsA13 = 1;
        else Sel.GiPrtSetsA13 = 0;

        if (PrtSetA14Chk.IsChecked is true) Sel.GiPrtSetsA14 = 1;
        else Sel.GiPrtSetsA14 = 0;

        if (PrtSetA15Chk.IsChecked is true) Sel.GiPrtSetsA15 = 1;
        else Sel.GiPrtSetsA15 = 0;

        if (PrtSetA16Chk.IsChecked is true) Sel.GiPrtSetsA16 = 1;
        else Sel.GiPrtSetsA16 = 0;

        if (PrtSetA17Chk.IsChecked is true) Sel.GiPrtSetsA17 = 1;
        else Sel.GiPrtSetsA17 = 0;

        if (PrtSetB01Chk.IsChecked is true) Sel.GiPrtSetsB01 = 1;
        else Sel.GiPrtSetsB01 = 0;

        if (PrtSetB02Chk.IsChecked is true) Sel.GiPrtSetsB02 = 1;
        else Sel.GiPrtSetsB02 = 0;

        if (PrtSetB03Chk.IsChecked is true) Sel.GiPrtSetsB03 = 1;
        else Sel.GiPrtSetsB03 = 0;

        if (PrtSetB04Chk.IsChecked is true) Sel.GiPrtSetsB04 = 1;
        else Sel.GiPrtSetsB04 = 0;

        if (PrtSetB05Chk.IsChecked is true) Sel.GiPrtSetsB05 = 1;
        else Sel.GiPrtSetsB05 = 0;

        if (PrtSetB06Chk.IsChecked is true) Sel.GiPrtSetsB06 = 1;
        else Sel.GiPrtSetsB06 = 0;

        if (PrtSetB07Chk.IsChecked is true) Sel.GiPrtSetsB07 = 1;
        else Sel.GiPrtSetsB07 = 0;

        if (PrtSetB08Chk.IsChecked is true) Sel.GiPrtSetsB08 = 1;
        else Sel.GiPrtSetsB08 = 0;

        if (PrtSetB09Chk.IsChecked is true) Sel.GiPrtSetsB09 = 1;
        else Sel.GiPrtSetsB09 = 0;

        if (PrtSetB10Chk.IsChecked is true) Sel.GiPrtSetsB10 = 1;
        else Sel.GiPrtSetsB10 = 0;

        if (PrtSetB11Chk.IsChecked is true) Sel.GiPrtSetsB11 = 1;
        else Sel.GiPrtSetsB11 = 0;

        if (PrtSetB12Chk.IsChecked is true) Sel.GiPrtSetsB12 = 1;
        else Sel.GiPrtSetsB12 = 0;

        if (PrtSetB13Chk.IsChecked is true) Sel.GiPrtSetsB13 = 1;
        else Sel.GiPrtSetsB13 = 0;

        if (PrtSetB14Chk.IsChecked is true) Sel.GiPrtSetsB14 = 1;
        else Sel.GiPrtSetsB14 = 0;

        if (PrtSetB15Chk.IsChecked is true) Sel.GiPrtSetsB15 = 1;
        else Sel.GiPrtSetsB15 = 0;

        if (PrtSetB16Chk.IsChecked is true) Sel.GiPrtSetsB16 = 1;
        else Sel.GiPrtSetsB16 = 0;

        if (PrtSetB17Chk.IsChecked is true) Sel.GiPrtSetsB17 = 1;
        else Sel.GiPrtSetsB17 = 0;
    }


    /// <summary>
    /// ScaleX and ScaleY are render transforms applied after layout, so the whole layout, including
    /// every checkbox, is drawn at Com.GdbWx by Com.GdbHx times its laid-out size. A factor of 1
    /// leaves it unchanged.
    /// </summary>
    void ftFormControlResize()
    {
        PrtSetsAlo.ScaleX = Com.GdbWx;
        PrtSetsAlo.ScaleY = Com.GdbHx;
    }

}
