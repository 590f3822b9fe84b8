/*
 * Handles the events of the order-chit page: looking up a customer by code or through a help
 * search, the collected and discount amounts that set the outstanding balance, and editing the
 * goods lines held in Cht.Mig rows 1 to 210. Customer and amount entries do their work in
 * Unfocused, and each Completed handler only unfocuses, so pressing Enter and leaving the field
 * take the same path. fiGodsEdit holds the goods mode: 1 appends at fiGetLastLine, 2 rewrites the
 * selected fiGdsRow, and 0 is neither. The Enter button copies the form fields into the row,
 * refreshes the list and totals, then saves a temporary copy. Other pages open modally once their
 * parameters are placed in the shared Sel or Com fields.
 */
namespace BraveTo;

public partial class JmnChit : ContentPage
{
	//*************************************************************************
	private async void ftTrsHelpCalling(string sStr)
	{
        // The button is disabled so a second tap cannot push another help page during the await.
        // It is re-enabled once PushModalAsync completes.
        ChtTrsBtn.IsEnabled = false;
		// The help page reads these shared Sel fields to know which page called it, what to search
		// for, and which salesperson to use. They must be set before the push.
		Sel.GsTrsHelpCall = "JmnChit";
        Sel.GsTrsHelpString = sStr;
        Sel.GcTrsHelpPsnKey = Cht.Mip.GcMctPsnKey; 
        Sel.GsTrsHelpPsnName = Cht.Mip.GsPcdName;
        await Navigation.PushModalAsync(new TrsHelp());
        ChtTrsBtn.IsEnabled = true;
	}
    //*************************************************************************
    private void ChtTrsNoClearBtn_Clicked(object sender, EventArgs e)
    {
        // Clears the customer shown on the page and puts the cursor back in the code entry, ready
        // for a new code.
        ftDisplayMovClear_Trs();
        ChtTrsNoEtr.Focus();
    }
    private void ChtTrsViewBtn_Clicked(object sender, EventArgs e)
    {
        // A customer number of 0 means none is selected, so there is nothing to show.
        if (Cht.Mip.GoTcdNo != 0)
        {
		    Com.gtGetMenuFrmAuthority("pda01003");  //거래처정보
		    // The details are shown only if the "pda01003" menu resolves to a form ID and at least
		    // one of its All, View or ViewPrt flags is "1".
		    if (Com.GsMenuFrmID != "") 
            {
                if (Com.GsMenuFrmAll == "1" || Com.GsMenuFrmView == "1" || Com.GsMenuFrmViewPrt == "1") 
                {
				    // The customer number is formatted with Str.gsIStr and passed to
				    // Dfn.gsReadTrsCode. The text it returns is shown as a message.
				    ftShowMessage(Dfn.gsReadTrsCode(Str.gsIStr(Cht.Mip.GoTcdNo, 0,0)));        
			    }
            }
        }
    }
    private void ChtTrsNoEtr_Focused(object sender, FocusEventArgs e)
    {
    }
    private void ChtTrsNoEtr_Completed(object sender, EventArgs e)
    {
        // Unfocusing raises ChtTrsNoEtr_Unfocused, so Enter runs the same lookup as leaving the
        // field.
        ChtTrsNoEtr.Unfocus();
    }
    private void ChtTrsNoEtr_Unfocused(object sender, FocusEventArgs e)
    {
		// The entry takes one of two paths, chosen by whether Str.gsGetAlphaTrim leaves anything.
		// If it returns empty, the text is read as a customer code. Otherwise the remaining string
		// becomes the search text for the customer help page.
		string sStr = Str.gsGetAlphaTrim(ChtTrsNoEtr.Text);
	    if (sStr == "") 
        {
		    // Dfn.gtReadTrsCode fills the Dfn.GcCdeTrs fields, and a GcCdeTrsKey of 0 is read
		    // below as not found.
		    Dfn.gtReadTrsCode(Str.goValue06(ChtTrsNoEtr.Text));
			// With GiWelderixTrsViewNot set to 1, a customer owned by another salesperson is treated as
			// not found by zeroing its key.
			if (Com.GiWelderixTrsViewNot == 1 && Com.GcUserKey != Dfn.GcCdeTrsPsnKey) 
            {
				Dfn.GcCdeTrsKey = 0;
			}
		    
            // A found customer is copied into Cht.Mip. GcMctTrsKey and GcTcdKey both take the same
            // key, and the salesperson number, key and name come along with it.
            if (Dfn.GcCdeTrsKey != 0) 
            {
                Cht.Mip.GcMctTrsKey      = Dfn.GcCdeTrsKey;
                Cht.Mip.GoTcdNo     = Dfn.GoCdeTrsNo;
                Cht.Mip.GcTcdKey    = Dfn.GcCdeTrsKey;
                Cht.Mip.GiTcdIO     = Dfn.GiCdeTrsIO;
                Cht.Mip.GsTcdName   = Dfn.GsCdeTrsName;
                Cht.Mip.GsTcdPsn    = Dfn.GsCdeTrsPsn;
                Cht.Mip.GiTcdSel1   = Dfn.GiCdeTrsSel1;
                Cht.Mip.GiTcdSel2   = Dfn.GiCdeTrsSel2;
			    Cht.Mip.GoPsnNo = Dfn.GoCdeTrsPsnNo;
			    Cht.Mip.GcPsnKey = Dfn.GcCdeTrsPsnKey;
			    Cht.Mip.GsPsnName = Dfn.GsCdeTrsPsnName;
			    ftDisplayJmnChit_Trs();
		    } else 
            {
			    // A code that was not found, or was zeroed by the salesperson check, leaves the
			    // customer area empty.
			    ftDisplayMovClear_Trs();
		    }
		} else {
			// The help page is opened only when Com.GiFrmTrsHelp is 0, and it gets the string left
			// by gsGetAlphaTrim as its search text.
			ftDisplayMovClear_Trs();
			//코드를 못찾겠다
			if (Com.GiFrmTrsHelp == 0) {
				//거래처도움
				ftTrsHelpCalling(sStr);
			}
		}
    }
    //*************************************************************************
    private void ChtSugumClearBtn_Clicked(object sender, EventArgs e)
    {
        ChtSugumEtr.Text = "";
        // The balance is always the total minus the discount minus the collected amount. With a
        // total of 10000 and a discount of 500, clearing the collected amount gives a balance of
        // 9500.
        Cht.Mip.GcMctJikup = 0;
        Cht.Mip.GcMctMiji = Cht.Mip.GcMctHab - Cht.Mip.GcMctDc - Cht.Mip.GcMctJikup;
		ftDisplayJmnChit_Hab();	//주문환산
        ChtSugumEtr.Focus();
    }
    private void ChtSugumEtr_Focused(object sender, FocusEventArgs e)
    {
    }
    private void ChtSugumEtr_Completed(object sender, EventArgs e)
    {
        // Unfocusing runs ChtSugumEtr_Unfocused, so Enter and leaving the field both store the
        // amount.
        ChtSugumEtr.Unfocus();
    }
    private void ChtSugumEtr_Unfocused(object sender, FocusEventArgs e)
    {
        ftChtSugumEtr_Unfocused_Sub();
    }
	private void ftChtSugumEtr_Unfocused_Sub()
	{
	    // The text is parsed with gcStrToCur140 and then written back with gsCurToStr140, so the
	    // entry always shows the value that was stored. With a total of 10000, a discount of 500
	    // and 3000 collected, the balance becomes 6500.
	    Cht.Mip.GcMctJikup = Val.gcStrToCur140(ChtSugumEtr.Text);
	        ChtSugumEtr.Text = Val.gsCurToStr140(Cht.Mip.GcMctJikup, 1);
	        Cht.Mip.GcMctMiji = Cht.Mip.GcMctHab - Cht.Mip.GcMctDc - Cht.Mip.GcMctJikup;
	    // This refreshes the amount display after the balance changes.
	    ftDisplayJmnChit_Hab();	//주문환산
	}
    //*************************************************************************
    private void ChtDcClearBtn_Clicked(object sender, EventArgs e)
    {
        ChtDcEtr.Text = "";
        // Clearing the discount uses the same balance rule. A total of 10000 with 3000 collected
        // leaves a balance of 7000.
        Cht.Mip.GcMctDc = 0;
        Cht.Mip.GcMctMiji = Cht.Mip.GcMctHab - Cht.Mip.GcMctDc - Cht.Mip.GcMctJikup;
		ftDisplayJmnChit_Hab();	//주문환산
        ChtDcEtr.Focus();
    }
    private void ChtDcEtr_Focused(object sender, FocusEventArgs e)
    {
    }
    private void ChtDcEtr_Completed(object sender, EventArgs e)
    {
        ChtDcEtr.Unfocus();
    }
    private void ChtDcEtr_Unfocused(object sender, FocusEventArgs e)
    {
        ftChtDcEtr_Unfocused_Sub();
    }
	private void ftChtDcEtr_Unfocused_Sub()
	{
	    // This follows the collected-amount path: parse, write the formatted value back, recompute
	    // the balance as total minus discount minus collected, then refresh.
	    Cht.Mip.GcMctDc = Val.gcStrToCur140(ChtDcEtr.Text);
        ChtDcEtr.Text = Val.gsCurToStr140(Cht.Mip.GcMctDc, 1);
        Cht.Mip.GcMctMiji = Cht.Mip.GcMctHab - Cht.Mip.GcMctDc - Cht.Mip.GcMctJikup;
        ftDisplayJmnChit_Hab();	//주문환산
	}
    //*************************************************************************
    private void ChtHabBtn_Clicked(object sender, EventArgs e)
    {
    }
    //*************************************************************************
    private void ChtDeleteChk_CheckedChanged(object sender, CheckedChangedEventArgs e)
    {
    }
    //*************************************************************************
    private void ChtGdsEditBtn_Clicked(object sender, EventArgs e)
    {
        ChtGdsEditBtn.IsEnabled = false;
        ChtDeleteChk.IsChecked = false;
        GdsPriceSetFme.IsVisible = false;
        // The button switches the goods edit frame. When the frame is hidden it opens in mode 0
        // with no row selected. When it is shown, the order goods are redisplayed and the frame is
        // hidden.
        if (GdsEditFme.IsVisible == false) 
        {
            // Passing 0 clears the list selection. ListView1_ItemSelected then resets fiGdsRow to
            // 0, so no row action applies until a row is picked.
            ftListView1_Selected(0);
    
            ChtGdsInsertBtn.IsEnabled = true;
            ChtGdsUpdateBtn.IsEnabled = true;
            ChtGdsDeleteBtn.IsEnabled = true;
            ftDisableAllButton_Gds();

            ftDisplayClear_Gds();
            GdsPriceFme.IsVisible = false;
            GdsEditFme.IsVisible = true;
            ftDisplayGdsEdit_Init(0);
            // Mode 0 means no goods line is being entered or changed.
            fiGodsEdit = 0;

            ChtGdsInsertBtn.Focus();
        }
        else 
        {
            //수정취소로 주문정보 다시타기
            ftDisplayJmnChit_Gds();
            GdsEditFme.IsVisible = false;
        }
        ChtGdsEditBtn.IsEnabled = true;
    }
    private void GdsTitleBtn_Clicked(object sender, EventArgs e)
    {
        GdsPriceSetFme.IsVisible = false;
    }
    private void ChtGdsInsertBtn_Clicked(object sender, EventArgs e)
    {
        ChtGdsInsertBtn.IsEnabled = false;
        ChtDeleteChk.IsChecked = false;

        // The form variables and displays are emptied so that the next goods code starts a new
        // line.
        ftGdsEditVarClear(0);
        ftDisplayClear_Gds();
        ftDisplayClear_Prs();
        ftEnableAllButton_Gds();

        // Mode 1 makes ChtGdsEnterBtn append at the line returned by fiGetLastLine. fiGdsRowInp
        // starts at 0 and records the last line added in this session.
        fiGodsEdit = 1;
        fiGdsRowInp = 0;

        ftDisplayCarJego(0);
        
        // The Edit button stays disabled while a line is being entered. ChtGdsEnterBtn or
        // ChtGdsExitBtn enables it again.
        ChtGdsEditBtn.IsEnabled = false;
        GdsPriceFme.IsVisible = true;
        ChtGdsNo0Etr.Focus();

        ChtGdsInsertBtn.IsEnabled = true;
    }
    private async void ChtGdsInsert2Btn_Clicked(object sender, EventArgs e)
    {
        Sel.GsJmnEditCall = "JmnChit";
        // JmnEdit receives the customer key and name through the shared Sel fields. It opens only
        // when Com.GiFrmJmnEdit is 0.
        Sel.GcJmnEditTrsKey = Cht.Mip.GcTcdKey;
        Sel.GsJmnEditTrsName = Cht.Mip.GsTcdName;
        if (Com.GiFrmJmnEdit == 0) 
        {
            await Navigation.PushModalAsync(new JmnEdit());
        }
    }
    private void ChtGdsUpdateBtn_Clicked(object sender, EventArgs e)
    {
        ChtGdsUpdateBtn.IsEnabled = false;
        ChtDeleteChk.IsChecked = false;

        // Rows are numbered 1 to 210. A fiGdsRow of 0, meaning nothing is selected, makes this
        // handler do nothing except re-enable the button.
        if (fiGdsRow >= 1 && fiGdsRow <= 210)
        {
            fcGdsNo     = Cht.Mig[fiGdsRow].GcGcdNo;
            fcGdsKey    = Cht.Mig[fiGdsRow].GcMcgGdsKey;

            // The price lookup uses the goods key, the customer key and Com.GiFrmJumunBalju. Keep
            // it ahead of the copies from the Dfn GsGdsLtMech and GcGdsLtMech fields below.
            Dfn.gtReadGdsPrice_Trs(fcGdsKey, Cht.Mip.GcMctTrsKey, Com.GiFrmJumunBalju);
            
            fsGdsName       = Cht.Mig[fiGdsRow].GsGcdName;
            fsGdsKyg        = Cht.Mig[fiGdsRow].GsGcdKyg;
            fsGdsBarcode    = Cht.Mig[fiGdsRow].GsGcdBarcode;
            fsGdsDanwi      = Cht.Mig[fiGdsRow].GsGcdDanwi;
            fsGdsCompNo     = Cht.Mig[fiGdsRow].GsGcdCompNo;
            fiGdsTax        = Cht.Mig[fiGdsRow].GiGcdTax;
            fiGdsZtax       = Cht.Mig[fiGdsRow].GiGcdZtax;
            fcGdsBoxSu      = Cht.Mig[fiGdsRow].GcGcdBoxSu;
            fcGdsDanga1     = Cht.Mig[fiGdsRow].GcGcdDanga;
            fcGdsDanga2     = Cht.Mig[fiGdsRow].GcGcdDanga2;
            fcGdsDanga3     = Cht.Mig[fiGdsRow].GcGcdDanga3;
            fcGdsMech1      = Cht.Mig[fiGdsRow].GcGcdMech;
            fcGdsMech2      = Cht.Mig[fiGdsRow].GcGcdMech2;
            fcGdsMech3      = Cht.Mig[fiGdsRow].GcGcdMech3;
            fcGdsSpMech1    = Cht.Mig[fiGdsRow].GcGcdSpMech;
            fcGdsSpMech2    = Cht.Mig[fiGdsRow].GcGcdSpMech2;
            fcGdsSpMech3    = Cht.Mig[fiGdsRow].GcGcdSpMech3;
            fcGdsSome1      = Cht.Mig[fiGdsRow].GcGcdSome;
            fcGdsSome2      = Cht.Mig[fiGdsRow].GcGcdSome2;

            // Com.GiFrmJumunBalju chooses which set of row fields fills the shared fcGdsTsMech1,
            // fcGdsTsMech2 and fcGdsLtMech1. With 0 they come from GcTpsMech1, GcTpsMech2 and
            // GcLmcDanga. With any other value they come from GcTpsMeip1, GcTpsMeip2 and
            // GcLmiDanga. ChtGdsEnterBtn writes them back under the same rule.
            if (Com.GiFrmJumunBalju == 0) 
            {
                fcGdsTsMech1 = Cht.Mig[fiGdsRow].GcTpsMech1;
                fcGdsTsMech2 = Cht.Mig[fiGdsRow].GcTpsMech2;
                fcGdsLtMech1 = Cht.Mig[fiGdsRow].GcLmcDanga;
            } else {
                fcGdsTsMech1 = Cht.Mig[fiGdsRow].GcTpsMeip1;
                fcGdsTsMech2 = Cht.Mig[fiGdsRow].GcTpsMeip2;
                fcGdsLtMech1 = Cht.Mig[fiGdsRow].GcLmiDanga;
            }

            fsGdsLtMech01_Date   = Dfn.GsGdsLtMech01_Date;
            fsGdsLtMech02_Date   = Dfn.GsGdsLtMech02_Date;
            fsGdsLtMech03_Date   = Dfn.GsGdsLtMech03_Date;
            fsGdsLtMech04_Date   = Dfn.GsGdsLtMech04_Date;
            fsGdsLtMech05_Date   = Dfn.GsGdsLtMech05_Date;
            fcGdsLtMech01_Su  = Dfn.GcGdsLtMech01_Su;
            fcGdsLtMech02_Su  = Dfn.GcGdsLtMech02_Su;
            fcGdsLtMech03_Su  = Dfn.GcGdsLtMech03_Su;
            fcGdsLtMech04_Su  = Dfn.GcGdsLtMech04_Su;
            fcGdsLtMech05_Su  = Dfn.GcGdsLtMech05_Su;
            fcGdsLtMech01_Danga = Dfn.GcGdsLtMech01_Danga;
            fcGdsLtMech02_Danga = Dfn.GcGdsLtMech02_Danga;
            fcGdsLtMech03_Danga = Dfn.GcGdsLtMech03_Danga;
            fcGdsLtMech04_Danga = Dfn.GcGdsLtMech04_Danga;
            fcGdsLtMech05_Danga = Dfn.GcGdsLtMech05_Danga;

            fcGdsSu         = Cht.Mig[fiGdsRow].GcMcgSu;
            fcGdsDanga      = Cht.Mig[fiGdsRow].GcMcgDanga;
            fcGdsGdanga     = Cht.Mig[fiGdsRow].GcMcgGDanga;
            fcGdsHab        = Cht.Mig[fiGdsRow].GcMcgHab;
            fcGdsGum        = Cht.Mig[fiGdsRow].GcMcgGum;
            fcGdsBuga       = Cht.Mig[fiGdsRow].GcMcgBuga;
            fcGdsNtx        = Cht.Mig[fiGdsRow].GcMcgNtx;
            fcGdsZtax       = Cht.Mig[fiGdsRow].GcMcgZtax;
            fcGdsWdanga     = Cht.Mig[fiGdsRow].GcMcgPDanga;
            fcGdsIik        = Cht.Mig[fiGdsRow].GcMcgIik;
            fcGdsChaek      = Cht.Mig[fiGdsRow].GcMcgChaek;
            fiGdsChaekChk   = Cht.Mig[fiGdsRow].GiMcgChaChk;
            fiGdsBanpum     = Cht.Mig[fiGdsRow].GiMcgPasonChk;

            // The form fields are computed and displayed from the row's stored quantity, prices
            // and amounts.
            ftComputeGdsEdit2();
            ftDisplayGdsEdit_Gds();
            ftDisplayGdsEdit_Prs();
            ftEnableAllButton_Gds();
            // Mode 2 makes ChtGdsEnterBtn write back into the same row, fiGdsRow.
            fiGodsEdit = 2;

            fiGdsRowInp = 0;

            ftDisplayCarJego(fcGdsKey);
        
            ChtGdsEditBtn.IsEnabled = false;
            GdsPriceFme.IsVisible = true;
        }
        ChtGdsUpdateBtn.IsEnabled = true;
    }
    private void ChtGdsDeleteBtn_Clicked(object sender, EventArgs e)
    {
        ChtGdsDeleteBtn.IsEnabled = false;

        // The delete check box acts as a confirmation. Without it the tap does nothing, and it is
        // unchecked again after use.
        if (ChtDeleteChk.IsChecked == true) 
        {
            ChtDeleteChk.IsChecked = false;
		
            if (fiGdsRow >= 1 && fiGdsRow <= 210) 
            {
                if (Cht.Mig[fiGdsRow].GcMcgGdsKey != 0)
		        {
                    // The row is cleared where it is and later rows do not move up. ChtGdsDelBtn
                    // can remove the empty row afterwards.
                    ftMoveSpread_Clear(fiGdsRow);
					
                    ftDisplayGdsEdit_Init(1);
	                ftComputeGdsEdit_Tot();
	                WelderixDeleteBtn.IsEnabled = false;
                    // After the list and totals are refreshed, the order is saved as a temporary
                    // copy. ChtGdsEnterBtn does the same.
                    Dfn.gtJmnChit_Temp_Save();
		        }
            }
        }
        ChtGdsDeleteBtn.IsEnabled = true;
    }
    private void ChtGdsInsBtn_Clicked(object sender, EventArgs e)
    {
        int    ii;
        ChtGdsInsBtn.IsEnabled = false;
        ChtDeleteChk.IsChecked = false;

        if (fiGdsRow >= 1 && fiGdsRow <= 210) 
        {
            // A blank row is inserted only when row 210 is empty, so no goods line is pushed past
            // the end.
            if (Cht.Mig[210].GcMcgGdsKey == 0)
	        {
                int ll = fiGdsRow;
                if (ll != 210) 
		        {
                    // The loop copies from the bottom up, so each row is read before it is
                    // overwritten. With row 5 selected, 209 moves to 210, then 208 to 209, and so
                    // on down to 5 to 6. Row 5 is then cleared.
                    for (var kk = 209; kk >= ll; kk += -1) 
		            {
                        ii = kk + 1;
                        ftMoveSpread_Get(kk);
                        ftMoveSpread_Put(ii);
		            }
                    ftMoveSpread_Clear(ll);
                    ftDisplayGdsEdit_Init(1);
                }
		    }
	    }

        ChtGdsInsBtn.IsEnabled = true;
    }
    private void ChtGdsDelBtn_Clicked(object sender, EventArgs e)
    {
        int     ii;
        ChtGdsDelBtn.IsEnabled = false;
        ChtDeleteChk.IsChecked = false;

        if (fiGdsRow >= 1 && fiGdsRow <= 210) 
        {
            // Only an empty row can be removed. A filled row must first be cleared with the delete
            // button.
            if (Cht.Mig[fiGdsRow].GcMcgGdsKey == 0)
            {
                int ll = fiGdsRow;
                if (ll != 210) 
                {
                    // The loop copies from the top down. With row 5 selected, 6 moves to 5 and so
                    // on up to 210 to 209. Row 210 is then cleared, so the row count stays at 210.
                    for (var kk = ll + 1; kk <= 210; kk += 1) 
                    {
                        ii = kk - 1;
                        ftMoveSpread_Get(kk);
                        ftMoveSpread_Put(ii);
                    }
                    ftMoveSpread_Clear(210);
                    ftDisplayGdsEdit_Init(1);
                }
            }

        }
        ChtGdsDelBtn.IsEnabled = true;
    }
    private void ChtGdsUpBtn_Clicked(object sender, EventArgs e)
    {
        ChtGdsUpBtn.IsEnabled = false;
        ChtDeleteChk.IsChecked = false;

        if (fiGdsRow >= 1 && fiGdsRow <= 210) 
        {
            if (fiGdsRow != 1) //first line
	        {
                // Only a filled row moves up. It swaps with the row above, which may be empty.
                if  (Cht.Mig[fiGdsRow].GcMcgGdsKey != 0) 
		        {
                    int kk = fiGdsRow;
                    int ll = kk - 1;
		            ftMoveSpread_Swap(kk, ll);
                    ftDisplayGdsEdit_Init(0);	//prdview
                    // The moved goods line is selected again and fiGdsRow is set afterwards. This
                    // keeps the row number at its new place however the selection event sets it,
                    // so repeated taps keep moving the same line.
                    ftListView1_Selected(ll);
                    fiGdsRow = ll;
		        }
		    }
	    }
        ChtGdsUpBtn.IsEnabled = true;
    }
    private void ChtGdsDownBtn_Clicked(object sender, EventArgs e)
    {
        ChtGdsDownBtn.IsEnabled = false;
        ChtDeleteChk.IsChecked = false;

        if (fiGdsRow >= 1 && fiGdsRow <= 210) 
        {
            // Row 210 cannot move down. Any other filled row swaps with the row below.
            if (fiGdsRow != 210) //last line
	        {
                if (Cht.Mig[fiGdsRow].GcMcgGdsKey != 0) 
		        {
                    int kk = fiGdsRow;
                    int ll = kk + 1;
		            ftMoveSpread_Swap(kk, ll);
                    ftDisplayGdsEdit_Init(0);	//prdview
                    ftListView1_Selected(ll);
                    fiGdsRow = ll;
		        }
		    }
	    }
        ChtGdsDownBtn.IsEnabled = true;
    }
    private void ListView1_ItemSelected(object sender, SelectedItemChangedEventArgs e)
    {
        string sGN;
        string sGK;

        // fiGdsRow is reset first, so clearing the selection or picking an item without a row
        // number leaves 0, which every row action rejects.
        fiGdsRow = 0;
        var item = e.SelectedItem as Lit.ListItem;
        if (item != null) 
        {
            sGN = item.Text1;
            sGK = item.Text2;

            if (sGK != "")
		    {
                // The row number comes from the first three characters of Text2. For example,
                // "012" gives row 12.
                fiGdsRow = Str.giValue(Str.gsLeft(sGK, 3));
		    }
        }
    }
    private void ftListView1_Selected(int Ln)
    {
	    // List rows are counted from 1 but the items are indexed from 0, so row 1 selects
	    // items[0]. Any value of 0 or less clears the selection.
	    if (Ln <= 0) {
		    ListView1.SelectedItem = null;
	    } else {
            var items = this.ListView1.ItemsSource as List<Lit.ListItem>;
            var SelectItem = items[Ln-1];
		    this.ListView1.SelectedItem = SelectItem;
	    }
    }
    private void ftListView1_ScrollTo(int Ln)
    {
        if (Ln >= 1) {
            var items = this.ListView1.ItemsSource as List<Lit.ListItem>;
            var SelectItem = items[Ln-1];
            // The row is scrolled to the top of the list with no animation.
            ListView1.ScrollTo(SelectItem, Microsoft.Maui.Controls.ScrollToPosition.Start, false);
        }
    }

