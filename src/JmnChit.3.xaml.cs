/*
 * Handles goods-code entry and line editing for an order or purchase entry page. Each of the three
 * code entries either takes a numeric code part or, given letters or five or more characters,
 * clears the code and passes the text to ftGdsHelpCalling. That method first tries a barcode
 * lookup and otherwise opens the GdsHelp modal. The quantity, box, each, unit-price and amount
 * entries share the fields fcGdsSu, fcGdsBox, fcGdsEa, fcGdsDanga and fcGdsHab. Most edits
 * recompute the amount as quantity times price, call ftComputeGdsEdit and refresh the entries,
 * while the price buttons copy a stored price into fcGdsDanga.
 */
namespace BraveTo;

public partial class JmnChit : ContentPage
{
    /// <summary>
    /// Resolves a scanned or typed string to the three goods-code parts, or falls back to the
    /// GdsHelp search page when the string is not a known barcode.
    /// </summary>
    private async void ftGdsHelpCalling(string sStr)
    {
        // Disabled for the whole lookup and re-enabled on both exits, so the code button cannot
        // start a second lookup while one is running.
        ChtGdsNoBtn.IsEnabled = false;
        // The barcode path is taken only when the string is non-empty and unchanged by
        // Str.gsGetNumber, meaning it holds nothing that call would strip. Anything else goes
        // straight to the help page.
        if (sStr != "" && sStr == Str.gsGetNumber(sStr, 0))
        {
            // A 7-character code starting with "0" gets another leading zero, so "0123456" becomes
            // "00123456". The 8-character result does not match the 12-character check below.
            if (Str.giLen(sStr) == 7 && Str.gsLeft(sStr, 1) == "0")
            {
                sStr = "0" + sStr;
            }
            // Likewise a 12-character code starting with "0" is padded to 13 characters.
            if (Str.giLen(sStr) == 12 && Str.gsLeft(sStr, 1) == "0")
            {
                sStr = "0" + sStr;
            }
            // Codes longer than 13 digits are cut to 13, keeping either the front or the back
            // depending on the GiWelderixGdsBar14 setting. Any other setting value leaves the code at
            // its full length.
            if (Str.giLen(sStr) > 13)
            {
                // For example, "12345678901234" becomes "1234567890123" when the setting is 0 and
                // "2345678901234" when it is 1.
                if (Com.GiWelderixGdsBar14 == 0) sStr = Str.gsLeft(sStr, 13);
                if (Com.GiWelderixGdsBar14 == 1) sStr = Str.gsRight(sStr, 13);
            }
            decimal iGdsKey;
            string sGdsKey;
            iGdsKey = Dfn.gcReadGdsCode_Bar(sStr, 0);
            // A key of zero means no goods matched the barcode, and control falls through to the
            // help page with the possibly padded or trimmed string.
            if (iGdsKey != 0)
            {
                // The key is formatted with Val.gsNos10c and cut at start positions 1, 4 and 7
                // with lengths 3, 3 and 4 to get the three code parts, which then drive the name
                // and price display.
                sGdsKey = Val.gsNos10c(iGdsKey, 0);
                fiGdsNo0 = Str.giValue03(Str.gsMid(sGdsKey, 1, 3));
                fiGdsNo1 = Str.giValue03(Str.gsMid(sGdsKey, 4, 3));
                fiGdsNo2 = Str.giValue04(Str.gsMid(sGdsKey, 7, 4));
                ftDisplayGdsName();
                ftDisplayGdsPrice_Selt();
                WelderixTitleBtn.Focus();

                ChtGdsNoBtn.IsEnabled = true;
                return;
            }
        }

        // The Sel fields hand the search context to GdsHelp: the calling page name, the search
        // text and the current partner's key and name.
        Sel.GsGdsHelpCall = "JmnChit";
        Sel.GsGdsHelpString = sStr;
        Sel.GcGdsHelpTrsKey = Cht.Mip.GcMctTrsKey;
        Sel.GsGdsHelpTrsName = Cht.Mip.GsTcdName;
        // GiGdsHelpIO is set to the opposite of GiFrmJumunBalju. Any other GiFrmJumunBalju value
        // leaves whatever GiGdsHelpIO already held.
        if (Com.GiFrmJumunBalju == 0) Sel.GiGdsHelpIO = 1;
        if (Com.GiFrmJumunBalju == 1) Sel.GiGdsHelpIO = 0;
        // The awaited push finishes once the modal is shown, so the button is re-enabled while
        // GdsHelp is still open.
        await Navigation.PushModalAsync(new GdsHelp());

        ChtGdsNoBtn.IsEnabled = true;
    }

