/*
 * Collects filter choices from entries and checkboxes on a modal page, copies them into shared Sel
 * fields, and builds a string of " And (...)" SQL conditions in Sel.GsTrsSeltString before the
 * page closes. Com.GiFrmTrsSelt records whether the page is fresh: the constructor and both exit
 * buttons set it to 0, and the first OnAppearing sets it to 1, so later appearances (such as
 * coming back from the pushed PsnHelp page) keep what was entered. A person can be chosen by
 * typing a number, which is looked up through Dfn, or through PsnHelp, which reports back through
 * Sel.GiPsnHelpFlg and Sel.GoPsnHelpPsnNo. On confirm, ftMoveEdtToVars must run before
 * ftMakeSqlString, because the SQL is built from the fields it fills.
 */
using System;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace BraveTo;

public partial class TrsSelt : ContentPage
{
	public TrsSelt()
	{
		InitializeComponent();

		// Setting this to 0 makes the next OnAppearing take the first-showing branch and reset
		// every filter field.
		Com.GiFrmTrsSelt = 0;
		ftFormControlResize();
	}

	/// <summary>
	/// These filter values are filled from the controls by ftMoveEdtToVars and copied to Sel on
	/// confirm. A 0 or empty value adds no clause in ftMakeSqlString.
	/// </summary>
	int foTrsSeltTrsStNo;
	int foTrsSeltTrsEdNo;
	string fsTrsSeltTrsName;
	string fsTrsSeltTrsSeek;
	/// <summary>
	/// Holds 0 for no clause, 1 for TcdIO = 0, or 2 for TcdIO = 1.
	/// </summary>
	int fiTrsSeltTrsSelt;
	/// <summary>
	/// Each status flag is 0 or 1. When all four are 1, ftMoveEdtToVars resets them all to 0.
	/// </summary>
	int fiTrsSeltTrsStat0;
	int fiTrsSeltTrsStat1;
	int fiTrsSeltTrsStat2;
	int fiTrsSeltTrsStat3;
	int foTrsSeltPsnNo;
	/// <summary>
	/// A nonzero key adds the TcdPsnKey clause. The number is only shown in PsnNoEtr.
	/// </summary>
	decimal fcTrsSeltPsnKey;

	protected override void OnAppearing()
	{
		base.OnAppearing();

		if (Com.GiFrmTrsSelt == 0)
		{
			//'FORM이 열릴때 최초실행시에만....
			Com.GiFrmTrsSelt = 1;

			foTrsSeltTrsStNo = 0;
			foTrsSeltTrsEdNo = 0;
			fsTrsSeltTrsName = "";
			fsTrsSeltTrsSeek = "";
			fiTrsSeltTrsSelt = 0;
			fiTrsSeltTrsStat0 = 0;
			fiTrsSeltTrsStat1 = 0;
			fiTrsSeltTrsStat2 = 0;
			fiTrsSeltTrsStat3 = 0;
			foTrsSeltPsnNo = 0;
			fcTrsSeltPsnKey = 0;
		}
		else
		{
			//'PsnHelp 에서 return 되었을때만 
			if (Sel.GiPsnHelpFlg == 1)
			{
				// The flag is cleared so a returned selection is applied only once. Any later
				// reappearance leaves the chosen person as it is.
				Sel.GiPsnHelpFlg = 0;
				foTrsSeltPsnNo = Sel.GoPsnHelpPsnNo; // 선택된 사원번호
								
				// The key comes from the chosen number. The label shows whatever name Dfn holds at
				// this point.
				fcTrsSeltPsnKey = Dfn.gcPsNoToPsKey(foTrsSeltPsnNo);
				this.PsnNoEtr.Text = Str.gsOStr(foTrsSeltPsnNo, 1, 0);

				this.PsnNameLbl.Text = Dfn.GsCdePsnName;

				//'WelderixEnterBtn 에 Focus 를 준다.
				WelderixEnterBtn.Focus();
			}
		}
	}

