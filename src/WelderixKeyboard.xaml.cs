/*
 * A modal numeric keypad page. The digit, point and minus keys append to a label, and backspace
 * and clear edit it. Enter or Exit hand the result back through static fields on Sel, then pop the
 * modal. The constructor resets Com.GiFrmWelderixKeyboard so that the first OnAppearing copies the
 * title from Sel.GsWelderixKeyboardTitle and clears the outgoing flag and string. The layout is
 * scaled once from Com.GdbWx and Com.GdbHx.
 */
namespace BraveTo;

public partial class WelderixKeyboard : ContentPage
{
	public WelderixKeyboard()
	{
		InitializeComponent();

		Com.GiFrmWelderixKeyboard = 0;

		// Scaling runs after InitializeComponent because it needs the named layout to exist.
		ftFormControlResize();
    }

	protected override void OnAppearing()
	{
		base.OnAppearing();

		// GiFrmWelderixKeyboard acts as a first-appearance guard: the constructor sets 0, this sets 1,
		// so a later OnAppearing on the same page does not wipe the title, flag or typed text.
		if (Com.GiFrmWelderixKeyboard == 0)
		{
			Com.GiFrmWelderixKeyboard = 1;
			Sel.GiWelderixKeyboardFlg = 0;

			ChtKeyNameBtn.Text = Sel.GsWelderixKeyboardTitle;

			Sel.GsWelderixKeyboardStr = "";

        }
    }

    protected override bool OnBackButtonPressed()
    {
        // Returning true consumes the hardware back press, so the page is left only through Enter
        // or Exit, which both set the result fields.
        return true;
    }

    private async void ChtKeyEnterBtn_Clicked(object sender, EventArgs e)
    {
        // Disabling the button keeps a second tap from running the handler again while the pop is
        // awaited.
        ChtKeyEnterBtn.IsEnabled = false;

        // Setting the guard back to 0 means the next appearance is handled as a first one again.
        Com.GiFrmWelderixKeyboard = 0;

        // The caller reads flag 1 as confirmed and then takes GsWelderixKeyboardStr; cancel leaves flag
        // 0 and an empty string.
        Sel.GiWelderixKeyboardFlg = 1;

        Sel.GsWelderixKeyboardStr = Str.gsGetTrim(ChtKeyboardLbl.Text, 0);

        await Navigation.PopModalAsync();
    }

    private async void ChtKeyExitBtn_Clicked(object sender, EventArgs e)
    {

        Com.GiFrmWelderixKeyboard = 0;

        Sel.GiWelderixKeyboardFlg = 0;

        Sel.GsWelderixKeyboardStr = "";

        await Navigation.PopModalAsync();
    }

    private void ChtKeyClsBtn_Clicked(object sender, EventArgs e)
    {
        ChtKeyboardLbl.Text = "";
    }

    private void ChtKeyBsBtn_Clicked(object sender, EventArgs e)
    {
        string cht;

        cht = Str.gsGetTrim(ChtKeyboardLbl.Text, 0); // 화면的 입력값,얻기

        // Text longer than one character is cut to its length minus one through Str.gsLeft; for
        // example, "12.5" with length 4 keeps 3 characters. Text of one character or none becomes
        // "".
        if (Str.giLen(cht) > 1)
        {
            cht = Str.gsLeft(cht, Str.giLen(cht) - 1);
        }
        else
        {
            cht = "";
        }

        ChtKeyboardLbl.Text = cht; // 키패드 화면 표시

    }

    private void ChtKey0Btn_Clicked(object sender, EventArgs e)
    {
        // Each key handler from here on appends its one character to the end of the label text.
        ChtKeyboardLbl.Text = ChtKeyboardLbl.Text + "0";
    }

    private void ChtKey1Btn_Clicked(object sender, EventArgs e)
    {
        ChtKeyboardLbl.Text = ChtKeyboardLbl.Text + "1";
    }

    private void ChtKey2Btn_Clicked(object sender, EventArgs e)
    {
        ChtKeyboardLbl.Text = ChtKeyboardLbl.Text + "2";
    }

    private void ChtKey3Btn_Clicked(object sender, EventArgs e)
    {
        ChtKeyboardLbl.Text = ChtKeyboardLbl.Text + "3";
    }

    private void ChtKey4Btn_Clicked(object sender, EventArgs e)
    {
        ChtKeyboardLbl.Text = ChtKeyboardLbl.Text + "4";
    }

    private void ChtKey5Btn_Clicked(object sender, EventArgs e)
    {
        ChtKeyboardLbl.Text = ChtKeyboardLbl.Text + "5";
    }

    private void ChtKey6Btn_Clicked(object sender, EventArgs e)
    {
        ChtKeyboardLbl.Text = ChtKeyboardLbl.Text + "6";
    }

    private void ChtKey7Btn_Clicked(object sender, EventArgs e)
    {
        ChtKeyboardLbl.Text = ChtKeyboardLbl.Text + "7";
    }

    private void ChtKey8Btn_Clicked(object sender, EventArgs e)
    {
        ChtKeyboardLbl.Text = ChtKeyboardLbl.Text + "8";
    }

    private void ChtKey9Btn_Clicked(object sender, EventArgs e)
    {
        ChtKeyboardLbl.Text = ChtKeyboardLbl.Text + "9";
    }

    private void ChtKeyPBtn_Clicked(object sender, EventArgs e)
    {
        ChtKeyboardLbl.Text = ChtKeyboardLbl.Text + ".";
    }

    private void ChtKeyMBtn_Clicked(object sender, EventArgs e)
    {
        ChtKeyboardLbl.Text = ChtKeyboardLbl.Text + "-";
    }

    /// <summary>
    /// Applies the scale factors from Com to the whole layout on both axes.
    /// </summary>
    private void ftFormControlResize(){

        WelderixKeyboardAlo.ScaleX = Com.GdbWx;
        WelderixKeyboardAlo.ScaleY = Com.GdbHx;

    }
}
