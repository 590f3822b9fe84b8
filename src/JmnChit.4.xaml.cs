/*
 * Renders the JmnChit page from shared state and fills its entry controls. The line data lives in
 * Cht.Mig slots 1 to 210, the header in Cht.Mip, and the line being edited in the page's fi/fc/fs
 * fields. All filled slots are drawn either as one text block in Memo1Lbl or as a two-column
 * ListView. ftDisplayGdsName turns the three typed goods-number parts into a key, copies that
 * goods' data and recent prices into the fields, and then refreshes the price panel and the
 * car-stock line. Com flags decide which goods fields are copied and which caption is shown, and
 * can hide prices behind "*".
 */
using CommunityToolkit.Maui.Core;
using Lit;
using System.Collections.Concurrent;
using Microsoft.Maui.Dispatching;

namespace BraveTo;

public partial class JmnChit : ContentPage
{
    // 20231107
    private void ftDisplayJmnChit_Gds()
    {
        // SugumError is scratch text that gets reused for each slot. It first holds the formatted
        // goods number for the second row, and is then rebuilt as the status text that ends the
        // third row.
        string SugumError;
        string V1 = "";
        decimal tSum1, tSum2, tSum3;
        tSum1 = 0; tSum2 = 0; tSum3 = 0;

        V1 = V1 + "<처음>" + Str.gsChr(10);
        // Slot 0 is never read. A slot counts only when GcMcgGdsKey is nonzero, so empty slots are
        // skipped. The printed number is still the slot index I, so if slots 1 and 3 are filled
        // the block shows 1 and 3 with no 2.
        for (int I = 1; I <= 210; I++)
        {
            if (Cht.Mig[I].GcMcgGdsKey != 0)
            {
                SugumError = Val.gsNos10c(Cht.Mig[I].GcGcdNo, 0);
                V1 = V1 + Val.gsNos03i(I, 0) + " : " + Cht.Mig[I].GsGcdName + " " + Cht.Mig[I].GsGcdKyg + " " + Str.gsChr(10);
                V1 = V1 + "      " + Val.gsNos334(SugumError,1) ;
                if (Cht.Mig[I].GsGcdBarcode != "")
                {
                    V1 = V1 + "  " + Cht.Mig[I].GsGcdBarcode;
                }
                // Shows the box size, then whatever Com.gsGdsSuToBoxEa returns for this slot's
                // quantity and box size.
                V1 = V1 + "  (" + Val.gsCurToStr122Int(Cht.Mig[I].GcGcdBoxSu, 0) + ")(" + Com.gsGdsSuToBoxEa(Cht.Mig[I].GcMcgSu, Cht.Mig[I].GcGcdBoxSu) + ") " + Str.gsChr(10);

                SugumError = "";
                // GiMcgPasonChk must be exactly 1 to put the <반품> tag in front of the status text
                // that Com.gsJmnChitGodsSelt builds from GoMcgSss1.
                if (Cht.Mig[I].GiMcgPasonChk == 1)
                {
                    SugumError = SugumError + "<반품>  ";
                }
                SugumError = SugumError + Com.gsJmnChitGodsSelt(Cht.Mig[I].GoMcgSss1);
                V1 = V1 + "      " + Val.gsCurToStr122Int(Cht.Mig[I].GcMcgSu, 0);
                // The price mark is only added when GcTpsMech1 is nonzero. If GcMcgDanga equals
                // it, ● is added. If the gcAbs/gcSub distance is under 10, ○ is added. Otherwise a
                // higher GcMcgDanga gives ▲ and a lower one gives ▼. With GcTpsMech1 1000: price
                // 1005 gives ○, 1050 gives ▲, and 950 gives ▼.
                if (Cht.Mig[I].GcTpsMech1 != 0)
                {
                    if (Cht.Mig[I].GcTpsMech1 == Cht.Mig[I].GcMcgDanga)
                    {
                        V1 = V1 + "●";
                    }
                    else if (Val.gcAbs(Val.gcSub(Cht.Mig[I].GcTpsMech1, Cht.Mig[I].GcMcgDanga, 0)) < 10)
                    {
                        V1 = V1 + "○";
                    }
                    else if (Cht.Mig[I].GcMcgDanga > Cht.Mig[I].GcTpsMech1)
                    {
                        V1 = V1 + "▲";
                    }
                    else
                    {
                        V1 = V1 + "▼";
                    }
                }
                V1 = V1 + " , " + Val.gsCurToStr122Int(Cht.Mig[I].GcMcgDanga, 0);
                // GiMcgChaChk values 1, 11, 2 and 12 each add one mark, and any other value adds
                // none. The four tests can't all match, so a slot gets at most one of these marks.
                if (Cht.Mig[I].GiMcgChaChk == 1)
                {
                    V1 = V1 + "△";
                }
                if (Cht.Mig[I].GiMcgChaChk == 11)
                {
                    V1 = V1 + "▲";
                }
                if (Cht.Mig[I].GiMcgChaChk == 2)
                {
                    V1 = V1 + "▽";
                }
                if (Cht.Mig[I].GiMcgChaChk == 12)
                {
                    V1 = V1 + "▼";
                }
                V1 = V1 + " , " + Val.gsCurToStr140(Cht.Mig[I].GcMcgHab, 0);
                // This ▼ is separate from the one in the price-mark test above, so a single slot
                // can show two ▼ marks.
                if (Cht.Mig[I].GcMcgDanga < Cht.Mig[I].GcMcgPDanga)
                {
                    V1 = V1 + "▼";
                }
                V1 = V1 + "  " + SugumError + Str.gsChr(10);

                tSum1 = tSum1 + Cht.Mig[I].GcMcgSu;
                // Com.GcGdsSuBox and Com.GcGdsSuEa are never set in this method. They are read
                // after the Com calls made for the same slot, so the box and each totals take
                // whatever those calls left behind.
                tSum2 = tSum2 + Com.GcGdsSuBox;
                tSum3 = tSum3 + Com.GcGdsSuEa;
            }
        }
        // The footer is the total of GcMcgSu over filled slots, with the box and each totals in
        // parentheses.
        V1 = V1 + "<끝>" + Str.gsChr(10) + "총수량: " + Val.gsCurToStr122Int(tSum1, 0);
        V1 = V1 + "  (" + Val.gsCurToStr122Int(tSum2, 0) + "/" + Val.gsCurToStr122Int(tSum3, 0) + ") " + Str.gsChr(10);
        Memo1Lbl.Text = V1;
    }   //ftDisplayJmnChit_Gds(