	protected override bool OnBackButtonPressed()
	{
		// Returning true swallows the hardware back button, so only the confirm and cancel buttons
		// close the page.
		return true;
	}

	//'전송확인 버튼
	private async void WelderixEnterBtn_Clicked(object sender, EventArgs e)
	{
		// The button is disabled so repeated taps cannot run this handler again while the pop is
		// awaited.
		WelderixEnterBtn.IsEnabled = false;

		Com.GiFrmTrsSelt = 0;

		// This order matters: the fields are filled first, then copied to Sel, then
		// ftMakeSqlString runs. The seek clause reads Sel.GsTrsSeltTrsSeek, so it needs the copy
		// made above.
		ftMoveEdtToVars();
		Sel.GoTrsSeltTrsStNo = foTrsSeltTrsStNo;
		Sel.GoTrsSeltTrsEdNo = foTrsSeltTrsEdNo;
		Sel.GsTrsSeltTrsName = fsTrsSeltTrsName;
		Sel.GsTrsSeltTrsSeek = fsTrsSeltTrsSeek;
		Sel.GiTrsSeltTrsSelt = fiTrsSeltTrsSelt;
		Sel.GiTrsSeltTrsStat0 = fiTrsSeltTrsStat0;
		Sel.GiTrsSeltTrsStat1 = fiTrsSeltTrsStat1;
		Sel.GiTrsSeltTrsStat2 = fiTrsSeltTrsStat2;
		Sel.GiTrsSeltTrsStat3 = fiTrsSeltTrsStat3;
		Sel.GoTrsSeltPsnNo = foTrsSeltPsnNo;
		Sel.GcTrsSeltPsnKey = fcTrsSeltPsnKey;

		ftMakeSqlString();

		await Navigation.PopModalAsync();

	}

	//'취소버튼
	private async void WelderixExitBtn_Clicked(object sender, EventArgs e)
	{
		// Cancel closes the page without touching any Sel value.
		Com.GiFrmTrsSelt = 0;
		await Navigation.PopModalAsync();
	}

	//'거래처번호검색_시작
	private void TrsStNoClearBtn_Clicked(object sender, EventArgs e)
	{
		TrsStNoEtr.Text = "";
		// The entry is emptied and refocused. Its Unfocused handler does nothing, so nothing is
		// read until confirm.
		TrsStNoEtr.Focus();
	}

	//'거래처번호검색_시작
	private void TrsStNoEtr_Focused(object sender, FocusEventArgs e)
	{
	}

	//'거래처번호검색_시작
	private void TrsStNoEtr_Completed(object sender, EventArgs e)
	{
		//'완료버튼의 Completed
		TrsStNoEtr.Unfocus();
	}

	//'거래처번호검색_시작
	private void TrsStNoEtr_Unfocused(object sender, FocusEventArgs e)
	{
	}

	private void TrsEdNoClearBtn_Clicked(object sender, EventArgs e)
	{
		//'거래처번호검색_종료
		TrsEdNoEtr.Text = "";
		TrsEdNoEtr.Focus();
	}

	private void TrsEdNoEtr_Focused(object sender, FocusEventArgs e)
	{
	}

	private void TrsEdNoEtr_Completed(object sender, EventArgs e)
	{
		//'완료버튼의 Completed
		TrsEdNoEtr.Unfocus();
	}

	private void TrsEdNoEtr_Unfocused(object sender, FocusEventArgs e)
	{
	}

	//'전체구분 유형 - CheckBox Clear버튼
	private void TrsSeltClearBtn_Clicked(object sender, EventArgs e)
	{
		//'전체구분 유형 - CheckBox Clear
		TrsSelt0Chk.IsChecked = false;
		TrsSelt1Chk.IsChecked = false;
		TrsSelt2Chk.IsChecked = false;
	}

