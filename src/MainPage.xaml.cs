/*
 * Runs the app's start screen, which sets up date, person and partner state and opens every other
 * screen as a modal page. The constructor and the first OnAppearing do one-time setup. Each later
 * OnAppearing, such as after a modal page is popped, applies a pending log-on and picks up choices
 * that helper pages left in the shared Sel fields. Most state lives in static fields on Com, Sel
 * and Dfn, so the order of writes matters. GiLogOn stays 0 until something outside this page sets
 * it to 1, this page moves it to 2, and nearly every button requires 2.
 */
namespace BraveTo;

public partial class MainPage : ContentPage
{
	/// <summary>
	/// Is 0 until the first OnAppearing, which sets it to 1. It keeps one-time setup from running
	/// again when the page reappears.
	/// </summary>
	int fiFirstRun;

	public MainPage()
	{
		InitializeComponent();

		// Starts logged off. Code elsewhere must set 1, and OnAppearing then finishes the log-on.
		Com.GiLogOn = 0;
		fiFirstRun = 0;

		Com.gtFirstRunExecute();
		Ksc.gtReadKscHanCode();
		// Default display size choice, which ftGetScreenSize maps to 411 x 731. Log-on later
		// replaces it with the value stored under WelderixAndroid_DspSize.
		Com.GiWelderixDispSizeSel = 1;
	}