    /// <summary>
    /// Rebuilds the ListView with one item per slot from 1 to 210, empty slots included, so item
    /// i-1 always stands for slot i. With iSel 0, fiGdsRow goes back to 0. Any other value keeps
    /// the current row, and the method ends by reselecting that row through ftListView1_Selected.
    /// </summary>
    private void ftDisplayGdsEdit_Init(int iSel = 0)
    {
        // The view is detached from items before items is cleared and refilled. It is attached
        // again only after all 210 entries have been added.
        ListView1.ItemsSource = null;
        items.Clear();

        if (iSel == 0)
        {
            fiGdsRow = 0;
        }

        ListView1.Header = "처음 - 수량, 단가, 금액";
        string V1, V2, V3, V4;
        for (int i = 1; i <= 210; i++)
        {
            V1 = "";
            if (Cht.Mig[i].GcMcgGdsKey != 0)
            {
                V1 = V1 + Cht.Mig[i].GsGcdName + Str.gsChr(10);
                V1 = V1 + Cht.Mig[i].GsGcdKyg + Str.gsChr(10);
                V1 = V1 + Val.gsCurToStr122Int(Cht.Mig[i].GcMcgSu, 0);
                if (Cht.Mig[i].GcTpsMech1 != 0)
                {
                    if (Cht.Mig[i].GcTpsMech1 == Cht.Mig[i].GcMcgDanga)
                    {
                        V1 = V1 + "●";
                    }
                    else if (Val.gcAbs(Val.gcSub(Cht.Mig[i].GcTpsMech1, Cht.Mig[i].GcMcgDanga, 0)) < 10)
                    {
                        V1 = V1 + "○";
                    }
                    else if (Cht.Mig[i].GcMcgDanga > Cht.Mig[i].GcTpsMech1)
                    {
                        V1 = V1 + "▲";
                    }
                    else
                    {
                        V1 = V1 + "▼";
                    }
                }
                V1 = V1 + " , " + Val.gsCurToStr122Int(Cht.Mig[i].GcMcgDanga, 0);
                if (Cht.Mig[i].GiMcgChaChk == 1)
                {
                    V1 = V1 + "△";
                }
                if (Cht.Mig[i].GiMcgChaChk == 11)
                {
                    V1 = V1 + "▲";
                }
                if (Cht.Mig[i].GiMcgChaChk == 2)
                {
                    V1 = V1 + "▽";
                }
                if (Cht.Mig[i].GiMcgChaChk == 12)
                {
                    V1 = V1 + "▼";
                }
                V1 = V1 + " , " + Val.gsCurToStr140(Cht.Mig[i].GcMcgHab, 0);
                // When Com.GiWelderixGdsDangaNot is nonzero the ▼ for a price below GcMcgPDanga is not
                // shown. This matches ftDisplayGdsEdit_Prs, which hides prices in the same mode.
                // ftDisplayJmnChit_Gds shows this mark with no such check.
                if ((Com.GiWelderixGdsDangaNot == 0) && (Cht.Mig[i].GcMcgDanga < Cht.Mig[i].GcMcgPDanga))
                {
                    V1 = V1 + "▼";
                }
            }
            // V4 is the first column: name, spec, and the quantity/price/amount row with the same
            // marks as the memo block. For an empty slot it stays empty.
            V4 = V1;

            V1 = "";  // 출고처가 안 정해 졌으므로, Cde.Tps.GsTpsBalju가 신용체크 안 된 상태임.
            // The second column always starts with the slot number, so empty slots still get a
            // numbered row.
            V1 = V1 + Val.gsNos03i(i, 0) + Str.gsChr(10);
            if (Cht.Mig[i].GcMcgGdsKey != 0)
            {
                // The formatted goods number is cut into characters 1-3, 4-6 and 7-10. Each piece
                // goes through giValue and gsIStr, and the pieces are joined with hyphens. This
                // matches the three ChtGdsNo entries the user types.
                V2 = Val.gsNos10c(Cht.Mig[i].GcGcdNo, 0);
                V1 = V1 + Cht.Mig[i].GsGcdBarcode + Str.gsChr(10);
                V1 = V1 + Str.gsIStr(Str.giValue(Str.gsMid(V2, 1, 3)), 0, 0) + "-" + Str.gsIStr(Str.giValue(Str.gsMid(V2, 4, 3)), 0, 0) + "-" + 
                              Str.gsIStr(Str.giValue(Str.gsMid(V2, 7, 4)), 0, 0);
            }
            V3 = V1;
            // ListItem gets the goods text first and the number/barcode text second.
            items.Add(new ListItem(V4, V3));
        }
        ListView1.ItemsSource = items;
        ListView1.Footer = "끝";

        ftListView1_Selected(fiGdsRow);
    }   //ftDisplayGdsEdit_Init(