	//'전체구분 유형 - CheckBox TrsSelt0Chk
	private void TrsSelt0Chk_CheckedChanged(object sender, CheckedChangedEventArgs e)
	{
		//'전체구분 유형 - CheckBox Click
		if (TrsSelt0Chk.IsChecked)
		{
			// These checkboxes act as one choice. Unchecking the others raises their handlers, but
			// those do nothing when unchecked.
			TrsSelt1Chk.IsChecked = false;
			TrsSelt2Chk.IsChecked = false;
		}
	}

	//'전체구분 유형 - CheckBox TrsSelt1Chk
	private void TrsSelt1Chk_CheckedChanged(object sender, CheckedChangedEventArgs e)
	{
		//'전체구분 유형 - CheckBox Click
		if (TrsSelt1Chk.IsChecked)
		{
			TrsSelt0Chk.IsChecked = false;
			TrsSelt2Chk.IsChecked = false;
		}
	}

	//'전체구분 유형 - CheckBox TrsSelt2Chk
	private void TrsSelt2Chk_CheckedChanged(object sender, CheckedChangedEventArgs e)
	{
		//'전체구분 유형 - CheckBox Click
		if (TrsSelt2Chk.IsChecked)
		{
			TrsSelt0Chk.IsChecked = false;
			TrsSelt1Chk.IsChecked = false;
		}
	}

	private void TrsNameClearBtn_Clicked(object sender, EventArgs e)
	{
		//'거래처명_Clear
		TrsNameEtr.Text = "";
		TrsNameEtr.Focus();
	}

	private void TrsNameEtr_Focused(object sender, FocusEventArgs e)
	{
	}

	private void TrsNameEtr_Completed(object sender, EventArgs e)
	{
		//'완료버튼의 Completed
		TrsNameEtr.Unfocus();
	}

	private void TrsNameEtr_Unfocused(object sender, FocusEventArgs e)
	{
	}

	private void TrsSeekClearBtn_Clicked(object sender, EventArgs e)
	{
		//'검색어 Clear
		TrsSeekEtr.Text = "";
		TrsSeekEtr.Focus();
	}

	private void TrsSeekEtr_Focused(object sender, FocusEventArgs e)
	{
	}

	private void TrsSeekEtr_Completed(object sender, EventArgs e)
	{
		//'완료버튼의 Completed
		TrsSeekEtr.Unfocus();
	}

	private void TrsSeekEtr_Unfocused(object sender, FocusEventArgs e)
	{
	}

	private void TrsStatClearBtn_Clicked(object sender, EventArgs e)
	{
		//'거래처전체상태_CheckBox    Clear
		TrsStat0Chk.IsChecked = false;
		TrsStat1Chk.IsChecked = false;
		TrsStat2Chk.IsChecked = false;
		TrsStat3Chk.IsChecked = false;
	}

	private void TrsStat0Chk_CheckedChanged(object sender, CheckedChangedEventArgs e)
	{
	}

	private void TrsStat1Chk_CheckedChanged(object sender, CheckedChangedEventArgs e)
	{
	}

	private void TrsStat2Chk_CheckedChanged(object sender, CheckedChangedEventArgs e)
	{
	}

	private void TrsStat3Chk_CheckedChanged(object sender, CheckedChangedEventArgs e)
	{
	}

	//'담당자검색 버튼
	private void PsnNoBtn_Clicked(object sender, EventArgs e)
	{
		// PsnHelp is opened only when Com.GiFrmPsnHelp is 0, so the helper is not stacked twice.
		if (Com.GiFrmPsnHelp == 0)
		{
			ftPsnHelpCalling("");
		}
	}

	private async void ftPsnHelpCalling(string sStr)
	{
		// This tells PsnHelp which page called it and what text to start from.
		Sel.GsPsnHelpCall = "TrsSelt";
		Sel.GsPsnHelpString = sStr;

		// When PsnHelp is popped, OnAppearing runs again with GiFrmTrsSelt at 1 and takes the
		// return branch.
		await Navigation.PushModalAsync(new PsnHelp());
	}

