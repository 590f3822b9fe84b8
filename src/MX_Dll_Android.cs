/*
 * Reads and writes registry and environment values through an HTTP service, and holds the static
 * fields that screens use to pass search and selection data to one another. Each public method in
 * Reg clears the shared error text in Com.GsHttpErrMessage and picks a path from Com.GiCmpCon. It
 * then shows any error the worker left there with Msg.gtDisplayAlert. The read workers send a GET
 * request, turn the reply into rows and fields, and check a row count the reply declares against
 * the rows actually taken. Sel holds no logic beyond two reset methods; its fields are shared
 * statics that one side fills and the other reads.
 */
using System;
using System.Net.Http;

namespace BraveTo
{
    /// <summary>
    /// Every public method here follows one pattern: reset the error text, dispatch on
    /// Com.GiCmpCon, then alert if the worker set an error. A caller gets the value back even when
    /// an alert was shown, and the message stays in Com.GsHttpErrMessage afterwards for checking.
    /// </summary>
    public static class Reg
    {
        /// <summary>
        /// Integer registry read; returns 0 when the reply has no usable row, so a stored 0 and a
        /// failed read look the same to the caller unless it also checks Com.GsHttpErrMessage.
        /// </summary>
        public static int goGetRegistry(string RegKey, int iSel = 0)
        {
            int RegVal = 0;

            // Clearing first matters because the workers only ever set the message and never clear
            // it, so without this a message from an earlier call would be shown again.
            Com.GsHttpErrMessage = "";
            // Zero selects the HTTP worker; any other value takes the _ADO branch instead.
            if (Com.GiCmpCon == 0)
            {
                RegVal = goGetRegistry_PHP(RegKey, iSel);
            }
            else
            {
                RegVal = goGetRegistry_ADO(RegKey, iSel);
            }
            // The alert comes after the worker returns, so one call raises at most one alert, and
            // the value is returned whether or not it fired.
            if (Com.GsHttpErrMessage != "")
            {
                Msg.gtDisplayAlert(Com.GsHttpErrMessage);
            }

            return RegVal;
        }

        /// <summary>
        /// Sends the key to the registry script, locates the reply block at the first "~&gt;",
        /// splits it into rows and tab-separated fields, and keeps the single field of the last
        /// matching row as an integer. If the "~~" row declares a nonzero count that differs from
        /// the matched rows, it flags an error.
        /// </summary>
        private static int goGetRegistry_PHP(string RegKey, int iSel = 0)
        {
            int RegVal = 0;

            string InStr = "";
            int Cnt, tCnt, RCnt, SP;
            string ST;
            string InpStr;
            HttpClient httpClient;

            httpClient = new HttpClient();

            // hs=0 marks this as the integer variant; the string and gt readers send 1 and 2 to
            // the same script. A null key is sent as an empty hk value rather than throwing, and
            // the session text in Com.GsConnect is appended unescaped as the first part of the
            // query.
            InpStr = "http://api.example/mdoadr_registry.php" + "?" + Com.GsConnect + "&hk=" + Uri.EscapeDataString(RegKey ?? "") + "&ho=" + Str.gsIStr(iSel, 0, 0) + "&hs=0";
            // The reply is taken as raw bytes and decoded with Tec.gtByteToKsString before any
            // marker search, so all position checks below work on the decoded text.
            byte[] bytes = Tec.gtHttpGetBytes(httpClient, InpStr);
            InStr = Tec.gtByteToKsString(bytes);

            ST = InStr;
            tCnt = 0;
            RCnt = 0;
            // Everything before the first "~>" is ignored; a position below 1 is taken to mean the
            // marker is missing.
            SP = Str.giPos(ST, "~>");
            // No marker at all sets the receive-error message and leaves RegVal at 0.
            if (SP < 1)
            {
                Com.GsHttpErrMessage = "수신오류[oGetRegistry] !";
            }
            else
            {
                // After this cut the marker sits at the start of ST, which the five-character
                // check below relies on.
                ST = Str.gsMid(ST, SP, 0);
                // A reply whose block opens directly with "<P>" after the marker is treated as
                // holding no rows: nothing is parsed, no error is set, and the default 0 is
                // returned.
                if (Str.gsLeft(ST, 5) != "~><P>")
                {
                    // "<P>" becomes a newline so that the split below treats it as the row
                    // separator.
                    ST = Str.gsReplace(ST, "<P>", Str.gsChr(10));
                    // Apostrophes become tabs and act as the field separator in each row, so a
                    // value that itself contains an apostrophe would be cut into several fields.
                    ST = Str.gsReplace(ST, "'", Str.gsChr(9));

                    // Third argument 0 puts the rows into Str.GsSplitStr and returns how many
                    // there are; the loop below indexes them from 1 up to that count.
                    Cnt = Str.giSplitString(ST, Str.gsChr(10), 0);
                    if (Cnt >= 1)
                    {
                        for (int i = 1; i <= Cnt; i++)
                        {
                            // A "~~" row carries the declared row count starting at its sixth
                            // character; when several such rows appear, the last one sets tCnt.
                            if (Str.gsLeft(Str.GsSplitStr[i], 2) == "~~")
                            {
                                tCnt = Str.giValue(Str.gsMid(Str.GsSplitStr[i], 6, 0));
                            }
                            // A data row starts with "~>" and must hold exactly one field after
                            // those two characters. The second split uses argument 1 and writes
                            // into Str.GsSplitStr1, which keeps Str.GsSplitStr intact for the rest
                            // of the loop. Rows with more fields are skipped and not counted.
                            if ((Str.gsLeft(Str.GsSplitStr[i], 2) == "~>") && (Str.giSplitString(Str.gsMid(Str.GsSplitStr[i], 3, 0), Str.gsChr(9), 1) == 1))
                            {
                                RCnt += 1;
                                // Each matching row overwrites RegVal, so with several data rows
                                // the last one wins.
                                RegVal = Str.goValue(Str.gsTrim(Str.GsSplitStr1[1]));
                            }
                        }
                    }

                    // Example: a "~~" row declaring 2 with two matching rows gives no error; one
                    // declaring 3 with the same two rows sets the communication error, though
                    // RegVal still holds the second row's value. With no "~~" row tCnt stays 0 and
                    // the check is skipped.
                    if ((tCnt != 0) && (tCnt != RCnt))
                    {
                        Com.GsHttpErrMessage = "통신오류[oGetRegistry] !";
                    }
                }
            }

            return RegVal;
        }

