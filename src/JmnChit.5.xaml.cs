namespace BraveTo;

public partial class JmnChit : ContentPage
{
    // ftComputeGdsEdit
    void ftComputeGdsEdit()
    {
        // fiGdsTax picks which of Gum, Buga, Ntx and Ztax receive fcGdsHab; every path assigns all
        // four, so no value from an earlier edit survives. When fiGdsTax is 0, Hab is split into
        // Gum and Buga, and Gdanga is Gum divided by Su.
        if (fiGdsTax == 0)
        {
            fcGdsGum    = Val.gcGum(fcGdsHab);
            fcGdsBuga   = Val.gcSub(fcGdsHab, fcGdsGum, 1);
            fcGdsNtx    = 0;
            fcGdsZtax   = 0;
            fcGdsGdanga = Val.gcDiv(fcGdsGum, fcGdsSu, 0);
        }
        else
        {
            // In both nonzero-tax branches the whole of Hab goes into exactly one bucket, Ntx or
            // Ztax, so the four buckets add up to Hab here. Gdanga copies Danga instead of being
            // derived.
            if (fiGdsZtax == 0)
            {
                fcGdsGum    = 0;
                fcGdsBuga   = 0;
                fcGdsNtx    = fcGdsHab;
                fcGdsZtax   = 0;
                fcGdsGdanga = fcGdsDanga;
            }
            else
            {
                fcGdsGum    = 0;
                fcGdsBuga   = 0;
                fcGdsNtx    = 0;
                fcGdsZtax   = fcGdsHab;
                fcGdsGdanga = fcGdsDanga;
            }
        }

        fcGdsWdanga = fcGdsDanga1;
        // Iik is Hab less Su times fcGdsDanga1, computed through Val. Wonga is then taken from Hab
        // and that Iik, so Iik must be set first.
        fcGdsIik    = Val.gcSub(fcGdsHab, Val.gcMul(fcGdsSu, fcGdsWdanga, 0), 1);
        fcGdsIrt1   = Val.gcPiik1(fcGdsIik, fcGdsHab);
        fcGdsIrt2   = Val.gcPiik2(fcGdsIik, fcGdsHab);
        fcGdsWonga  = Val.gcSub(fcGdsHab, fcGdsIik, 1);

        // Irt1 and Irt2 are clamped to the range -1000..1000, so a ratio of 1500 is stored as 1000
        // and -2000 as -1000.
        if (fcGdsIrt1 < -1000)  fcGdsIrt1 = -1000;
        if (fcGdsIrt1 >  1000)  fcGdsIrt1 =  1000;
        if (fcGdsIrt2 < -1000)  fcGdsIrt2 = -1000;
        if (fcGdsIrt2 >  1000)  fcGdsIrt2 =  1000;

        // Chaek and its flag are reset first, so a Danga that lies between the two thresholds
        // leaves both at 0.
        fcGdsChaek    = 0;
        fiGdsChaekChk = 0;

        decimal lcTPp1 = fcGdsMech1;
        decimal lcTPp2 = fcGdsMech2;
        decimal lcTPp3 = fcGdsMech3;

        // An unset (zero) Mech2 falls back to Mech1. With Mech1 = 100 and Mech2 = 0, both
        // thresholds are 100: a Danga of 103 takes the first branch, 97 the second, and exactly
        // 100 neither.
        if (lcTPp2 == 0) lcTPp2 = lcTPp1;
        if (lcTPp3 == 0) lcTPp3 = lcTPp2;

        // Above the first threshold the flag is 1, below the second it is 2. Either flag gains 10
        // (11 or 12) when the absolute value of Chaek exceeds 9. Chaek is the gap to the threshold
        // times Su.
        if (fcGdsDanga > lcTPp1)
        {
            fcGdsChaek    = Val.gcMul(Val.gcSub(fcGdsDanga, lcTPp1, 0), fcGdsSu, 1);
            fiGdsChaekChk = 1;
            if (Val.gcAbs(fcGdsChaek) > 9)
            {
                fiGdsChaekChk = 11;
            }
        }
        else
        {
            if (fcGdsDanga < lcTPp2)
            {
                fcGdsChaek    = Val.gcMul(Val.gcSub(fcGdsDanga, lcTPp2, 0), fcGdsSu, 1);
                fiGdsChaekChk = 2;
                if (Val.gcAbs(fcGdsChaek) > 9)
                {
                    fiGdsChaekChk = 12;
                }
            }
        }

        fcGdsExchg = 0;
        // Exchg mirrors Hab only for a negative line amount. Banpum mirrors Hab only when
        // fiGdsBanpum is 1, whatever the sign.
        if (fcGdsHab < 0)
        {
            fcGdsExchg = fcGdsHab;
        }

        fcGdsBanpum = 0;
        if (fiGdsBanpum == 1)
        {
            fcGdsBanpum = fcGdsHab;
        }

        fcGdsBox = 0;
        fcGdsEa  = 0;
        // The Box and Ea values come from Com's static fields, which are read only after
        // gsGdsSuToBoxEa returns a non-empty string. Otherwise both stay 0.
        if (Com.gsGdsSuToBoxEa(fcGdsSu, fcGdsBoxSu) != "")
        {
            fcGdsBox = Com.GcGdsSuBox;
            fcGdsEa  = Com.GcGdsSuEa;
        }
    }