    /// <summary>
    /// Builds, for the single slot idx, the same two texts the Init loop builds for each slot. It
    /// uses the same marks and the same GiWelderixGdsDangaNot check.
    /// </summary>
    private void ftDisplayGdsEdit_x_List(int idx)
    {
        int i = idx;
        string V1 = "";
        string V2;

        // An idx whose GcMcgGdsKey is 0 skips both blocks, leaving only the slot number.
        if (Cht.Mig[i].GcMcgGdsKey != 0)
        {
            V1 = V1 + Cht.Mig[i].GsGcdName + Str.gsChr(10);
            V1 = V1 + Cht.Mig[i].GsGcdKyg + Str.gsChr(10);
            V1 = V1 + Val.gsCurToStr122Int(Cht.Mig[i].GcMcgSu, 0);
            if (Cht.Mig[i].GcTpsMech1 != 0)
            {
                if (Cht.Mig[i].GcTpsMech1 == Cht.Mig[i].GcMcgDanga)
                {
                    V1 = V1 + "●";
                }
                else if (Val.gcAbs(Val.gcSub(Cht.Mig[i].GcTpsMech1, Cht.Mig[i].GcMcgDanga, 0)) < 10)
                {
                    V1 = V1 + "○";
                }
                else if (Cht.Mig[i].GcMcgDanga > Cht.Mig[i].GcTpsMech1)
                {
                    V1 = V1 + "▲";
                }
                else
                {
                    V1 = V1 + "▼";
                }
            }
            V1 = V1 + " , " + Val.gsCurToStr122Int(Cht.Mig[i].GcMcgDanga, 0);
            if (Cht.Mig[i].GiMcgChaChk == 1)
            {
                V1 = V1 + "△";
            }
            if (Cht.Mig[i].GiMcgChaChk == 11)
            {
                V1 = V1 + "▲";
            }
            if (Cht.Mig[i].GiMcgChaChk == 2)
            {
                V1 = V1 + "▽";
            }
            if (Cht.Mig[i].GiMcgChaChk == 12)
            {
                V1 = V1 + "▼";
            }
            V1 = V1 + " , " + Val.gsCurToStr140(Cht.Mig[i].GcMcgHab, 0);
            if ((Com.GiWelderixGdsDangaNot == 0) && (Cht.Mig[i].GcMcgDanga < Cht.Mig[i].GcMcgPDanga))
            {
                V1 = V1 + "▼";
            }
        }

        V1 = "";  // 출고처가 안 정해 졌으므로, Cde.Tps.GsTpsBalju가 신용체크 안 된 상태임.
        V1 = V1 + Val.gsNos03i(i, 0) + Str.gsChr(10);
        if (Cht.Mig[i].GcMcgGdsKey != 0)
        {
            V2 = Val.gsNos10c(Cht.Mig[i].GcGcdNo, 0);
            V1 = V1 + Cht.Mig[i].GsGcdBarcode + Str.gsChr(10);
            V1 = V1 + Str.gsIStr(Str.giValue(Str.gsMid(V2, 1, 3)), 0, 0) + "-" + Str.gsIStr(Str.giValue(Str.gsMid(V2, 4, 3)), 0, 0) + "-" +
                          Str.gsIStr(Str.giValue(Str.gsMid(V2, 7, 4)), 0, 0);
        }
    }   //ftDisplayGdsEdit_x_List(


    /// <summary>
    /// Blanks every header control and the memo. This is only the display: Cht.Mip is left as it
    /// is.
    /// </summary>
    private void ftDisplayClear()
    {
        ChtNoEtr.Text = "";
        ChtPsnNoEtr.Text = "";
        ChtPsnNameLbl.Text = "";
        ChtPsnCheckLbl.Text = "";
        ChtTrsNoEtr.Text = "";
        ChtTrsNameLbl.Text = "";
        // A GiFrmJumunBalju of 1 captions the trader button 매입처, and any other value gives 매출처.
        // ftDisplayMovClear_Trs applies the same rule.
        ChtTrsBtn.Text = Com.GiFrmJumunBalju == 1 ? "매입처" : "매출처";
        ChtPsnCheckLbl.Text = "";
        GdsPriceBtn.Text = "";
        ChtSugumEtr.Text = "";
        ChtDcEtr.Text = "";
        Memo1Lbl.Text = "";
        ChtHabLbl.Text = "";
        WelderixBottomBtn.Text = "";
    }


    /// <summary>
    /// Copies the edit fields of the current line into the line-entry controls. It only reads the
    /// fields, so they must already be loaded, for example by ftDisplayGdsName.
    /// </summary>
    private void ftDisplayGdsEdit_Gds()
    {
        ChtGdsNo0Etr.Text = Str.gsIStr(fiGdsNo0, 1, 0);
        ChtGdsNo1Etr.Text = Str.gsIStr(fiGdsNo1, 1, 0);
        ChtGdsNo2Etr.Text = Str.gsIStr(fiGdsNo2, 1, 0);
        ChtGdsNameLbl.Text = fsGdsName;
        ChtGdsKygLbl.Text = fsGdsKyg;
        ChtGdsBarcodeLbl.Text = fsGdsBarcode;
        ChtGdsTaxLbl.Text = "";
        // The tax label checks fiGdsTax first. 0 gives 과세. Otherwise fiGdsZtax 0 gives 면세, and
        // anything else gives 영세.
        if (fiGdsTax == 0)
        {
            ChtGdsTaxLbl.Text = "과세";
        }
        else if (fiGdsZtax == 0)
        {
            ChtGdsTaxLbl.Text = "면세";
        }
        else
        {
            ChtGdsTaxLbl.Text = "영세";
        }
        ChtGdsBoxSuLbl.Text = Val.gsCurToStr122Int(fcGdsBoxSu, 1);
        ChtGdsDanwiLbl.Text = fsGdsDanwi;

        ChtGdsSuEtr.Text = Val.gsCurToStr122Int(fcGdsSu, 1);
        ChtGdsBoxEtr.Text = Val.gsCurToStr122Int(fcGdsBox, 1);
        ChtGdsEaEtr.Text = Val.gsCurToStr122Int(fcGdsEa, 1);
        ChtGdsDangaEtr.Text = Val.gsCurToStr122Int(fcGdsDanga, 1);
        ChtGdsHabEtr.Text = Val.gsCurToStr140(fcGdsHab, 1);
        ChtGdsBanpumChk.IsChecked = false;
        if (fiGdsBanpum == 1)
        {
            ChtGdsBanpumChk.IsChecked = true;
        }
        // A line with no resolved goods key shows no tax label, whatever the tax flags hold.
        if (fcGdsKey == 0)
        {
            ChtGdsTaxLbl.Text = "";
        }
    }   //ftDisplayGdsEdit_Gds(


