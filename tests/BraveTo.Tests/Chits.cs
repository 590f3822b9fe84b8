/*
 * Builds chits directly in the shared Cht.Mip header and Cht.Mig line slots, for tests that need
 * chits on file without driving a page. New fills memory only, taking the next chit number for
 * that day and kind from Dfn. Write then stores that memory through Dfn.gtWriteJmnChit. New must
 * therefore run first, and the number it took is the one written and returned.
 */
namespace BraveTo.Tests;

public static class Chits
{
    // Fills Cht.Mip / Cht.Mig the way JmnChit's write does: header, lines, then every slot stamped with the header's key.
    public static void New(int year, int mon, int day, int io, decimal psnKey, decimal trsKey, decimal dc, decimal jikup,
                        params (decimal gdsKey, decimal su, decimal danga)[] lines)
    {
        // Both clears run first, so lines left from an earlier chit do not carry into this one.
        Dfn.gtClearMipChit_Mip();
        Dfn.gtClearMipChit_Mig();
        Cht.Mip.GiMctYear = year; Cht.Mip.GiMctMon = mon; Cht.Mip.GiMctDay = day;
        Cht.Mip.GsMctDate = $"{year:0000}{mon:00}{day:00}";
        Cht.Mip.GiMctIO = io;
        Cht.Mip.GoMctChtNo = Dfn.goGetJmnChit_ChtNo(year, mon, day, io);
        Cht.Mip.GcMctPsnKey = psnKey; Cht.Mip.GcMctTrsKey = trsKey;
        Cht.Mip.GiMctGubun = 20; Cht.Mip.GsMctBigo1 = Com.GsCmpID; Cht.Mip.GoMctSss1 = 1;
        // Lines fill slots 1 to n, and slot 0 is not filled; e.g. (301, 50, 1000) and (302, 12,
        // 600) give line totals 50000 and 7200 and a header total of 57200.
        for (int i = 0; i < lines.Length; i++)
        {
            Cht.Mig[i + 1].GcMcgGdsKey = lines[i].gdsKey;
            Cht.Mig[i + 1].GcMcgSu = lines[i].su;
            Cht.Mig[i + 1].GcMcgDanga = lines[i].danga;
            Cht.Mig[i + 1].GcMcgHab = lines[i].su * lines[i].danga;
            Cht.Mig[i + 1].GcMcgGum = lines[i].su * lines[i].danga;
            Cht.Mip.GcMctHab += lines[i].su * lines[i].danga;
        }
        Cht.Mip.GcMctDc = dc; Cht.Mip.GcMctJikup = jikup;
        // The balance is the total less discount and payment; e.g. 57200 − 200 − 10000 = 47000.
        Cht.Mip.GcMctMiji = Cht.Mip.GcMctHab - dc - jikup;
        // Each of the 210 slots, empty ones included, gets the header's date, kind and number,
        // with Seq equal to the slot index.
        for (int i = 1; i <= 210; i++)
        {
            Cht.Mig[i].GiMcgYear = year; Cht.Mig[i].GiMcgMon = mon; Cht.Mig[i].GiMcgDay = day;
            Cht.Mig[i].GsMcgDate = Cht.Mip.GsMctDate; Cht.Mig[i].GiMcgIO = io;
            Cht.Mig[i].GoMcgChtNo = Cht.Mip.GoMctChtNo; Cht.Mig[i].GiMcgSeq = i;
        }
    }

    // Writes a chit of today's kind through Dfn, as JmnChit's 등록 does.
    public static int Write(int year, int mon, int day, int io, decimal psnKey, decimal trsKey, decimal dc, decimal jikup,
                            params (decimal gdsKey, decimal su, decimal danga)[] lines)
    {
        New(year, mon, day, io, psnKey, trsKey, dc, jikup, lines);
        Dfn.gtWriteJmnChit();
        return Cht.Mip.GoMctChtNo;
    }
}
