/*
 * Builds receipt-printer text for chits and for purchase and sales ledgers in the shared
 * GsPrintString buffer, and sends text to a Bluetooth printer. The chits are purchase,
 * transaction, order and purchase-order statements. Each gtPrint* report method copies print
 * options from Sel into the static flags, clears GsPrintString, then writes every line through
 * gtPrintTextLine. gtPrintTextLine adds emphasis marks or control bytes to suit the printer type
 * in Sel.GiPrinterSelect. Quantity and price columns come from gsSu9Dan9String, gsSu7Dan8String
 * and gsSuToBoxEa10, which reads GcBox and GcEa right after gtSuBxConvertBoxEa sets them. The
 * report methods only fill the buffer and do not send it.
 */
using Shiny.BluetoothLE;

namespace BraveTo;

public static class Prt
{
  /// <summary>
  /// Shared output buffer: each report method resets it to empty and then only appends to it. The
  /// serial and LAN branches of gtPrintTextLine check it for empty to decide when to write their
  /// start bytes, so it must be cleared before a new report.
  /// </summary>
  public static string GsPrintString = ""; // 출력문자열

  /// <summary>
  /// Box and loose-piece counts from the most recent gtSuBxConvertBoxEa call; gsSuToBoxEa10 reads
  /// them right after calling it, so nothing else should run between the two.
  /// </summary>
  public static decimal GcBox, GcEa;

  /// <summary>
  /// Print options copied from Sel.GiPrtSets* at the start of each report. A value of 1 turns on
  /// the matching part: manager line, partner details, barcode layout, compact barcode layout, tax
  /// label, selling price, balances, bank account or signature.
  /// </summary>
  public static int GiPrintChtDam, GiPrintChtTrs, GiPrintChtBar, GiPrintChtBarSel, GiPrintChtTax, GiPrintChtSome, GiPrintChtMisu, GiPrintChtBank, GiPrintChtSign;
  /// <summary>
  /// Only gtPrintMchChit sets these three: GiPrintJmnMisu gates the balance lines of order and
  /// purchase-order chits, GiPrintGdsLine the slot-number prefix, and GiPrintChtPage the second
  /// copy.
  /// </summary>
  public static int GiPrintJmnMisu, GiPrintGdsLine, GiPrintChtPage;

  /// <summary>
  /// Sends the text, as code page 949 bytes, to the Bluetooth printer chosen in the settings
  /// (Com.GsBtPrtMacAddr). JmnChit and the ledgers (MchWnjg / MipWnjg) print through this.
  /// </summary>
  public static async void gtPrintBluetooth(IBleManager bleManager, string PrtStr)
  {
    // The ?. turns a null bleManager into a null printer, so a missing manager and an unknown
    // address both end in the toast below instead of an exception.
    IPeripheral printer = bleManager?.GetKnownPeripheral(Com.GsBtPrtMacAddr);
    if (printer == null)
    {
      Tos.gtToastMessage("프린터연결오류 [" + Com.GsBtPrtName + "]");
      return;
    }
    // The whole text goes out in one WriteAsync call. Because the method is async void, the caller
    // gets control back at this await and cannot tell when or whether the write ended.
    await printer.WriteAsync(Tec.gtStringToKsByte(PrtStr));
  }

  /* 
     [매입명세표]
     [거래명세표]
     [주문명세표(영수증)]
     [발주명세표]
  */