    // ftComputeGdsEdit2
    void ftComputeGdsEdit2()
    {
        // The slices of the formatted number (offsets 1, 4 and 7, lengths 3, 3 and 4) are adjacent
        // and together span ten characters. They fill fiGdsNo0, fiGdsNo1 and fiGdsNo2.
        string lsGdsNo = Val.gsNos10c(fcGdsNo, 0);

        fiGdsNo0 = Str.giValue03(Str.gsMid(lsGdsNo, 1, 3));
        fiGdsNo1 = Str.giValue03(Str.gsMid(lsGdsNo, 4, 3));
        fiGdsNo2 = Str.giValue04(Str.gsMid(lsGdsNo, 7, 4));

        // Unlike ftComputeGdsEdit, this keeps the existing Iik and the four tax buckets and
        // recomputes only what depends on them. It never sets Chaek or its flag.
        fcGdsWonga  = Val.gcSub(fcGdsHab, fcGdsIik, 1);

        fcGdsIrt1   = Val.gcPiik1(fcGdsIik, fcGdsHab);
        fcGdsIrt2   = Val.gcPiik2(fcGdsIik, fcGdsHab);
        if (fcGdsIrt1 < -1000)  fcGdsIrt1 = -1000;
        if (fcGdsIrt1 >  1000)  fcGdsIrt1 =  1000;
        if (fcGdsIrt2 < -1000)  fcGdsIrt2 = -1000;
        if (fcGdsIrt2 >  1000)  fcGdsIrt2 =  1000;

        fcGdsExchg = 0;
        if (fcGdsHab < 0)
        {
            fcGdsExchg = fcGdsHab;
        }

        fcGdsBanpum = 0;
        if (fiGdsBanpum == 1)
        {
            fcGdsBanpum = fcGdsHab;
        }

        fcGdsBox = 0;
        fcGdsEa  = 0;
        if (Com.gsGdsSuToBoxEa(fcGdsSu, fcGdsBoxSu) != "")
        {
            fcGdsBox = Com.GcGdsSuBox;
            fcGdsEa  = Com.GcGdsSuEa;
        }
    }

    /// <summary>
    /// The totals are rebuilt before the display call, so the display shows the current rows.
    /// </summary>
    void ftComputeGdsEdit_Tot()
    {
      gtComputeChitTot();

      ftDisplayJmnChit_Hab();
    }