    /// <summary>
    /// Blanks only the line-entry controls. The fi/fc/fs fields keep their values, and
    /// ftGdsEditVarClear is the method that resets those.
    /// </summary>
    private void ftDisplayClear_Gds()
    {
        ChtGdsNo0Etr.Text = "";
        ChtGdsNo1Etr.Text = "";
        ChtGdsNo2Etr.Text = "";
        ChtGdsNameLbl.Text = "";
        ChtGdsKygLbl.Text = "";
        ChtGdsBarcodeLbl.Text = "";
        ChtGdsTaxLbl.Text = "";
        ChtGdsBoxSuLbl.Text = "";
        ChtGdsDanwiLbl.Text = "";
        ChtGdsSuEtr.Text = "";
        ChtGdsBoxEtr.Text = "";
        ChtGdsEaEtr.Text = "";
        ChtGdsDangaEtr.Text = "";
        ChtGdsHabEtr.Text = "";
        ChtGdsBanpumChk.IsChecked = false;
    }   //ftDisplayClear_Gds(


    /// <summary>
    /// Fills the price panel from the fc/fs price fields. Masking by GiWelderixGdsDangaNot decides
    /// which labels show "*" in place of a number.
    /// </summary>
    private void ftDisplayGdsEdit_Prs()
    {
        ChtGdsMech1Lbl.Text = Val.gsCurToStr122Int(fcGdsMech1, 1);
        ChtGdsMech2Lbl.Text = Val.gsCurToStr122Int(fcGdsMech2, 1);
        ChtGdsMech3Lbl.Text = Val.gsCurToStr122Int(fcGdsMech3, 1);
        ChtGdsSpMech1Lbl.Text = Val.gsCurToStr122Int(fcGdsSpMech1, 1);
        ChtGdsSpMech2Lbl.Text = Val.gsCurToStr122Int(fcGdsSpMech2, 1);
        ChtGdsSpMech3Lbl.Text = Val.gsCurToStr122Int(fcGdsSpMech3, 1);
        ChtGdsSome1Lbl.Text = Val.gsCurToStr122Int(fcGdsSome1, 1);
        // Danga1 is hidden whenever GiWelderixGdsDangaNot is nonzero, whatever GiFrmJumunBalju is.
        if (Com.GiWelderixGdsDangaNot == 0)
        {
            ChtGdsDanga1Lbl.Text = Val.gsCurToStr122Int(fcGdsDanga1, 1);
        }
        else
        {
            ChtGdsDanga1Lbl.Text = "*";
        }
        // The five date captions are always written. They are only replaced with defaults below
        // when no goods is resolved.
        ChtGdsLtMech01Btn.Text = fsGdsLtMech01_Date;
        ChtGdsLtMech02Btn.Text = fsGdsLtMech02_Date;
        ChtGdsLtMech03Btn.Text = fsGdsLtMech03_Date;
        ChtGdsLtMech04Btn.Text = fsGdsLtMech04_Date;
        ChtGdsLtMech05Btn.Text = fsGdsLtMech05_Date;
        // The recent-price history is hidden only when both flags are nonzero. For example, flag 1
        // with GiFrmJumunBalju 0 still shows it.
        if (Com.GiWelderixGdsDangaNot == 0 || Com.GiFrmJumunBalju == 0)
        {
            ChtGdsLtMech01Lbl.Text = Val.gsCurToStr122Int(fcGdsLtMech01_Danga, 1);
            ChtGdsLtMech02Lbl.Text = Val.gsCurToStr122Int(fcGdsLtMech02_Danga, 1);
            ChtGdsLtMech03Lbl.Text = Val.gsCurToStr122Int(fcGdsLtMech03_Danga, 1);
            ChtGdsLtMech04Lbl.Text = Val.gsCurToStr122Int(fcGdsLtMech04_Danga, 1);
            ChtGdsLtMech05Lbl.Text = Val.gsCurToStr122Int(fcGdsLtMech05_Danga, 1);
            ChtGdsLtMech01SuLbl.Text = Val.gsCurToStr122Int(fcGdsLtMech01_Su, 1);
            ChtGdsLtMech02SuLbl.Text = Val.gsCurToStr122Int(fcGdsLtMech02_Su, 1);
            ChtGdsLtMech03SuLbl.Text = Val.gsCurToStr122Int(fcGdsLtMech03_Su, 1);
            ChtGdsLtMech04SuLbl.Text = Val.gsCurToStr122Int(fcGdsLtMech04_Su, 1);
            ChtGdsLtMech05SuLbl.Text = Val.gsCurToStr122Int(fcGdsLtMech05_Su, 1);
            ChtGdsLtMech1Lbl.Text = Val.gsCurToStr122Int(fcGdsLtMech1, 1);
            ChtGdsTsMech1Lbl.Text = Val.gsCurToStr122Int(fcGdsTsMech1, 1);
            ChtGdsTsMech2Lbl.Text = Val.gsCurToStr122Int(fcGdsTsMech2, 1);
        }
        else
        {
            ChtGdsLtMech01Lbl.Text = "*";
            ChtGdsLtMech02Lbl.Text = "*";
            ChtGdsLtMech03Lbl.Text = "*";
            ChtGdsLtMech04Lbl.Text = "*";
            ChtGdsLtMech05Lbl.Text = "*";
            ChtGdsLtMech01SuLbl.Text = "*";
            ChtGdsLtMech02SuLbl.Text = "*";
            ChtGdsLtMech03SuLbl.Text = "*";
            ChtGdsLtMech04SuLbl.Text = "*";
            ChtGdsLtMech05SuLbl.Text = "*";
            ChtGdsLtMech1Lbl.Text = "*";
            ChtGdsTsMech1Lbl.Text = "*";
            ChtGdsTsMech2Lbl.Text = "*";
        }
        // With no goods key, the buttons fall back to the same 최종1 to 최종5 captions that
        // ftDisplayClear_Prs sets.
        if (fcGdsKey == 0)
        {
            ChtGdsLtMech01Btn.Text = "최종1";
            ChtGdsLtMech02Btn.Text = "최종2";
            ChtGdsLtMech03Btn.Text = "최종3";
            ChtGdsLtMech04Btn.Text = "최종4";
            ChtGdsLtMech05Btn.Text = "최종5";
        }
    }   //ftDisplayGdsEdit_Prs(