        private static int goGetRegistry_ADO(string RegKey, int iSel = 0)
        {
            int RegVal = 0;

            return RegVal;
        }

        /// <summary>
        /// String registry read; same flow as the integer read, but the result is text and an empty
        /// string stands for no value.
        /// </summary>
        public static string gsGetRegistry(string RegKey, int iSel = 0)
        {
            string RegVal = "";

            Com.GsHttpErrMessage = "";
            if (Com.GiCmpCon == 0)
            {
                RegVal = gsGetRegistry_PHP(RegKey, iSel);
            }
            else
            {
                RegVal = gsGetRegistry_ADO(RegKey, iSel);
            }
            if (Com.GsHttpErrMessage != "")
            {
                Msg.gtDisplayAlert(Com.GsHttpErrMessage);
            }

            return RegVal;
        }

        private static string gsGetRegistry_PHP(string RegKey, int iSel = 0)
        {
            string RegVal = "";

            string InStr = "";
            int Cnt, tCnt, RCnt, SP;
            string ST;
            string InpStr;
            HttpClient httpClient;

            httpClient = new HttpClient();

            // hs=1 selects the string form of the stored value on the server side of this query.
            InpStr = "http://api.example/mdoadr_registry.php" + "?" + Com.GsConnect + "&hk=" + Uri.EscapeDataString(RegKey ?? "") + "&ho=" + Str.gsIStr(iSel, 0, 0) + "&hs=1";
            byte[] bytes = Tec.gtHttpGetBytes(httpClient, InpStr);
            InStr = Tec.gtByteToKsString(bytes);

            ST = InStr;
            tCnt = 0;
            RCnt = 0;
            SP = Str.giPos(ST, "~>");
            if (SP < 1)
            {
                Com.GsHttpErrMessage = "수신오류[sGetRegistry] !";
            }
            else
            {
                ST = Str.gsMid(ST, SP, 0);
                if (Str.gsLeft(ST, 5) != "~><P>")
                {
                    ST = Str.gsReplace(ST, "<P>", Str.gsChr(10));
                    ST = Str.gsReplace(ST, "'", Str.gsChr(9));

                    Cnt = Str.giSplitString(ST, Str.gsChr(10), 0);
                    if (Cnt >= 1)
                    {
                        for (int i = 1; i <= Cnt; i++)
                        {
                            if (Str.gsLeft(Str.GsSplitStr[i], 2) == "~~")
                            {
                                tCnt = Str.giValue(Str.gsMid(Str.GsSplitStr[i], 6, 0));
                            }
                            if ((Str.gsLeft(Str.GsSplitStr[i], 2) == "~>") && (Str.giSplitString(Str.gsMid(Str.GsSplitStr[i], 3, 0), Str.gsChr(9), 1) == 1))
                            {
                                RCnt += 1;
                                // The field is trimmed but otherwise kept as received; no numeric
                                // conversion takes place, unlike the integer reader.
                                RegVal = Str.gsTrim(Str.GsSplitStr1[1]);
                            }
                        }
                    }

                    if ((tCnt != 0) && (tCnt != RCnt))
                    {
                        Com.GsHttpErrMessage = "통신오류[sGetRegistry] !";
                    }
                }
            }

            return RegVal;
        }

        private static string gsGetRegistry_ADO(string RegKey, int iSel = 0)
        {
            string RegVal = "";

            return RegVal;
        }

        /// <summary>
        /// Registry read for the third value form (hs=2), returned as text; the flow matches the
        /// string read.
        /// </summary>
        public static string gtGetRegistry(string RegKey, int iSel = 0)
        {
            string RegVal = "";

            Com.GsHttpErrMessage = "";
            if (Com.GiCmpCon == 0)
            {
                RegVal = gtGetRegistry_PHP(RegKey, iSel);
            }
            else
            {
                RegVal = gtGetRegistry_ADO(RegKey, iSel);
            }
            if (Com.GsHttpErrMessage != "")
            {
                Msg.gtDisplayAlert(Com.GsHttpErrMessage);
            }

            return RegVal;
        }