    /// <summary>
    /// Rebuilds the slip totals in Cht.Mip from rows 1..210, skipping rows whose goods key is 0.
    /// Row 0 is never read, so the rows are used as 1-based. BarScan totals its chit here too.
    /// </summary>
    public static void gtComputeChitTot()
    {
      int liLine;

      // Dc and Jikup are not reset or summed here; Miji below reads them as already stored in
      // Cht.Mip.
      Cht.Mip.GcMctHab    = 0;
      Cht.Mip.GcMctGum    = 0;
      Cht.Mip.GcMctBuga   = 0;
      Cht.Mip.GcMctNtx    = 0;
      Cht.Mip.GcMctZtax   = 0;
      Cht.Mip.GcMctMiji   = 0;
      Cht.Mip.GcMctBanpum = 0;
      Cht.Mip.GcMctPason  = 0;
      Cht.Mip.GcMctIik    = 0;
      Cht.Mip.GcMctIrt1   = 0;
      Cht.Mip.GcMctIrt2   = 0;
      Cht.Mip.GcMctChaek  = 0;

      for (liLine = 1; liLine <= 210; liLine++)
      {
        if (Cht.Mig[liLine].GcMcgGdsKey != 0)
        {
          Cht.Mip.GcMctGum    = Cht.Mip.GcMctGum    + Cht.Mig[liLine].GcMcgGum;
          Cht.Mip.GcMctBuga   = Cht.Mip.GcMctBuga   + Cht.Mig[liLine].GcMcgBuga;
          Cht.Mip.GcMctNtx    = Cht.Mip.GcMctNtx    + Cht.Mig[liLine].GcMcgNtx;
          Cht.Mip.GcMctZtax   = Cht.Mip.GcMctZtax   + Cht.Mig[liLine].GcMcgZtax;

          // The Banpum total collects rows with a negative Hab. This differs from the per-line
          // fcGdsBanpum, which follows the fiGdsBanpum flag.
          if (Cht.Mig[liLine].GcMcgHab < 0)
          {
            Cht.Mip.GcMctBanpum = Cht.Mip.GcMctBanpum + Cht.Mig[liLine].GcMcgHab;
          }
          if (Cht.Mig[liLine].GiMcgPasonChk != 0)
          {
            Cht.Mip.GcMctPason  = Cht.Mip.GcMctPason  + Cht.Mig[liLine].GcMcgHab;
          }

          Cht.Mip.GcMctIik    = Cht.Mip.GcMctIik    + Cht.Mig[liLine].GcMcgIik;
          Cht.Mip.GcMctChaek  = Cht.Mip.GcMctChaek  + Cht.Mig[liLine].GcMcgChaek;
        }
      }

      // The Hab total is the sum of the four bucket totals, not of the rows' Hab values. For
      // example, Gum 100 plus Ntx 50 gives Hab 150, and with Dc 10 and Jikup 0, Miji is 140.
      Cht.Mip.GcMctHab  = Cht.Mip.GcMctGum   + Cht.Mip.GcMctBuga  + Cht.Mip.GcMctNtx   + Cht.Mip.GcMctZtax;
      Cht.Mip.GcMctMiji = Cht.Mip.GcMctHab   - Cht.Mip.GcMctDc    - Cht.Mip.GcMctJikup;

      decimal lcTPp1;

      // The chit-level ratios are computed from the summed Iik and Hab, not averaged from the
      // rows, and are clamped to -1000..1000 like the line ratios.
      lcTPp1 = Val.gcPiik1(Cht.Mip.GcMctIik, Cht.Mip.GcMctHab);
      if (lcTPp1 < -1000)  lcTPp1 = -1000;
      if (lcTPp1 >  1000)  lcTPp1 =  1000;

      Cht.Mip.GcMctIrt1 = lcTPp1;

      lcTPp1 = Val.gcPiik2(Cht.Mip.GcMctIik, Cht.Mip.GcMctHab);
      if (lcTPp1 < -1000)  lcTPp1 = -1000;
      if (lcTPp1 >  1000)  lcTPp1 =  1000;

      Cht.Mip.GcMctIrt2 = lcTPp1;
    }

    /// <summary>
    /// This resets every field of row idx to 0 or an empty string. Because GcMcgGdsKey becomes 0,
    /// totals skip the row and fiGetLastLine treats it as free. Clear, Swap, Get and Put list the
    /// same fields, so a field added to a row must be added to all four.
    /// </summary>
    void ftMoveSpread_Clear(int idx)
    {
      Cht.Mig[idx].GiMcgYear = 0;
      Cht.Mig[idx].GiMcgMon = 0;
      Cht.Mig[idx].GiMcgDay = 0;
      Cht.Mig[idx].GsMcgDate = "";
      Cht.Mig[idx].GiMcgIO = 0;
      Cht.Mig[idx].GoMcgChtNo = 0;
      Cht.Mig[idx].GiMcgSeq = 0;
      Cht.Mig[idx].GcMcgGdsKey = 0;
      Cht.Mig[idx].GcMcgSu = 0;
      Cht.Mig[idx].GcMcgSu2 = 0;
      Cht.Mig[idx].GcMcgDanga = 0;
      Cht.Mig[idx].GcMcgGDanga = 0;
      Cht.Mig[idx].GcMcgHab = 0;
      Cht.Mig[idx].GcMcgGum = 0;
      Cht.Mig[idx].GcMcgBuga = 0;
      Cht.Mig[idx].GcMcgNtx = 0;
      Cht.Mig[idx].GcMcgZtax = 0;
      Cht.Mig[idx].GiMcgPasonChk = 0;
      Cht.Mig[idx].GcMcgPDanga = 0;
      Cht.Mig[idx].GcMcgIik = 0;
      Cht.Mig[idx].GcMcgChaek = 0;
      Cht.Mig[idx].GiMcgChaChk = 0;
      Cht.Mig[idx].GoMcgSss1 = 0;
      Cht.Mig[idx].GoMcgSss2 = 0;
      Cht.Mig[idx].GoMcgSss3 = 0;
      Cht.Mig[idx].GoMcgSss4 = 0;
      Cht.Mig[idx].GoMcgSss5 = 0;
      Cht.Mig[idx].GcGcdNo = 0;
      Cht.Mig[idx].GcGcdKey = 0;
      Cht.Mig[idx].GsGcdName = "";
      Cht.Mig[idx].GsGcdKyg = "";
      Cht.Mig[idx].GsGcdBarcode = "";
      Cht.Mig[idx].GiGcdTax = 0;
      Cht.Mig[idx].GiGcdZtax = 0;
      Cht.Mig[idx].GcGcdBoxSu = 0;
      Cht.Mig[idx].GsGcdDanwi = "";
      Cht.Mig[idx].GsGcdCompNo = "";
      Cht.Mig[idx].GcGcdDanga = 0;
      Cht.Mig[idx].GcGcdDanga2 = 0;
      Cht.Mig[idx].GcGcdDanga3 = 0;
      Cht.Mig[idx].GcGcdMech = 0;
      Cht.Mig[idx].GcGcdMech2 = 0;
      Cht.Mig[idx].GcGcdMech3 = 0;
      Cht.Mig[idx].GcGcdSpMech = 0;
      Cht.Mig[idx].GcGcdSpMech2 = 0;
      Cht.Mig[idx].GcGcdSpMech3 = 0;
      Cht.Mig[idx].GcGcdSome = 0;
      Cht.Mig[idx].GcGcdSome2 = 0;
      Cht.Mig[idx].GcTpsMech1 = 0;
      Cht.Mig[idx].GcTpsMech2 = 0;
      Cht.Mig[idx].GcLmcDanga = 0;
      Cht.Mig[idx].GcTpsMeip1 = 0;
      Cht.Mig[idx].GcTpsMeip2 = 0;
      Cht.Mig[idx].GsLmiDate = "";
      Cht.Mig[idx].GcLmiDanga = 0;
      Cht.Mig[idx].GsLmcDate = "";
      Cht.Mig[idx].GiTgoMiSelt = 0;
      Cht.Mig[idx].GiTgoMcSelt = 0;
      Cht.Mig[idx].GoTrsNo = 0;
      Cht.Mig[idx].GcTrsKey = 0;
      Cht.Mig[idx].GiTrsIO = 0;
      Cht.Mig[idx].GsTrsName = "";
      Cht.Mig[idx].GsTrsPsn = "";
    }