  public static void gtPrintMchChit()
  {
    // 환경설정 출력전 사전작업
    GiPrintChtDam    = Sel.GiPrtSetsA01;
    GiPrintChtTrs    = Sel.GiPrtSetsA02;
    GiPrintChtBar    = Sel.GiPrtSetsA03;
    GiPrintChtBarSel = Sel.GiPrtSetsA04;
    GiPrintChtTax    = Sel.GiPrtSetsA05;
    GiPrintChtSome   = Sel.GiPrtSetsA06;
    GiPrintChtMisu   = Sel.GiPrtSetsA07;
    GiPrintChtBank   = Sel.GiPrtSetsA08;
    GiPrintChtSign   = Sel.GiPrtSetsA09;
    GiPrintChtPage   = Sel.GiPrtSetsB01;
    GiPrintJmnMisu   = Sel.GiPrtSetsB02;
    GiPrintGdsLine   = Sel.GiPrtSetsB03;

    // nRow becomes 1 with the first item line; it makes the column header print only once and
    // picks which totals block is printed later. nRowCount counts finished passes of the loop
    // below.
    int apg, nRow = 0, nRowCount = 0;
    string sTmp1 = "", sTmp2 = "", sTmp3 = "", sTmp6 = "";
    string sRowNo, sBoxSu = "", sGdsSome = "", sGdsName = "", sGdsKyg = "", sGdsBarCode = "";
    string sPrintDate, sPrintTime;

    decimal BanHab, ZenHab;

    // Emptying the buffer also makes the first gtPrintTextLine call write the start bytes for
    // serial and LAN printers.
    GsPrintString = "";

    if (Sel.GiPrinterSelectHan == 1)
    {
      gtPrintSelectHan(1);
    }

    // The loop can print the chit twice: the exit test at the end allows a second pass only for
    // order (3) and purchase-order (4) chits with GiPrintChtPage set to 1. GsPrintString is not
    // cleared between passes, so the second copy follows the first in the same buffer.
    while (true)
    {
      // GiMctIO picks the document type: 1 purchase, 2 sales, 3 order, 4 purchase order. It also
      // sets the party label, which block is the supplier, and whether the paid amount is called
      // collected or paid out. The last argument 2 gives the title the strongest emphasis that
      // gtPrintTextLine offers.
      if (Cht.Mip.GiMctIO == 1) gtPrintTextLine("     매입명세표", 1, 2);
      if (Cht.Mip.GiMctIO == 2) gtPrintTextLine("     거래명세표", 1, 2);
      if (Cht.Mip.GiMctIO == 3) gtPrintTextLine("     주문명세표", 1, 2);
      if (Cht.Mip.GiMctIO == 4) gtPrintTextLine("     발주명세표", 1, 2);

      gtPrintTextLine(" ", 1, 0);
      sTmp1 = "";
      // The heading line joins the formatted chit date, the chit number and the party name cut to
      // 15 by gsGetTrimH.
      sTmp1 += Com.gsDate8To_Fm(Cht.Mip.GsMctDate) + " ";
      sTmp1 += Val.gsNos06o(Cht.Mip.GoMctChtNo, 0) + " ";

      if (Cht.Mip.GiMctIO == 1) sTmp1 += "매입자:" + Str.gsGetTrimH(Cht.Mip.GsPcdName, 15);
      if (Cht.Mip.GiMctIO == 2) sTmp1 += "매출자:" + Str.gsGetTrimH(Cht.Mip.GsPcdName, 15);
      if (Cht.Mip.GiMctIO == 3) sTmp1 += "주문자:" + Str.gsGetTrimH(Cht.Mip.GsPcdName, 15);
      if (Cht.Mip.GiMctIO == 4) sTmp1 += "발주자:" + Str.gsGetTrimH(Cht.Mip.GsPcdName, 15);

      gtPrintTextLine(sTmp1, 1, 0);

      // The business number is taken into a 10-character field and printed below in 3-2-5 pieces
      // through gsMid, so 1234567890 prints as 123-45-67890.
      sTmp2 = Str.gsLeftSpace(Com.GsComSaupNo, 10);

      gtPrintTextLine("========================================", 1, 0);

      // For sales and order chits the own company is the supplier and the partner the recipient;
      // for purchase and purchase-order chits the roles are swapped, so the two block headings
      // mirror each other.
      if (Cht.Mip.GiMctIO == 2 || Cht.Mip.GiMctIO == 3) { gtPrintTextLine("     공  급  자", 1, 1); }
      else { gtPrintTextLine("     공급받는자", 1, 1); }

      gtPrintTextLine("----------------------------------------", 1, 0);
      gtPrintTextLine("상    호: " + Com.GsComName, 1, 0);
      gtPrintTextLine("사업자No: " + Str.gsMid(sTmp2, 1, 3) + "-" + Str.gsMid(sTmp2, 4, 2) + "-" + Str.gsMid(sTmp2, 6, 5), 1, 0);
      if (Com.GsComPsn  != "") gtPrintTextLine("대    표: " + Com.GsComPsn, 1, 0);
      if (Com.GsComJuso != "") gtPrintTextLine("주    소: " + Com.GsComJuso, 1, 0);
      if (Com.GsComTele != "") gtPrintTextLine("전화번호: " + Com.GsComTele, 1, 0);

      // This is called before any Cde.Trs field is read below, so the partner block prints the
      // record for this chit's partner code.
      Dfn.gsReadTrsCode(Str.gsOStr(Cht.Mip.GoTcdNo, 0, 0));

      if (Cht.Mip.GiMctIO == 2 || Cht.Mip.GiMctIO == 3)
      { 
        // The manager name and mobile number appear only on sales and order chits, only with the
        // option on, and only when at least one of them is non-empty.
        if (GiPrintChtDam == 1)
        { 
          if (Cde.Trs.GsPcdName != "" || Cde.Trs.GsPcdMbTele != "") 
            gtPrintTextLine("담    당: " + Str.gsLeftSpaceH(Cde.Trs.GsPcdName, 10) + Str.gsLeftSpaceH(Cde.Trs.GsPcdMbTele, 20), 1, 0);
        }
      }

      // The partner's business number uses the same 3-2-5 split as the company's; the partner code
      // follows in brackets after 10 spaces.
      sTmp3 = Str.gsLeftSpace(Cde.Trs.GsTcdSaupNo, 10);

      gtPrintTextLine("========================================", 1, 0);

      if (Cht.Mip.GiMctIO == 2 || Cht.Mip.GiMctIO == 3) { gtPrintTextLine("     공급받는자", 1, 1); }
      else { gtPrintTextLine("     공  급  자", 1, 1); }

      gtPrintTextLine("----------------------------------------", 1, 0);
      gtPrintTextLine("상    호: " + Cde.Trs.GsTcdName, 1, 0);
      gtPrintTextLine("사업자No: " + Str.gsMid(sTmp3, 1, 3) + "-" + Str.gsMid(sTmp3, 4, 2) + "-" + Str.gsMid(sTmp3, 6, 5) + Str.gsSpc(10) + "[" + Val.gsNos06o(Cht.Mip.GoTcdNo, 0) + "]", 1, 0);
      // With GiPrintChtTrs off, only the partner name and business number are printed; otherwise
      // each of representative, address and phone is printed when it is non-empty.
      if (GiPrintChtTrs == 1)
      { 
        if (Cde.Trs.GsTcdPsn != "") gtPrintTextLine("대    표: " + Cde.Trs.GsTcdPsn, 1, 0);
        if (Cde.Trs.GsTcdJuso != "") gtPrintTextLine("주    소: " + Cde.Trs.GsTcdJuso, 1, 0);
        if (Cde.Trs.GsTcdTele1 != "") gtPrintTextLine("전화번호: " + Cde.Trs.GsTcdTele1, 1, 0);
      }

      gtPrintTextLine("========================================", 1, 0);
      
      nRow = 0;
      // Item rows sit in Cht.Mig slots 1 to 210. A slot whose goods key is zero is skipped, so
      // gaps print nothing, while apg still gives the slot number used for the row prefix.
      for (apg = 1; apg <= 210; apg++)
      {
        if (Cht.Mig[apg].GcMcgGdsKey != 0)
        {
          if (nRow == 0)
          {
            nRow = 1;

            // Three header layouts match the three item layouts below: two lines without barcode;
            // three lines with barcode, unit and selling price when GiPrintChtBarSel is 0; or a
            // compact two-line layout with the barcode on the name line.
            if (GiPrintChtBar == 0)
            {
              gtPrintTextLine("상품명                규격     구분 입수", 1, 0);
              gtPrintTextLine("     수량     단가       금액 (Box/ Ea )", 1, 0);
            }
            else
            { 
              if (GiPrintChtBarSel == 0)
              {
                gtPrintTextLine("상품명                규격     구분 입수", 1, 0);
                gtPrintTextLine("바코드        단위              {판매가}", 1, 0);
                gtPrintTextLine("     수량     단가       금액 (Box/ Ea )", 1, 0);
              }
              else
              { 
                gtPrintTextLine("상품명              규격   바코드       ", 1, 0);
                gtPrintTextLine("   수량    단가      금액 (Box/ Ea )입수", 1, 0);
              }
            }
            
            gtPrintTextLine("========================================", 1, 0);
          }

          // The row prefix is the slot number padded to three digits plus a colon, so slot 7 gives
          // 007: in front of the name.
          if (GiPrintGdsLine == 1) sRowNo = Str.gsRight("000" + Str.gsIStr(apg, 0, 0), 3) + ":";
          else                     sRowNo = "";

          // Pieces per box; a zero prints as a dash.
          sBoxSu = "-";
          if (Cht.Mig[apg].GcGcdBoxSu != 0) sBoxSu = Str.gsCStr(Cht.Mig[apg].GcGcdBoxSu, 0, 0);

          // Four spaces keep the tax column width when no label applies. With the option on, an
          // item with a nonzero GiGcdTax shows 면세 when GiGcdZtax is 0 and 영세 otherwise.
          sTmp6 = Str.gsSpc(4);

          if (GiPrintChtTax == 1)
          { 
            if (Cht.Mig[apg].GiGcdTax != 0)
            { 
              if (Cht.Mig[apg].GiGcdZtax == 0) sTmp6 = "면세";
              else sTmp6 = "영세";
            }
          }

          // When both GcGcdSome and GcTpsMech2 are nonzero, GcTpsMech2 is shown because it is
          // assigned second.
          sGdsSome = "-";
          if (GiPrintChtSome == 1)
          { 
            if (Cht.Mig[apg].GcGcdSome != 0)
               sGdsSome = Val.gsCurToStr140(Cht.Mig[apg].GcGcdSome, 0);
            if (Cht.Mig[apg].GcTpsMech2 != 0)
               sGdsSome = Val.gsCurToStr140(Cht.Mig[apg].GcTpsMech2, 0);
          }

          sGdsName    = Str.gsTrim(Cht.Mig[apg].GsGcdName);
          sGdsKyg     = Str.gsTrim(Cht.Mig[apg].GsGcdKyg);
          sGdsBarCode = Str.gsTrim(Cht.Mig[apg].GsGcdBarcode);

          if (GiPrintChtBar == 0)
          { 
            // Name and spec share 30 columns (22 + 8) when a spec exists; otherwise the name takes
            // all 30. The compact layout below uses 20 + 6 = 26 to leave room for the barcode.
            if (sGdsKyg != "") sTmp1 = Str.gsLeftSpaceH(sRowNo + sGdsName, 22) + Str.gsLeftSpaceH(sGdsKyg, 8);
            else               sTmp1 = Str.gsLeftSpaceH(sRowNo + sGdsName, 30);
            gtPrintTextLine(sTmp1 + " " + sTmp6 + Str.gsRightSpace(sBoxSu, 5), 1, 0);
            // The second line has quantity and unit price in 18 columns from gsSu9Dan9String, then
            // the amount as the last 11 characters of a space-padded string, then the 10-character
            // box/piece column. An amount longer than 11 characters loses its leading characters.
            gtPrintTextLine(gsSu9Dan9String(Cht.Mig[apg].GcMcgSu, Cht.Mig[apg].GcMcgDanga) + Str.gsRight(Str.gsSpc(11) + Val.gsCurToStr140(Cht.Mig[apg].GcMcgHab, 0), 11) + " " + gsSuToBoxEa10(Cht.Mig[apg].GcMcgSu, Cht.Mig[apg].GcGcdBoxSu), 1, 0);
          }
          else
          { 
            if (GiPrintChtBarSel == 0)
            { 
              if (sGdsKyg != "") sTmp1 = Str.gsLeftSpaceH(sRowNo + sGdsName, 22) + Str.gsLeftSpaceH(sGdsKyg, 8);
              else               sTmp1 = Str.gsLeftSpaceH(sRowNo + sGdsName, 30);
              gtPrintTextLine(sTmp1 + " " + sTmp6 + Str.gsRightSpace(sBoxSu, 5), 1, 0);
              gtPrintTextLine(Str.gsLeftSpaceH(sGdsBarCode, 13) + " " + Str.gsLeftSpaceH(Cht.Mig[apg].GsGcdDanwi, 10) + Str.gsSpc(7) + Str.gsRightSpace(sGdsSome, 9), 1, 0);
              gtPrintTextLine(gsSu9Dan9String(Cht.Mig[apg].GcMcgSu, Cht.Mig[apg].GcMcgDanga) + Str.gsRight(Str.gsSpc(11) + Val.gsCurToStr140(Cht.Mig[apg].GcMcgHab, 0), 11) + " " + gsSuToBoxEa10(Cht.Mig[apg].GcMcgSu, Cht.Mig[apg].GcGcdBoxSu), 1, 0);
            }
            else
            { 
              if (sGdsKyg != "") sTmp1 = Str.gsLeftSpaceH(sRowNo + sGdsName, 20) + Str.gsLeftSpaceH(sGdsKyg, 6);
              else               sTmp1 = Str.gsLeftSpaceH(sRowNo + sGdsName, 26);
              gtPrintTextLine(sTmp1 + " " + Str.gsLeftSpaceH(sGdsBarCode, 13), 1, 0);

              // The compact layout uses the narrower 15-column gsSu7Dan8String and puts pieces per
              // box at the end of this line instead of on the name line.
              gtPrintTextLine(gsSu7Dan8String(Cht.Mig[apg].GcMcgSu, Cht.Mig[apg].GcMcgDanga) + Str.gsRight(Str.gsSpc(11) + Val.gsCurToStr140(Cht.Mig[apg].GcMcgHab, 0), 11) + gsSuToBoxEa10(Cht.Mig[apg].GcMcgSu, Cht.Mig[apg].GcGcdBoxSu) + Str.gsRightSpace(sBoxSu, 4), 1, 0);
            }
          }

          // Printed barcodes are added only on the first pass, only when GiPrinterOptB is 2 with a
          // LAN printer type from 4 to 6, and only for 8- or 13-character barcodes. These bytes go
          // straight into GsPrintString, outside gtPrintTextLine, after the item's text lines.
          if (Sel.GiPrinterOptB == 2 && nRowCount == 0)
          { 
            if (Sel.GiPrinterSelect >= 4 && Sel.GiPrinterSelect <= 6)
            {
              if (Str.giLen(sGdsBarCode) == 8)
              { 
                GsPrintString += Str.gsChr(29) + Str.gsChr(104) + Str.gsChr(40);  // 29 = 1D 자리
                GsPrintString += Str.gsChr(29) + Str.gsChr(119) + Str.gsChr(3);
                // The 8- and 13-character blocks differ only in the byte after chr(107), 3 here
                // and 2 below; the barcode text is followed by chr(0).
                GsPrintString += Str.gsChr(29) + Str.gsChr(107) + Str.gsChr(3) + sGdsBarCode + Str.gsChr(0);
                GsPrintString += Str.gsChr(10);
                GsPrintString += Str.gsChr(39);
              }

              if (Str.giLen(sGdsBarCode) == 13)
              { 
                GsPrintString += Str.gsChr(29) + Str.gsChr(104) + Str.gsChr(40);  // 29 = 1D 자리
                GsPrintString += Str.gsChr(29) + Str.gsChr(119) + Str.gsChr(3);
                GsPrintString += Str.gsChr(29) + Str.gsChr(107) + Str.gsChr(2) + sGdsBarCode + Str.gsChr(0);
                GsPrintString += Str.gsChr(10);
                GsPrintString += Str.gsChr(39);
              }
            }
          } 
        }
      }
      
      // When no item line was printed, the chit still shows the discount and paid amounts but no
      // total. When there are items, the block below shows these amounts under the total.
      if (nRow == 0) // nRow == 1이면 gdsline 있으므로 passing
      { 
        if (Cht.Mip.GcMctDc != 0)
        { 
          gtPrintTextLine("할인금액:" + Str.gsSpc(16) + Str.gsRightSpace(Val.gsCurToStr140(Cht.Mip.GcMctDc, 0), 15), 1, 0);
        }

        // Sales and order chits call the paid amount collected (수금); purchase and purchase-order
        // chits call it paid out (지급).
        if (Cht.Mip.GiMctIO == 2 || Cht.Mip.GiMctIO == 3)
        { 
          if (Cht.Mip.GcMctJikup != 0)
          { 
            gtPrintTextLine("수금금액:" + Str.gsSpc(16) + Str.gsRightSpace(Val.gsCurToStr140(Cht.Mip.GcMctJikup, 0), 15), 1, 0);
          }
        }

        if (Cht.Mip.GiMctIO == 1 || Cht.Mip.GiMctIO == 4)
        { 
          if (Cht.Mip.GcMctJikup != 0)
          { 
            gtPrintTextLine("지급금액:" + Str.gsSpc(16) + Str.gsRightSpace(Val.gsCurToStr140(Cht.Mip.GcMctJikup, 0), 15), 1, 0);
          }
        }

        if (Cht.Mip.GcMctDc != 0 || Cht.Mip.GcMctJikup != 0)
        { 
          gtPrintTextLine("========================================", 1, 0);
        }
      }

      if (nRow == 1)
      { 
        gtPrintTextLine("----------------------------------------", 1, 0);

        gtPrintTextLine("합  계" + Str.gsRightSpace(Val.gsCurToStr140(Cht.Mip.GcMctHab, 0), 14), 1, 1);

        // Normal and return amounts appear only when both are nonzero. For example, a total of
        // 10,000 with 2,000 in returns prints 정상금액 8,000 and 반품금액 2,000.
        ZenHab = Cht.Mip.GcMctHab - Cht.Mip.GcMctBanpum;
        BanHab = Cht.Mip.GcMctBanpum;
        if (ZenHab != 0 && BanHab != 0)
        { 
          gtPrintTextLine("정상금액:" + Str.gsSpc(16) + Str.gsRightSpace(Val.gsCurToStr140(ZenHab, 0), 15), 1, 0);
          gtPrintTextLine("반품금액:" + Str.gsSpc(16) + Str.gsRightSpace(Val.gsCurToStr140(BanHab, 0), 15), 1, 0);
        }

        if (Cht.Mip.GcMctDc != 0)
        { 
          gtPrintTextLine("할인금액:" + Str.gsSpc(16) + Str.gsRightSpace(Val.gsCurToStr140(Cht.Mip.GcMctDc, 0), 15), 1, 0);
        }

        if (Cht.Mip.GiMctIO == 2 || Cht.Mip.GiMctIO == 3)
        { 
          if (Cht.Mip.GcMctJikup != 0)
          { 
            gtPrintTextLine("수금금액:" + Str.gsSpc(16) + Str.gsRightSpace(Val.gsCurToStr140(Cht.Mip.GcMctJikup, 0), 15), 1, 0);
          }
        }

        if (Cht.Mip.GiMctIO == 1 || Cht.Mip.GiMctIO == 4)
        { 
          if (Cht.Mip.GcMctJikup != 0)
          { 
            gtPrintTextLine("지급금액:" + Str.gsSpc(16) + Str.gsRightSpace(Val.gsCurToStr140(Cht.Mip.GcMctJikup, 0), 15), 1, 0);
          }
        }

        gtPrintTextLine("========================================", 1, 0);
      }

      // Each document type prints the partner's daily summary from Dfn: carry-in balance, chit
      // count, day total, discount when nonzero, paid or collected total, and current balance. The
      // two balance lines depend on GiPrintChtMisu for purchase and sales chits and on
      // GiPrintJmnMisu for order and purchase-order chits.
      if (Cht.Mip.GiMctIO == 1)
      { 
        if (GiPrintChtMisu == 1)
        { 
          gtPrintTextLine("전일잔액:" + Str.gsSpc(16) + Str.gsRightSpace(Val.gsCurToStr140(Dfn.GcTrsMechCarry, 0), 15), 1, 0);
        }

        // The chit count is cast to decimal so that it goes through gsCurToStr140 like the
        // amounts.
        gtPrintTextLine("전표수량:" + Str.gsSpc(16) + Str.gsRightSpace(Val.gsCurToStr140((decimal)Dfn.GiTrsMechCnt, 0), 15), 1, 0);
        gtPrintTextLine("매입일계:" + Str.gsSpc(16) + Str.gsRightSpace(Val.gsCurToStr140(Dfn.GcTrsMechMech, 0), 15), 1, 0);

        if (Dfn.GcTrsMechDc != 0)
        { 
          gtPrintTextLine("할인일계:" + Str.gsSpc(16) + Str.gsRightSpace(Val.gsCurToStr140(Dfn.GcTrsMechDc, 0), 15), 1, 0);
        }

        gtPrintTextLine("지급일계:" + Str.gsSpc(16) + Str.gsRightSpace(Val.gsCurToStr140(Dfn.GcTrsMechSugum, 0), 15), 1, 0);

        if (GiPrintChtMisu == 1)
        { 
          gtPrintTextLine("금일잔액:" + Str.gsSpc(16) + Str.gsRightSpace(Val.gsCurToStr140(Dfn.GcTrsMechNow, 0), 15), 1, 0);
        }
      }

      if (Cht.Mip.GiMctIO == 2)
      { 
        if (GiPrintChtMisu == 1)
        { 
          gtPrintTextLine("전일잔액:" + Str.gsSpc(16) + Str.gsRightSpace(Val.gsCurToStr140(Dfn.GcTrsMechCarry, 0), 15), 1, 0);
        }

        gtPrintTextLine("전표수량:" + Str.gsSpc(16) + Str.gsRightSpace(Val.gsCurToStr140((decimal)Dfn.GiTrsMechCnt, 0), 15), 1, 0);
        gtPrintTextLine("매출일계:" + Str.gsSpc(16) + Str.gsRightSpace(Val.gsCurToStr140(Dfn.GcTrsMechMech, 0), 15), 1, 0);

        if (Dfn.GcTrsMechDc != 0)
        { 
          gtPrintTextLine("할인일계:" + Str.gsSpc(16) + Str.gsRightSpace(Val.gsCurToStr140(Dfn.GcTrsMechDc, 0), 15), 1, 0);
        }

        gtPrintTextLine("수금일계:" + Str.gsSpc(16) + Str.gsRightSpace(Val.gsCurToStr140(Dfn.GcTrsMechSugum, 0), 15), 1, 0);

        if (GiPrintChtMisu == 1)
        { 
          gtPrintTextLine("금일잔액:" + Str.gsSpc(16) + Str.gsRightSpace(Val.gsCurToStr140(Dfn.GcTrsMechNow, 0), 15), 1, 0);
        }
      }

      if (Cht.Mip.GiMctIO == 3)
      { 
        if (GiPrintJmnMisu == 1)
        { 
          gtPrintTextLine("이전잔액:" + Str.gsSpc(16) + Str.gsRightSpace(Val.gsCurToStr140(Dfn.GcTrsMechCarry, 0), 15), 1, 0);
        }

        gtPrintTextLine("전표수량:" + Str.gsSpc(16) + Str.gsRightSpace(Val.gsCurToStr140((decimal)Dfn.GiTrsMechCnt, 0), 15), 1, 0);
        gtPrintTextLine("주문일계:" + Str.gsSpc(16) + Str.gsRightSpace(Val.gsCurToStr140(Dfn.GcTrsMechMech, 0), 15), 1, 0);

        if (Dfn.GcTrsMechDc != 0)
        { 
          gtPrintTextLine("할인일계:" + Str.gsSpc(16) + Str.gsRightSpace(Val.gsCurToStr140(Dfn.GcTrsMechDc, 0), 15), 1, 0);
        }

        gtPrintTextLine("수금일계:" + Str.gsSpc(16) + Str.gsRightSpace(Val.gsCurToStr140(Dfn.GcTrsMechSugum, 0), 15), 1, 0);

        if (GiPrintJmnMisu == 1)
        { 
          gtPrintTextLine("금일잔액:" + Str.gsSpc(16) + Str.gsRightSpace(Val.gsCurToStr140(Dfn.GcTrsMechNow, 0), 15), 1, 0);
        }
      }
      
      if (Cht.Mip.GiMctIO == 4)
      { 
        if (GiPrintJmnMisu == 1)
        { 
          gtPrintTextLine("이전잔액:" + Str.gsSpc(16) + Str.gsRightSpace(Val.gsCurToStr140(Dfn.GcTrsMechCarry, 0), 15), 1, 0);
        }

        gtPrintTextLine("전표수량:" + Str.gsSpc(16) + Str.gsRightSpace(Val.gsCurToStr140((decimal)Dfn.GiTrsMechCnt, 0), 15), 1, 0);
        gtPrintTextLine("발주일계:" + Str.gsSpc(16) + Str.gsRightSpace(Val.gsCurToStr140(Dfn.GcTrsMechMech, 0), 15), 1, 0);

        if (Dfn.GcTrsMechDc != 0)
        { 
          gtPrintTextLine("할인일계:" + Str.gsSpc(16) + Str.gsRightSpace(Val.gsCurToStr140(Dfn.GcTrsMechDc, 0), 15), 1, 0);
        }

        gtPrintTextLine("지급일계:" + Str.gsSpc(16) + Str.gsRightSpace(Val.gsCurToStr140(Dfn.GcTrsMechSugum, 0), 15), 1, 0);

        if (GiPrintJmnMisu == 1)
        { 
          gtPrintTextLine("금일잔액:" + Str.gsSpc(16) + Str.gsRightSpace(Val.gsCurToStr140(Dfn.GcTrsMechNow, 0), 15), 1, 0);
        }
      }

      gtPrintTextLine("========================================", 1, 0);

      // The signature box appears only on the first pass, so a second copy has none.
      if (GiPrintChtSign == 1 && nRowCount == 0)
      {
        gtPrintTextLine(" ", 1, 0);
        gtPrintTextLine("서명:", 1, 1);
        gtPrintTextLine(" ", 1, 0);
        gtPrintTextLine("========================================", 1, 0);
      }

      // Bank name, number and holder are joined with spaces and then trimmed, so an empty first or
      // last part leaves no spaces at the ends.
      if (Cht.Mip.GiMctIO == 2 || Cht.Mip.GiMctIO == 3)
      { 
        if (GiPrintChtBank == 1)
        { 
          gtPrintTextLine("계좌번호: " + Str.gsTrim(Com.GsComBank + " " + Com.GsComBankNo + " " + Com.GsComBankPsn), 1, 0);
          gtPrintTextLine("========================================", 1, 0);
        }
      }

      sPrintDate = Com.gsDate8To_Fm(Com.gsGetNowDate8());
      sPrintTime = Com.gsTime6To_Fm(Com.gsGetNowTime6());
      // The footer gives the device ID and the current date and time; the three blank lines after
      // it feed extra paper.
      gtPrintTextLine("Pda:" + Com.GsCmpID + " Date:" + sPrintDate + " Time:" + sPrintTime + " ", 1, 0);

      gtPrintTextLine(" ", 1, 0);
      gtPrintTextLine(" ", 1, 0);
      gtPrintTextLine(" ", 1, 0);

      // Purchase and sales chits always stop here after one pass. Order and purchase-order chits
      // stop after one pass unless GiPrintChtPage is 1; in that case nRowCount becomes 1 and the
      // second pass ends here.
      if (Cht.Mip.GiMctIO == 1 || Cht.Mip.GiMctIO == 2 || (GiPrintChtPage != 1 || nRowCount != 0))
        break;

      nRowCount++;
    } // while (true)

    if (Sel.GiPrinterSelectHan == 1)
    {
      gtPrintSelectHan(0); // NULL 처리
    }
  } // function