	private void PsnNoClearBtn_Clicked(object sender, EventArgs e)
	{
		//'담당자번호_Clear
		PsnNoEtr.Text = "";
		PsnNameLbl.Text = "";
		// A zero key removes the person clause from the SQL.
		foTrsSeltPsnNo = 0;
		fcTrsSeltPsnKey = 0;
		PsnNoEtr.Focus();
	}

	private void PsnNoEtr_Focused(object sender, FocusEventArgs e)
	{
	}

	private void PsnNoEtr_Completed(object sender, EventArgs e)
	{
		//'완료버튼의 Completed

		PsnNoEtr.Unfocus();
	}

	private void PsnNoEtr_Unfocused(object sender, FocusEventArgs e)
	{
		string sStr;

		// An empty result sends the text to a numeric lookup. Any other result clears the person
		// and opens PsnHelp with that text.
		sStr = Str.gsGetAlphaTrim(PsnNoEtr.Text);

		//'전체_Etr이면....    
		if (sStr == "")
		{
			//'입력받은 번호를 읽어들임...
			Dfn.gtReadPsnCode(Str.goValue06(PsnNoEtr.Text));

			//'실제 계정검색창을 쓰지않으면 계정명이 사라짐
			if ((Com.GiWelderixTrsViewNot == 1) & (Com.GcUserKey != Dfn.GcCdePsnKey))
			{
				// When GiWelderixTrsViewNot is 1, any person whose key differs from Com.GcUserKey
				// is treated as not found.
				Dfn.GcCdePsnKey = 0;
			}

			//'해당 계정이 있으면....
			if (Dfn.GcCdePsnKey != 0)
			{
				// The number and key come from the Dfn lookup, and the entry is rewritten in the
				// form gsOStr gives it.
				foTrsSeltPsnNo = Dfn.GoCdePsnNo;
				fcTrsSeltPsnKey = Dfn.GcCdePsnKey;

				//'계정번호 = 읽어온 'gftReadPsnCode의 값
				PsnNoEtr.Text = Str.gsOStr(foTrsSeltPsnNo, 1, 0);

				//'계정명 Label = 읽어온 'gftReadPsnCode의 값
				PsnNameLbl.Text = Dfn.GsCdePsnName;
			}
			else
			{
				// When no person matches, the number, key, entry and label are all cleared.
				foTrsSeltPsnNo = 0;
				fcTrsSeltPsnKey = 0;

				//'계정번호 = ""
				PsnNoEtr.Text = "";

				//'계정명 Label = ""
				PsnNameLbl.Text = "";
			}
		}
		else
		{
			// The typed text is dropped here, but it is passed on to PsnHelp as its search string.
			foTrsSeltPsnNo = 0;
			fcTrsSeltPsnKey = 0;

			PsnNoEtr.Text = "";

			//'계정명 Label = ""
			PsnNameLbl.Text = "";

			//'계정검색창을 재오픈***
			if (Com.GiFrmPsnHelp == 0)
			{
				ftPsnHelpCalling(sStr);
			}
		}
	}