    /// <summary>
    /// Resets the code entries and fields to zero and clears the displayed goods details before
    /// putting focus back on the first code part.
    /// </summary>
    private void ChtGdsNoClearBtn_Clicked(object sender, EventArgs e)
    {
        ChtGdsNo0Etr.Text = "";
        ChtGdsNo1Etr.Text = "";
        ChtGdsNo2Etr.Text = "";
        fiGdsNo0 = 0;
        fiGdsNo1 = 0;
        fiGdsNo2 = 0;
        ftDisplayGdsNoClear();

        ChtGdsNo0Etr.Focus();
    }

    private void ChtGdsNo0Etr_Focused(object sender, FocusEventArgs e)
    {
    }

    private void ChtGdsNo0Etr_Completed(object sender, EventArgs e)
    {
        ChtGdsNo0Etr.Unfocus();
    }


    private void ChtGdsNo0Etr_Unfocused(object sender, FocusEventArgs e)
    {
        ftChtGdsNo0Etr_Unfocused_Sub();
    }

    /// <summary>
    /// Decides whether the first entry holds a plain code part or text to search for.
    /// </summary>
    private void ftChtGdsNo0Etr_Unfocused_Sub()
    {
        string sGdsCd;
        string sStr;
        // The search text is what Str.gsGetAlphaTrim returns. When the trimmed entry has five or
        // more characters, the whole trimmed text is used instead, so a long scanned code is
        // searched as typed.
        sGdsCd = Str.gsGetAlphaTrim(ChtGdsNo0Etr.Text);
        sStr = Str.gsGetTrim(ChtGdsNo0Etr.Text, 0);
        if (Str.giLen(sStr) >= 5) 
            sGdsCd = sStr;

        // An empty search text means the entry is treated as the first code part and parsed with
        // Str.giValue03. The name and price are then refreshed from the partly or fully entered
        // code.
        if (sGdsCd == "")
        {
            fiGdsNo0 = Str.giValue03(ChtGdsNo0Etr.Text);
            ftDisplayGdsName();
            ftDisplayGdsPrice_Selt();
            return;
        }

        // All three parts are cleared before the search, so a failed or cancelled search leaves no
        // code from the previous goods.
        ChtGdsNo0Etr.Text = ""; ChtGdsNo1Etr.Text = ""; ChtGdsNo2Etr.Text = "";
        fiGdsNo0 = 0;
        fiGdsNo1 = 0;
        fiGdsNo2 = 0;
        ftDisplayGdsNoClear();

        // When GiFrmGdsHelp is non-zero, the entry is cleared and no barcode lookup or help page
        // follows.
        if (Com.GiFrmGdsHelp == 0)
            ftGdsHelpCalling(sGdsCd);
    }

    private void ChtGdsNo1Etr_Focused(object sender, FocusEventArgs e)
    {
    }

    private void ChtGdsNo1Etr_Completed(object sender, EventArgs e)
    {
        ChtGdsNo1Etr.Unfocus();
    }

    private void ChtGdsNo1Etr_Unfocused(object sender, FocusEventArgs e)
    {
        string sGdsCd;
        string sStr;
        // Same rule as the first entry: text from gsGetAlphaTrim, or the whole trimmed text if it
        // has five or more characters, triggers a search. Otherwise the entry becomes the second
        // code part.
        sGdsCd = Str.gsGetAlphaTrim(ChtGdsNo1Etr.Text);
        sStr = Str.gsGetTrim(ChtGdsNo1Etr.Text, 0);
        if (Str.giLen(sStr) >= 5) 
            sGdsCd = sStr;

        if (sGdsCd == "")
        {
            fiGdsNo1 = Str.giValue03(ChtGdsNo1Etr.Text);
            ftDisplayGdsName();
            ftDisplayGdsPrice_Selt();
            return;
        }

        ChtGdsNo0Etr.Text = ""; ChtGdsNo1Etr.Text = ""; ChtGdsNo2Etr.Text = "";
        fiGdsNo0 = 0;
        fiGdsNo1 = 0;
        fiGdsNo2 = 0;
        ftDisplayGdsNoClear();

        if (Com.GiFrmGdsHelp == 0)
            ftGdsHelpCalling(sGdsCd);
    }