    /// <summary>
    /// Row idx1 is staged in the Cht.Mig_* fields before it is overwritten with row idx2. The
    /// staged copy is then written into idx2. Reversing these steps would lose row idx1, and when
    /// idx1 equals idx2 the row ends unchanged.
    /// </summary>
    void ftMoveSpread_Swap(int idx1, int idx2)
    {
        ftMoveSpread_Get(idx1);

        Cht.Mig[idx1].GiMcgYear = Cht.Mig[idx2].GiMcgYear;
        Cht.Mig[idx1].GiMcgMon = Cht.Mig[idx2].GiMcgMon;
        Cht.Mig[idx1].GiMcgDay = Cht.Mig[idx2].GiMcgDay;
        Cht.Mig[idx1].GsMcgDate = Cht.Mig[idx2].GsMcgDate;
        Cht.Mig[idx1].GiMcgIO = Cht.Mig[idx2].GiMcgIO;
        Cht.Mig[idx1].GoMcgChtNo = Cht.Mig[idx2].GoMcgChtNo;
        Cht.Mig[idx1].GiMcgSeq = Cht.Mig[idx2].GiMcgSeq;
        Cht.Mig[idx1].GcMcgGdsKey = Cht.Mig[idx2].GcMcgGdsKey;
        Cht.Mig[idx1].GcMcgSu = Cht.Mig[idx2].GcMcgSu;
        Cht.Mig[idx1].GcMcgSu2 = Cht.Mig[idx2].GcMcgSu2;
        Cht.Mig[idx1].GcMcgDanga = Cht.Mig[idx2].GcMcgDanga;
        Cht.Mig[idx1].GcMcgGDanga = Cht.Mig[idx2].GcMcgGDanga;
        Cht.Mig[idx1].GcMcgHab = Cht.Mig[idx2].GcMcgHab;
        Cht.Mig[idx1].GcMcgGum = Cht.Mig[idx2].GcMcgGum;
        Cht.Mig[idx1].GcMcgBuga = Cht.Mig[idx2].GcMcgBuga;
        Cht.Mig[idx1].GcMcgNtx = Cht.Mig[idx2].GcMcgNtx;
        Cht.Mig[idx1].GcMcgZtax = Cht.Mig[idx2].GcMcgZtax;
        Cht.Mig[idx1].GiMcgPasonChk = Cht.Mig[idx2].GiMcgPasonChk;
        Cht.Mig[idx1].GcMcgPDanga = Cht.Mig[idx2].GcMcgPDanga;
        Cht.Mig[idx1].GcMcgIik = Cht.Mig[idx2].GcMcgIik;
        Cht.Mig[idx1].GcMcgChaek = Cht.Mig[idx2].GcMcgChaek;
        Cht.Mig[idx1].GiMcgChaChk = Cht.Mig[idx2].GiMcgChaChk;
        Cht.Mig[idx1].GoMcgSss1 = Cht.Mig[idx2].GoMcgSss1;
        Cht.Mig[idx1].GoMcgSss2 = Cht.Mig[idx2].GoMcgSss2;
        Cht.Mig[idx1].GoMcgSss3 = Cht.Mig[idx2].GoMcgSss3;
        Cht.Mig[idx1].GoMcgSss4 = Cht.Mig[idx2].GoMcgSss4;
        Cht.Mig[idx1].GoMcgSss5 = Cht.Mig[idx2].GoMcgSss5;
        Cht.Mig[idx1].GcGcdNo = Cht.Mig[idx2].GcGcdNo;
        Cht.Mig[idx1].GcGcdKey = Cht.Mig[idx2].GcGcdKey;
        Cht.Mig[idx1].GsGcdName = Cht.Mig[idx2].GsGcdName;
        Cht.Mig[idx1].GsGcdKyg = Cht.Mig[idx2].GsGcdKyg;
        Cht.Mig[idx1].GsGcdBarcode = Cht.Mig[idx2].GsGcdBarcode;
        Cht.Mig[idx1].GiGcdTax = Cht.Mig[idx2].GiGcdTax;
        Cht.Mig[idx1].GiGcdZtax = Cht.Mig[idx2].GiGcdZtax;
        Cht.Mig[idx1].GcGcdBoxSu = Cht.Mig[idx2].GcGcdBoxSu;
        Cht.Mig[idx1].GsGcdDanwi = Cht.Mig[idx2].GsGcdDanwi;
        Cht.Mig[idx1].GsGcdCompNo = Cht.Mig[idx2].GsGcdCompNo;
        Cht.Mig[idx1].GcGcdDanga = Cht.Mig[idx2].GcGcdDanga;
        Cht.Mig[idx1].GcGcdDanga2 = Cht.Mig[idx2].GcGcdDanga2;
        Cht.Mig[idx1].GcGcdDanga3 = Cht.Mig[idx2].GcGcdDanga3;
        Cht.Mig[idx1].GcGcdMech = Cht.Mig[idx2].GcGcdMech;
        Cht.Mig[idx1].GcGcdMech2 = Cht.Mig[idx2].GcGcdMech2;
        Cht.Mig[idx1].GcGcdMech3 = Cht.Mig[idx2].GcGcdMech3;
        Cht.Mig[idx1].GcGcdSpMech = Cht.Mig[idx2].GcGcdSpMech;
        Cht.Mig[idx1].GcGcdSpMech2 = Cht.Mig[idx2].GcGcdSpMech2;
        Cht.Mig[idx1].GcGcdSpMech3 = Cht.Mig[idx2].GcGcdSpMech3;
        Cht.Mig[idx1].GcGcdSome = Cht.Mig[idx2].GcGcdSome;
        Cht.Mig[idx1].GcGcdSome2 = Cht.Mig[idx2].GcGcdSome2;
        Cht.Mig[idx1].GcTpsMech1 = Cht.Mig[idx2].GcTpsMech1;
        Cht.Mig[idx1].GcTpsMech2 = Cht.Mig[idx2].GcTpsMech2;
        Cht.Mig[idx1].GcLmcDanga = Cht.Mig[idx2].GcLmcDanga;
        Cht.Mig[idx1].GcTpsMeip1 = Cht.Mig[idx2].GcTpsMeip1;
        Cht.Mig[idx1].GcTpsMeip2 = Cht.Mig[idx2].GcTpsMeip2;
        Cht.Mig[idx1].GsLmiDate = Cht.Mig[idx2].GsLmiDate;
        Cht.Mig[idx1].GcLmiDanga = Cht.Mig[idx2].GcLmiDanga;
        Cht.Mig[idx1].GsLmcDate = Cht.Mig[idx2].GsLmcDate;
        Cht.Mig[idx1].GiTgoMiSelt = Cht.Mig[idx2].GiTgoMiSelt;
        Cht.Mig[idx1].GiTgoMcSelt = Cht.Mig[idx2].GiTgoMcSelt;
        Cht.Mig[idx1].GoTrsNo = Cht.Mig[idx2].GoTrsNo;
        Cht.Mig[idx1].GcTrsKey = Cht.Mig[idx2].GcTrsKey;
        Cht.Mig[idx1].GiTrsIO = Cht.Mig[idx2].GiTrsIO;
        Cht.Mig[idx1].GsTrsName = Cht.Mig[idx2].GsTrsName;
        Cht.Mig[idx1].GsTrsPsn = Cht.Mig[idx2].GsTrsPsn;

        ftMoveSpread_Put(idx2);
    }