	private void ftMoveEdtToVars()
	{
		foTrsSeltTrsStNo = Str.goValue06(TrsStNoEtr.Text);
		// A 0 start becomes 1 and a 0 end becomes 999999. For example, a blank start with an end
		// of "50" gives the range 1..50.
		if (foTrsSeltTrsStNo == 0) foTrsSeltTrsStNo = 1;

		foTrsSeltTrsEdNo = Str.goValue06(TrsEdNoEtr.Text);
		if (foTrsSeltTrsEdNo == 0) foTrsSeltTrsEdNo = 999999;

		// TrsSelt2Chk is tested last, so it would win if both 1 and 2 were checked. The
		// CheckedChanged handlers keep that from happening.
		fiTrsSeltTrsSelt = 0;
		if (TrsSelt1Chk.IsChecked) fiTrsSeltTrsSelt = 1;
		if (TrsSelt2Chk.IsChecked) fiTrsSeltTrsSelt = 2;

		fsTrsSeltTrsName = Str.gsGetTrim(TrsNameEtr.Text, 0);

		fsTrsSeltTrsSeek = Str.gsGetTrim(TrsSeekEtr.Text, 0);

		if (TrsStat0Chk.IsChecked) fiTrsSeltTrsStat0 = 1; else fiTrsSeltTrsStat0 = 0;
		if (TrsStat1Chk.IsChecked) fiTrsSeltTrsStat1 = 1; else fiTrsSeltTrsStat1 = 0;
		if (TrsStat2Chk.IsChecked) fiTrsSeltTrsStat2 = 1; else fiTrsSeltTrsStat2 = 0;
		if (TrsStat3Chk.IsChecked) fiTrsSeltTrsStat3 = 1; else fiTrsSeltTrsStat3 = 0;

		//'거래처상태 정상,폐업,중지,보류 다 선택시는 전채로...
		if ((fiTrsSeltTrsStat0 == 1) & (fiTrsSeltTrsStat1 == 1) & (fiTrsSeltTrsStat2 == 1) & (fiTrsSeltTrsStat3 == 1))
		{
			// Choosing all four statuses is the same as choosing none, so no status clause is
			// produced.
			fiTrsSeltTrsStat0 = 0;
			fiTrsSeltTrsStat1 = 0;
			fiTrsSeltTrsStat2 = 0;
			fiTrsSeltTrsStat3 = 0;
		}
	}

	//'SQL 문자열용 입력값 처리
	private static string ftSqlText(string sStr)
	{
		if (sStr == null) return sStr;
		// Single quotes are doubled, and the 『 and 』 marks are removed. The built string uses
		// these marks as literal delimiters, so typed text cannot add its own.
		return sStr.Replace("'", "''").Replace("『", "").Replace("』", "");
	}