    /// <summary>
    /// Blanks the price panel to the same state as an unresolved goods. It is used both when the
    /// number is cleared and when the lookup finds nothing.
    /// </summary>
    private void ftDisplayClear_Prs()
    {
        ChtGdsMech1Lbl.Text = "";
        ChtGdsMech2Lbl.Text = "";
        ChtGdsMech3Lbl.Text = "";
        ChtGdsSpMech1Lbl.Text = "";
        ChtGdsSpMech2Lbl.Text = "";
        ChtGdsSpMech3Lbl.Text = "";
        ChtGdsSome1Lbl.Text = "";
        ChtGdsDanga1Lbl.Text = "";
        ChtGdsLtMech01Btn.Text = "최종1";
        ChtGdsLtMech02Btn.Text = "최종2";
        ChtGdsLtMech03Btn.Text = "최종3";
        ChtGdsLtMech04Btn.Text = "최종4";
        ChtGdsLtMech05Btn.Text = "최종5";
        ChtGdsLtMech01Lbl.Text = "";
        ChtGdsLtMech02Lbl.Text = "";
        ChtGdsLtMech03Lbl.Text = "";
        ChtGdsLtMech04Lbl.Text = "";
        ChtGdsLtMech05Lbl.Text = "";
        ChtGdsLtMech01SuLbl.Text = "";
        ChtGdsLtMech02SuLbl.Text = "";
        ChtGdsLtMech03SuLbl.Text = "";
        ChtGdsLtMech04SuLbl.Text = "";
        ChtGdsLtMech05SuLbl.Text = "";
        ChtGdsLtMech1Lbl.Text = "";
        ChtGdsTsMech1Lbl.Text = "";
        ChtGdsTsMech2Lbl.Text = "";
    }   //ftDisplayClear_Prs(


    /// <summary>
    /// Clears the person controls and also zeroes the person part of Cht.Mip. Once GcMctPsnKey is
    /// 0, ftDisplayCarJego stops writing its stock line.
    /// </summary>
    private void ftDisplayMovClear_Psn()
    {
        ChtPsnNoEtr.Text = "";
        ChtPsnNameLbl.Text = "";
        ChtPsnCheckLbl.Text = "";  // 20250209
        Cht.Mip.GcMctPsnKey = 0;
        Cht.Mip.GoPcdNo = 0;
        Cht.Mip.GcPcdKey = 0;
        Cht.Mip.GsPcdName = "";
    }


    /// <summary>
    /// Clears the trader controls and the trader part of Cht.Mip. Later goods lookups in
    /// ftDisplayGdsName then pass a GcMctTrsKey of 0.
    /// </summary>
    private void ftDisplayMovClear_Trs()
    {
        ChtTrsNoEtr.Text = "";
        ChtTrsNameLbl.Text = "";
        ChtTrsBtn.Text = Com.GiFrmJumunBalju == 1 ? "매입처" : "매출처";
        ChtPsnCheckLbl.Text = "";
        GdsPriceBtn.Text = "";
        Cht.Mip.GcMctTrsKey = 0;
        Cht.Mip.GoTcdNo = 0;
        Cht.Mip.GcTcdKey = 0;
        Cht.Mip.GiTcdIO = 0;
        Cht.Mip.GsTcdName = "";
        Cht.Mip.GsTcdPsn = "";
        Cht.Mip.GiTcdSel1 = 0;     // 선입금관리
        Cht.Mip.GiTcdSel2 = 0;   
        // The Psn fields reset here are the ones ftDisplayJmnChit_Trs shows in ChtPsnCheckLbl.
        // That is why the label is also cleared above.
        Cht.Mip.GoPsnNo = 0;       // 20250209
        Cht.Mip.GcPsnKey = 0;      
        Cht.Mip.GsPsnName = "";
    }