	protected override void OnAppearing()
	{
		base.OnAppearing();

		// The first appearance only initialises and returns early, so resizing and the
		// helper-result checks below run only on later appearances.
		if (fiFirstRun == 0)
		{
			fiFirstRun = 1;

			// GiFirstRun is shared, so the Test page opens only while it is still 0 and at most
			// once after it is set to 1.
			if (Com.GiFirstRun == 0)
			{
				Com.GiFirstRun = 1;
				Navigation.PushModalAsync(new Test());
			}

			Com.GiFrmMenuSelt = 0;
			ftDisplayMenuSelect();

			// The person and partner entries stay disabled until the log-on branch below enables
			// them.
			PsnNoEtr.IsEnabled = false;
			TrsNoEtr.IsEnabled = false;

			Com.gtGetNowDate();
			Com.gtGetNowTime();

			// Uses GsDateFm, GiYear, GiMon and GiDay as they stand after the two Com calls above.
			// The picker and the GiNow fields therefore start on the same date.
			WelderixDateDpk.Date = Com.gdtEncodeDate(Com.GsDateFm);
			Com.GiNowYear = Com.GiYear;
			Com.GiNowMon = Com.GiMon;
			Com.GiNowDay = Com.GiDay;

			// Treats the user as unpaid until a log-on sets GiLogPay to 1.
			Com.GiLogPay = 0;
			return;
		}

		// Runs on each later appearance so the page scale follows GiWelderixDispSizeSel and
		// GiLogOn, both of which can change between appearances.
		ftGetScreenSize();
		ftFormControlResize();

		// A value of 1 is handled once and advanced to 2 at once, so a later appearance does not
		// repeat the setup below.
		if (Com.GiLogOn == 1)
		{
			Com.GiLogOn = 2;

			// The toast text depends only on GiLogPay, which also gates the paid-only buttons
			// below.
			if (Com.GiLogPay == 1)
			{
				Tos.gtToastMessage("로그온 (유료사용자)");
			}
			else
			{
				Tos.gtToastMessage("로그온 (무료사용자)");
			}

			// GiCmpCon 0 shows PHP and 1 shows ADO. Any other value leaves the label unchanged.
			if (Com.GiCmpCon == 0)
			{
				WelderixConnectLbl.Text = "PHP";
			}

			if (Com.GiCmpCon == 1)
			{
				WelderixConnectLbl.Text = "ADO";
			}

			PsnNoEtr.IsEnabled = true;
			TrsNoEtr.IsEnabled = true;

			PsnNoEtr.Text = "";
			PsnNameLbl.Text = "";
			TrsNoEtr.Text = "";
			TrsNameLbl.Text = "";

			// Keeps the existing title when no company name was loaded.
			if (Com.GsComName != "")
			{
				WelderixTitleBtn.Text = Com.GsComName;
			}

			Com.gtFirstRunExecute_Read();

			if (Com.GiWelderixMultiTable == 1)
			{
				// A "+" suffix on the version label marks multi-table mode. It is appended again
				// on each log-on.
				WelderixVersionLbl.Text = Str.gsTrim(WelderixVersionLbl.Text) + "+";

				// Builds a query-style string with the server, id, password and database values
				// and hm=1, for example hh=S&hu=U&hp=P&hd=D&hm=1. The values are joined as they
				// are, with no escaping.
				Com.GsConnect = "hh=" + Com.GsSqlServer + "&" + "hu=" + Com.GsSqlID + "&" + "hp=" + Com.GsSqlPass + "&" + "hd=" + Com.GsSqlDB + "&" + "hm=1";
			}

			// Restores the person number saved by the exit button and resolves its key and name
			// through Dfn.
			Com.GoPsnNo = Reg.goGetEnvironment(Com.GsCmpID, "WelderixAndroid_Psn");
			Com.GcPsnKey = Dfn.gcPsNoToPsKey(Com.GoPsnNo);
			Com.GsPsnName = Dfn.GsCdePsnName;
			// With GiWelderixTrsViewNot set, a user may only work as themselves, so a stored
			// person other than GcUserKey is replaced by the user's own.
			if (Com.GiWelderixTrsViewNot == 1 && Com.GcUserKey != Com.GcPsnKey)
			{
				Com.GcPsnKey = Com.GcUserKey;
				Com.GoPsnNo = Dfn.goPsKeyToPsNo(Com.GcPsnKey);
				Com.GsPsnName = Dfn.GsCdePsnName;
			}

			PsnNoEtr.Text = Str.gsOStr(Com.GoPsnNo, 1, 0);
			PsnNameLbl.Text = Com.GsPsnName;

			Com.GoTrsNo = Reg.goGetEnvironment(Com.GsCmpID, "WelderixAndroid_Trs");
			Com.GcTrsKey = Dfn.gcTsNoToTsKey(Com.GoTrsNo);
			Com.GsTrsName = Dfn.GsCdeTrsName;
			// Compares against Dfn.GcCdeTrsPsnKey as it stands after the lookup above. With the
			// restriction on, a partner whose person key is not the user's is cleared, and the
			// entry then shows the formatted value of number 0.
			if (Com.GiWelderixTrsViewNot == 1 && Com.GcUserKey != Dfn.GcCdeTrsPsnKey)
			{
				Com.GoTrsNo = 0;
				Com.GcTrsKey = 0;
				Com.GsTrsName = "";
			}

			TrsNoEtr.Text = Str.gsOStr(Com.GoTrsNo, 1, 0);
			TrsNameLbl.Text = Com.GsTrsName;

			// Replaces the default chosen in the constructor. It takes effect on the next
			// appearance, because the resize above has already run.
			Com.GiWelderixDispSizeSel = Reg.goGetEnvironment(Com.GsCmpID, "WelderixAndroid_DspSize");
        }

		// Picks up a person chosen in PsnHelp. The "Main" check ignores results from a PsnHelp
		// opened by another page, and clearing the flag consumes the result once.
		if (Sel.GiPsnHelpFlg == 1 && Sel.GsPsnHelpCall == "Main")
		{
			Sel.GiPsnHelpFlg = 0;
			Com.GoPsnNo = Sel.GoPsnHelpPsnNo;
			Com.GcPsnKey = Dfn.gcPsNoToPsKey(Com.GoPsnNo);
			Com.GsPsnName = Dfn.GsCdePsnName;
			PsnNoEtr.Text = Str.gsOStr(Com.GoPsnNo, 1, 0);
			PsnNameLbl.Text = Com.GsPsnName;

			// Moves focus away from the entries so the new value is shown rather than edited.
			WelderixTitleBtn.Focus();
		}

		// Same hand-back as for the person, but for TrsHelp. The key is re-derived from the
		// returned number.
		if (Sel.GiTrsHelpFlg == 1 && Sel.GsTrsHelpCall == "Main")
		{
			Sel.GiTrsHelpFlg = 0;
			Com.GoTrsNo = Sel.GoTrsHelpTrsNo;
			Com.GcTrsKey = Dfn.gcTsNoToTsKey(Com.GoTrsNo);
			Com.GsTrsName = Dfn.GsCdeTrsName;
			TrsNoEtr.Text = Str.gsOStr(Com.GoTrsNo, 1, 0);
			TrsNameLbl.Text = Com.GsTrsName;

			WelderixTitleBtn.Focus();
		}

		// Date results only reset their flag and move focus. No date field is changed here.
		if (Sel.GiDateChgFlg == 1 && Sel.GsDateChgCall == "Main")
		{
			Sel.GiDateChgFlg = 0;

			WelderixTitleBtn.Focus();
		}

		if (Sel.GiDateEditFlg == 1 && Sel.GsDateEditCall == "Main")
		{
			Sel.GiDateEditFlg = 0;

			WelderixTitleBtn.Focus();
		}

    }

	/// <summary>
	/// Returning true tells the platform the back press is handled, so the hardware back button
	/// neither leaves nor closes this page. Exiting goes only through WelderixExitBtn.
	/// </summary>
	protected override bool OnBackButtonPressed()
    {
        return true;
    }