        private static string gtGetRegistry_PHP(string RegKey, int iSel = 0)
        {
            string RegVal = "";

            string InStr = "";
            int Cnt, tCnt, RCnt, SP;
            string ST;
            string InpStr;
            HttpClient httpClient;

            httpClient = new HttpClient();

            // Same key and option parameters as the other readers; only hs=2 differs.
            InpStr = "http://api.example/mdoadr_registry.php" + "?" + Com.GsConnect + "&hk=" + Uri.EscapeDataString(RegKey ?? "") + "&ho=" + Str.gsIStr(iSel, 0, 0) + "&hs=2";
            byte[] bytes = Tec.gtHttpGetBytes(httpClient, InpStr);
            InStr = Tec.gtByteToKsString(bytes);

            ST = InStr;
            tCnt = 0;
            RCnt = 0;
            SP = Str.giPos(ST, "~>");
            if (SP < 1)
            {
                Com.GsHttpErrMessage = "수신오류[tGetRegistry] !";
            }
            else
            {
                ST = Str.gsMid(ST, SP, 0);
                if (Str.gsLeft(ST, 5) != "~><P>")
                {
                    ST = Str.gsReplace(ST, "<P>", Str.gsChr(10));
                    ST = Str.gsReplace(ST, "'", Str.gsChr(9));

                    Cnt = Str.giSplitString(ST, Str.gsChr(10), 0);
                    if (Cnt >= 1)
                    {
                        for (int i = 1; i <= Cnt; i++)
                        {
                            if (Str.gsLeft(Str.GsSplitStr[i], 2) == "~~")
                            {
                                tCnt = Str.giValue(Str.gsMid(Str.GsSplitStr[i], 6, 0));
                            }
                            if ((Str.gsLeft(Str.GsSplitStr[i], 2) == "~>") && (Str.giSplitString(Str.gsMid(Str.GsSplitStr[i], 3, 0), Str.gsChr(9), 1) == 1))
                            {
                                RCnt += 1;
                                // Like the string reader, the last single-field data row wins and
                                // empty text is returned when none match.
                                RegVal = Str.gsTrim(Str.GsSplitStr1[1]);
                            }
                        }
                    }

                    if ((tCnt != 0) && (tCnt != RCnt))
                    {
                        Com.GsHttpErrMessage = "통신오류[tGetRegistry] !";
                    }
                }
            }

            return RegVal;
        }

        private static string gtGetRegistry_ADO(string RegKey, int iSel = 0)
        {
            string RegVal = "";

            return RegVal;
        }

        /// <summary>
        /// Writes an integer registry value; any reply containing the marker counts as success, and
        /// the wrapper only alerts when the worker reports a send error.
        /// </summary>
        public static void goUpdateRegistry(string RegKey, int RegVal, int iSel = 0)
        {
            Com.GsHttpErrMessage = "";
            if (Com.GiCmpCon == 0)
            {
                goUpdateRegistry_PHP(RegKey, RegVal, iSel);
            }
            else
            {
                goUpdateRegistry_ADO(RegKey, RegVal, iSel);
            }
            if (Com.GsHttpErrMessage != "")
            {
                Msg.gtDisplayAlert(Com.GsHttpErrMessage);
            }
        }

        /// <summary>
        /// Sends key, option and value in one GET query to the update script and checks the reply
        /// only for the "~&gt;" marker.
        /// </summary>
        private static void goUpdateRegistry_PHP(string RegKey, int RegVal, int iSel = 0)
        {
            string InStr = "";
            string ST, InpStr;
            HttpClient httpClient;

            httpClient = new HttpClient();

            // The value travels in ht; this integer form is formatted with Str.gsIStr, while the
            // string and gt writers pass theirs through Uri.EscapeDataString so that spaces or "&"
            // cannot break the query.
            InpStr = "http://api.example/mdoadr_registryup.php" + "?" + Com.GsConnect + "&hk=" + Uri.EscapeDataString(RegKey ?? "") + "&ho=" + Str.gsIStr(iSel, 0, 0) + "&hs=0" + "&ht=" + Str.gsIStr(RegVal, 0, 0);
            byte[] bytes = Tec.gtHttpGetBytes(httpClient, InpStr);
            InStr = Tec.gtByteToKsString(bytes);

            ST = InStr;
            // No row or count parsing is done for updates; the reply's content after the marker is
            // not read.
            if (Str.giPos(ST, "~>") < 1)
            {
                Com.GsHttpErrMessage = "전송오류[oUpdateRegistry] !";
            }
        }

        private static void goUpdateRegistry_ADO(string RegKey, int RegVal, int iSel = 0)
        {
        }

        /// <summary>
        /// Writes a string registry value with hs=1; a null value is sent as empty text.
        /// </summary>
        public static void gsUpdateRegistry(string RegKey, string RegVal, int iSel = 0)
        {
            Com.GsHttpErrMessage = "";
            if (Com.GiCmpCon == 0)
            {
                gsUpdateRegistry_PHP(RegKey, RegVal, iSel);
            }
            else
            {
                gsUpdateRegistry_ADO(RegKey, RegVal, iSel);
            }
            if (Com.GsHttpErrMessage != "")
            {
                Msg.gtDisplayAlert(Com.GsHttpErrMessage);
            }
        }

        private static void gsUpdateRegistry_PHP(string RegKey, string RegVal, int iSel = 0)
        {
            string InStr = "";
            string ST, InpStr;
            HttpClient httpClient;

            httpClient = new HttpClient();

            // Escaping RegVal keeps characters such as "&" or "=" in the value from being read as
            // new query parameters.
            InpStr = "http://api.example/mdoadr_registryup.php" + "?" + Com.GsConnect + "&hk=" + Uri.EscapeDataString(RegKey ?? "") + "&ho=" + Str.gsIStr(iSel, 0, 0) + "&hs=1" + "&ht=" + Uri.EscapeDataString(RegVal ?? "");
            byte[] bytes = Tec.gtHttpGetBytes(httpClient, InpStr);
            InStr = Tec.gtByteToKsString(bytes);

            ST = InStr;
            if (Str.giPos(ST, "~>") < 1)
            {
                Com.GsHttpErrMessage = "전송오류[sUpdateRegistry] !";
            }
        }

        private static void gsUpdateRegistry_ADO(string RegKey, string RegVal, int iSel = 0)
        {
        }

