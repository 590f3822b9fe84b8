/*
 * Fills the chit's line array Cht.Mig from two selection lists. ftMoveJmnEdit takes goods keys and
 * quantities and prices each line in full. ftGdsSelectMove takes goods numbers and sets only the
 * goods data and a unit price. Each goods record is read with Dfn.gsReadGdsCode into Cde.Gds and
 * copied into the row that fiGetLastLine returns. The unit price comes from Com.GiGdsPriceSet and
 * Com.GiTrsPriceSet, and Com.GiFrmJumunBalju chooses between two sets of price fields. Both paths
 * then recompute totals, save with Dfn.gtJmnChit_Temp_Save and select the last row filled. Small
 * helpers cover Bluetooth printing, modal messages and page scaling.
 */
using Microsoft.Maui.ApplicationModel;
using ZXing.Net.Maui;
using Shiny.BluetoothLE;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace BraveTo;

public partial class JmnChit : ContentPage
{
    /// <summary>
    /// The selection arrays are read from index 1 to GiJmnEditGdsCnt. Each goods record is staged
    /// in the page's fc/fs/fi fields, which ftComputeGdsEdit then reads as shared state before the
    /// results are copied into Cht.Mig[i].
    /// </summary>
    void ftMoveJmnEdit()
    {
        int i;
        bool vFull = false;
        for(int j = 1; j <= Sel.GiJmnEditGdsCnt; ++j)
        {
            // A return of 0 means no row is free. The loop stops there, and rows written in
            // earlier passes stay in Cht.Mig.
            i = fiGetLastLine(); 
            if (i == 0)
            {
                DependencyService.Get<IMessage>().ToastLongMessage("등록불가[" + Str.gsIStr(210) + "초과]"); 
                // vFull only skips the list refresh after the loop; totals and the temp save still
                // run.
                vFull = true;
                break;
            }

            fcGdsKey = Sel.GcJmnEditGdsKey[j]; 
            fcGdsSu = Sel.GcJmnEditGdsSu[j]; 
            Dfn.gsReadGdsCode(Str.gsCStr(fcGdsKey), Cht.Mip.GcMctTrsKey, 1); 
            fcGdsNo = Cde.Gds.GcGcdNo; 
            fsGdsName = Cde.Gds.GsGcdName; 
            fsGdsKyg = Cde.Gds.GsGcdKyg; 
            fsGdsBarcode = Cde.Gds.GsGcdBarcode; 
            fiGdsTax = Cde.Gds.GiGcdTax; 
            fiGdsZtax = Cde.Gds.GiGcdZtax; 
            fcGdsBoxSu = Cde.Gds.GcGcdBoxSu; 
            fsGdsDanwi = Cde.Gds.GsGcdDanwi; 
            fsGdsCompNo = Cde.Gds.GsGcdCompNo; 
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
            // The sales fields (Mech/Lmc) or the purchase fields (Meip/Lmi) go into the same three
            // slots, so the price choice and the store below read one set of names for either
            // form.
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

            // The price starts at 0. Tiers 1 to 6 apply only when GiFrmJumunBalju is 0, so on the
            // other form the price stays 0 unless the block below sets it. Example: with
            // GiFrmJumunBalju 0 and GiGdsPriceSet 2, the price is fcGdsMech2.
            fcGdsDanga = 0; 
            if (Com.GiFrmJumunBalju == 0)
            {
                if (Com.GiGdsPriceSet == 1) 
                    fcGdsDanga = fcGdsMech1;
            }
            if (Com.GiFrmJumunBalju == 0)
            {
                if (Com.GiGdsPriceSet == 2) 
                    fcGdsDanga = fcGdsMech2;
            }
            if (Com.GiFrmJumunBalju == 0)
            {
                if (Com.GiGdsPriceSet == 3) 
                    fcGdsDanga = fcGdsMech3;
            }
            if (Com.GiFrmJumunBalju == 0)
            {
                if (Com.GiGdsPriceSet == 4) 
                    fcGdsDanga = fcGdsSpMech1;
            }
            if (Com.GiFrmJumunBalju == 0)
            {
                if (Com.GiGdsPriceSet == 5) 
                    fcGdsDanga = fcGdsSpMech2;
            }
            if (Com.GiFrmJumunBalju == 0)
            {
                if (Com.GiGdsPriceSet == 6) 
                    fcGdsDanga = fcGdsSpMech3;
            }
            // Price tiers 7 (latest price) and the customer-specific price apply on the order
            // form, or on the purchase form when GiWelderixGdsDangaNot is 0. A non-zero
            // customer-specific price overrides every tier, including tier 7.
            if ((Com.GiWelderixGdsDangaNot == 0) || (Com.GiFrmJumunBalju == 0))
            {
                if (Com.GiGdsPriceSet == 7) 
                    fcGdsDanga = fcGdsLtMech1;
                // On the purchase form, fcGdsTsMech1 holds GcTpsMeip1 from the slot filling above,
                // so this one check covers both forms.
                if (Com.GiTrsPriceSet == 1 && fcGdsTsMech1 != 0)
                    fcGdsDanga = fcGdsTsMech1;
            }

            fcGdsHab = Val.gcMul(fcGdsSu, fcGdsDanga, 1);
            // A negative quantity marks the line with fiGdsBanpum = 1. Example: quantity -2 gives
            // 1, and quantity 3 gives 0.
            fiGdsBanpum = 0; 
            if (fcGdsSu < 0)
                fiGdsBanpum = 1;

            // This must run before the copy. fcGdsGdanga, fcGdsGum, fcGdsBuga, fcGdsNtx,
            // fcGdsZtax, fcGdsWdanga, fcGdsIik, fcGdsChaek and fiGdsChaekChk are stored below but
            // are not set in this method.
            ftComputeGdsEdit(); 
            Cht.Mig[i].GcMcgGdsKey = fcGdsKey; 
            Cht.Mig[i].GcMcgSu = fcGdsSu; 
            Cht.Mig[i].GcMcgDanga = fcGdsDanga; 
            Cht.Mig[i].GcMcgGDanga = fcGdsGdanga; 
            Cht.Mig[i].GcMcgHab = fcGdsHab; 
            Cht.Mig[i].GcMcgGum = fcGdsGum; 
            Cht.Mig[i].GcMcgBuga = fcGdsBuga; 
            Cht.Mig[i].GcMcgNtx = fcGdsNtx; 
            Cht.Mig[i].GcMcgZtax = fcGdsZtax; 
            Cht.Mig[i].GiMcgPasonChk = fiGdsBanpum; 
            Cht.Mig[i].GcMcgPDanga = fcGdsWdanga; 
            Cht.Mig[i].GcMcgIik = fcGdsIik; 
            Cht.Mig[i].GcMcgChaek = fcGdsChaek; 
            Cht.Mig[i].GiMcgChaChk = fiGdsChaekChk; 
            Cht.Mig[i].GcGcdNo = fcGdsNo; 
            Cht.Mig[i].GcGcdKey = fcGdsKey; 
            Cht.Mig[i].GsGcdName = fsGdsName; 
            Cht.Mig[i].GsGcdKyg = fsGdsKyg; 
            Cht.Mig[i].GsGcdBarcode = fsGdsBarcode; 
            Cht.Mig[i].GiGcdTax = fiGdsTax; 
            Cht.Mig[i].GiGcdZtax = fiGdsZtax; 
            Cht.Mig[i].GcGcdBoxSu = fcGdsBoxSu; 
            Cht.Mig[i].GsGcdDanwi = fsGdsDanwi; 
            Cht.Mig[i].GsGcdCompNo = fsGdsCompNo; 
            Cht.Mig[i].GcGcdDanga = fcGdsDanga1; 
            Cht.Mig[i].GcGcdDanga2 = fcGdsDanga2; 
            Cht.Mig[i].GcGcdDanga3 = fcGdsDanga3; 
            Cht.Mig[i].GcGcdMech = fcGdsMech1; 
            Cht.Mig[i].GcGcdMech2 = fcGdsMech2; 
            Cht.Mig[i].GcGcdMech3 = fcGdsMech3; 
            Cht.Mig[i].GcGcdSpMech = fcGdsSpMech1; 
            Cht.Mig[i].GcGcdSpMech2 = fcGdsSpMech2; 
            Cht.Mig[i].GcGcdSpMech3 = fcGdsSpMech3; 
            Cht.Mig[i].GcGcdSome = fcGdsSome1; 
            Cht.Mig[i].GcGcdSome2 = fcGdsSome2; 
            // These fields are written back to the same form-specific fields they were read from
            // in the slot filling above.
            if (Com.GiFrmJumunBalju == 0)
            { 
                Cht.Mig[i].GcTpsMech1 = fcGdsTsMech1; 
                Cht.Mig[i].GcTpsMech2 = fcGdsTsMech2; 
                Cht.Mig[i].GcLmcDanga = fcGdsLtMech1; 
            }
            else
            { 
                Cht.Mig[i].GcTpsMeip1 = fcGdsTsMech1; 
                Cht.Mig[i].GcTpsMeip2 = fcGdsTsMech2; 
                Cht.Mig[i].GcLmiDanga = fcGdsLtMech1; 
            }

            // This keeps the last row written, which the code after the loop selects and scrolls
            // to.
            fiGdsRow = i;
        }

        // When the list is full, the list is not re-initialised or moved, even if rows were added
        // before the break.
        if (!vFull)
        {
            ftDisplayGdsEdit_Init(1); 
            ftListView1_Selected(fiGdsRow); 
            ftListView1_ScrollTo(fiGdsRow);
        }

        ftComputeGdsEdit_Tot(); 
        Dfn.gtJmnChit_Temp_Save();
    }