  /// <summary>
  /// Builds the purchase-partner ledger from Sel: partner key, date range, carry-in balance and
  /// GsPrinterString, which holds records split by '/' with comma-separated fields inside each
  /// record.
  /// </summary>
  public static void gtPrintMipWnjg() // 매입처원장 출력
  {
    GiPrintChtDam    = Sel.GiPrtSetsA01;
    GiPrintChtTrs    = Sel.GiPrtSetsA02;
    GiPrintChtBar    = Sel.GiPrtSetsA03;
    GiPrintChtBarSel = Sel.GiPrtSetsA04;
    GiPrintChtTax    = Sel.GiPrtSetsA05;
    GiPrintChtSome   = Sel.GiPrtSetsA06;
    GiPrintChtMisu   = Sel.GiPrtSetsA07;
    GiPrintChtBank   = Sel.GiPrtSetsA08;
    GiPrintChtSign   = Sel.GiPrtSetsA09;
    
    int a, b;

    int iTrsKey = Dfn.goTsKeyToTsNo(Sel.GcPrinterTrsKey);

    // a is the number of pieces from the '/' split into Str.GsSplitStr. The loop reads pieces 2 to
    // a, so when a is below 2 only the carry-in, zero totals and footer are printed.
    a = Str.giSplitString(Sel.GsPrinterString, "/", 0);

    GsPrintString = "";

    if (Sel.GiPrinterSelectHan == 1)
    {
      gtPrintSelectHan(1);
    }

    gtPrintTextLine("     매입처원장", 1, 2);

    gtPrintTextLine(" ", 1, 0);
    gtPrintTextLine("[매입처] " + Val.gsNos06o(iTrsKey, 0) + ":" + Str.gsLeftSpaceH(Dfn.GsCdeTrsName, 24), 1, 0);
    gtPrintTextLine("[기  간] " + Com.gsDate8To_Fm(Sel.GsPrinterStDate) + " ~ " + Com.gsDate8To_Fm(Sel.GsPrinterEdDate), 1, 0);
    gtPrintTextLine("========================================", 1, 0);
    // Each record takes two lines, matching these two header lines: date, type, amount and
    // discount first, then chit number, paid amount and running balance.
    gtPrintTextLine("일자     구분        매입금액   할인금액", 1, 0);
    gtPrintTextLine("    전표         지급금액       현재잔액", 1, 0);
    gtPrintTextLine("========================================", 1, 0);
    gtPrintTextLine("전잔액" + Str.gsRightSpace(Val.gsCurToStr140(Sel.GcPrinterTrsCarry, 0), 14), 1, 1);
    gtPrintTextLine("----------------------------------------", 1, 0);

    decimal nHab1 = 0, nHab2 = 0, nHab3 = 0;
    decimal nBalance = Sel.GcPrinterTrsCarry;

    if (a >= 2)
    {
      for (int apg = 2; apg <= a; apg++)  // SO 을 자료단위로 Split (단, 맨처음 자료 제외)
      { 
        // Each record is split with mode 1 into Str.GsSplitStr1, not the array being looped over.
        // Fields 1 to 7 are read as date, type, chit number, text, amount, discount and paid
        // amount.
        b = Str.giSplitString(Str.GsSplitStr[apg], ",", 1);
        
        string sChtDate  = Str.GsSplitStr1[1];
        string sChtGu   = Str.GsSplitStr1[2];
        string sChtNo = Str.GsSplitStr1[3];
        string sChtTxt = Str.GsSplitStr1[4];
        decimal nBaeBul = Str.gcValue(Str.GsSplitStr1[5]);
        decimal nDcPri = Str.gcValue(Str.GsSplitStr1[6]);
        decimal nJsPri = Str.gcValue(Str.GsSplitStr1[7]);

        nHab1 += nBaeBul;
        nHab2 += nDcPri;
        nHab3 += nJsPri;

        // Running balance: a carry-in of 1,000 and a record with amount 500, discount 50 and paid
        // 200 give 1,000 + 500 - 50 - 200 = 1,250, printed on that record's second line.
        nBalance = nBalance + nBaeBul - nDcPri - nJsPri;

        gtPrintTextLine(Str.gsLeftSpaceH(sChtDate, 8) + " " + Str.gsLeftSpaceH(sChtGu, 4) + " " + Str.gsRightSpace(Val.gsCurToStr140(nBaeBul, 0), 15) + Str.gsRightSpace(Val.gsCurToStr140(nDcPri, 0), 11), 1, 0);
        gtPrintTextLine("  " + Str.gsLeftSpaceH(sChtNo, 6) + "  " + Str.gsRightSpace(Val.gsCurToStr140(nJsPri, 0), 15) + Str.gsRightSpace(Val.gsCurToStr140(nBalance, 0), 15), 1, 0);
      } // next
    }

    gtPrintTextLine("----------------------------------------", 1, 0);
    // These are the column totals. The balance beside them is the final running balance, which
    // equals carry-in + nHab1 - nHab2 - nHab3.
    gtPrintTextLine("합    계      " + Str.gsRightSpace(Val.gsCurToStr140(nHab1, 0), 15) + Str.gsRightSpace(Val.gsCurToStr140(nHab2, 0), 11), 1, 0);
    gtPrintTextLine("          " + Str.gsRightSpace(Val.gsCurToStr140(nHab3, 0), 15) + Str.gsRightSpace(Val.gsCurToStr140(nBalance, 0), 15), 1, 0);

    gtPrintTextLine("----------------------------------------", 1, 0);
    gtPrintTextLine("현잔액" + Str.gsRightSpace(Val.gsCurToStr140(nBalance, 0), 14), 1, 1);
    
    string sPrintDate = Com.gsDate8To_Fm(Com.gsGetNowDate8());
    string sPrintTime = Com.gsTime6To_Fm(Com.gsGetNowTime6());
    gtPrintTextLine("Pda:" + Com.GsCmpID + " Date:" + sPrintDate + " Time:" + sPrintTime + " ", 1, 0);

    gtPrintTextLine(" ", 1, 0);
    gtPrintTextLine(" ", 1, 0);
    gtPrintTextLine(" ", 1, 0);

    if (Sel.GiPrinterSelectHan == 1)
    {
      gtPrintSelectHan(0); // NULL 처리
    }
  } // function