	private void ftMakeSqlString()
	{
		//'SQL문Where조건생성
		Sel.GsTrsSeltString = "";

		//' '거래처______Crystal   (거래처코드_Where)_시작번호
		if (foTrsSeltTrsStNo != 0)
		{
			// After ftMoveEdtToVars these numbers are never 0, so both range clauses always
			// appear. Blank entries give TcdNo >= 1 and TcdNo <= 999999.
			Sel.GsTrsSeltString = Sel.GsTrsSeltString + " And (A.TcdNo >= " + Str.gsOStr(foTrsSeltTrsStNo, 0, 0) + ") ";
		}

		//' '거래처______Crystal   (거래처코드_Where)_종료번호
		if (foTrsSeltTrsEdNo != 0)
		{
			Sel.GsTrsSeltString = Sel.GsTrsSeltString + " And (A.TcdNo <= " + Str.gsOStr(foTrsSeltTrsEdNo, 0, 0) + ") ";
		}

		//' '거래처______Crystal   (거래처명_Where) (거래처명 다중 선택이면 TrsList 가 낱말마다 찾는다)
		if (fsTrsSeltTrsName != "" && Com.GiWelderixTrsSeek != 1)
		{
			// The name clause is left out when Com.GiWelderixTrsSeek is 1.
			Sel.GsTrsSeltString = Sel.GsTrsSeltString + " And (A.TcdName Like 『%" + ftSqlText(fsTrsSeltTrsName) + "%』) ";
		}

		//' '거래처______Crystal   (검색어_Where)
		if (fsTrsSeltTrsSeek != "")
		{
			string sSeek = ftSqlText(Sel.GsTrsSeltTrsSeek);

			Sel.GsTrsSeltString = Sel.GsTrsSeltString + " And ( ";

			// The search term is matched against many columns joined by Or. Name, TcdPsn and
			// TcdHanja are also matched with spaces removed. The whole group is wrapped in one set
			// of parentheses so it combines with And as a single condition.
			Sel.GsTrsSeltString = Sel.GsTrsSeltString + "    (A.TcdName Like 『%" + sSeek + "%』)" +
																" Or (A.TcdPsn Like 『%" + sSeek + "%』)" +
																" Or (A.TcdHanja Like 『%" + sSeek + "%』)" +
																" Or (Replace(A.TcdName,『 』,『』) Like 『%" + sSeek + "%』)" +
																" Or (Replace(A.TcdPsn,『 』,『』) Like 『%" + sSeek + "%』)" +
																" Or (Replace(A.TcdHanja,『 』,『』) Like 『%" + sSeek + "%』)" +
																" Or (A.TcdJumin Like 『%" + sSeek + "%』)" +
																" Or (A.TcdDepyo Like 『%" + sSeek + "%』)" +
																" Or (A.TcdHomePage Like 『%" + sSeek + "%』)" +
																" Or (A.TcdEmail Like 『%" + sSeek + "%』)" +
																" Or (A.TcdUpjong Like 『%" + sSeek + "%』)" +
																" Or (A.TcdBirth Like 『%" + sSeek + "%』)" +
																" Or (A.TcdSaupNo Like 『%" + sSeek + "%』)" +
																" Or (A.TcdUpte Like 『%" + sSeek + "%』)" +
																" Or (A.TcdJongmok Like 『%" + sSeek + "%』)" +
																" Or (A.TcdPost Like 『%" + sSeek + "%』)" +
																" Or (A.TcdJuso Like 『%" + sSeek + "%』)" +
																" Or (A.TcdTele1 Like 『%" + sSeek + "%』)" +
																" Or (A.TcdTele2 Like 『%" + sSeek + "%』)" +
																" Or (A.TcdMbtele Like 『%" + sSeek + "%』)" +
																" Or (A.TcdFax Like 『%" + sSeek + "%』)" +
																" Or (A.TcdHpost Like 『%" + sSeek + "%』)" +
																" Or (A.TcdHjuso Like 『%" + sSeek + "%』)" +
																" Or (A.TcdHtele1 Like 『%" + sSeek + "%』)" +
																" Or (A.TcdHtele2 Like 『%" + sSeek + "%』)" +
																" Or (A.TcdDamdang Like 『%" + sSeek + "%』)" +
																" Or (A.TcdDamTele Like 『%" + sSeek + "%』)" +
																" Or (A.TcdCompNo Like 『%" + sSeek + "%』)" +
																" Or (A.TcdJangbi Like 『%" + sSeek + "%』)" +
																" Or (A.TcdBank Like 『%" + sSeek + "%』)" +
																" Or (A.TcdBankNo Like 『%" + sSeek + "%』)" +
																" Or (A.TcdBankPsn Like 『%" + sSeek + "%』)" +
																" Or (A.TcdKyolSel Like 『%" + sSeek + "%』)" +
																" Or (A.TcdJangryo Like 『%" + sSeek + "%』)" +
																" Or (A.TcdBigo1 Like 『%" + sSeek + "%』)" +
																" Or (A.TcdBigo2 Like 『%" + sSeek + "%』)" + " ";

			Sel.GsTrsSeltString = Sel.GsTrsSeltString + " ) ";
		}

		//' '거래처구분___Crystal  (구분_Where)
		if (fiTrsSeltTrsSelt == 1)
		{
			// A selection of 1 filters TcdIO = 0, a selection of 2 filters TcdIO = 1, and 0 adds
			// nothing.
			Sel.GsTrsSeltString = Sel.GsTrsSeltString + " And (A.TcdIO = 0) ";
		}
		if (fiTrsSeltTrsSelt == 2)
		{
			Sel.GsTrsSeltString = Sel.GsTrsSeltString + " And (A.TcdIO = 1) ";
		}

		int iTrsSeltTrsStat1;
		int iTrsSeltTrsStatCd;

		//' '거래처상태___Crystal  (상태_Where_1)
		iTrsSeltTrsStat1 = fiTrsSeltTrsStat0 + fiTrsSeltTrsStat1 + fiTrsSeltTrsStat2 + fiTrsSeltTrsStat3;

		//'거래처상태유형별로 Where문에 추가 생성시작
		iTrsSeltTrsStatCd = 0;
		// This is the number of status boxes checked. For example, Stat0 and Stat2 give " And (
		// ((A.TcdDegree is Null) Or (A.TcdDegree = 0)) Or (A.TcdDegree = 91) ) ".
		if (iTrsSeltTrsStat1 > 0)
		{
			Sel.GsTrsSeltString = Sel.GsTrsSeltString + " And ( ";

			//' '거래처 정상_Crystal  (상태_Where_2)
			if (fiTrsSeltTrsStat0 == 1)
			{
				// iTrsSeltTrsStatCd records whether a term has already been written, so " Or " is
				// placed only between terms.
				if (iTrsSeltTrsStatCd == 0)
				{
					//''처음이면....
					iTrsSeltTrsStatCd = 1;
				}
				else
				{
					//''처음이 아니면....
					Sel.GsTrsSeltString = Sel.GsTrsSeltString + " Or ";
				}
				// The first status matches rows with a TcdDegree of null or 0.
				Sel.GsTrsSeltString = Sel.GsTrsSeltString + "((A.TcdDegree is Null) Or (A.TcdDegree = 0))";
			}

			//' '거래처 폐업_Crystal  (상태_Where_3)
			if (fiTrsSeltTrsStat1 == 1)
			{
				if (iTrsSeltTrsStatCd == 0)
				{
					//''처음이면....
					iTrsSeltTrsStatCd = 1;
				}
				else
				{
					//''처음이 아니면....
					Sel.GsTrsSeltString = Sel.GsTrsSeltString + " Or ";
				}
				Sel.GsTrsSeltString = Sel.GsTrsSeltString + "(A.TcdDegree = 99)";
			}

			//' '거래처 중지_Crystal  (상태_Where_4)
			if (fiTrsSeltTrsStat2 == 1)
			{
				if (iTrsSeltTrsStatCd == 0)
				{
					//''처음이면....
					iTrsSeltTrsStatCd = 1;
				}
				else
				{
					//''처음이 아니면....
					Sel.GsTrsSeltString = Sel.GsTrsSeltString + " Or ";
				}
				Sel.GsTrsSeltString = Sel.GsTrsSeltString + "(A.TcdDegree = 91)";
			}

			//' '거래처 보류_Crystal  (상태_Where_5)
			if (fiTrsSeltTrsStat3 == 1)
			{
				if (iTrsSeltTrsStatCd == 0)
				{
					//''처음이면....
					iTrsSeltTrsStatCd = 1;
				}
				else
				{
					//''처음이 아니면....
					Sel.GsTrsSeltString = Sel.GsTrsSeltString + " Or ";
				}
				Sel.GsTrsSeltString = Sel.GsTrsSeltString + "(A.TcdDegree = 92)";
			}

			// This closes the group opened above, so the Or terms stay inside one And condition.
			Sel.GsTrsSeltString = Sel.GsTrsSeltString + " ) ";
		}
		//'거래처상태유형별로 Where문에 추가 생성종료

		//' '거래처______Crystal   (담당자키_Where)
		if (fcTrsSeltPsnKey != 0)
		{
			// The key is formatted with gsCStr, and a zero key adds no clause.
			Sel.GsTrsSeltString = Sel.GsTrsSeltString + " And (A.TcdPsnKey = " + Str.gsCStr(fcTrsSeltPsnKey, 0, 0) + ") ";
		}
	}

	private void ftFormControlResize()
	{
		// The root layout is scaled by the shared width and height factors held in Com.
		TrsSeltAlo.ScaleX = Com.GdbWx;
		TrsSeltAlo.ScaleY = Com.GdbHx;
	}
}