    /// <summary>
    /// This copies row idx into the single static staging set Cht.Mig_*, so a second Get before the
    /// matching Put replaces the first row's copy.
    /// </summary>
    void ftMoveSpread_Get(int idx)
    {
      Cht.Mig_GiMcgYear = Cht.Mig[idx].GiMcgYear;
      Cht.Mig_GiMcgMon = Cht.Mig[idx].GiMcgMon;
      Cht.Mig_GiMcgDay = Cht.Mig[idx].GiMcgDay;
      Cht.Mig_GsMcgDate = Cht.Mig[idx].GsMcgDate;
      Cht.Mig_GiMcgIO = Cht.Mig[idx].GiMcgIO;
      Cht.Mig_GoMcgChtNo = Cht.Mig[idx].GoMcgChtNo;
      Cht.Mig_GiMcgSeq = Cht.Mig[idx].GiMcgSeq;
      Cht.Mig_GcMcgGdsKey = Cht.Mig[idx].GcMcgGdsKey;
      Cht.Mig_GcMcgSu = Cht.Mig[idx].GcMcgSu;
      Cht.Mig_GcMcgSu2 = Cht.Mig[idx].GcMcgSu2;
      Cht.Mig_GcMcgDanga = Cht.Mig[idx].GcMcgDanga;
      Cht.Mig_GcMcgGDanga = Cht.Mig[idx].GcMcgGDanga;
      Cht.Mig_GcMcgHab = Cht.Mig[idx].GcMcgHab;
      Cht.Mig_GcMcgGum = Cht.Mig[idx].GcMcgGum;
      Cht.Mig_GcMcgBuga = Cht.Mig[idx].GcMcgBuga;
      Cht.Mig_GcMcgNtx = Cht.Mig[idx].GcMcgNtx;
      Cht.Mig_GcMcgZtax = Cht.Mig[idx].GcMcgZtax;
      Cht.Mig_GiMcgPasonChk = Cht.Mig[idx].GiMcgPasonChk;
      Cht.Mig_GcMcgPDanga = Cht.Mig[idx].GcMcgPDanga;
      Cht.Mig_GcMcgIik = Cht.Mig[idx].GcMcgIik;
      Cht.Mig_GcMcgChaek = Cht.Mig[idx].GcMcgChaek;
      Cht.Mig_GiMcgChaChk = Cht.Mig[idx].GiMcgChaChk;
      Cht.Mig_GoMcgSss1 = Cht.Mig[idx].GoMcgSss1;
      Cht.Mig_GoMcgSss2 = Cht.Mig[idx].GoMcgSss2;
      Cht.Mig_GoMcgSss3 = Cht.Mig[idx].GoMcgSss3;
      Cht.Mig_GoMcgSss4 = Cht.Mig[idx].GoMcgSss4;
      Cht.Mig_GoMcgSss5 = Cht.Mig[idx].GoMcgSss5;
      Cht.Mig_GcGcdNo = Cht.Mig[idx].GcGcdNo;
      Cht.Mig_GcGcdKey = Cht.Mig[idx].GcGcdKey;
      Cht.Mig_GsGcdName = Cht.Mig[idx].GsGcdName;
      Cht.Mig_GsGcdKyg = Cht.Mig[idx].GsGcdKyg;
      Cht.Mig_GsGcdBarcode = Cht.Mig[idx].GsGcdBarcode;
      Cht.Mig_GiGcdTax = Cht.Mig[idx].GiGcdTax;
      Cht.Mig_GiGcdZtax = Cht.Mig[idx].GiGcdZtax;
      Cht.Mig_GcGcdBoxSu = Cht.Mig[idx].GcGcdBoxSu;
      Cht.Mig_GsGcdDanwi = Cht.Mig[idx].GsGcdDanwi;
      Cht.Mig_GsGcdCompNo = Cht.Mig[idx].GsGcdCompNo;
      Cht.Mig_GcGcdDanga = Cht.Mig[idx].GcGcdDanga;
      Cht.Mig_GcGcdDanga2 = Cht.Mig[idx].GcGcdDanga2;
      Cht.Mig_GcGcdDanga3 = Cht.Mig[idx].GcGcdDanga3;
      Cht.Mig_GcGcdMech = Cht.Mig[idx].GcGcdMech;
      Cht.Mig_GcGcdMech2 = Cht.Mig[idx].GcGcdMech2;
      Cht.Mig_GcGcdMech3 = Cht.Mig[idx].GcGcdMech3;
      Cht.Mig_GcGcdSpMech = Cht.Mig[idx].GcGcdSpMech;
      Cht.Mig_GcGcdSpMech2 = Cht.Mig[idx].GcGcdSpMech2;
      Cht.Mig_GcGcdSpMech3 = Cht.Mig[idx].GcGcdSpMech3;
      Cht.Mig_GcGcdSome = Cht.Mig[idx].GcGcdSome;
      Cht.Mig_GcGcdSome2 = Cht.Mig[idx].GcGcdSome2;
      Cht.Mig_GcTpsMech1 = Cht.Mig[idx].GcTpsMech1;
      Cht.Mig_GcTpsMech2 = Cht.Mig[idx].GcTpsMech2;
      Cht.Mig_GcLmcDanga = Cht.Mig[idx].GcLmcDanga;
      Cht.Mig_GcTpsMeip1 = Cht.Mig[idx].GcTpsMeip1;
      Cht.Mig_GcTpsMeip2 = Cht.Mig[idx].GcTpsMeip2;
      Cht.Mig_GsLmiDate = Cht.Mig[idx].GsLmiDate;
      Cht.Mig_GcLmiDanga = Cht.Mig[idx].GcLmiDanga;
      Cht.Mig_GsLmcDate = Cht.Mig[idx].GsLmcDate;
      Cht.Mig_GiTgoMiSelt = Cht.Mig[idx].GiTgoMiSelt;
      Cht.Mig_GiTgoMcSelt = Cht.Mig[idx].GiTgoMcSelt;
      Cht.Mig_GoTrsNo = Cht.Mig[idx].GoTrsNo;
      Cht.Mig_GcTrsKey = Cht.Mig[idx].GcTrsKey;
      Cht.Mig_GiTrsIO = Cht.Mig[idx].GiTrsIO;
      Cht.Mig_GsTrsName = Cht.Mig[idx].GsTrsName;
      Cht.Mig_GsTrsPsn = Cht.Mig[idx].GsTrsPsn;
    }