  /// <summary>
  /// Same parsing, running balance and layout as gtPrintMipWnjg with sales labels, plus a bank
  /// account line when GiPrintChtBank is 1.
  /// </summary>
  public static void gtPrintMchWnjg() // 매출처원장 출력
  {
    GiPrintChtDam    = Sel.GiPrtSetsA01;
    GiPrintChtTrs    = Sel.GiPrtSetsA02;
    GiPrintChtBar    = Sel.GiPrtSetsA03;
    GiPrintChtBarSel = Sel.GiPrtSetsA04;
    GiPrintChtTax    = Sel.GiPrtSetsA05;
    GiPrintChtSome   = Sel.GiPrtSetsA06;
    GiPrintChtMisu   = Sel.GiPrtSetsA07;
    GiPrintChtBank   = Sel.GiPrtSetsA08;
    GiPrintChtSign   = Sel.GiPrtSetsA09;
    
    int a, b;

    int iTrsKey = Dfn.goTsKeyToTsNo(Sel.GcPrinterTrsKey);

    a = Str.giSplitString(Sel.GsPrinterString, "/", 0);

    GsPrintString = "";

    if (Sel.GiPrinterSelectHan == 1)
    {
      gtPrintSelectHan(1);
    }

    gtPrintTextLine("     매출처원장", 1, 2);

    gtPrintTextLine(" ", 1, 0);
    gtPrintTextLine("[매출처] " + Val.gsNos06o(iTrsKey, 0) + ":" + Str.gsLeftSpaceH(Dfn.GsCdeTrsName, 24), 1, 0);
    gtPrintTextLine("[기  간] " + Com.gsDate8To_Fm(Sel.GsPrinterStDate) + " ~ " + Com.gsDate8To_Fm(Sel.GsPrinterEdDate), 1, 0);
    gtPrintTextLine("========================================", 1, 0);
    gtPrintTextLine("일자     구분        매출금액   할인금액", 1, 0);
    gtPrintTextLine("    전표         수금금액       현재잔액", 1, 0);
    gtPrintTextLine("========================================", 1, 0);
    gtPrintTextLine("전잔액" + Str.gsRightSpace(Val.gsCurToStr140(Sel.GcPrinterTrsCarry, 0), 14), 1, 1);
    gtPrintTextLine("----------------------------------------", 1, 0);

    decimal nHab1 = 0, nHab2 = 0, nHab3 = 0;
    decimal nBalance = Sel.GcPrinterTrsCarry;

    if (a >= 2)
    {
      for (int apg = 2; apg <= a; apg++)  // SO 을 자료단위로 Split (단, 맨처음 자료 제외)
      { 
        b = Str.giSplitString(Str.GsSplitStr[apg], ",", 1);

        string sChtDate = Str.GsSplitStr1[1];
        string sChtGu  = Str.GsSplitStr1[2];
        string sChtNo = Str.GsSplitStr1[3];
        string sChtTxt = Str.GsSplitStr1[4];
        decimal nBaeBul = Str.gcValue(Str.GsSplitStr1[5]);
        decimal nDcPri = Str.gcValue(Str.GsSplitStr1[6]);
        decimal nJsPri = Str.gcValue(Str.GsSplitStr1[7]);

        nHab1 += nBaeBul;
        nHab2 += nDcPri;
        nHab3 += nJsPri;

        nBalance = nBalance + nBaeBul - nDcPri - nJsPri;

        gtPrintTextLine(Str.gsLeftSpaceH(sChtDate, 8) + " " + Str.gsLeftSpaceH(sChtGu, 4) + " " + Str.gsRightSpace(Val.gsCurToStr140(nBaeBul, 0), 15) + Str.gsRightSpace(Val.gsCurToStr140(nDcPri, 0), 11), 1, 0);
        gtPrintTextLine("  " + Str.gsLeftSpaceH(sChtNo, 6) + "  " + Str.gsRightSpace(Val.gsCurToStr140(nJsPri, 0), 15) + Str.gsRightSpace(Val.gsCurToStr140(nBalance, 0), 15), 1, 0);
      } // next
    }

    gtPrintTextLine("----------------------------------------", 1, 0);
    gtPrintTextLine("합    계      " + Str.gsRightSpace(Val.gsCurToStr140(nHab1, 0), 15) + Str.gsRightSpace(Val.gsCurToStr140(nHab2, 0), 11), 1, 0);
    gtPrintTextLine("          " + Str.gsRightSpace(Val.gsCurToStr140(nHab3, 0), 15) + Str.gsRightSpace(Val.gsCurToStr140(nBalance, 0), 15), 1, 0);

    gtPrintTextLine("----------------------------------------", 1, 0);
    gtPrintTextLine("현잔액" + Str.gsRightSpace(Val.gsCurToStr140(nBalance, 0), 14), 1, 1);

    // Here the bank line depends only on GiPrintChtBank, with no document-type check as on chits.
    if (GiPrintChtBank == 1)
    { 
      gtPrintTextLine("----------------------------------------", 1, 0);
      gtPrintTextLine("계좌번호: " + Str.gsTrim(Com.GsComBank + " " + Com.GsComBankNo + " " + Com.GsComBankPsn), 1, 0);
    }

    gtPrintTextLine("========================================", 1, 0);
    
    string sPrintDate = Com.gsDate8To_Fm(Com.gsGetNowDate8());
    string sPrintTime = Com.gsTime6To_Fm(Com.gsGetNowTime6());
    gtPrintTextLine("Pda:" + Com.GsCmpID + " Date:" + sPrintDate + " Time:" + sPrintTime + " ", 1, 0);

    gtPrintTextLine(" ", 1, 0);
    gtPrintTextLine(" ", 1, 0);
    gtPrintTextLine(" ", 1, 0);

    if (Sel.GiPrinterSelectHan == 1)
    {
      gtPrintSelectHan(0); // NULL 처리
    }
  } // function
  