	async void WelderixExitBtn_Clicked(object sender, EventArgs e)
	{
        bool answer = await DisplayAlert("알림", "프로그램을 종료 하시겠습니까 ?", "확인", "취소");
        if (answer)
        {
			// Saves the current person and partner numbers only after a completed log-on.
			// OnAppearing reads them back on the next log-on.
			if (Com.GiLogOn == 2)
			{
				Reg.goUpdateEnvironment(Com.GsCmpID, "WelderixAndroid_Psn", Com.GoPsnNo);
				Reg.goUpdateEnvironment(Com.GsCmpID, "WelderixAndroid_Trs", Com.GoTrsNo);
            }

			fiFirstRun = 2;
			// Ends the whole process at once after the user confirms. Nothing after this line
			// runs.
			System.Diagnostics.Process.GetCurrentProcess().Kill();
        }
    }

    async void LogOnBtn_Clicked(object sender, EventArgs e)
    {
		// Log-on is offered only while GiLogOn is 0. Once log-on starts, the button does nothing.
		if (Com.GiLogOn == 0)
		{
			if (Com.GiFrmLogOn == 0)
			{
                await Navigation.PushModalAsync(new LogOn());
            }
		}
	}

    void WelderixTitleBtn_Clicked(object sender, EventArgs e)
	{
        string sStr;

		// The company details are loaded at log-on, so the dialog is shown only when GiLogOn is 2.
		if (Com.GiLogOn == 2)
		{
            // Builds one line per field, separated by character 10. The business number is cut
            // into pieces of 3, 2 and 5 characters starting at positions 1, 4 and 6 and joined
            // with dashes. The postal code is cut into 3 and 3 characters.
            sStr = "상호 : " + Com.GsComName + Str.gsChr(10)
                 + "출력상호 : " + Com.GsComPrtName + Str.gsChr(10)
                 + "대표자 : " + Com.GsComPsn + Str.gsChr(10)
                 + "사업자번호 : " + Str.gsMid(Com.GsComSaupNo, 1, 3) + "-" + Str.gsMid(Com.GsComSaupNo, 4, 2) + "-" + Str.gsMid(Com.GsComSaupNo, 6, 5)
                 + Str.gsChr(10)
                 + "업태 : " + Com.GsComUpte + Str.gsChr(10)
                 + "종목 : " + Com.GsComJongmok + Str.gsChr(10)
                 + "우편번호 : " + Str.gsMid(Com.GsComPost, 1, 3) + "-" + Str.gsMid(Com.GsComPost, 4, 3)
                 + Str.gsChr(10)
                 + "주소 : " + Com.GsComJuso + Str.gsChr(10)
                 + "전화번호 : " + Com.GsComTele + Str.gsChr(10)
                 + "핸드폰 : " + Com.GsComHp + Str.gsChr(10)
                 + "팩시 : " + Com.GsComFax + Str.gsChr(10)
                 + "이메일 : " + Com.GsComEmail + Str.gsChr(10)
                 + "은행명 : " + Com.GsComBank + Str.gsChr(10)
                 + "계좌번호 : " + Com.GsComBankNo + Str.gsChr(10)
                 + "예금주 : " + Com.GsComBankPsn + Str.gsChr(10)
   				;

            ftShowMessage(sStr);
        }
	}

	void PsnHelpBtn_Clicked(object sender, EventArgs e)
	{
		if (Com.GiLogOn == 2)
		{
			if (Com.GiFrmPsnHelp == 0)
			{
				ftPsnHelpCalling("");
			}
        }
	}

	/// <summary>
	/// Marks "Main" as the caller so OnAppearing accepts the result. It passes the typed text as
	/// the starting search string, which is empty when opened from the button.
	/// </summary>
	async void ftPsnHelpCalling(string sStr)
	{
        Sel.GsPsnHelpCall = "Main";
        Sel.GsPsnHelpString = sStr;

        await Navigation.PushModalAsync(new PsnHelp());			
    }

	/// <summary>
	/// Clears both the entry and the shared Com fields, so later screens see no person selected.
	/// </summary>
	void PsnClearBtn_Clicked(object sender, EventArgs e)
	{
		if (Com.GiLogOn == 2)
		{
			PsnNoEtr.Text = "";
			PsnNameLbl.Text = "";

			Com.GoPsnNo = 0;
			Com.GcPsnKey = 0;
			Com.GsPsnName = "";

			PsnNoEtr.Focus();
        }
	}

	void PsnNoEtr_Focused(object sender, FocusEventArgs e)
	{
	}