    private void ChtGdsNo2Etr_Focused(object sender, FocusEventArgs e)
    {
    }

    private void ChtGdsNo2Etr_Completed(object sender, EventArgs e)
    {
        ChtGdsNo2Etr.Unfocus();
    }

    private void ChtGdsNo2Etr_Unfocused(object sender, FocusEventArgs e)
    {
        string sGdsCd;
        string sStr;
        // The third part is parsed with Str.giValue04, matching the 4-character third slice used
        // in ftGdsHelpCalling.
        sGdsCd = Str.gsGetAlphaTrim(ChtGdsNo2Etr.Text);
        sStr = Str.gsGetTrim(ChtGdsNo2Etr.Text, 0);
        if (Str.giLen(sStr) >= 5) 
            sGdsCd = sStr;

        if (sGdsCd == "")
        {
            fiGdsNo2 = Str.giValue04(ChtGdsNo2Etr.Text);
            ftDisplayGdsName();
            ftDisplayGdsPrice_Selt();
            return;
        }

        ChtGdsNo0Etr.Text = ""; ChtGdsNo1Etr.Text = ""; ChtGdsNo2Etr.Text = "";
        fiGdsNo0 = 0;
        fiGdsNo1 = 0;
        fiGdsNo2 = 0;
        ftDisplayGdsNoClear();

        if (Com.GiFrmGdsHelp == 0)
            ftGdsHelpCalling(sGdsCd);
    }

    private void ChtGdsViewBtn_Clicked(object sender, EventArgs e)
    {
        // Shows goods details only when both fcGdsNo and fcGdsKey are non-zero and the "pda01001"
        // menu grants all, view or view-print rights. An empty GsMenuFrmID after the authority
        // lookup shows nothing.
        if (fcGdsNo != 0 && fcGdsKey != 0)
        {
            Com.gtGetMenuFrmAuthority("pda01001");
            if (Com.GsMenuFrmID != "")
            {
                if (Com.GsMenuFrmAll == "1" || Com.GsMenuFrmView == "1" || Com.GsMenuFrmViewPrt == "1")
                {
                    // fcGdsNo is formatted back into a code string with Val.gsNos10c and read
                    // through Dfn.gsReadGdsCode for the message text.
                    ftShowMessage(Dfn.gsReadGdsCode(Val.gsNos10c(fcGdsNo, 0), 0, 0));
                }
            }
        }
    }

    private void ChtGdsNameBtn_Clicked(object sender, EventArgs e)
    {
    }

    private void ChtGdsKygBtn_Clicked(object sender, EventArgs e)
    {
    }

    private void ChtGdsTaxBtn_Clicked(object sender, EventArgs e)
    {
    }

    private void ChtGdsBoxSuBtn_Clicked(object sender, EventArgs e)
    {
    }

    private void ChtGdsDanwiBtn_Clicked(object sender, EventArgs e)
    {
    }

    private void ChtGdsSuEtr_Focused(object sender, FocusEventArgs e)
    {
    }

    private void ChtGdsSuEtr_Completed(object sender, EventArgs e)
    {
        ChtGdsSuEtr.Unfocus();
    }

    private void ChtGdsSuEtr_Unfocused(object sender, FocusEventArgs e)
    {
        ftChtGdsSuEtr_Unfocused_Sub();
    }