    /// <summary>
    /// Resets the page fields for the line being edited. Master data, price history and computed
    /// values are always zeroed.
    /// </summary>
    private void ftGdsEditVarClear(int iSel)
    {
        fcGdsNo = 0;
        fcGdsKey = 0;
        fsGdsName = "";
        fsGdsKyg = "";
        fsGdsBarcode = "";
        fsGdsDanwi = "";
        fsGdsCompNo = "";
        fiGdsTax = 0;
        fiGdsZtax = 0;
        fcGdsBoxSu = 0;
        fcGdsDanga1 = 0;
        fcGdsDanga2 = 0;
        fcGdsDanga3 = 0;
        fcGdsMech1 = 0;
        fcGdsMech2 = 0;
        fcGdsMech3 = 0;
        fcGdsSpMech1 = 0;
        fcGdsSpMech2 = 0;
        fcGdsSpMech3 = 0;
        fcGdsSome1 = 0;
        fcGdsSome2 = 0;
        fcGdsTsMech1 = 0;
        fcGdsTsMech2 = 0;
        fcGdsLtMech1 = 0;
        fsGdsLtMech01_Date = "";
        fsGdsLtMech02_Date = "";
        fsGdsLtMech03_Date = "";
        fsGdsLtMech04_Date = "";
        fsGdsLtMech05_Date = "";
        fcGdsLtMech01_Su = 0;
        fcGdsLtMech02_Su = 0;
        fcGdsLtMech03_Su = 0;
        fcGdsLtMech04_Su = 0;
        fcGdsLtMech05_Su = 0;
        fcGdsLtMech01_Danga = 0;
        fcGdsLtMech02_Danga = 0;
        fcGdsLtMech03_Danga = 0;
        fcGdsLtMech04_Danga = 0;
        fcGdsLtMech05_Danga = 0;
        fcGdsChaek = 0;
        fiGdsChaekChk = 0;
        // Only iSel 0 also resets the typed number parts, quantity, price, amount and return
        // state. ftDisplayGdsNoClear passes 1, so a failed lookup keeps what the user entered.
        if (iSel == 0)
        {
            fiGdsNo0 = 0;
            fiGdsNo1 = 0;
            fiGdsNo2 = 0;
            fcGdsSu = 0;
            fcGdsDanga = 0; 
            fcGdsHab = 0;
            fiGdsBanpum = 0;
            fcGdsExchg = 0;
            fcGdsBanpum = 0;
        }

        fcGdsBox = 0;
        fcGdsEa = 0;
        fcGdsGdanga = 0;
        fcGdsGum = 0;
        fcGdsBuga = 0;
        fcGdsNtx = 0;
        fcGdsZtax = 0;
        fcGdsWdanga = 0;
        fcGdsWonga = 0;
        fcGdsIik = 0;
        fcGdsIrt1 = 0;
        fcGdsIrt2 = 0;
    }   //ftGdsEditVarClear(


    /// <summary>
    /// Resolves fiGdsNo0 to fiGdsNo2 into fcGdsKey, loads that goods into the fields, and refreshes
    /// the panel. If any part is 0, no lookup is done and the key is 0.
    /// </summary>
    private void ftDisplayGdsName()
    {
        fcGdsNo = Val.gcNos10T3(fiGdsNo0, fiGdsNo1, fiGdsNo2);
        if (fiGdsNo0 == 0 || fiGdsNo1 == 0 || fiGdsNo2 == 0)
        {
            fcGdsKey = 0;
        }
        else
        {
            // The key is taken from Cde.Gds only when Dfn.gsReadGdsCode returns a non-empty
            // string. So the lookup must run before Cde.Gds is read.
            if (Dfn.gsReadGdsCode(Str.gsCStr(fcGdsNo, 0, 0), Cht.Mip.GcMctTrsKey, 0) != "")
            {
                fcGdsKey = Cde.Gds.GcGcdKey;
            }
            else
            {
                fcGdsKey = 0;
            }
        }
        if (fcGdsKey != 0)
        {
            // The price read runs before the copies because they read Cde.Gds and the Dfn
            // GsGdsLtMech/GcGdsLtMech values after it.
            Dfn.gtReadGdsPrice_Trs(fcGdsKey, Cht.Mip.GcMctTrsKey, Com.GiFrmJumunBalju);
            fsGdsName = Cde.Gds.GsGcdName;
            fsGdsKyg = Cde.Gds.GsGcdKyg;
            fsGdsBarcode = Cde.Gds.GsGcdBarcode;
            fsGdsDanwi = Cde.Gds.GsGcdDanwi;
            fsGdsCompNo = Cde.Gds.GsGcdCompNo;
            fiGdsTax = Cde.Gds.GiGcdTax;
            fiGdsZtax = Cde.Gds.GiGcdZtax;
            fcGdsBoxSu = Cde.Gds.GcGcdBoxSu;
            fcGdsDanga1 = Cde.Gds.GcGcdDanga;
            fcGdsDanga2 = Cde.Gds.GcGcdDanga2;
            fcGdsDanga3 = Cde.Gds.GcGcdDanga3;
            fcGdsMech1 = Cde.Gds.GcGcdMech;
            fcGdsMech2 = Cde.Gds.GcGcdMech2;
            fcGdsMech3 = Cde.Gds.GcGcdMech3;
            fcGdsSpMech1 = Cde.Gds.GcGcdSpMech;
            fcGdsSpMech2 = Cde.Gds.GcGcdSpMech2;
            fcGdsSpMech3 = Cde.Gds.GcGcdSpMech3;
            fcGdsSome1 = Cde.Gds.GcGcdSome;
            fcGdsSome2 = Cde.Gds.GcGcdSome2;
            // GiFrmJumunBalju 0 takes the Mech and Lmc figures. Any other value takes the Meip and
            // Lmi figures into the same fields.
            if (Com.GiFrmJumunBalju == 0)
            {
                fcGdsTsMech1 = Cde.Gds.GcTpsMech1;
                fcGdsTsMech2 = Cde.Gds.GcTpsMech2;
                fcGdsLtMech1 = Cde.Gds.GcLmcDanga;
            }
            else
            {
                fcGdsTsMech1 = Cde.Gds.GcTpsMeip1;
                fcGdsTsMech2 = Cde.Gds.GcTpsMeip2;
                fcGdsLtMech1 = Cde.Gds.GcLmiDanga;
            }
            fsGdsLtMech01_Date = Dfn.GsGdsLtMech01_Date;
            fsGdsLtMech02_Date = Dfn.GsGdsLtMech02_Date;
            fsGdsLtMech03_Date = Dfn.GsGdsLtMech03_Date;
            fsGdsLtMech04_Date = Dfn.GsGdsLtMech04_Date;
            fsGdsLtMech05_Date = Dfn.GsGdsLtMech05_Date;
            fcGdsLtMech01_Su = Dfn.GcGdsLtMech01_Su;
            fcGdsLtMech02_Su = Dfn.GcGdsLtMech02_Su;
            fcGdsLtMech03_Su = Dfn.GcGdsLtMech03_Su;
            fcGdsLtMech04_Su = Dfn.GcGdsLtMech04_Su;
            fcGdsLtMech05_Su = Dfn.GcGdsLtMech05_Su;
            fcGdsLtMech01_Danga = Dfn.GcGdsLtMech01_Danga;
            fcGdsLtMech02_Danga = Dfn.GcGdsLtMech02_Danga;
            fcGdsLtMech03_Danga = Dfn.GcGdsLtMech03_Danga;
            fcGdsLtMech04_Danga = Dfn.GcGdsLtMech04_Danga;
            fcGdsLtMech05_Danga = Dfn.GcGdsLtMech05_Danga;
            ChtGdsNo0Etr.Text = Str.gsIStr(fiGdsNo0, 1, 0);
            ChtGdsNo1Etr.Text = Str.gsIStr(fiGdsNo1, 1, 0);
            ChtGdsNo2Etr.Text = Str.gsIStr(fiGdsNo2, 1, 0);
            ChtGdsNameLbl.Text = fsGdsName;
            ChtGdsKygLbl.Text = fsGdsKyg;
            ChtGdsBarcodeLbl.Text = fsGdsBarcode;
            ChtGdsTaxLbl.Text = "";
            if (fiGdsTax == 0)
            {
                ChtGdsTaxLbl.Text = "과세";
            }
            else if (fiGdsZtax == 0)
            {
                ChtGdsTaxLbl.Text = "면세";
            }
            else
            {
                ChtGdsTaxLbl.Text = "영세";
            }
            ChtGdsBoxSuLbl.Text = Val.gsCurToStr122Int(fcGdsBoxSu, 1);
            ChtGdsDanwiLbl.Text = fsGdsDanwi;

            // The box and each entries are written only after ftComputeGdsEdit, so they show the
            // values it computes from the newly loaded box size.
            ftComputeGdsEdit();
            ChtGdsBoxEtr.Text = Val.gsCurToStr122Int(fcGdsBox, 1);
            ChtGdsEaEtr.Text = Val.gsCurToStr122Int(fcGdsEa, 1);

            ftDisplayGdsEdit_Prs();

            ftDisplayCarJego(fcGdsKey);

        }   // if (fcGdsKey <> 0.00) then
        else
        {
            // When nothing is found, master fields and labels are cleared but the typed quantity,
            // price and amount stay.
            ftDisplayGdsNoClear();
            ftDisplayClear_Prs();
            ftDisplayCarJego(0);
        }
    }   //ftDisplayGdsName(