	/// <summary>
	/// Enter drops the focus, which routes the input through PsnNoEtr_Unfocused. Both ways of
	/// leaving the entry resolve it the same way.
	/// </summary>
	void PsnNoEtr_Completed(object sender, EventArgs e)
	{
		PsnNoEtr.Unfocus();
	}

	void PsnNoEtr_Unfocused(object sender, FocusEventArgs e)
	{
		string sStr;

		// An empty result from gsGetAlphaTrim sends the text to a numeric code lookup. Any other
		// result is used as a search string for PsnHelp.
		sStr = Str.gsGetAlphaTrim(PsnNoEtr.Text);
		if (sStr == "")
		{
			Dfn.gtReadPsnCode(Str.goValue06(PsnNoEtr.Text));
			// Under the view restriction, any person other than the logged-on user counts as not
			// found.
			if (Com.GiWelderixTrsViewNot == 1 && Com.GcUserKey != Dfn.GcCdePsnKey)
			{
				Dfn.GcCdePsnKey = 0;
			}

			// A key of 0 means no match. The fields and the entry are then cleared instead of
			// keeping text that did not resolve.
			if (Dfn.GcCdePsnKey != 0)
			{
				Com.GoPsnNo = Dfn.GoCdePsnNo;
				Com.GcPsnKey = Dfn.GcCdePsnKey;
				Com.GsPsnName = Dfn.GsCdePsnName;
				PsnNoEtr.Text = Str.gsOStr(Com.GoPsnNo, 1, 0);
				PsnNameLbl.Text = Com.GsPsnName;
			}
			else
			{
				Com.GoPsnNo = 0;
				Com.GcPsnKey = 0;
				Com.GsPsnName = "";
				PsnNoEtr.Text = "";
				PsnNameLbl.Text = "";
			}
		}
		else
		{
			// Clears first so that, if PsnHelp returns nothing, no stale person stays selected.
			Com.GoPsnNo = 0;
			Com.GcPsnKey = 0;
			Com.GsPsnName = "";
			PsnNoEtr.Text = "";
			PsnNameLbl.Text = "";

			if (Com.GiFrmPsnHelp == 0)
			{
				ftPsnHelpCalling(sStr);
			}
		}
	}

	void TrsHelpBtn_Clicked(object sender, EventArgs e)
	{
        if (Com.GiLogOn == 2)
        {
            if (Com.GiFrmTrsHelp == 0)
            {
				ftTrsHelpCalling("");
            }
        }
	}

    async void ftTrsHelpCalling(string sStr)
    {
        Sel.GsTrsHelpCall = "Main";
        Sel.GsTrsHelpString = sStr;
		// Passes the current person to TrsHelp, so partner search can depend on the selected
		// person.
		Sel.GcTrsHelpPsnKey = Com.GcPsnKey;
		Sel.GsTrsHelpPsnName = Com.GsPsnName;

        await Navigation.PushModalAsync(new TrsHelp());
    }

    void TrsClearBtn_Clicked(object sender, EventArgs e)
    {
        if (Com.GiLogOn == 2)
        {
            TrsNoEtr.Text = "";
            TrsNameLbl.Text = "";

            Com.GoTrsNo = 0;
            Com.GcTrsKey = 0;
            Com.GsTrsName = "";

            TrsNoEtr.Focus();
        }
    }

    void TrsNoEtr_Focused(object sender, FocusEventArgs e)
    {
    }

    void TrsNoEtr_Completed(object sender, EventArgs e)
    {
        TrsNoEtr.Unfocus();
    }

    void TrsNoEtr_Unfocused(object sender, FocusEventArgs e)
    {
        string sStr;

        sStr = Str.gsGetAlphaTrim(TrsNoEtr.Text);
        if (sStr == "")
        {
            Dfn.gtReadTrsCode(Str.goValue06(TrsNoEtr.Text));
            // Same restriction as the person entry, applied to the partner's person key: a partner
            // belonging to someone else reads as not found.
            if (Com.GiWelderixTrsViewNot == 1 && Com.GcUserKey != Dfn.GcCdeTrsPsnKey)
            {
                Dfn.GcCdeTrsKey = 0;
            }
 
            if (Dfn.GcCdeTrsKey != 0)
            {
				Com.GoTrsNo = Dfn.GoCdeTrsNo;
				Com.GcTrsKey = Dfn.GcCdeTrsKey;
				Com.GsTrsName = Dfn.GsCdeTrsName;
				TrsNoEtr.Text = Str.gsOStr(Com.GoTrsNo, 1, 0);
				TrsNameLbl.Text = Com.GsTrsName;
			}
            else
            {
				Com.GoTrsNo = 0;
				Com.GcTrsKey = 0;
				Com.GsTrsName = "";
				TrsNoEtr.Text = "";
				TrsNameLbl.Text = "";
			}
        }
        else
        {
            Com.GoTrsNo = 0;
            Com.GcTrsKey = 0;
            Com.GsTrsName = "";
            TrsNoEtr.Text = "";
            TrsNameLbl.Text = "";
 
            if (Com.GiFrmTrsHelp == 0)
            {
                ftTrsHelpCalling(sStr);
            }
        }
    }