    /// <summary>
    /// Applies a typed quantity. When ChtMinusChk is checked a positive value is made negative, and
    /// the amount becomes quantity times fcGdsDanga. For example, 3 with the box checked and a
    /// price of 1000 gives a quantity of -3 and an amount of -3000.
    /// </summary>
    private void ftChtGdsSuEtr_Unfocused_Sub()
    {
        fcGdsSu = Val.gcStrToCur122(ChtGdsSuEtr.Text);
        if (ChtMinusChk.IsChecked==true && fcGdsSu>0) fcGdsSu *= -1;
        ChtGdsSuEtr.Text = Val.gsCurToStr122Int(fcGdsSu, 1);
        fcGdsHab = Val.gcMul(fcGdsSu, fcGdsDanga, 1);
        ChtGdsHabEtr.Text = Val.gsCurToStr140(fcGdsHab, 1);

        ftComputeGdsEdit();
        // The box and each entries are rewritten after ftComputeGdsEdit, so they show whatever
        // values that call leaves in fcGdsBox and fcGdsEa.
        ChtGdsBoxEtr.Text = Val.gsCurToStr122Int(fcGdsBox, 1);
        ChtGdsEaEtr.Text = Val.gsCurToStr122Int(fcGdsEa, 1);

        // The return checkbox mirrors the sign of the quantity. A zero quantity leaves it
        // unchecked.
        if (fcGdsSu < 0)
            ChtGdsBanpumChk.IsChecked = true;
        else
            ChtGdsBanpumChk.IsChecked = false;
    }

    private void ChtGdsBoxEtr_Focused(object sender, FocusEventArgs e)
    {
    }

    private void ChtGdsBoxEtr_Completed(object sender, EventArgs e)
    {
        ChtGdsBoxEtr.Unfocus();
    }

    private void ChtGdsBoxEtr_Unfocused(object sender, FocusEventArgs e)
    {
        ftChtGdsBoxEtr_Unfocused_Sub();
    }

    private void ftChtGdsBoxEtr_Unfocused_Sub()
    {
        fcGdsBox = Val.gcStrToCur122(ChtGdsBoxEtr.Text);
        if (ChtMinusChk.IsChecked == true && fcGdsBox > 0) fcGdsBox *= -1;
        ChtGdsBoxEtr.Text = Val.gsCurToStr122Int(fcGdsBox, 1);
        // The quantity is rebuilt from boxes, each and fcGdsBoxSu by Com.gcBoxEaToGdsSu, so a box
        // edit also changes the amount.
        fcGdsSu = Com.gcBoxEaToGdsSu(fcGdsBox, fcGdsEa, fcGdsBoxSu);
        ChtGdsSuEtr.Text = Val.gsCurToStr122Int(fcGdsSu, 1);
        fcGdsHab = Val.gcMul(fcGdsSu, fcGdsDanga, 1);
        ChtGdsHabEtr.Text = Val.gsCurToStr140(fcGdsHab, 1);

        ftComputeGdsEdit();
        ChtGdsBoxEtr.Text = Val.gsCurToStr122Int(fcGdsBox, 1);
        ChtGdsEaEtr.Text = Val.gsCurToStr122Int(fcGdsEa, 1);
    }

    private void ChtGdsEaEtr_Focused(object sender, FocusEventArgs e)
    {
    }

    private void ChtGdsEaEtr_Completed(object sender, EventArgs e)
    {
        ChtGdsEaEtr.Unfocus();
    }

    private void ChtGdsEaEtr_Unfocused(object sender, FocusEventArgs e)
    {
        ftChtGdsEaEtr_Unfocused_Sub();
    }

    private void ftChtGdsEaEtr_Unfocused_Sub()
    {
        fcGdsEa = Val.gcStrToCur122(ChtGdsEaEtr.Text);
        if (ChtMinusChk.IsChecked == true && fcGdsEa > 0) fcGdsEa *= -1;
        ChtGdsEaEtr.Text = Val.gsCurToStr122Int(fcGdsEa, 1);
        // Same rebuild as the box edit. Each edit keeps the current box count and recomputes
        // quantity and amount from both.
        fcGdsSu = Com.gcBoxEaToGdsSu(fcGdsBox, fcGdsEa, fcGdsBoxSu);
        ChtGdsSuEtr.Text = Val.gsCurToStr122Int(fcGdsSu, 1);
        fcGdsHab = Val.gcMul(fcGdsSu, fcGdsDanga, 1);
        ChtGdsHabEtr.Text = Val.gsCurToStr140(fcGdsHab, 1);

        ftComputeGdsEdit();
        ChtGdsBoxEtr.Text = Val.gsCurToStr122Int(fcGdsBox, 1);
        ChtGdsEaEtr.Text = Val.gsCurToStr122Int(fcGdsEa, 1);
    }