        /// <summary>
        /// Writes a registry value in the third form (hs=2), using the same single-marker success
        /// test as the other writers.
        /// </summary>
        public static void gtUpdateRegistry(string RegKey, string RegVal, int iSel = 0)
        {
            Com.GsHttpErrMessage = "";
            if (Com.GiCmpCon == 0)
            {
                gtUpdateRegistry_PHP(RegKey, RegVal, iSel);
            }
            else
            {
                gtUpdateRegistry_ADO(RegKey, RegVal, iSel);
            }
            if (Com.GsHttpErrMessage != "")
            {
                Msg.gtDisplayAlert(Com.GsHttpErrMessage);
            }
        }

        private static void gtUpdateRegistry_PHP(string RegKey, string RegVal, int iSel = 0)
        {
            string InStr = "";
            string ST, InpStr;
            HttpClient httpClient;

            httpClient = new HttpClient();

            // Only hs distinguishes this query from the string writer's.
            InpStr = "http://api.example/mdoadr_registryup.php" + "?" + Com.GsConnect + "&hk=" + Uri.EscapeDataString(RegKey ?? "") + "&ho=" + Str.gsIStr(iSel, 0, 0) + "&hs=2" + "&ht=" + Uri.EscapeDataString(RegVal ?? "");
            byte[] bytes = Tec.gtHttpGetBytes(httpClient, InpStr);
            InStr = Tec.gtByteToKsString(bytes);

            ST = InStr;
            if (Str.giPos(ST, "~>") < 1)
            {
                Com.GsHttpErrMessage = "전송오류[tUpdateRegistry] !";
            }
        }

        private static void gtUpdateRegistry_ADO(string RegKey, string RegVal, int iSel = 0)
        {
        }

        /// <summary>
        /// Integer environment read, addressed by an ID and a key rather than a key and an option
        /// number.
        /// </summary>
        public static int goGetEnvironment(string EnvID, string EnvKey)
        {
            int EnvVal = 0;

            Com.GsHttpErrMessage = "";
            if (Com.GiCmpCon == 0)
            {
                EnvVal = goGetEnvironment_PHP(EnvID, EnvKey);
            }
            else
            {
                EnvVal = goGetEnvironment_ADO(EnvID, EnvKey);
            }
            if (Com.GsHttpErrMessage != "")
            {
                Msg.gtDisplayAlert(Com.GsHttpErrMessage);
            }

            return EnvVal;
        }

        private static int goGetEnvironment_PHP(string EnvID, string EnvKey)
        {
            int EnvVal = 0;

            string InStr = "";
            int Cnt, tCnt, RCnt, SP;
            string ST;
            string InpStr;
            HttpClient httpClient;

            httpClient = new HttpClient();

            // Note the order: EnvKey goes to hk and EnvID to hi, the reverse of the parameter
            // order, so swapping the arguments at a call site silently queries a different entry.
            InpStr = "http://api.example/mdoadr_environment.php" + "?" + Com.GsConnect + "&hk=" + Uri.EscapeDataString(EnvKey ?? "") + "&hi=" + Uri.EscapeDataString(EnvID ?? "") + "&hs=0";
            byte[] bytes = Tec.gtHttpGetBytes(httpClient, InpStr);
            InStr = Tec.gtByteToKsString(bytes);

            ST = InStr;
            tCnt = 0;
            RCnt = 0;
            // From here the parsing is the same as in the registry readers, including the empty
            // "~><P>" case and the row-count check.
            SP = Str.giPos(ST, "~>");
            if (SP < 1)
            {
                Com.GsHttpErrMessage = "수신오류[oGetEnvironment] !";
            }
            else
            {
                ST = Str.gsMid(ST, SP, 0);
                if (Str.gsLeft(ST, 5) != "~><P>")
                {
                    ST = Str.gsReplace(ST, "<P>", Str.gsChr(10));
                    ST = Str.gsReplace(ST, "'", Str.gsChr(9));

                    Cnt = Str.giSplitString(ST, Str.gsChr(10), 0);
                    if (Cnt >= 1)
                    {
                        for (int i = 1; i <= Cnt; i++)
                        {
                            if (Str.gsLeft(Str.GsSplitStr[i], 2) == "~~")
                            {
                                tCnt = Str.giValue(Str.gsMid(Str.GsSplitStr[i], 6, 0));
                            }
                            if ((Str.gsLeft(Str.GsSplitStr[i], 2) == "~>") && (Str.giSplitString(Str.gsMid(Str.GsSplitStr[i], 3, 0), Str.gsChr(9), 1) == 1))
                            {
                                RCnt += 1;
                                // Converted with Str.goValue after trimming; with several matching
                                // rows only the last one is kept.
                                EnvVal = Str.goValue(Str.gsTrim(Str.GsSplitStr1[1]));
                            }
                        }
                    }

                    if ((tCnt != 0) && (tCnt != RCnt))
                    {
                        Com.GsHttpErrMessage = "통신오류[oGetEnvironment] !";
                    }
                }
            }

            return EnvVal;
        }

        private static int goGetEnvironment_ADO(string EnvID, string EnvKey)
        {
            int EnvVal = 0;

            return EnvVal;
        }

        /// <summary>
        /// String environment read (hs=1); returns empty text when nothing matches or the marker is
        /// missing.
        /// </summary>
        public static string gsGetEnvironment(string EnvID, string EnvKey)
        {
            string EnvVal = "";

            Com.GsHttpErrMessage = "";
            if (Com.GiCmpCon == 0)
            {
                EnvVal = gsGetEnvironment_PHP(EnvID, EnvKey);
            }
            else
            {
                EnvVal = gsGetEnvironment_ADO(EnvID, EnvKey);
            }
            if (Com.GsHttpErrMessage != "")
            {
                Msg.gtDisplayAlert(Com.GsHttpErrMessage);
            }

            return EnvVal;
        }