    //GO터치
    private void ChtGdsEnterBtn_Clicked(object sender, EventArgs e)
    {
        int     Fn;	//int Family Line
        ChtGdsEnterBtn.IsEnabled = false;
        ChtDeleteChk.IsChecked = false;
        GdsPriceSetFme.IsVisible = false;
        
        // Without a goods key there is nothing to write, and the button is only re-enabled.
        if (fcGdsKey != 0) 
        {
            if (fiGodsEdit == 1)
            {
                Fn = fiGetLastLine();
                // fiGetLastLine returns 0 when no line is free. A toast that includes the 210
                // limit is shown, and the button is re-enabled here because the early return skips
                // the re-enable at the end.
                if (Fn == 0) 
                {
                    DependencyService.Get<IMessage>().ToastLongMessage("등록불가" + "[" + Str.gsIStr(210, 0,0) + "초과]");
                    ChtGdsEnterBtn.IsEnabled = true;
                    return;
                }
            } else {
                Fn = fiGdsRow;
            }

            // The return check box is stored as 1 or 0 in the row's GiMcgPasonChk.
            fiGdsBanpum = 0;
            if (ChtGdsBanpumChk.IsChecked == true) {
                fiGdsBanpum = 1;
            }
            
            // The form values are computed before the copy, so the row receives the values left in
            // the fc fields.
            ftComputeGdsEdit();
            
            Cht.Mig[Fn].GcMcgGdsKey = fcGdsKey;
            Cht.Mig[Fn].GcMcgSu     = fcGdsSu;
            Cht.Mig[Fn].GcMcgDanga  = fcGdsDanga;
            Cht.Mig[Fn].GcMcgGDanga = fcGdsGdanga;
            Cht.Mig[Fn].GcMcgHab    = fcGdsHab;
            Cht.Mig[Fn].GcMcgGum    = fcGdsGum;
            Cht.Mig[Fn].GcMcgBuga   = fcGdsBuga;
            Cht.Mig[Fn].GcMcgNtx    = fcGdsNtx;
            Cht.Mig[Fn].GcMcgZtax   = fcGdsZtax;
            Cht.Mig[Fn].GiMcgPasonChk = fiGdsBanpum;
            Cht.Mig[Fn].GcMcgPDanga = fcGdsWdanga;
            Cht.Mig[Fn].GcMcgIik    = fcGdsIik;
            Cht.Mig[Fn].GcMcgChaek  = fcGdsChaek;
            Cht.Mig[Fn].GiMcgChaChk = fiGdsChaekChk;
            
            Cht.Mig[Fn].GcGcdNo     = fcGdsNo;
            Cht.Mig[Fn].GcGcdKey = fcGdsKey;
            Cht.Mig[Fn].GsGcdName = fsGdsName;
            Cht.Mig[Fn].GsGcdKyg = fsGdsKyg;
            Cht.Mig[Fn].GsGcdBarcode = fsGdsBarcode;
            Cht.Mig[Fn].GiGcdTax = fiGdsTax;
            Cht.Mig[Fn].GiGcdZtax = fiGdsZtax;
            Cht.Mig[Fn].GcGcdBoxSu = fcGdsBoxSu;
            Cht.Mig[Fn].GsGcdDanwi = fsGdsDanwi;
            Cht.Mig[Fn].GsGcdCompNo = fsGdsCompNo;
            Cht.Mig[Fn].GcGcdDanga = fcGdsDanga1;
            Cht.Mig[Fn].GcGcdDanga2 = fcGdsDanga2;
            Cht.Mig[Fn].GcGcdDanga3 = fcGdsDanga3;
            Cht.Mig[Fn].GcGcdMech = fcGdsMech1;
            Cht.Mig[Fn].GcGcdMech2 = fcGdsMech2;
            Cht.Mig[Fn].GcGcdMech3 = fcGdsMech3;
            Cht.Mig[Fn].GcGcdSpMech = fcGdsSpMech1;
            Cht.Mig[Fn].GcGcdSpMech2 = fcGdsSpMech2;
            Cht.Mig[Fn].GcGcdSpMech3 = fcGdsSpMech3;
            Cht.Mig[Fn].GcGcdSome = fcGdsSome1;
            Cht.Mig[Fn].GcGcdSome2 = fcGdsSome2;
            // The order or purchase flag chooses the target fields, mirroring the rule used when
            // ChtGdsUpdateBtn loads a row.
            if (Com.GiFrmJumunBalju == 0) {
                Cht.Mig[Fn].GcTpsMech1 = fcGdsTsMech1;
                Cht.Mig[Fn].GcTpsMech2 = fcGdsTsMech2;
                Cht.Mig[Fn].GcLmcDanga = fcGdsLtMech1;
            } else {
                Cht.Mig[Fn].GcTpsMeip1 = fcGdsTsMech1;
                Cht.Mig[Fn].GcTpsMeip2 = fcGdsTsMech2;
                Cht.Mig[Fn].GcLmiDanga = fcGdsLtMech1;
            }

            ftDisableAllButton_Gds();
            ftDisplayGdsEdit_Init(1);	//주문상품
            
            ftComputeGdsEdit_Tot();
            WelderixDeleteBtn.IsEnabled = false;

            Dfn.gtJmnChit_Temp_Save();

		    // In insert mode the form is cleared for the next goods line and stays in mode 1.
		    // fiGdsRowInp keeps the line just added. Otherwise editing ends and the price frame is
		    // hidden.
		    if (fiGodsEdit == 1) {
                ftGdsEditVarClear(0);
                ftDisplayClear_Gds();
                ftDisplayClear_Prs();
                ftEnableAllButton_Gds();
	            ChtGdsNo0Etr.Focus();
                fiGdsRowInp = Fn;
        	} else {
                ftGdsEditVarClear(0);
                ftDisplayClear_Gds();
			    ftDisplayClear_Prs();
			    fiGodsEdit = 0;
                ChtGdsEditBtn.IsEnabled = true;
                GdsPriceFme.IsVisible = false;
            }
        }
        ChtGdsEnterBtn.IsEnabled = true;
    }
    private void ChtGdsExitBtn_Clicked(object sender, EventArgs e)
    {
        ftChtGdsExitBtn_Clicked_Sub();
    }
    private void ftChtGdsExitBtn_Clicked_Sub()
    {
        ChtGdsExitBtn.IsEnabled = false;
        ChtDeleteChk.IsChecked = false;
        GdsPriceSetFme.IsVisible = false;
        
        // Leaving edit clears the form, returns to mode 0 and recomputes the totals.
        ftDisableAllButton_Gds();
        ftGdsEditVarClear(0);
        ftDisplayClear_Gds();
        ftDisplayClear_Prs();

        fiGodsEdit = 0;
        ftComputeGdsEdit_Tot();
        
        ChtGdsEditBtn.IsEnabled = true;
        GdsPriceFme.IsVisible = false;

        // If lines were added since insert began, the last one is selected and scrolled to the
        // top. An update resets fiGdsRowInp to 0, so it skips this step.
        if (fiGdsRowInp > 0) 
        {
            fiGdsRow = fiGdsRowInp;
            ftListView1_Selected(fiGdsRow);
            ftListView1_ScrollTo(fiGdsRow);
        }
        ChtGdsExitBtn.IsEnabled = true;
    }
    private void ChtGdsPriceBtn_Clicked(object sender, EventArgs e)
    {
        if (Com.GiFrmGdsPrice == 0) 
        {
            ftGdsPriceCalling();
        }
    }
    private async void ftGdsPriceCalling()
    {
        // Price history needs both a goods key and a customer key. With either one missing,
        // nothing opens.
        if (fcGdsKey != 0 && Cht.Mip.GcMctTrsKey != 0) 
        {
            Sel.GsGdsPriceCall      = "JmnChit";
            Sel.GcGdsPriceGdsKey    = fcGdsKey;
            Sel.GcGdsPriceTrsKey    = Cht.Mip.GcMctTrsKey;
            // Order mode 0 sends an IO value of 1 and mode 1 sends 0. Any other mode leaves
            // Sel.GiGdsPriceIO at its previous value.
            if (Com.GiFrmJumunBalju == 0) 
            {
                Sel.GiGdsPriceIO        = 1; //TsIp;
            }
            if (Com.GiFrmJumunBalju == 1) 
            {
                Sel.GiGdsPriceIO        = 0; //LtIme;
            }
            if (Com.GiFrmGdsPrice == 0) 
            {
                await Navigation.PushModalAsync(new GdsPrice());
            }
        }
    }
    private void ChtGdsNoBtn_Clicked(object sender, EventArgs e)
    {
        if (Com.GiFrmGdsHelp == 0) {
            // An empty string opens goods help with no search text. It opens only when
            // Com.GiFrmGdsHelp is 0.
            ftGdsHelpCalling("");
        }
    }

    private async void BarScanBtn_Clicked(object sender, EventArgs e)
    {
        BarScanBtn.IsEnabled = false;

        if (Com.GiFrmScanBarcode == 0) 
        {
            Com.GsScanBarcodeCall = "JmnChit";
            // The shared barcode is cleared before the scanner opens, so a code from an earlier
            // scan is not read as this scan's result.
            Com.GsScanBarcode = "";
            await Navigation.PushModalAsync(new ScanBarcode());
        }
        BarScanBtn.IsEnabled = true;
    }
}