    /// <summary>
    /// Each menu button follows the same gate. It needs GiLogOn 2, needs GiLogPay 1 where marked
    /// paid-only, and needs a non-empty GsMenuFrmID after gtGetMenuFrmAuthority with at least one
    /// of All, View or ViewPrt equal to "1". It opens the page only when that page's GiFrm flag is
    /// 0.
    /// </summary>
    async void JmnChitBtn_Clicked(object sender, EventArgs e)
	{
		if (Com.GiLogOn == 2)
		{
			if (Com.GiLogPay != 1)
			{
				Tos.gtToastMessage("유료사용자 전용 !");
				return ;				
            }

            // Loads the authority fields for this menu id into Com. The checks below read them
            // straight after, before another call overwrites them.
            Com.gtGetMenuFrmAuthority("pda02005");
            if (Com.GsMenuFrmID != "")
            {
                if (Com.GsMenuFrmAll == "1" || Com.GsMenuFrmView == "1" || Com.GsMenuFrmViewPrt == "1")
                {
                    Com.GiFrmJmnChit_Run = 0;
                    // JmnChit serves both buttons, and GiFrmJumunBalju picks the mode: 0 here, 1
                    // for BalChitBtn.
                    Com.GiFrmJumunBalju = 0;
                    if (Com.GiFrmJmnChit == 0)
                    {
                        await Navigation.PushModalAsync(new JmnChit());
                    }
                }
            }
        }
	}

	async void BalChitBtn_Clicked(object sender, EventArgs e)
	{
        if (Com.GiLogOn == 2)
        {
            if (Com.GiLogPay != 1)
            {
                Tos.gtToastMessage("유료사용자 전용 !");
                return;
            }

            Com.gtGetMenuFrmAuthority("pda02006");
            if (Com.GsMenuFrmID != "")
            {
                if (Com.GsMenuFrmAll == "1" || Com.GsMenuFrmView == "1" || Com.GsMenuFrmViewPrt == "1")
                {
                    Com.GiFrmJmnChit_Run = 0;
                    // The same page as JmnChitBtn, opened in mode 1.
                    Com.GiFrmJumunBalju = 1;
                    if (Com.GiFrmJmnChit == 0)
                    {
                        await Navigation.PushModalAsync(new JmnChit());
                    }
                }
            }
        }
    }

	async void MchIlboBtn_Clicked(object sender, EventArgs e)
	{
		// Blocked while the partner-view restriction is on, like PsnMechBtn.
		if (Com.GiLogOn == 2 && Com.GiWelderixTrsViewNot == 0)
		{
            Com.gtGetMenuFrmAuthority("pda03002");
            if (Com.GsMenuFrmID != "")
            {
                if (Com.GsMenuFrmAll == "1" || Com.GsMenuFrmView == "1" || Com.GsMenuFrmViewPrt == "1")
                {
                    if (Com.GiFrmMchIlbo == 0)
                    {
                        await Navigation.PushModalAsync(new MchIlbo());
                    }
                }
            }
        }
	}

	async void MipIlboBtn_Clicked(object sender, EventArgs e)
	{
		// These screens are blocked when GiWelderixGdsDangaNot is set.
		if (Com.GiLogOn == 2 && Com.GiWelderixGdsDangaNot == 0)
		{
            Com.gtGetMenuFrmAuthority("pda03001");
            if (Com.GsMenuFrmID != "")
            {
                if (Com.GsMenuFrmAll == "1" || Com.GsMenuFrmView == "1" || Com.GsMenuFrmViewPrt == "1")
                {
                    if (Com.GiFrmMipIlbo == 0)
                    {
                        await Navigation.PushModalAsync(new MipIlbo());
                    }
                }
            }
        }
	}

	async void JmnListBtn_Clicked(object sender, EventArgs e)
	{
        if (Com.GiLogOn == 2)
        {
			if (Com.GiLogPay != 1)
			{
				Tos.gtToastMessage("유료사용자 전용 !");
				return ;
            }

            Com.gtGetMenuFrmAuthority("pda02015");
            if (Com.GsMenuFrmID != "")
            {
                if (Com.GsMenuFrmAll == "1" || Com.GsMenuFrmView == "1" || Com.GsMenuFrmViewPrt == "1")
                {
                    // JmnList, like JmnChit, is shared with the Bal button, which sets mode 1.
                    Com.GiFrmJumunBalju = 0;
                    if (Com.GiFrmJmnList == 0)
                    {
                        await Navigation.PushModalAsync(new JmnList());
                    }
                }
            }
        }
    }