  public static void gtPrintSelectHan(int iSel)
  {
    if (Sel.GiPrinterSelect < 4)  // Local 프린터
    { 
    }
    else                  // LAN   프린터
    { 
    }
  }

  /// <summary>
  /// Appends one line to GsPrintString in the form the chosen printer type needs; iCrLf 1 ends the
  /// line and iDbl 1 or 2 adds emphasis. Types 0, 1-3 and 4-6 each have a branch; any other
  /// Sel.GiPrinterSelect value appends nothing.
  /// </summary>
  public static void gtPrintTextLine(string sStr, int iCrLf, int iDbl)
  {
    string sTmpStr = sStr;

    if (Sel.GiPrinterSelect == 0) // Local 프린터
    {
      // The plain type marks emphasis with symbol pairs instead of control bytes and ends lines
      // with chr(10) alone.
      if (iDbl == 1) sTmpStr = "▶" + sTmpStr + "▷";
      if (iDbl == 2) sTmpStr = "◆" + sTmpStr + "◇";
      
      GsPrintString += sTmpStr;

      if (iCrLf == 1) GsPrintString += Str.gsChr(10);
    }

    if (Sel.GiPrinterSelect >= 1 && Sel.GiPrinterSelect <= 3) // 시리얼 프린터
    {
      // Because this checks for an empty buffer, the start bytes are written once per report,
      // before its first line; type 3 uses a different second sequence from types 1 and 2.
      if (GsPrintString == "")
      { 
        GsPrintString += Str.gsChr(27) + Str.gsChr(83); // 27 = 1B, 83 = 53, 1D = 29
        if (Sel.GiPrinterSelect == 3)
          GsPrintString += Str.gsChr(27) + Str.gsChr(33) + Str.gsChr(1);
        else
          GsPrintString += Str.gsChr(27) + Str.gsChr(77) + Str.gsChr(2);
      }

      // Emphasised text sits between a chr(29) '!' sequence carrying a level byte (16 or 17) and
      // the same sequence carrying 0.
      if (iDbl == 1) sTmpStr = Str.gsChr(29) + "!" + Str.gsChr(16) + sTmpStr + Str.gsChr(29) + "!" + Str.gsChr(0);
      if (iDbl == 2) sTmpStr = Str.gsChr(29) + "!" + Str.gsChr(17) + sTmpStr + Str.gsChr(29) + "!" + Str.gsChr(0);
      
      GsPrintString += sTmpStr;

      if (iCrLf == 1)
      { 
        GsPrintString += Str.gsChr(10);
        // Each line ends with chr(10) then chr(39); the barcode blocks in gtPrintMchChit end the
        // same way.
        GsPrintString += Str.gsChr(39);
      }

    } // 시리얼 프린터임

    if (Sel.GiPrinterSelect >= 4 && Sel.GiPrinterSelect <= 6) // LAN   프린터
    {
      if (GsPrintString == "")
      { 
        GsPrintString += Str.gsChr(27) + Str.gsChr(83); // 27 = 1B, 83 = 53, 1D = 29
        GsPrintString += Str.gsChr(27) + Str.gsChr(33) + Str.gsChr(1);
      }

      // This branch is like the serial one except that level 1 uses byte 1 instead of 16 and all
      // three types share one start sequence.
      if (iDbl == 1) sTmpStr = Str.gsChr(29) + "!" + Str.gsChr(1) + sTmpStr + Str.gsChr(29) + "!" + Str.gsChr(0);
      if (iDbl == 2) sTmpStr = Str.gsChr(29) + "!" + Str.gsChr(17) + sTmpStr + Str.gsChr(29) + "!" + Str.gsChr(0);
      
      GsPrintString += sTmpStr;
      
      if (iCrLf == 1)
      { 
        GsPrintString += Str.gsChr(10);
        GsPrintString += Str.gsChr(39);
      }

    } // LAN   프린터임
  }