        private static string gsGetEnvironment_PHP(string EnvID, string EnvKey)
        {
            string EnvVal = "";

            string InStr = "";
            int Cnt, tCnt, RCnt, SP;
            string ST;
            string InpStr;
            HttpClient httpClient;

            httpClient = new HttpClient();

            // Same parameters as the integer environment read; hs=1 asks for the string form.
            InpStr = "http://api.example/mdoadr_environment.php" + "?" + Com.GsConnect + "&hk=" + Uri.EscapeDataString(EnvKey ?? "") + "&hi=" + Uri.EscapeDataString(EnvID ?? "") + "&hs=1";
            byte[] bytes = Tec.gtHttpGetBytes(httpClient, InpStr);
            InStr = Tec.gtByteToKsString(bytes);

            ST = InStr;
            tCnt = 0;
            RCnt = 0;
            SP = Str.giPos(ST, "~>");
            if (SP < 1)
            {
                Com.GsHttpErrMessage = "수신오류[sGetEnvironment] !";
            }
            else
            {
                ST = Str.gsMid(ST, SP, 0);
                if (Str.gsLeft(ST, 5) != "~><P>")
                {
                    ST = Str.gsReplace(ST, "<P>", Str.gsChr(10));
                    ST = Str.gsReplace(ST, "'", Str.gsChr(9));

                    Cnt = Str.giSplitString(ST, Str.gsChr(10), 0);
                    if (Cnt >= 1)
                    {
                        for (int i = 1; i <= Cnt; i++)
                        {
                            if (Str.gsLeft(Str.GsSplitStr[i], 2) == "~~")
                            {
                                tCnt = Str.giValue(Str.gsMid(Str.GsSplitStr[i], 6, 0));
                            }
                            if ((Str.gsLeft(Str.GsSplitStr[i], 2) == "~>") && (Str.giSplitString(Str.gsMid(Str.GsSplitStr[i], 3, 0), Str.gsChr(9), 1) == 1))
                            {
                                RCnt += 1;
                                // Trimmed text from the last matching single-field row becomes the
                                // result.
                                EnvVal = Str.gsTrim(Str.GsSplitStr1[1]);
                            }
                        }
                    }

                    if ((tCnt != 0) && (tCnt != RCnt))
                    {
                        Com.GsHttpErrMessage = "통신오류[sGetEnvironment]!";
                    }
                }
            }

            return EnvVal;
        }

        private static string gsGetEnvironment_ADO(string EnvID, string EnvKey)
        {
            string EnvVal = "";

            return EnvVal;
        }

        /// <summary>
        /// Environment read for the third value form (hs=2), returned as text.
        /// </summary>
        public static string gtGetEnvironment(string EnvID, string EnvKey)
        {
            string EnvVal = "";

            Com.GsHttpErrMessage = "";
            if (Com.GiCmpCon == 0)
            {
                EnvVal = gtGetEnvironment_PHP(EnvID, EnvKey);
            }
            else
            {
                EnvVal = gtGetEnvironment_ADO(EnvID, EnvKey);
            }
            if (Com.GsHttpErrMessage != "")
            {
                Msg.gtDisplayAlert(Com.GsHttpErrMessage);
            }

            return EnvVal;
        }

        private static string gtGetEnvironment_PHP(string EnvID, string EnvKey)
        {
            string EnvVal = "";

            string InStr = "";
            int Cnt, tCnt, RCnt, SP;
            string ST;
            string InpStr;
            HttpClient httpClient;

            httpClient = new HttpClient();

            // Only hs=2 differs from the other two environment read queries.
            InpStr = "http://api.example/mdoadr_environment.php" + "?" + Com.GsConnect + "&hk=" + Uri.EscapeDataString(EnvKey ?? "") + "&hi=" + Uri.EscapeDataString(EnvID ?? "") + "&hs=2";
            byte[] bytes = Tec.gtHttpGetBytes(httpClient, InpStr);
            InStr = Tec.gtByteToKsString(bytes);

            ST = InStr;
            tCnt = 0;
            RCnt = 0;
            SP = Str.giPos(ST, "~>");
            if (SP < 1)
            {
                Com.GsHttpErrMessage = "수신오류[tGetEnvironment] !";
            }
            else
            {
                ST = Str.gsMid(ST, SP, 0);
                if (Str.gsLeft(ST, 5) != "~><P>")
                {
                    ST = Str.gsReplace(ST, "<P>", Str.gsChr(10));
                    ST = Str.gsReplace(ST, "'", Str.gsChr(9));

                    Cnt = Str.giSplitString(ST, Str.gsChr(10), 0);
                    if (Cnt >= 1)
                    {
                        for (int i = 1; i <= Cnt; i++)
                        {
                            if (Str.gsLeft(Str.GsSplitStr[i], 2) == "~~")
                            {
                                tCnt = Str.giValue(Str.gsMid(Str.GsSplitStr[i], 6, 0));
                            }
                            if ((Str.gsLeft(Str.GsSplitStr[i], 2) == "~>") && (Str.giSplitString(Str.gsMid(Str.GsSplitStr[i], 3, 0), Str.gsChr(9), 1) == 1))
                            {
                                RCnt += 1;
                                EnvVal = Str.gsTrim(Str.GsSplitStr1[1]);
                            }
                        }
                    }

                    // Example: a declared count of 1 with no matching row sets the communication
                    // error and returns empty text.
                    if ((tCnt != 0) && (tCnt != RCnt))
                    {
                        Com.GsHttpErrMessage = "통신오류[tGetEnvironment] !";
                    }
                }
            }

            return EnvVal;
        }