    private void ChtGdsBox3Btn_Clicked(object sender, EventArgs e)
    {
    }

    private void ChtGdsDangaEtr_Focused(object sender, FocusEventArgs e)
    {
    }

    private void ChtGdsDangaEtr_Completed(object sender, EventArgs e)
    {
        ChtGdsDangaEtr.Unfocus();
    }

    private void ChtGdsDangaEtr_Unfocused(object sender, FocusEventArgs e)
    {
        ftChtGdsDangaEtr_Unfocused_Sub();
    }

    private void ftChtGdsDangaEtr_Unfocused_Sub()
    {
        // The price is stored as an absolute value, so a typed "-500" becomes 500. The sign of a
        // line lives only in the quantity and the amount.
        fcGdsDanga = Val.gcAbs(Val.gcStrToCur122(ChtGdsDangaEtr.Text));
        ChtGdsDangaEtr.Text = Val.gsCurToStr122Int(fcGdsDanga, 1);
        fcGdsHab = Val.gcMul(fcGdsSu, fcGdsDanga, 1);
        ChtGdsHabEtr.Text = Val.gsCurToStr140(fcGdsHab, 1);

        ftComputeGdsEdit();
    }

    private void ChtGdsHabEtr_Focused(object sender, FocusEventArgs e)
    {
    }

    private void ChtGdsHabEtr_Completed(object sender, EventArgs e)
    {
        ChtGdsHabEtr.Unfocus();
    }

    private void ChtGdsHabEtr_Unfocused(object sender, FocusEventArgs e)
    {
        ftChtGdsHabEtr_Unfocused_Sub();
    }

    /// <summary>
    /// Applies a typed amount and derives the price from it. After the minus check, the amount's
    /// sign is forced to match the quantity. For example, with a quantity of -2, an entered 5000
    /// becomes -5000 and the price becomes -5000 divided by -2 through Val.gcDiv. With a zero
    /// quantity the amount keeps the sign it was given.
    /// </summary>
    private void ftChtGdsHabEtr_Unfocused_Sub()
    {
        fcGdsHab = Val.gcStrToCur140(ChtGdsHabEtr.Text);
        if (ChtMinusChk.IsChecked == true && fcGdsHab > 0) fcGdsHab *= -1;
        if ((fcGdsSu > 0 && fcGdsHab < 0) || (fcGdsSu < 0 && fcGdsHab > 0))
            fcGdsHab *= -1;
        ChtGdsHabEtr.Text = Val.gsCurToStr140(fcGdsHab, 1);
        fcGdsDanga = Val.gcDiv(fcGdsHab, fcGdsSu, 0);
        ChtGdsDangaEtr.Text = Val.gsCurToStr122Int(fcGdsDanga, 1);

        ftComputeGdsEdit();
    }

    /// <summary>
    /// Flips the quantity sign and realigns the amount to it, for example 4 and 8000 becoming -4
    /// and -8000. The price-set frame is hidden first.
    /// </summary>
    private void ChtGdsChangeBtn_Clicked(object sender, EventArgs e)
    {
        ChtGdsChangeBtn.IsEnabled = false;
        GdsPriceSetFme.IsVisible = false;

        // Skipped only when ChtMinusChk is checked and the quantity is already negative, because
        // flipping would then produce a positive quantity that the minus setting forbids.
        if (ChtMinusChk.IsChecked == false || fcGdsSu >= 0)
        {
            fcGdsSu *= -1;
            ChtGdsSuEtr.Text = Val.gsCurToStr122Int(fcGdsSu, 1);
            if ((fcGdsSu > 0 && fcGdsHab < 0) || (fcGdsSu < 0 && fcGdsHab > 0))
                fcGdsHab *= -1;
            ChtGdsHabEtr.Text = Val.gsCurToStr140(fcGdsHab, 1);

            ftComputeGdsEdit();
            ChtGdsBoxEtr.Text = Val.gsCurToStr122Int(fcGdsBox, 1);
            ChtGdsEaEtr.Text = Val.gsCurToStr122Int(fcGdsEa, 1);

            if (fcGdsSu < 0)
                ChtGdsBanpumChk.IsChecked = true;
            else
                ChtGdsBanpumChk.IsChecked = false;
        }

        ChtGdsChangeBtn.IsEnabled = true;
    }