  /// <summary>
  /// Formats a quantity as a 10-character box/piece column; for example, 2 boxes and 1 piece gives
  /// (  2/   1). It gets the counts by calling gtSuBxConvertBoxEa and reading GcBox and GcEa, and
  /// gcAbs drops the sign. A box count of 4 or more characters drops the opening parenthesis, and a
  /// piece count of 5 or more drops the closing one, so the width stays 10 while the numbers fit.
  /// </summary>
  public static string gsSuToBoxEa10(decimal GdsSu, decimal BoxSu) //  수량을 박스&낱으로 변환해 표시
  {
    string ReturnValue = "";
    gtSuBxConvertBoxEa(GdsSu, BoxSu);
    string sBox = Str.gsCStr(Val.gcAbs(GcBox), 1, 0);
    string sEa  = Str.gsCStr(Val.gcAbs(GcEa), 1, 0);

    if (Str.giLen(sBox) >= 4) ReturnValue += Str.gsRightSpace(sBox, 4);
    else                      ReturnValue += "(" + Str.gsRightSpace(sBox, 3);

    ReturnValue += "/";
    if (Str.giLen(sEa) >= 5)  ReturnValue += Str.gsRightSpace(sEa, 5);
    else                      ReturnValue += Str.gsRightSpace(sEa, 4) + ")";
    
    return ReturnValue;
  }