    /// <summary>
    /// Clears the goods labels and master fields while keeping the typed inputs, by passing 1. It
    /// then blanks the price panel and the stock line.
    /// </summary>
    private void ftDisplayGdsNoClear()
    {
        ChtGdsNameLbl.Text = "";
        ChtGdsKygLbl.Text = "";
        ChtGdsBarcodeLbl.Text = "";
        ChtGdsTaxLbl.Text = "";
        ChtGdsBoxSuLbl.Text = "";
        ChtGdsDanwiLbl.Text = "";
        ChtGdsBoxEtr.Text = "";
        ChtGdsEaEtr.Text = "";
        ftGdsEditVarClear(1);
        ftDisplayClear_Prs();
        ftDisplayCarJego(0);
    }   //ftDisplayGdsNoClear(



    /// <summary>
    /// Writes the car-stock line only when GiFrmJumunBalju is 0, GiWelderixCarJego is 1, a person
    /// is set, and fiYear/fiMon/fiDay equal today. When any check fails, WelderixBottomBtn keeps
    /// its old text.
    /// </summary>
    private void ftDisplayCarJego(decimal GdsKey)
    {
        if (Com.GiFrmJumunBalju == 0 && Com.GiWelderixCarJego == 1)
        {
            if (Cht.Mip.GcMctPsnKey != 0)
            {
                string V1;
                // Today is formatted as yyyy-MM-dd and read back by position: characters 1-4 give
                // the year, 6-7 the month, and 9-10 the day.
                V1 = System.DateTime.Today.ToString("yyyy-MM-dd");
                int iYear1 = Str.giValue(Str.gsMid(V1, 1, 4));
                int iMon1 = Str.giValue(Str.gsMid(V1, 6, 2));
                int iDay1 = Str.giValue(Str.gsMid(V1, 9, 2));
                if (fiYear == iYear1 && fiMon == iMon1 && fiDay == iDay1)
                {
                    decimal npJegoSu, npJumunSu, npJamSu;
                    // Once every check passes, the line is blanked first, so a GdsKey of 0 leaves
                    // it empty.
                    WelderixBottomBtn.Text = "";
                    if (GdsKey != 0)
                    {
                        npJegoSu = Dfn.gcGetCarJego(Cht.Mip.GcMctPsnKey, GdsKey, iYear1, iMon1, iDay1);
                        npJumunSu = Dfn.gcGetJmnGods(Cht.Mip.GcMctPsnKey, GdsKey, iYear1, iMon1, iDay1);
                        // The remaining amount is car stock minus ordered quantity for the same
                        // person, goods and day. For example, stock 50 and ordered 20 show 남음 30.
                        // If orders exceed stock, the result is negative.
                        npJamSu = npJegoSu - npJumunSu;
                        WelderixBottomBtn.Text = "차량재고: " + Val.gsCurToStr122Int(npJegoSu, 0) + " 주문: " + Val.gsCurToStr122Int(npJumunSu, 0) + " 남음: " + Val.gsCurToStr122Int(npJamSu, 0);
                    }
                }
            }
        }
    }   //ftDisplayCarJego(
    // 전표를 고치는 동안만 (fiChitEdit 1, 2) 담당자, 거래처, 수금, 할인과 상품 입력을 쓸 수 있다.
    private void ftEnableAllButton()
    {
        ftEnableAllButton_Set(true);
    }