    /// <summary>
    /// Unlike ftMoveJmnEdit, this sets no quantity or amount and does not call ftComputeGdsEdit.
    /// Each row gets the goods data and a unit price only.
    /// </summary>
    void ftGdsSelectMove()
    {
        int i, j;
        decimal vDecimal;
        decimal k;

        for (j = 1; j <= Sel.GiGdsHelpSelCnt; j++)
        {
            i = fiGetLastLine();
            if (i == 0)
            {
                DependencyService.Get<IMessage>().ToastLongMessage("등록불가[" + Str.gsIStr(210) + "초과]");
                break;
            }
            k = Sel.GcGdsHelpSelGdsNo[j];
            // A non-empty return counts as found, and the key is then read from Cde.Gds. A found
            // key of 0 is treated the same as not found, and that selection is skipped.
            if (Dfn.gsReadGdsCode(Str.gsCStr(k), Cht.Mip.GcMctTrsKey) != "")
                vDecimal = Cde.Gds.GcGcdKey;
            else
                vDecimal = 0;

            if (vDecimal != 0)
            {

                Cht.Mig[i].GcMcgGdsKey = vDecimal;
                Cht.Mig[i].GcGcdNo = k;
                Cht.Mig[i].GcGcdKey = vDecimal;
                Cht.Mig[i].GsGcdName = Cde.Gds.GsGcdName;
                Cht.Mig[i].GsGcdKyg = Cde.Gds.GsGcdKyg;
                Cht.Mig[i].GsGcdBarcode = Cde.Gds.GsGcdBarcode;
                Cht.Mig[i].GiGcdTax = Cde.Gds.GiGcdTax;
                Cht.Mig[i].GiGcdZtax = Cde.Gds.GiGcdZtax;
                Cht.Mig[i].GcGcdBoxSu = Cde.Gds.GcGcdBoxSu;
                Cht.Mig[i].GsGcdDanwi = Cde.Gds.GsGcdDanwi;
                Cht.Mig[i].GsGcdCompNo = Cde.Gds.GsGcdCompNo;
                Cht.Mig[i].GcGcdDanga = Cde.Gds.GcGcdDanga;
                Cht.Mig[i].GcGcdDanga2 = Cde.Gds.GcGcdDanga2;
                Cht.Mig[i].GcGcdDanga3 = Cde.Gds.GcGcdDanga3;
                Cht.Mig[i].GcGcdMech = Cde.Gds.GcGcdMech;
                Cht.Mig[i].GcGcdMech2 = Cde.Gds.GcGcdMech2;
                Cht.Mig[i].GcGcdMech3 = Cde.Gds.GcGcdMech3;
                Cht.Mig[i].GcGcdSpMech = Cde.Gds.GcGcdSpMech;
                Cht.Mig[i].GcGcdSpMech2 = Cde.Gds.GcGcdSpMech2;
                Cht.Mig[i].GcGcdSpMech3 = Cde.Gds.GcGcdSpMech3;
                Cht.Mig[i].GcGcdSome = Cde.Gds.GcGcdSome;
                Cht.Mig[i].GcGcdSome2 = Cde.Gds.GcGcdSome2;
                if (Com.GiFrmJumunBalju == 0)
                {
                    Cht.Mig[i].GcTpsMech1 = Cde.Gds.GcTpsMech1;
                    Cht.Mig[i].GcTpsMech2 = Cde.Gds.GcTpsMech2;
                    Cht.Mig[i].GcLmcDanga = Cde.Gds.GcLmcDanga;
                }
                else
                {
                    Cht.Mig[i].GcTpsMeip1 = Cde.Gds.GcTpsMeip1;
                    Cht.Mig[i].GcTpsMeip2 = Cde.Gds.GcTpsMeip2;
                    Cht.Mig[i].GcLmiDanga = Cde.Gds.GcLmiDanga;
                }
                // The tiers are chosen as in ftMoveJmnEdit, but here they are read straight from
                // Cde.Gds rather than from staged fields.
                decimal vPrice;
                vPrice = 0;
                if (Com.GiFrmJumunBalju == 0)
                    if (Com.GiGdsPriceSet == 1)
                        vPrice = Cde.Gds.GcGcdMech;
                if (Com.GiFrmJumunBalju == 0)
                    if (Com.GiGdsPriceSet == 2)
                        vPrice = Cde.Gds.GcGcdMech2;
                if (Com.GiFrmJumunBalju == 0)
                    if (Com.GiGdsPriceSet == 3)
                        vPrice = Cde.Gds.GcGcdMech3;
                if (Com.GiFrmJumunBalju == 0)
                    if (Com.GiGdsPriceSet == 4)
                        vPrice = Cde.Gds.GcGcdSpMech;
                if (Com.GiFrmJumunBalju == 0)
                    if (Com.GiGdsPriceSet == 5)
                        vPrice = Cde.Gds.GcGcdSpMech2;
                if (Com.GiFrmJumunBalju == 0)
                    if (Com.GiGdsPriceSet == 6)
                        vPrice = Cde.Gds.GcGcdSpMech3;
                // For the purchase form this block runs only when GiWelderixGdsDangaNot is 0. It uses
                // the purchase latest price and the purchase customer price in place of the sales
                // ones.
                if ((Com.GiWelderixGdsDangaNot == 0) || (Com.GiFrmJumunBalju == 0))
                {
                    // Here each form has its own branch. If GiFrmJumunBalju is neither 0 nor 1,
                    // neither branch runs and tiers 1 to 7 give 0. Example: on form 1 with
                    // GiWelderixGdsDangaNot 0, GiGdsPriceSet 7, GiTrsPriceSet 1 and GcTpsMeip1
                    // 1200, the price is 1200, because the customer price replaces GcLmiDanga.
                    if (Com.GiFrmJumunBalju == 0)
                    {
                        if (Com.GiGdsPriceSet == 7)
                            vPrice = Cde.Gds.GcLmcDanga;
                        if (Com.GiTrsPriceSet == 1 && Cde.Gds.GcTpsMech1 != 0)
                            vPrice = Cde.Gds.GcTpsMech1;
                    }
                    if (Com.GiFrmJumunBalju == 1)
                    {
                        if (Com.GiGdsPriceSet == 7)
                            vPrice = Cde.Gds.GcLmiDanga;
                        if (Com.GiTrsPriceSet == 1 && Cde.Gds.GcTpsMeip1 != 0)
                            vPrice = Cde.Gds.GcTpsMeip1;
                    }
                }

                Cht.Mig[i].GcMcgDanga = vPrice;
                // fiGdsRowInp is a field and is not reset in this method. A positive value left
                // from an earlier call also passes the check after the loop, even when no row was
                // filled this time.
                fiGdsRowInp = i;
            }
        }
        // Totals and the temp save run before the list refresh here, which is the reverse of the
        // order in ftMoveJmnEdit.
        ftComputeGdsEdit_Tot();
        Dfn.gtJmnChit_Temp_Save();
        if (fiGdsRowInp > 0)
        {
            fiGdsRow = fiGdsRowInp;
            ftDisplayGdsEdit_Init(1);
            ftListView1_Selected(fiGdsRow);
            ftListView1_ScrollTo(fiGdsRow);
        }
    }
    /// <summary>
    /// Sends the text to the Bluetooth printer chosen in the settings (Prt.gtPrintBluetooth).
    /// </summary>
    void ftPrintString(string PrtStr)
    {
        Prt.gtPrintBluetooth(_bleManager, PrtStr);
    }

    async void ftShowMessage(string sStr)
    {
        // The text is stored in Com.GsFrmDspMessage before any page opens, so DspMessage can read
        // it from there.
        Com.GsFrmDspMessage = sStr;
        // A DspMessage page is pushed only when GiFrmDspMessage is 0. Otherwise only the shared
        // text changes. Being async void, this method returns at the await, before the modal
        // finishes opening.
        if (Com.GiFrmDspMessage == 0)
        {
            await Navigation.PushModalAsync(new DspMessage());
        }
    }
    void ftFormControlResize()
    {
        // The root layout is scaled by the global factors. Example: GdbWx 1.25 and GdbHx 0.8 widen
        // the layout by 25% and shorten it by 20%.
        JmnChitAlo.ScaleX = Com.GdbWx;
        JmnChitAlo.ScaleY = Com.GdbHx;
    }

}