    private void ChtGdsBanpumChk_CheckedChanged(object sender, CheckedChangedEventArgs e)
    {
    }

    private void ChtMinusChk_CheckedChanged(object sender, CheckedChangedEventArgs e)
    {
    }

    /// <summary>
    /// Picks the default unit price for the selected goods. The partner price is used when
    /// GiTrsPriceSet is 1 and that price is non-zero. Otherwise GiGdsPriceSet chooses one of the
    /// stored price levels.
    /// </summary>
    private void ftDisplayGdsPrice_Selt()
    {
        if (Com.GiTrsPriceSet == 1 && fcGdsTsMech1 != 0)
        {
            // The partner price and price level 7 are applied when GiWelderixGdsDangaNot is 0 or when
            // GiFrmJumunBalju is 0. Levels 1 to 6 are applied only when GiFrmJumunBalju is 0. In
            // every other case the current price is kept but the amount is still recalculated.
            if (Com.GiWelderixGdsDangaNot == 0 || Com.GiFrmJumunBalju == 0)
                fcGdsDanga = fcGdsTsMech1;
        }
        else
        {
            // Reached also when GiTrsPriceSet is 1 but fcGdsTsMech1 is zero, so a missing partner
            // price falls back to the goods price setting.
            if (Com.GiGdsPriceSet == 1)
            {
                if (Com.GiFrmJumunBalju == 0) fcGdsDanga = fcGdsMech1;
            }
            else if (Com.GiGdsPriceSet == 2)
            {
                if (Com.GiFrmJumunBalju == 0) fcGdsDanga = fcGdsMech2;
            }
            else if (Com.GiGdsPriceSet == 3)
            {
                if (Com.GiFrmJumunBalju == 0) fcGdsDanga = fcGdsMech3;
            }
            else if (Com.GiGdsPriceSet == 4)
            {
                if (Com.GiFrmJumunBalju == 0) fcGdsDanga = fcGdsSpMech1;
            }
            else if (Com.GiGdsPriceSet == 5)
            {
                if (Com.GiFrmJumunBalju == 0) fcGdsDanga = fcGdsSpMech2;
            }
            else if (Com.GiGdsPriceSet == 6)
            {
                if (Com.GiFrmJumunBalju == 0) fcGdsDanga = fcGdsSpMech3;
            }
            else if (Com.GiGdsPriceSet == 7)
            {
                if (Com.GiWelderixGdsDangaNot == 0 || Com.GiFrmJumunBalju == 0) fcGdsDanga = fcGdsLtMech1;
            }
            else
            {
                // Any GiGdsPriceSet outside 1 to 7 returns without rewriting the price or amount,
                // unlike the other cases.
                return;
            }
        }

        // The price entry and amount are refreshed even when no price was assigned, so the amount
        // always reflects the current quantity times fcGdsDanga.
        ChtGdsDangaEtr.Text = Val.gsCurToStr122Int(fcGdsDanga, 1);
        fcGdsHab = Val.gcMul(fcGdsSu, fcGdsDanga, 1);
        ChtGdsHabEtr.Text = Val.gsCurToStr140(fcGdsHab, 1);

        ftComputeGdsEdit();
    }

    /// <summary>
    /// Each price button below follows one pattern. It disables itself, copies one stored price
    /// into fcGdsDanga, recomputes the amount as quantity times price, calls ftComputeGdsEdit and
    /// re-enables itself.
    /// </summary>
    private void ChtGdsMech1Btn_Clicked(object sender, EventArgs e)
    {
        ChtGdsMech1Btn.IsEnabled = false;
        ftChtGdsMech1Btn_Clicked_Sub();
        ChtGdsMech1Btn.IsEnabled = true;
    }

    /// <summary>
    /// Unlike the partner-price and price-level-7 paths, this price and the other fixed price
    /// buttons apply regardless of GiFrmJumunBalju or GiWelderixGdsDangaNot.
    /// </summary>
    private void ftChtGdsMech1Btn_Clicked_Sub()
    {
        fcGdsDanga = fcGdsMech1;
        ChtGdsDangaEtr.Text = Val.gsCurToStr122Int(fcGdsDanga, 1);
        fcGdsHab = Val.gcMul(fcGdsSu, fcGdsDanga, 1);
        ChtGdsHabEtr.Text = Val.gsCurToStr140(fcGdsHab, 1);

        ftComputeGdsEdit();
    }