        private static string gtGetEnvironment_ADO(string EnvID, string EnvKey)
        {
            string EnvVal = "";

            return EnvVal;
        }

        /// <summary>
        /// Writes an integer environment value under the given ID and key; success means only that
        /// the reply contained "~&gt;".
        /// </summary>
        public static void goUpdateEnvironment(string EnvID, string EnvKey, int EnvVal)
        {
            Com.GsHttpErrMessage = "";
            if (Com.GiCmpCon == 0)
            {
                goUpdateEnvironment_PHP(EnvID, EnvKey, EnvVal);
            }
            else
            {
                goUpdateEnvironment_ADO(EnvID, EnvKey, EnvVal);
            }
            if (Com.GsHttpErrMessage != "")
            {
                Msg.gtDisplayAlert(Com.GsHttpErrMessage);
            }
        }

        private static void goUpdateEnvironment_PHP(string EnvID, string EnvKey, int EnvVal)
        {
            string InStr = "";
            string ST, InpStr;
            HttpClient httpClient;

            httpClient = new HttpClient();

            // The integer value is formatted with Str.gsIStr and not escaped, while ID and key are
            // escaped and may be null.
            InpStr = "http://api.example/mdoadr_environmentup.php" + "?" + Com.GsConnect + "&hk=" + Uri.EscapeDataString(EnvKey ?? "") + "&hi=" + Uri.EscapeDataString(EnvID ?? "") + "&hs=0" + "&ht=" + Str.gsIStr(EnvVal, 0, 0);
            byte[] bytes = Tec.gtHttpGetBytes(httpClient, InpStr);
            InStr = Tec.gtByteToKsString(bytes);

            ST = InStr;
            if (Str.giPos(ST, "~>") < 1)
            {
                Com.GsHttpErrMessage = "전송오류[oUpdateEnvironment] !";
            }
        }

        private static void goUpdateEnvironment_ADO(string EnvID, string EnvKey, int EnvVal)
        {
        }

        /// <summary>
        /// Writes a string environment value with hs=1; null ID, key or value each become empty
        /// text in the query.
        /// </summary>
        public static void gsUpdateEnvironment(string EnvID, string EnvKey, string EnvVal)
        {
            Com.GsHttpErrMessage = "";
            if (Com.GiCmpCon == 0)
            {
                gsUpdateEnvironment_PHP(EnvID, EnvKey, EnvVal);
            }
            else
            {
                gsUpdateEnvironment_ADO(EnvID, EnvKey, EnvVal);
            }
            if (Com.GsHttpErrMessage != "")
            {
                Msg.gtDisplayAlert(Com.GsHttpErrMessage);
            }
        }

        private static void gsUpdateEnvironment_PHP(string EnvID, string EnvKey, string EnvVal)
        {
            string InStr = "";
            string ST, InpStr;
            HttpClient httpClient;

            httpClient = new HttpClient();

            // As in the reader queries, hk carries EnvKey and hi carries EnvID.
            InpStr = "http://api.example/mdoadr_environmentup.php" + "?" + Com.GsConnect + "&hk=" + Uri.EscapeDataString(EnvKey ?? "") + "&hi=" + Uri.EscapeDataString(EnvID ?? "") + "&hs=1" + "&ht=" + Uri.EscapeDataString(EnvVal ?? "");
            byte[] bytes = Tec.gtHttpGetBytes(httpClient, InpStr);
            InStr = Tec.gtByteToKsString(bytes);

            ST = InStr;
            if (Str.giPos(ST, "~>") < 1)
            {
                Com.GsHttpErrMessage = "전송오류[sUpdateEnvironment] !";
            }
        }

        private static void gsUpdateEnvironment_ADO(string EnvID, string EnvKey, string EnvVal)
        {
        }

        /// <summary>
        /// Writes an environment value in the third form (hs=2), with the same marker-only success
        /// check.
        /// </summary>
        public static void gtUpdateEnvironment(string EnvID, string EnvKey, string EnvVal)
        {
            Com.GsHttpErrMessage = "";
            if (Com.GiCmpCon == 0)
            {
                gtUpdateEnvironment_PHP(EnvID, EnvKey, EnvVal);
            }
            else
            {
                gtUpdateEnvironment_ADO(EnvID, EnvKey, EnvVal);
            }
            if (Com.GsHttpErrMessage != "")
            {
                Msg.gtDisplayAlert(Com.GsHttpErrMessage);
            }
        }

        private static void gtUpdateEnvironment_PHP(string EnvID, string EnvKey, string EnvVal)
        {
            string InStr = "";
            string ST, InpStr;
            HttpClient httpClient;
            httpClient = new HttpClient();

            // Only hs distinguishes this query from the string environment writer's.
            InpStr = "http://api.example/mdoadr_environmentup.php" + "?" + Com.GsConnect + "&hk=" + Uri.EscapeDataString(EnvKey ?? "") + "&hi=" + Uri.EscapeDataString(EnvID ?? "") + "&hs=2" + "&ht=" + Uri.EscapeDataString(EnvVal ?? "");
            byte[] bytes = Tec.gtHttpGetBytes(httpClient, InpStr);
            InStr = Tec.gtByteToKsString(bytes);

            ST = InStr;
            if (Str.giPos(ST, "~>") < 1)
            {
                Com.GsHttpErrMessage = "전송오류[tUpdateEnvironment] !";
            }
        }

        private static void gtUpdateEnvironment_ADO(string EnvID, string EnvKey, string EnvVal)
        {
        }
    }