	async void BalListBtn_Clicked(object sender, EventArgs e)
	{
        if (Com.GiLogOn == 2)
        {
			if (Com.GiLogPay != 1)
			{
				Tos.gtToastMessage("유료사용자 전용 !");
				return ;
            }

            Com.gtGetMenuFrmAuthority("pda02016");
            if (Com.GsMenuFrmID != "")
            {
                if (Com.GsMenuFrmAll == "1" || Com.GsMenuFrmView == "1" || Com.GsMenuFrmViewPrt == "1")
                {
                    Com.GiFrmJumunBalju = 1;
                    if (Com.GiFrmJmnList == 0)
                    {
                        await Navigation.PushModalAsync(new JmnList());
                    }
                }
            }
        }
	}

	async void MchListBtn_Clicked(object sender, EventArgs e)
	{
        if (Com.GiLogOn == 2)
        {
            Com.gtGetMenuFrmAuthority("pda02012");
            if (Com.GsMenuFrmID != "")
            {
                if (Com.GsMenuFrmAll == "1" || Com.GsMenuFrmView == "1" || Com.GsMenuFrmViewPrt == "1")
                {
                    if (Com.GiFrmMchList == 0)
                    {
                        await Navigation.PushModalAsync(new MchList());
                    }
                }
            }
        }
	}

	async void MipListBtn_Clicked(object sender, EventArgs e)
	{
        if (Com.GiLogOn == 2 && Com.GiWelderixGdsDangaNot == 0)
        {
            Com.gtGetMenuFrmAuthority("pda02011");
            if (Com.GsMenuFrmID != "")
            {
                if (Com.GsMenuFrmAll == "1" || Com.GsMenuFrmView == "1" || Com.GsMenuFrmViewPrt == "1")
                {
                    if (Com.GiFrmMipList == 0)
                    {
                        await Navigation.PushModalAsync(new MipList());
                    }
                }
            }
        }
	}

	async void JmnGlstBtn_Clicked(object sender, EventArgs e)
	{
        if (Com.GiLogOn == 2)
        {
            if (Com.GiLogPay != 1)
            {
                Tos.gtToastMessage("유료사용자 전용 !");
                return;
            }

            Com.gtGetMenuFrmAuthority("pda02025");
            if (Com.GsMenuFrmID != "")
            {
                if (Com.GsMenuFrmAll == "1" || Com.GsMenuFrmView == "1" || Com.GsMenuFrmViewPrt == "1")
                {
                    // JmnGlst uses the same mode switch: 0 here, 1 from BalGlstBtn.
                    Com.GiFrmJumunBalju = 0;
                    if (Com.GiFrmJmnGlst == 0)
                    {
                        await Navigation.PushModalAsync(new JmnGlst());
                    }
                }
            }
        }
    }

	async void BalGlstBtn_Clicked(object sender, EventArgs e)
	{
        if (Com.GiLogOn == 2)
        {
            if (Com.GiLogPay != 1)
            {
                Tos.gtToastMessage("유료사용자 전용 !");
                return;
            }

            Com.gtGetMenuFrmAuthority("pda02026");
            if (Com.GsMenuFrmID != "")
            {
                if (Com.GsMenuFrmAll == "1" || Com.GsMenuFrmView == "1" || Com.GsMenuFrmViewPrt == "1")
                {
                    Com.GiFrmJumunBalju = 1;
                    if (Com.GiFrmJmnGlst == 0)
                    {
                        await Navigation.PushModalAsync(new JmnGlst());
                    }
                }
            }
        }
    }

	async void MchGlstBtn_Clicked(object sender, EventArgs e)
	{
        if (Com.GiLogOn == 2)
        {
            Com.gtGetMenuFrmAuthority("pda02022");
            if (Com.GsMenuFrmID != "")
            {
                if (Com.GsMenuFrmAll == "1" || Com.GsMenuFrmView == "1" || Com.GsMenuFrmViewPrt == "1")
                {
                    if (Com.GiFrmMchGlst == 0)
                    {
                        await Navigation.PushModalAsync(new MchGlst());
                    }
                }
            }
        }
	}

	async void MipGlstBtn_Clicked(object sender, EventArgs e)
	{
        if (Com.GiLogOn == 2 && Com.GiWelderixGdsDangaNot == 0)
        {
            Com.gtGetMenuFrmAuthority("pda02021");
            if (Com.GsMenuFrmID != "")
            {
                if (Com.GsMenuFrmAll == "1" || Com.GsMenuFrmView == "1" || Com.GsMenuFrmViewPrt == "1")
                {
                    if (Com.GiFrmMipGlst == 0)
                    {
                        await Navigation.PushModalAsync(new MipGlst());
                    }
                }
            }
        }
	}