    private void ftDisableAllButton()
    {
        ftEnableAllButton_Set(false);
    }

    /// <summary>
    /// One switch covers the person, trader, collection and discount inputs with their clear
    /// buttons, plus ChtGdsEditBtn.
    /// </summary>
    private void ftEnableAllButton_Set(bool bOn)
    {
        ChtPsnBtn.IsEnabled = bOn;
        ChtPsnNoEtr.IsEnabled = bOn;
        ChtPsnNoClearBtn.IsEnabled = bOn;
        ChtTrsBtn.IsEnabled = bOn;
        ChtTrsNoEtr.IsEnabled = bOn;
        ChtTrsNoClearBtn.IsEnabled = bOn;
        ChtSugumBtn.IsEnabled = bOn;
        ChtSugumEtr.IsEnabled = bOn;
        ChtSugumClearBtn.IsEnabled = bOn;
        ChtDcBtn.IsEnabled = bOn;
        ChtDcEtr.IsEnabled = bOn;
        ChtDcClearBtn.IsEnabled = bOn;
        ChtGdsEditBtn.IsEnabled = bOn;
    }

    // 상품 한 줄을 넣거나 고치는 동안만 (fiGodsEdit 1, 2) 줄 입력을 쓸 수 있다.
    private void ftEnableAllButton_Gds()
    {
        ftEnableAllButton_Gds_Set(true);
    }

    private void ftDisableAllButton_Gds()
    {
        ftEnableAllButton_Gds_Set(false);
    }

    /// <summary>
    /// The line-entry switch covers the number parts, quantity, box, each, price, amount, return
    /// and minus checks, and the enter, exit and price buttons.
    /// </summary>
    private void ftEnableAllButton_Gds_Set(bool bOn)
    {
        ChtGdsNoBtn.IsEnabled = bOn;
        ChtGdsNo0Etr.IsEnabled = bOn;
        ChtGdsNo1Etr.IsEnabled = bOn;
        ChtGdsNo2Etr.IsEnabled = bOn;
        ChtGdsNoClearBtn.IsEnabled = bOn;
        ChtGdsSuEtr.IsEnabled = bOn;
        ChtGdsBoxEtr.IsEnabled = bOn;
        ChtGdsEaEtr.IsEnabled = bOn;
        ChtGdsDangaEtr.IsEnabled = bOn;
        ChtGdsHabEtr.IsEnabled = bOn;
        ChtGdsChangeBtn.IsEnabled = bOn;
        ChtGdsBanpumChk.IsEnabled = bOn;
        ChtMinusChk.IsEnabled = bOn;
        ChtGdsEnterBtn.IsEnabled = bOn;
        ChtGdsExitBtn.IsEnabled = bOn;
        ChtGdsPriceBtn.IsEnabled = bOn;
    }

    // 읽은 전표 (Cht.Mip, Cht.Mig) 를 모두 보인다.
    private void ftDisplayJmnChit()
    {
        // The header is shown first and the line block last. ChtNoEtr is not set here;
        // ftDisplayJmnChit_Cht does that on its own.
        ftDisplayJmnChit_Psn();
        ftDisplayJmnChit_Trs();
        ChtSugumEtr.Text = Val.gsCurToStr140(Cht.Mip.GcMctJikup, 1);
        ChtDcEtr.Text = Val.gsCurToStr140(Cht.Mip.GcMctDc, 1);
        ftDisplayJmnChit_Hab();
        ftDisplayJmnChit_Gds();
    }

    private void ftDisplayJmnChit_Cht()
    {
        ChtNoEtr.Text = Str.gsOStr(Cht.Mip.GoMctChtNo, 0, 0);
    }

    private void ftDisplayJmnChit_Hab()
    {
        // Shows the chit total, followed by GcMctMiji in parentheses after 미수.
        ChtHabLbl.Text = Val.gsCurToStr140(Cht.Mip.GcMctHab, 0) + "  (미수 " + Val.gsCurToStr140(Cht.Mip.GcMctMiji, 0) + ")";
    }

    private void ftDisplayJmnChit_Psn()
    {
        // The entry shows GoPcdNo and the label shows GsPcdName, both straight from Cht.Mip.
        ChtPsnNoEtr.Text = Str.gsOStr(Cht.Mip.GoPcdNo, 1, 0);
        ChtPsnNameLbl.Text = Cht.Mip.GsPcdName;
    }

    private void ftDisplayJmnChit_Trs()
    {
        ChtTrsNoEtr.Text = Str.gsOStr(Cht.Mip.GoTcdNo, 1, 0);
        ChtTrsNameLbl.Text = Cht.Mip.GsTcdName;
        // ChtPsnCheckLbl is filled from GsPsnName, not from GsPcdName. ftDisplayMovClear_Trs
        // clears that field, and ftDisplayMovClear_Psn clears the label.
        ChtPsnCheckLbl.Text = Cht.Mip.GsPsnName;  // 20250209
    }
}   //public partial class JmnChit : ContentPage