    /// <summary>
    /// Groups static fields by screen section, with inputs that one side sets before opening a
    /// screen and outputs the screen fills for the caller to read. Nothing here resets a section
    /// except the two clear methods at the end, so values carry over between uses until
    /// overwritten.
    /// </summary>
    public static class Sel
    {
        //< 03.물품도움 >
        //[입력]
        public static decimal GcGdsHelpTrsKey;
        /// <summary>
        /// Inputs for the goods help screen; the flag below chooses single or multiple selection.
        /// </summary>
        public static int GiGdsHelpIO;
        public static int GiGdsHelpFlg;             // 0:단일선택 / 1:복수선택
        public static decimal GcGdsHelpGdsNo;
        public static decimal GcGdsHelpGdsKey;
        public static int GiGdsHelpSelCnt;
        //[출력]
        public static string GsGdsHelpCall = "";
        /// <summary>
        /// Outputs of the goods help screen; the two arrays below are filled in parallel, so the
        /// same index refers to the same chosen item.
        /// </summary>
        public static string GsGdsHelpString = "";
        public static string GsGdsHelpTrsName = "";
        /// <summary>
        /// 211 slots give indices 0 to 210; nothing in this class checks that a writer stays within
        /// that range.
        /// </summary>
        public static decimal[] GcGdsHelpSelGdsNo = new decimal[211];
        public static decimal[] GcGdsHelpSelGdsKey = new decimal[211];

        //< 05.물품단가수정 >
        //[입력]
        public static decimal GcGdsPriceGdsKey;
        /// <summary>
        /// Inputs for the goods price edit section; the flag's meaning is given by the comment
        /// below.
        /// </summary>
        public static decimal GcGdsPriceTrsKey;
        public static int GiGdsPriceIO;
        public static int GiGdsPriceFlg;        //0=Price [1]=CustomerPrice [2=WholePrice'
        public static decimal GcGdsPricePrice;
        //[출력]
        public static string GsGdsPriceCall = "";

        //< 07.일자변경 >
        //[입력]
        public static int GiDateChgFlg;
        /// <summary>
        /// Year, month and day are passed as separate integers for the date change section, with
        /// the result returned as text.
        /// </summary>
        public static int GiDateChgYear;
        public static int GiDateChgMon;
        public static int GiDateChgDay;
        //[출력]
        public static string GsDateChgCall = "";
        public static string GsDateChgDate = "";

        //< 08.일자수정 >
        //[입력]
        public static int GiDateEditFlg;
        /// <summary>
        /// Date edit inputs; the extra selector field distinguishes it from the date change section
        /// above.
        /// </summary>
        public static int GiDateEditSel;
        public static int GiDateEditYear;
        public static int GiDateEditMon;
        public static int GiDateEditDay;
        //[출력]
        public static string GsDateEditCall = "";
        public static string GsDateEditDate = "";

        //< 09.담당자도움 >
        //[입력]
        public static int GiPsnHelpFlg;         // 0=[단일선택] 1=[복수선택]
        /// <summary>
        /// Person help inputs, holding both a number and a decimal key for the person.
        /// </summary>
        public static int GoPsnHelpPsnNo;
        public static decimal GcPsnHelpPsnKey;
        //[출력]
        public static string GsPsnHelpCall = "";
        public static string GsPsnHelpString = "";

        //< 11.거래처도움 >
        //[입력]
        public static decimal GcTrsHelpPsnKey;
        /// <summary>
        /// Trading partner help inputs; the flag chooses single or multiple selection, as its
        /// comment says.
        /// </summary>
        public static int GiTrsHelpFlg;         // 0=[단일선택] 1=[복수선택]
        public static int GoTrsHelpTrsNo;
        public static decimal GcTrsHelpTrsKey;
        public static int GiTrsHelpIO;
        //[출력]
        public static string GsTrsHelpCall = "";
        public static string GsTrsHelpString = "";
        public static string GsTrsHelpPsnName = "";

        //< 13.검품수정 >
        //[입력]
        public static decimal GcJmnEditTrsKey;
        /// <summary>
        /// Inspection edit input count; the output arrays below are indexed in parallel per item
        /// and have 211 slots each.
        /// </summary>
        public static int GiJmnEditGdsCnt;
        public static int GiJmnEditFlg;
        //[출력]
        public static string GsJmnEditCall = "";
        public static string GsJmnEditTrsName = "";
        /// <summary>
        /// Key, quantity, name and text for one item share an index across these four arrays.
        /// </summary>
        public static decimal[] GcJmnEditGdsKey = new decimal[211];
        public static decimal[] GcJmnEditGdsSu = new decimal[211];
        public static string[] GsJmnEditGdsName = new string[211];
        public static string[] GsJmnEditGdsKyg = new string[211];

        //< 26.WelderixKeyboard >
        //[입력]
        public static int GiWelderixKeyboardFlg;         // 1=[폐업일  자격증]
        //[출력]
        public static string GsWelderixKeyboardCall = "";
        /// <summary>
        /// Title and resulting string for the keyboard section, filled as outputs.
        /// </summary>
        public static string GsWelderixKeyboardTitle = "";
        public static string GsWelderixKeyboardStr = "";