    private void ChtGdsMech2Btn_Clicked(object sender, EventArgs e)
    {
        ChtGdsMech2Btn.IsEnabled = false;
        ftChtGdsMech2Btn_Clicked_Sub();
        ChtGdsMech2Btn.IsEnabled = true;
    }

    private void ftChtGdsMech2Btn_Clicked_Sub()
    {
        fcGdsDanga = fcGdsMech2;
        ChtGdsDangaEtr.Text = Val.gsCurToStr122Int(fcGdsDanga, 1);
        fcGdsHab = Val.gcMul(fcGdsSu, fcGdsDanga, 1);
        ChtGdsHabEtr.Text = Val.gsCurToStr140(fcGdsHab, 1);

        ftComputeGdsEdit();
    }

    private void ChtGdsMech3Btn_Clicked(object sender, EventArgs e)
    {
        ChtGdsMech3Btn.IsEnabled = false;
        ftChtGdsMech3Btn_Clicked_Sub();
        ChtGdsMech3Btn.IsEnabled = true;
    }

    private void ftChtGdsMech3Btn_Clicked_Sub()
    {
        fcGdsDanga = fcGdsMech3;
        ChtGdsDangaEtr.Text = Val.gsCurToStr122Int(fcGdsDanga, 1);
        fcGdsHab = Val.gcMul(fcGdsSu, fcGdsDanga, 1);
        ChtGdsHabEtr.Text = Val.gsCurToStr140(fcGdsHab, 1);

        ftComputeGdsEdit();
    }

    private void ChtGdsSpMech1Btn_Clicked(object sender, EventArgs e)
    {
        ChtGdsSpMech1Btn.IsEnabled = false;
        ftChtGdsSpMech1Btn_Clicked_Sub();
        ChtGdsSpMech1Btn.IsEnabled = true;
    }

    private void ftChtGdsSpMech1Btn_Clicked_Sub()
    {
        fcGdsDanga = fcGdsSpMech1;
        ChtGdsDangaEtr.Text = Val.gsCurToStr122Int(fcGdsDanga, 1);
        fcGdsHab = Val.gcMul(fcGdsSu, fcGdsDanga, 1);
        ChtGdsHabEtr.Text = Val.gsCurToStr140(fcGdsHab, 1);

        ftComputeGdsEdit();
    }

    private void ChtGdsSpMech2Btn_Clicked(object sender, EventArgs e)
    {
        ChtGdsSpMech2Btn.IsEnabled = false;
        ftChtGdsSpMech2Btn_Clicked_Sub();
        ChtGdsSpMech2Btn.IsEnabled = true;
    }

    private void ftChtGdsSpMech2Btn_Clicked_Sub()
    {
        fcGdsDanga = fcGdsSpMech2;
        ChtGdsDangaEtr.Text = Val.gsCurToStr122Int(fcGdsDanga, 1);
        fcGdsHab = Val.gcMul(fcGdsSu, fcGdsDanga, 1);
        ChtGdsHabEtr.Text = Val.gsCurToStr140(fcGdsHab, 1);

        ftComputeGdsEdit();
    }

    private void ChtGdsSpMech3Btn_Clicked(object sender, EventArgs e)
    {
        ChtGdsSpMech3Btn.IsEnabled = false;
        ftChtGdsSpMech3Btn_Clicked_Sub();
        ChtGdsSpMech3Btn.IsEnabled = true;
    }

    private void ftChtGdsSpMech3Btn_Clicked_Sub()
    {
        fcGdsDanga = fcGdsSpMech3;
        ChtGdsDangaEtr.Text = Val.gsCurToStr122Int(fcGdsDanga, 1);
        fcGdsHab = Val.gcMul(fcGdsSu, fcGdsDanga, 1);
        ChtGdsHabEtr.Text = Val.gsCurToStr140(fcGdsHab, 1);

        ftComputeGdsEdit();
    }