	async void MchMisuBtn_Clicked(object sender, EventArgs e)
	{
        if (Com.GiLogOn == 2)
        {
            Com.gtGetMenuFrmAuthority("pda03012");
            if (Com.GsMenuFrmID != "")
            {
                if (Com.GsMenuFrmAll == "1" || Com.GsMenuFrmView == "1" || Com.GsMenuFrmViewPrt == "1")
                {
                    if (Com.GiFrmMchMisu == 0)
                    {
                        await Navigation.PushModalAsync(new MchMisu());
                    }
                }
            }
        }
	}

	async void MipMijiBtn_Clicked(object sender, EventArgs e)
	{
        if (Com.GiLogOn == 2 && Com.GiWelderixGdsDangaNot == 0)
        {
            Com.gtGetMenuFrmAuthority("pda03011");
            if (Com.GsMenuFrmID != "")
            {
                if (Com.GsMenuFrmAll == "1" || Com.GsMenuFrmView == "1" || Com.GsMenuFrmViewPrt == "1")
                {
                    if (Com.GiFrmMipMiji == 0)
                    {
                        await Navigation.PushModalAsync(new MipMiji());
                    }
                }
            }
        }
	}

    async void MchWnjgBtn_Clicked(object sender, EventArgs e)
    {
        if (Com.GiLogOn == 2)
        {
            Com.gtGetMenuFrmAuthority("pda03022");
            if (Com.GsMenuFrmID != "")
            {
                if (Com.GsMenuFrmAll == "1" || Com.GsMenuFrmView == "1" || Com.GsMenuFrmViewPrt == "1")
                {
                    // Resets the Run flag before the page is pushed, so MchWnjg starts from 0.
                    Com.GiFrmMchWnjg_Run = 0;
                    if (Com.GiFrmMchWnjg == 0)
                    {
                        await Navigation.PushModalAsync(new MchWnjg());
                    }
                }
            }
        }
    }

	async void MipWnjgBtn_Clicked(object sender, EventArgs e)
	{
        if (Com.GiLogOn == 2 && Com.GiWelderixGdsDangaNot == 0)
        {
            Com.gtGetMenuFrmAuthority("pda03021");
            if (Com.GsMenuFrmID != "")
            {
                if (Com.GsMenuFrmAll == "1" || Com.GsMenuFrmView == "1" || Com.GsMenuFrmViewPrt == "1")
                {
                    Com.GiFrmMipWnjg_Run = 0;
                    if (Com.GiFrmMipWnjg == 0)
                    {
                        await Navigation.PushModalAsync(new MipWnjg());
                    }
                }
            }
        }
	}

	async void GdsListBtn_Clicked(object sender, EventArgs e)
	{
        if (Com.GiLogOn == 2)
        {
            Com.gtGetMenuFrmAuthority("pda01011");
            if (Com.GsMenuFrmID != "")
            {
                if (Com.GsMenuFrmAll == "1" || Com.GsMenuFrmView == "1" || Com.GsMenuFrmViewPrt == "1")
                {
                    if (Com.GiFrmGdsList == 0)
                    {
                        await Navigation.PushModalAsync(new GdsList());
                    }
                }
            }
        }
	}

	async void TrsListBtn_Clicked(object sender, EventArgs e)
	{
        if (Com.GiLogOn == 2)
        {
            Com.gtGetMenuFrmAuthority("pda01013");
            if (Com.GsMenuFrmID != "")
            {
                if (Com.GsMenuFrmAll == "1" || Com.GsMenuFrmView == "1" || Com.GsMenuFrmViewPrt == "1")
                {
                    if (Com.GiFrmTrsList == 0)
                    {
                        await Navigation.PushModalAsync(new TrsList());
                    }
                }
            }
        }
    }

	async void GdsSeekBtn_Clicked(object sender, EventArgs e)
	{
        if (Com.GiLogOn == 2)
        {
            Com.gtGetMenuFrmAuthority("pda03031");
            if (Com.GsMenuFrmID != "")
            {
                if (Com.GsMenuFrmAll == "1" || Com.GsMenuFrmView == "1" || Com.GsMenuFrmViewPrt == "1")
                {
                    if (Com.GiFrmGdsSeek == 0)
                    {
                        await Navigation.PushModalAsync(new GdsSeek());
                    }
                }
            }
        }
    }