  /// <summary>
  /// Fits quantity and unit price into 15 characters, normally 7 + 8. A value that is too long
  /// first loses its commas. If the pair still does not fit in the standard fields but their
  /// lengths add up to less than 15, they are packed with spaces between them. Otherwise the price,
  /// and then the quantity too, is replaced by '?'.
  /// </summary>
  public static string gsSu7Dan8String(decimal GdsSu, decimal GdsDanga) // 수량/단가
  {
    string ReturnValue = "";
    int nRowLenth;
    string nSuString = Val.gsCurToStr122Int(GdsSu, 0);
    string nDangaString = Val.gsCurToStr140(GdsDanga, 0);

    if (Str.giLen(nSuString) > 7)
      nSuString = Str.gsReplace(nSuString, ",", ""); // 천단위 구분자 없애서 필드 자릿수 줄임

    if (Str.giLen(nDangaString) >= 8)
      nDangaString = Str.gsReplace(nDangaString, ",", "");

    if (Str.giLen(nSuString) <= 7 && Str.giLen(nDangaString) < 8) // 수량, 단가의 길이는 충분
    { 
      ReturnValue = Str.gsRightSpace(nSuString, 7) + Str.gsRightSpace(nDangaString, 8);
    }
    else if (Str.giLen(nSuString) + Str.giLen(nDangaString) < 15) // 수량, 단가의 길이는 충분
    { 
      if (Str.giLen(nSuString) > 7)
      { 
        // Quantity 12,345,678 loses its commas and becomes 12345678 (8 characters). With price 500
        // the lengths add up to 11, so 4 spaces go between them: 12345678    500.
        nRowLenth = 15 - (Str.giLen(nSuString) + Str.giLen(nDangaString));
        ReturnValue = nSuString + Str.gsSpc(nRowLenth) + nDangaString;
      }
      else
      { 
        // A short quantity with a long price, such as 5 and 12345678, is joined with one space
        // into 5 12345678 and padded to 15.
        ReturnValue = Str.gsRightSpace(nSuString + " " + nDangaString, 15);
      }
    }
    else if (Str.giLen(nSuString) <= 7)
    {
      // The quantity fits but the price cannot, so the price field shows '?'.
      ReturnValue = Str.gsRightSpace(nSuString, 7) + Str.gsRightSpace("?", 8);
    }
    else if (Str.giLen(nSuString) <= 15)
    { 
      // Only the long quantity fits. It keeps its digits, and '?' ends the field in place of the
      // price when at least two columns remain; with zero or one column left, no '?' is added.
      nRowLenth = 15 - Str.giLen(nSuString);
      if (nRowLenth == 0)
      { 
        ReturnValue = nSuString;
      }
      else if (nRowLenth == 1)
      { 
        ReturnValue = nSuString + " ";
      }
      else
      { 
        ReturnValue = nSuString + Str.gsSpc(nRowLenth - 1) + "?";
      }
    }
    else
    { 
      // The quantity alone is over 15 characters, so both fields show '?'.
      ReturnValue = Str.gsRightSpace("?", 7) + Str.gsRightSpace("?", 8);
    }
    return ReturnValue;
  }