    private void ChtGdsSome1Btn_Clicked(object sender, EventArgs e)
    {
        ChtGdsSome1Btn.IsEnabled = false;
        ftChtGdsSome1Btn_Clicked_Sub();
        ChtGdsSome1Btn.IsEnabled = true;
    }

    /// <summary>
    /// The fcGdsSome1 price is applied the same way, with no setting checked.
    /// </summary>
    private void ftChtGdsSome1Btn_Clicked_Sub()
    {
        fcGdsDanga = fcGdsSome1;
        ChtGdsDangaEtr.Text = Val.gsCurToStr122Int(fcGdsDanga, 1);
        fcGdsHab = Val.gcMul(fcGdsSu, fcGdsDanga, 1);
        ChtGdsHabEtr.Text = Val.gsCurToStr140(fcGdsHab, 1);

        ftComputeGdsEdit();
    }

    /// <summary>
    /// The GiWelderixGdsDangaNot setting blocks this price only when it is non-zero.
    /// </summary>
    private void ChtGdsDanga1Btn_Clicked(object sender, EventArgs e)
    {
        ChtGdsDanga1Btn.IsEnabled = false;
        if (Com.GiWelderixGdsDangaNot == 0)
        {
            fcGdsDanga = fcGdsDanga1;
            ChtGdsDangaEtr.Text = Val.gsCurToStr122Int(fcGdsDanga, 1);
            fcGdsHab = Val.gcMul(fcGdsSu, fcGdsDanga, 1);
            ChtGdsHabEtr.Text = Val.gsCurToStr140(fcGdsHab, 1);

            ftComputeGdsEdit();
        }
        ChtGdsDanga1Btn.IsEnabled = true;
    }

    /// <summary>
    /// These three price buttons apply the same condition as price level 7 in
    /// ftDisplayGdsPrice_Selt. A click that fails the condition does nothing but toggle the button.
    /// </summary>
    private void ChtGdsLtMech01Btn_Clicked(object sender, EventArgs e)
    {
        ChtGdsLtMech01Btn.IsEnabled = false;
        if (Com.GiWelderixGdsDangaNot == 0 || Com.GiFrmJumunBalju == 0)
        {
            fcGdsDanga = fcGdsLtMech01_Danga;
            ChtGdsDangaEtr.Text = Val.gsCurToStr122Int(fcGdsDanga, 1);
            fcGdsHab = Val.gcMul(fcGdsSu, fcGdsDanga, 1);
            ChtGdsHabEtr.Text = Val.gsCurToStr140(fcGdsHab, 1);

            ftComputeGdsEdit();
        }
        ChtGdsLtMech01Btn.IsEnabled = true;
    }

    private void ChtGdsLtMech02Btn_Clicked(object sender, EventArgs e)
    {
        ChtGdsLtMech02Btn.IsEnabled = false;
        if (Com.GiWelderixGdsDangaNot == 0 || Com.GiFrmJumunBalju == 0)
        {
            fcGdsDanga = fcGdsLtMech02_Danga;
            ChtGdsDangaEtr.Text = Val.gsCurToStr122Int(fcGdsDanga, 1);
            fcGdsHab = Val.gcMul(fcGdsSu, fcGdsDanga, 1);
            ChtGdsHabEtr.Text = Val.gsCurToStr140(fcGdsHab, 1);

            ftComputeGdsEdit();
        }
        ChtGdsLtMech02Btn.IsEnabled = true;
    }

    private void ChtGdsLtMech03Btn_Clicked(object sender, EventArgs e)
    {
        ChtGdsLtMech03Btn.IsEnabled = false;
        if (Com.GiWelderixGdsDangaNot == 0 || Com.GiFrmJumunBalju == 0)
        {
            // fcGdsLtMech03_Danga replaces the price, and the amount keeps the quantity's sign
            // because the price is not made absolute here.
            fcGdsDanga = fcGdsLtMech03_Danga;
            ChtGdsDangaEtr.Text = Val.gsCurToStr122Int(fcGdsDanga, 1);
            fcGdsHab = Val.gcMul(fcGdsSu, fcGdsDanga, 1);
            ChtGdsHabEtr.Text = Val.gsCurToStr140(fcGdsHab, 1);

            ftComputeGdsEdit();
        }
        ChtGdsLtMech03Btn.IsEnabled = true;
    }
}