	async void PsnMechBtn_Clicked(object sender, EventArgs e)
	{
		if (Com.GiLogOn == 2 && Com.GiWelderixTrsViewNot == 0)
		{
            Com.gtGetMenuFrmAuthority("pda03032");
            if (Com.GsMenuFrmID != "")
            {
                if (Com.GsMenuFrmAll == "1" || Com.GsMenuFrmView == "1" || Com.GsMenuFrmViewPrt == "1")
                {
                    if (Com.GiFrmPsnMech == 0)
                    {
                        await Navigation.PushModalAsync(new PsnMech());
                    }
                }
            }
        }
	}

	/// <summary>
	/// Settings open without a log-on check, so screen size can be changed before logging on.
	/// </summary>
	async void WelderixSetsBtn_Clicked(object sender, EventArgs e)
	{
		if (Com.GiFrmMainSets == 0)
		{
			await Navigation.PushModalAsync(new WelderixSets());
        }
	}

	/// <summary>
	/// Paid-only like the order screens, but with no per-menu authority check.
	/// </summary>
	async void BarScanBtn_Clicked(object sender, EventArgs e)
	{
		if (Com.GiLogOn == 2)
		{
			if (Com.GiLogPay != 1)
			{
				Tos.gtToastMessage("유료사용자 전용 !");
				return ;
            }

            if (Com.GiFrmBarScan == 0)
            {
                await Navigation.PushModalAsync(new BarScan());
            }
        }
	}

	void WelderixDateDpk_DateSelected(object sender, DateChangedEventArgs e)
	{
		DateTime dFm;

		// Date is nullable here, so a null date falls back to today before it is formatted into
		// GsDateFm.
		dFm = WelderixDateDpk.Date ?? DateTime.Today;
		Com.GsDateFm = Com.gsGetDate_Fm(dFm.Year, dFm.Month, dFm.Day);
		Com.gtGetNowDate_Fm();
	}

	void WelderixClearBtn_Clicked(object sender, EventArgs e)
	{
		// Delegates fully to Com.gtFormClearFlg. This page does not change any field itself.
		Com.gtFormClearFlg();
	}

	async void ftShowMessage(string sStr)
	{
		// Stores the text in a shared field that DspMessage reads, so it must be set before the
		// page is pushed.
		Com.GsFrmDspMessage = sStr;
		if (Com.GiFrmDspMessage == 0)
		{
            await Navigation.PushModalAsync(new DspMessage());
        }
	}

	void ftDisplayMenuSelect()
	{
	}

	void ftGetScreenSize()
	{
		const double dScreenWd = 411;
		const double dScreenHe = 820;

		int iWd = 0;
		int iHe = 0;

		// Falls back to 411 x 800 when no size is known. The settings button shows the size as
		// width * height.
		if (Com.GiWidth == 0 || Com.GiHeight == 0)
		{
			Com.GiWidth = 411;
			Com.GiHeight = 800;
		}

		WelderixSetsBtn.Text = Str.gsIStr(Com.GiWidth, 0, 0) + " * "  + Str.gsIStr(Com.GiHeight, 0, 0);

		// Choices 1 to 3 fix the width at 411 with heights 731, 820 or 836, and 0 uses the device
		// size. Any other value leaves both at 0.
		if (Com.GiWelderixDispSizeSel == 0) 
		{
			iWd = Com.GiWidth;
			iHe = Com.GiHeight;
		}

		if (Com.GiWelderixDispSizeSel == 1)
		{
			iWd = 411;
			iHe = 731;
		}

		if (Com.GiWelderixDispSizeSel == 2) 
		{
			iWd = 411;
			iHe = 820;
		}

		if (Com.GiWelderixDispSizeSel == 3) 
		{
			iWd = 411;
			iHe = 836;
		}

		Com.GdbWx = 1;
		if (iWd != dScreenWd) 
		{
			Com.GdbWx = iWd / dScreenWd;
		}

		Com.GdbHx = 1;
		if (iHe != dScreenHe) 
		{
			Com.GdbHx = iHe / dScreenHe;
		}

		// These final values are what ftFormControlResize applies. Width always stays 1, and
		// height drops to 0.9 only when the chosen height is under 800 and GiLogOn is 0. For
		// example, choice 1 gives 731 and shrinks the page before log-on, while choice 0 with the
		// 800 default keeps 1.
		Com.GdbWx = 1;
        Com.GdbHx = 1;
		if (iHe < 800) 
		{
			if (Com.GiLogOn == 0)
			{
				Com.GdbHx = 0.9;
            }
			else
			{
                Com.GdbHx = 1;
            }            
        }
    }

	/// <summary>
	/// Scales the root layout in place rather than resizing each control.
	/// </summary>
	void ftFormControlResize()
	{
		MainPageAlo.ScaleX = Com.GdbWx;
		MainPageAlo.ScaleY = Com.GdbHx;
	}
}