  /// <summary>
  /// Same rules as gsSu7Dan8String with 9 + 9 = 18 columns; the two wider item layouts use it.
  /// </summary>
  public static string gsSu9Dan9String(decimal GdsSu, decimal GdsDanga)
  {
    // 수량/단가
    string ReturnValue = "";
    int nRowLenth;
    string nSuString = Val.gsCurToStr122Int(GdsSu, 0);
    string nDangaString = Val.gsCurToStr140(GdsDanga, 0);

    if (Str.giLen(nSuString) > 9)
      nSuString = Str.gsReplace(nSuString, ",", ""); // 천단위 구분자 없애서 필드 자릿수 줄임

    if (Str.giLen(nDangaString) >= 9)
      nDangaString = Str.gsReplace(nDangaString, ",", "");

    if (Str.giLen(nSuString) <= 9 && Str.giLen(nDangaString) < 9) // 수량, 단가의 길이는 충분
    { 
      ReturnValue = Str.gsRightSpace(nSuString, 9) + Str.gsRightSpace(nDangaString, 9);
    }
    else if (Str.giLen(nSuString) + Str.giLen(nDangaString) < 18) // 수량, 단가의 길이는 충분
    { 
      if (Str.giLen(nSuString) > 9)
      { 
        nRowLenth = 18 - (Str.giLen(nSuString) + Str.giLen(nDangaString));
        ReturnValue = nSuString + Str.gsSpc(nRowLenth) + nDangaString;
      }
      else
      { 
        ReturnValue = Str.gsRightSpace(nSuString + " " + nDangaString, 18);
      }
    }
    else if (Str.giLen(nSuString) <= 9)
    {
      ReturnValue = Str.gsRightSpace(nSuString, 9) + Str.gsRightSpace("?", 9);
    }
    else if (Str.giLen(nSuString) <= 18)
    { 
      nRowLenth = 18 - Str.giLen(nSuString);
      if (nRowLenth == 0)
      { 
        ReturnValue = nSuString;
      }
      else if (nRowLenth == 1)
      { 
        ReturnValue = nSuString + " ";
      }
      else
      { 
        ReturnValue = nSuString + Str.gsSpc(nRowLenth - 1) + "?";
      }
    }
    else
    { 
      ReturnValue = Str.gsRightSpace("?", 9) + Str.gsRightSpace("?", 9);
    }
    return ReturnValue;
  }

  /// <summary>
  /// Splits a quantity into boxes and loose pieces using BoxSu pieces per box and stores them in
  /// GcBox and GcEa. The arithmetic runs on absolute values and both results are negated
  /// afterwards, so -25 gives the negatives of the result for 25. A zero quantity or zero box size
  /// sets both to 0; that check comes after the arithmetic, so gcDiv is still called with a zero
  /// divisor when BoxSu is 0 and its result is discarded.
  /// </summary>
  public static void gtSuBxConvertBoxEa(decimal GdsSu, decimal BoxSu) //  수량을 박스&낱으로 변환
  {
    decimal nBox = Val.gcDiv((decimal)Val.gcAbs(GdsSu), Val.gcAbs(BoxSu), 1);
    // Pieces are the remainder, |qty| - boxes × |BoxSu|. If gcDiv returns the whole quotient, 25
    // with 12 per box gives 2 boxes and 1 piece.
    decimal nEa = Val.gcSub(Val.gcAbs(GdsSu), Val.gcMul(Val.gcAbs(nBox), Val.gcAbs(BoxSu), 0), 1);
    if (GdsSu < 0) // '(-수량)에 대해 박스계산을 하고 나면 몫과 나머지도 괴상해짐. 그래서 계산 결과값에 -1을 곱하는 것
    { 
      nBox *= -1.0M;
      nEa *= -1.0M;
    }
    if (BoxSu == 0 || GdsSu == 0)
    { 
      nBox = 0;
      nEa = 0;
    }
    GcBox = nBox;
    GcEa = nEa;
  }
}