    /// <summary>
    /// This writes the staged Cht.Mig_* values back into row idx, copying field by field as Get
    /// reads them.
    /// </summary>
    void ftMoveSpread_Put(int idx)
    {
      Cht.Mig[idx].GiMcgYear = Cht.Mig_GiMcgYear;
      Cht.Mig[idx].GiMcgMon = Cht.Mig_GiMcgMon;
      Cht.Mig[idx].GiMcgDay = Cht.Mig_GiMcgDay;
      Cht.Mig[idx].GsMcgDate = Cht.Mig_GsMcgDate;
      Cht.Mig[idx].GiMcgIO = Cht.Mig_GiMcgIO;
      Cht.Mig[idx].GoMcgChtNo = Cht.Mig_GoMcgChtNo;
      Cht.Mig[idx].GiMcgSeq = Cht.Mig_GiMcgSeq;
      Cht.Mig[idx].GcMcgGdsKey = Cht.Mig_GcMcgGdsKey;
      Cht.Mig[idx].GcMcgSu = Cht.Mig_GcMcgSu;
      Cht.Mig[idx].GcMcgSu2 = Cht.Mig_GcMcgSu2;
      Cht.Mig[idx].GcMcgDanga = Cht.Mig_GcMcgDanga;
      Cht.Mig[idx].GcMcgGDanga = Cht.Mig_GcMcgGDanga;
      Cht.Mig[idx].GcMcgHab = Cht.Mig_GcMcgHab;
      Cht.Mig[idx].GcMcgGum = Cht.Mig_GcMcgGum;
      Cht.Mig[idx].GcMcgBuga = Cht.Mig_GcMcgBuga;
      Cht.Mig[idx].GcMcgNtx = Cht.Mig_GcMcgNtx;
      Cht.Mig[idx].GcMcgZtax = Cht.Mig_GcMcgZtax;
      Cht.Mig[idx].GiMcgPasonChk = Cht.Mig_GiMcgPasonChk;
      Cht.Mig[idx].GcMcgPDanga = Cht.Mig_GcMcgPDanga;
      Cht.Mig[idx].GcMcgIik = Cht.Mig_GcMcgIik;
      Cht.Mig[idx].GcMcgChaek = Cht.Mig_GcMcgChaek;
      Cht.Mig[idx].GiMcgChaChk = Cht.Mig_GiMcgChaChk;
      Cht.Mig[idx].GoMcgSss1 = Cht.Mig_GoMcgSss1;
      Cht.Mig[idx].GoMcgSss2 = Cht.Mig_GoMcgSss2;
      Cht.Mig[idx].GoMcgSss3 = Cht.Mig_GoMcgSss3;
      Cht.Mig[idx].GoMcgSss4 = Cht.Mig_GoMcgSss4;
      Cht.Mig[idx].GoMcgSss5 = Cht.Mig_GoMcgSss5;
      Cht.Mig[idx].GcGcdNo = Cht.Mig_GcGcdNo;
      Cht.Mig[idx].GcGcdKey = Cht.Mig_GcGcdKey;
      Cht.Mig[idx].GsGcdName = Cht.Mig_GsGcdName;
      Cht.Mig[idx].GsGcdKyg = Cht.Mig_GsGcdKyg;
      Cht.Mig[idx].GsGcdBarcode = Cht.Mig_GsGcdBarcode;
      Cht.Mig[idx].GiGcdTax = Cht.Mig_GiGcdTax;
      Cht.Mig[idx].GiGcdZtax = Cht.Mig_GiGcdZtax;
      Cht.Mig[idx].GcGcdBoxSu = Cht.Mig_GcGcdBoxSu;
      Cht.Mig[idx].GsGcdDanwi = Cht.Mig_GsGcdDanwi;
      Cht.Mig[idx].GsGcdCompNo = Cht.Mig_GsGcdCompNo;
      Cht.Mig[idx].GcGcdDanga = Cht.Mig_GcGcdDanga;
      Cht.Mig[idx].GcGcdDanga2 = Cht.Mig_GcGcdDanga2;
      Cht.Mig[idx].GcGcdDanga3 = Cht.Mig_GcGcdDanga3;
      Cht.Mig[idx].GcGcdMech = Cht.Mig_GcGcdMech;
      Cht.Mig[idx].GcGcdMech2 = Cht.Mig_GcGcdMech2;
      Cht.Mig[idx].GcGcdMech3 = Cht.Mig_GcGcdMech3;
      Cht.Mig[idx].GcGcdSpMech = Cht.Mig_GcGcdSpMech;
      Cht.Mig[idx].GcGcdSpMech2 = Cht.Mig_GcGcdSpMech2;
      Cht.Mig[idx].GcGcdSpMech3 = Cht.Mig_GcGcdSpMech3;
      Cht.Mig[idx].GcGcdSome = Cht.Mig_GcGcdSome;
      Cht.Mig[idx].GcGcdSome2 = Cht.Mig_GcGcdSome2;
      Cht.Mig[idx].GcTpsMech1 = Cht.Mig_GcTpsMech1;
      Cht.Mig[idx].GcTpsMech2 = Cht.Mig_GcTpsMech2;
      Cht.Mig[idx].GcLmcDanga = Cht.Mig_GcLmcDanga;
      Cht.Mig[idx].GcTpsMeip1 = Cht.Mig_GcTpsMeip1;
      Cht.Mig[idx].GcTpsMeip2 = Cht.Mig_GcTpsMeip2;
      Cht.Mig[idx].GsLmiDate = Cht.Mig_GsLmiDate;
      Cht.Mig[idx].GcLmiDanga = Cht.Mig_GcLmiDanga;
      Cht.Mig[idx].GsLmcDate = Cht.Mig_GsLmcDate;
      Cht.Mig[idx].GiTgoMiSelt = Cht.Mig_GiTgoMiSelt;
      Cht.Mig[idx].GiTgoMcSelt = Cht.Mig_GiTgoMcSelt;
      Cht.Mig[idx].GoTrsNo = Cht.Mig_GoTrsNo;
      Cht.Mig[idx].GcTrsKey = Cht.Mig_GcTrsKey;
      Cht.Mig[idx].GiTrsIO = Cht.Mig_GiTrsIO;
      Cht.Mig[idx].GsTrsName = Cht.Mig_GsTrsName;
      Cht.Mig[idx].GsTrsPsn = Cht.Mig_GsTrsPsn;
    }

    /// <summary>
    /// This walks down from row 210 while rows are empty (GdsKey 0) and keeps the lowest index of
    /// that trailing empty run. If rows 1..5 are used, it returns 6. If every row is empty, it
    /// returns 1. If row 210 is used, the loop stops at once and it returns 0, meaning no free row
    /// follows the last used one.
    /// </summary>
    int fiGetLastLine()
    {
      int liLine, liLineIdx = 0;

      for (liLine = 210; liLine >= 1; liLine--)
      {
        if (Cht.Mig[liLine].GcMcgGdsKey == 0)
        {
          liLineIdx = liLine;
        }
        else
        {
          break;
        }
      }

      if (liLineIdx < 1 || liLineIdx > 210)
      {
        liLineIdx = 0;
      }

      return(liLineIdx);
    }
}