        //< 31.이력샘플인자 >
        //[입력]
        public static int GiPrinterIO;
        /// <summary>
        /// Inputs for the print section; the A01 to A17 and B01 to B17 fields are plain integer
        /// settings with no logic attached here.
        /// </summary>
        public static int GoPrinterChtNo;
        public static decimal GcPrinterTrsKey;
        public static decimal GcPrinterTrsCarry;
        public static int GiPrinterSelect;
        public static int GiPrinterSelectHan;
        public static int GiPrinterSelt;
        public static int GiPrinterOptA;
        public static int GiPrinterOptB;
        public static int GiPrtSetsA01;
        public static int GiPrtSetsA02;
        public static int GiPrtSetsA03;
        public static int GiPrtSetsA04;
        public static int GiPrtSetsA05;
        public static int GiPrtSetsA06;
        public static int GiPrtSetsA07;
        public static int GiPrtSetsA08;
        public static int GiPrtSetsA09;
        public static int GiPrtSetsA10;
        public static int GiPrtSetsA11;
        public static int GiPrtSetsA12;
        public static int GiPrtSetsA13;
        public static int GiPrtSetsA14;
        public static int GiPrtSetsA15;
        public static int GiPrtSetsA16;
        public static int GiPrtSetsA17;
        public static int GiPrtSetsB01;
        public static int GiPrtSetsB02;
        public static int GiPrtSetsB03;
        public static int GiPrtSetsB04;
        public static int GiPrtSetsB05;
        public static int GiPrtSetsB06;
        public static int GiPrtSetsB07;
        public static int GiPrtSetsB08;
        public static int GiPrtSetsB09;
        public static int GiPrtSetsB10;
        public static int GiPrtSetsB11;
        public static int GiPrtSetsB12;
        public static int GiPrtSetsB13;
        public static int GiPrtSetsB14;
        public static int GiPrtSetsB15;
        public static int GiPrtSetsB16;
        public static int GiPrtSetsB17;
        //[출력]
        public static string GsPrinterForm = "";     // 내역서양식
        public static string GsPrinterDate = "";     // 세금계산서 작성일자(2019/03/01)
        public static string GsPrinterStDate = "";   // 내역서시작일자(2019/03/01)
        public static string GsPrinterEdDate = "";   // 내역서종료일자(2019/03/31)
        public static string GsPrinterString = "";   // [본점] = @chtbp, [금액] = @amount, [부가세] = @vat, [합계] = @total, [비고] = @remark
        /// <summary>
        /// String outputs paired by name with the select and option inputs above.
        /// </summary>
        public static string GsPrinterSelt1 = "";
        public static string GsPrinterSelt2 = "";
        public static string GsPrinterSelt3 = "";
        public static string GsPrinterOptA1 = "";
        public static string GsPrinterOptA2 = "";
        public static string GsPrinterOptB1 = "";
        public static string GsPrinterOptB2 = "";

        //< 14.물품검색 >
        //[입력]
        public static decimal GcGdsSeltGdsStNo;
        /// <summary>
        /// Goods search range and filter inputs; gtGdsSeltClear resets all of them together with
        /// the output string.
        /// </summary>
        public static decimal GcGdsSeltGdsEdNo;
        public static string GsGdsSeltGdsName = "";
        public static string GsGdsSeltGdsBar = "";
        public static string GsGdsSeltGdsSeek = "";
        public static int GiGdsSeltGdsSelt;
        public static int GiGdsSeltGdsStat0;
        public static int GiGdsSeltGdsStat1;
        public static int GoGdsSeltTrsNo;
        public static decimal GcGdsSeltTrsKey;
        //[출력]
        public static string GsGdsSeltString = "";

        //< 14.거래처검색 >
        //[입력]
        public static int GoTrsSeltTrsStNo;
        /// <summary>
        /// Trading partner search inputs; gtTrsSeltClear resets all of them together with the
        /// output string.
        /// </summary>
        public static int GoTrsSeltTrsEdNo;
        public static string GsTrsSeltTrsName = "";
        public static string GsTrsSeltTrsSeek = "";
        public static int GiTrsSeltTrsSelt;
        public static int GiTrsSeltTrsStat0;
        public static int GiTrsSeltTrsStat1;
        public static int GiTrsSeltTrsStat2;
        public static int GiTrsSeltTrsStat3;
        public static int GoTrsSeltPsnNo;
        public static decimal GcTrsSeltPsnKey;
        //[출력]
        public static string GsTrsSeltString = "";

        //--------------------------------------------------------------
        public static void gtGdsSeltClear()
        {
            // Resets every goods search input to 0 or empty text and also clears the output
            // string, so a later search cannot read the previous result by mistake.
            GcGdsSeltGdsStNo = 0;                // 시작물품번호
            GcGdsSeltGdsEdNo = 0;                  // 종료물품번호
            GsGdsSeltGdsName = "";               // 물품명관련사항
            GsGdsSeltGdsBar = "";                // 물품바코드관련사항
            GsGdsSeltGdsSeek = "";               // 검색조건입력(활성조건 '' = 사용)
            GiGdsSeltGdsSelt = 0;                // 선택관련 체크폼
            GiGdsSeltGdsStat0 = 0;               // 현재고없음 체크폼
            GiGdsSeltGdsStat1 = 0;               // 장기미사용 체크폼
            GoGdsSeltTrsNo = 0;                  // 물품거래처번호
            GcGdsSeltTrsKey = 0;                 // 물품거래처키
            // Clearing the output here as well means callers should read the result before calling
            // this method.
            GsGdsSeltString = "";                // 선택된 물품번호 배열
        }

        public static void gtTrsSeltClear()
        {
            // Resets the trading partner search inputs in the same way as the goods version,
            // ranges and status flags back to 0 and text fields to empty.
            GoTrsSeltTrsStNo = 0;
            GoTrsSeltTrsEdNo = 0;
            GsTrsSeltTrsName = "";
            GsTrsSeltTrsSeek = "";
            GiTrsSeltTrsSelt = 0;
            GiTrsSeltTrsStat0 = 0;
            GiTrsSeltTrsStat1 = 0;
            GiTrsSeltTrsStat2 = 0;
            GiTrsSeltTrsStat3 = 0;
            GoTrsSeltPsnNo = 0;
            GcTrsSeltPsnKey = 0;
            // The output string is cleared together with the inputs, just as in the goods reset.
            GsTrsSeltString = "";
        }
    }
}
