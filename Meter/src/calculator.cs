/*
 * Evaluates calculator expressions typed as text, using two parallel pipelines that share static
 * state. The double pipeline (jsq through fkkh, fkxor, fkaj, fkcc, fkck and cal1) first replaces
 * the innermost parentheses with their values. It then splits the flat text by operator level from
 * lowest to highest: ^ and |, then + - &, then * / %, then $ and K. Finally it parses each operand
 * or function call with ctdth. The string pipeline (jsq1, jsq_string and jsq_double through the
 * methods ending in 1) takes the same steps but carries the running total as decimal text, so + -
 * * / run on the digit-array routines instead of floating point. The four evaluating entry points
 * clear the static be0 flag before evaluating, read it afterwards, and report through their return
 * values and the static dValue and cOut fields.
 */
using System;
using System.Collections.Generic;

namespace Meter
{
    /// <summary>
    /// All members are static, so the fields below are shared by every caller of the class, and a
    /// result stays in them until the next evaluating call overwrites it.
    /// </summary>
    public  class calculator
    {
        //运行结果值
        public static double dValue = 0;
        //内部变量
        static private bool be0 = false;

        /// <summary>
        /// 临时存储 运算结果
        /// </summary>
        public static string cOut;

        /// <summary>
        /// 计算器算法 - 运行结果(double)
        /// </summary>
        /// <param name="ctemp"></param>
        /// <returns></returns>
        public static double jsq(string ctemp)
        {
            // Normalizes the text, evaluates it with the floating-point pipeline starting at fkkh,
            // and returns the result rounded to 15 decimal places. The same value goes to dValue
            // and, as a round-trip string, to cOut; when be0 is raised cOut becomes "Error!" and
            // dValue stays 0. Trimming and upper-casing come first so every later keyword test
            // (SIN, PI, H, B, D) compares against upper-case text.
            string cdata = ctemp.Trim().ToUpper();
            dValue = 0;
            cOut = "";

            // Function arguments may be written with commas. They become semicolons here because
            // fkkh treats a semicolon inside a parenthesis group as an argument separator, and
            // later re-joins the evaluated arguments with a comma for cal1.
            cdata = cdata.Replace(",", ";");

            // Word operators become single symbols. XOR is replaced before OR; otherwise the OR
            // inside XOR would be rewritten first and leave a stray X in front of the | symbol.
            cdata = cdata.Replace("AND", "&");
            cdata = cdata.Replace("XOR", "^");
            cdata = cdata.Replace("OR", "|");

            // Multiplication and division signs map to the ASCII operators that fkcc splits on.
            cdata = cdata.Replace("×", "*");
            cdata = cdata.Replace("÷", "/");

            // All three pi symbols become the PI constant, which ctdth recognises by exact match.
            cdata = cdata.Replace("π", "PI");
            cdata = cdata.Replace("Π", "PI");
            cdata = cdata.Replace("∏", "PI");

            // A degree sign becomes the D suffix, which ctdth converts to radians, so SIN(30°)
            // reaches ctdth as 30D and evaluates as sin(30·π/180).
            cdata = cdata.Replace("°", "D");

            int clen = cdata.Length;
            // Text of one character or less is not evaluated at all: the method returns 0 with
            // cOut left empty.
            if (clen > 1)
            {
                // be0 is static and may still hold the outcome of an earlier call, so it is
                // cleared before evaluation.
                be0 = false;
                string clastc = cdata.Substring(clen - 1, 1);
                double dTemp = fkkh(cdata);
                if (!be0)
                {
                    // Rounding to 15 decimals removes binary noise from the double arithmetic:
                    // 0.1+0.2 computes 0.30000000000000004 and is stored as 0.3.
                    double b = System.Math.Round(dTemp, 15);

                    dValue = b;

                    // Format "R" keeps enough digits for the string to parse back to the same
                    // double.
                    cOut = b.ToString("R");
                }
                else
                {
                    // The value computed while be0 was raised is discarded and dValue keeps its 0.
                    cOut =  "Error!";
                }
            }

            return dValue;
        }


        /// <summary>
        /// 计算器算法 - 运行表达式(string)
        /// </summary>
        /// <param name="ctemp"></param>
        /// <returns>string</returns>
        public static string jsq1(string ctemp)
        {
            // Evaluates an expression that ends with a terminator character and returns the
            // expression followed by its result, using the exact decimal pipeline fkkh1. The
            // terminator picks the output form: = appends the decimal value, ? the hexadecimal
            // integer, @ the binary integer. Text without one of these terminators comes back
            // unchanged; when a value is produced, dValue receives it as a double.
            dValue = 0;

            // An input equal to the error text from the other entry points is returned as it is
            // instead of being parsed.
            if (ctemp.Equals("Error!")) return ctemp;

            string cdata = ctemp.Trim().ToUpper();

            // Unlike jsq, this method does not turn commas into semicolons, so argument lists
            // reach fkkh1 as typed.
            cdata = cdata.Replace("AND", "&");
            cdata = cdata.Replace("XOR", "^");
            cdata = cdata.Replace("OR", "|");

            cdata = cdata.Replace("×", "*");
            cdata = cdata.Replace("÷", "/");

            cdata = cdata.Replace("π", "PI");
            cdata = cdata.Replace("Π", "PI");
            cdata = cdata.Replace("∏", "PI");

            cdata = cdata.Replace("°", "D");

            string strOut = ctemp;

            int clen = cdata.Length;
            if (clen > 1)
            {
                be0 = false;
                string clastc = cdata.Substring(clen - 1, 1);
                // The last character is the terminator and is cut off before evaluation; with any
                // other last character nothing is computed and strOut keeps the original text.
                if ((clastc.Equals("=")) || (clastc.Equals("?")) || (clastc.Equals("@")))
                {
                    string val = fkkh1(cdata.Substring(0, clen - 1));
                    val = val.Replace("#", "-");

                    // An "Error!" from any level of the string pipeline becomes the original text
                    // followed by the invalid-expression message.
                    if (val.Equals("Error!")) { return ctemp + " 非法表达式！"; }
                    double dTempd = Convert.ToDouble(val);

                    dValue = dTempd;

                    if (!be0)
                    {
                        if (clastc.Equals("?"))
                        {
                            //16进制
                            int iValue = (int)dTempd;
                            // The cast to int truncates toward zero, so 31.9? shows HEX: 1F.
                            // Format X prints negative values as eight-digit two's complement, for
                            // example FFFFFFFF for -1.
                            strOut=ctemp.Trim().Substring(0, ctemp.Length - 1)+ "= HEX: " + iValue.ToString("X");
                        }
                        else if (clastc.Equals("@"))
                        {
                            //二进制
                            int iValue = (int)dTempd;
                            // Binary output is built from the hexadecimal text one digit at a
                            // time. getbinstr expands each digit to four bits, and the groups are
                            // separated by spaces.
                            string strValue = iValue.ToString("X");
                      
                            int i0, clenT;
                            clenT = strValue.Length;
                           
                            strOut = ctemp.Trim().Substring(0, ctemp.Length - 1) + "= Bin: ";

                            for (i0 = 0; i0 < clenT; i0++)
                            {
                                // For 18@ the hex text 12 yields the groups 0001 and 0010, so
                                // leading zeros inside the first group are shown.
                                strOut=strOut+" "+getbinstr(strValue.Substring(i0, 1).ToUpper());
                            }
                        }

                        else
                        {
                            // For = the decimal string from the exact pipeline is appended
                            // unchanged, so 0.1+0.2= shows 0.3 rather than a floating-point
                            // approximation.
                            strOut =ctemp + " " + val;
                        }
                    }
                    else
                    {
                        // be0 can be raised even when a value string came back, for example by an
                        // even root of a negative number, so it overrides the value.
                        strOut = ctemp + " 非法表达式！";
                    }
                }
            }

            return strOut;
        }








        /// <summary>
        /// 计算器算法 - 运行表达式(string)
        /// </summary>
        /// <param name="ctemp"></param>
        /// <returns>string</returns>
        public static string jsq_string(string ctemp)
        {
            // Evaluates the whole text with the exact decimal pipeline and returns only the result
            // string, with # markers turned back into minus signs; no terminator is expected. On
            // failure it returns the text followed by the invalid-expression message, or only the
            // message when be0 was raised. Text of one character or less comes back unchanged.
            dValue = 0;

            if (ctemp.Equals("Error!")) return ctemp;

            string cdata = ctemp.Trim().ToUpper();

            cdata = cdata.Replace(",", ";");

            cdata = cdata.Replace("AND", "&");
            cdata = cdata.Replace("XOR", "^");
            cdata = cdata.Replace("OR", "|");

            cdata = cdata.Replace("×", "*");
            cdata = cdata.Replace("÷", "/");

            cdata = cdata.Replace("π", "PI");
            cdata = cdata.Replace("Π", "PI");
            cdata = cdata.Replace("∏", "PI");

            cdata = cdata.Replace("°", "D");

            string strOut = ctemp;

            int clen = cdata.Length;
            if (clen > 1)
            {
                be0 = false;
               
                    // Unlike jsq1, the full text is evaluated, since there is no terminator to
                    // remove.
                    string val = fkkh1(cdata);
                    strOut = val.Replace("#", "-");

                    if (val.Equals("Error!")) { return ctemp + " 非法表达式！"; }

                    if (be0) { return  " 非法表达式！"; }
                
            }

            return strOut;
        }






        /// <summary>
        /// 计算器算法 - 运行表达式(string)
        /// </summary>
        /// <param name="ctemp"></param>
        /// <returns>double</returns>
        public static double jsq_double(string ctemp)
        {
            // Runs the exact decimal pipeline as jsq_string does, then converts the decimal text
            // to a double for dValue and the return value, while cOut keeps the text. Errors leave
            // cOut as "Error!"; when be0 is raised, dValue still holds the converted value.
            dValue = 0;
            cOut = "";

            if (ctemp.Equals("Error!"))
            {
                cOut = "Error!";
                return dValue;
            }

            string cdata = ctemp.Trim().ToUpper();

            cdata = cdata.Replace(",", ";");

            cdata = cdata.Replace("AND", "&");
            cdata = cdata.Replace("XOR", "^");
            cdata = cdata.Replace("OR", "|");

            cdata = cdata.Replace("×", "*");
            cdata = cdata.Replace("÷", "/");

            cdata = cdata.Replace("π", "PI");
            cdata = cdata.Replace("Π", "PI");
            cdata = cdata.Replace("∏", "PI");

            cdata = cdata.Replace("°", "D");

            int clen = cdata.Length;
            if (clen > 1)
            {
                be0 = false;

                string val = fkkh1(cdata);
                if (val.Equals("Error!")) { cOut = "Error!"; return dValue; }
                cOut = val.Replace("#", "-");
                // The conversion may round: the exact string in cOut can carry more digits than a
                // double holds.
                double dTempd = Convert.ToDouble(cOut);

                dValue = dTempd;

                if (val.Equals("Error!")) {cOut = "Error!";}

                if (be0) 
                { 
                    cOut = "Error!";
                }

            }

            return dValue;
        }




        /// <summary>
        /// Expands one upper-case hexadecimal digit into its four-bit binary text, for example C to
        /// 1100. jsq1 calls it once per digit of the X-formatted integer.
        /// </summary>
        static private string getbinstr(string ctem1)
        {
            string strOut;
            switch (ctem1)
            {
                case "0":
                    strOut = "0000";
                    break;
                case "1":
                    strOut = "0001";
                    break;
                case "2":
                    strOut = "0010";
                    break;
                case "3":
                    strOut = "0011";
                    break;
                case "4":
                    strOut = "0100";
                    break;
                case "5":
                    strOut = "0101";
                    break;
                case "6":
                    strOut = "0110";
                    break;
                case "7":
                    strOut = "0111";
                    break;
                case "8":
                    strOut = "1000";
                    break;
                case "9":
                    strOut = "1001";
                    break;
                case "A":
                    strOut = "1010";
                    break;
                case "B":
                    strOut = "1011";
                    break;
                case "C":
                    strOut = "1100";
                    break;
                case "D":
                    strOut = "1101";
                    break;
                case "E":
                    strOut = "1110";
                    break;
                case "F":
                    strOut = "1111";
                    break;
                // Any other text yields four zeros instead of an exception.
                default:
                    strOut = "0000";
                    break;
            }
            return strOut;

        }
        /// <summary>
        /// 括号检测(Double)
        /// </summary>
        /// <param name="ctem1"></param>
        /// <returns></returns>
        static private double fkkh(string ctem1)
        {


            // Evaluates an expression to a double by repeatedly replacing the innermost
            // parenthesis group with its value, then evaluating the flat text with fkxor. The
            // innermost group is the first closing parenthesis together with the last opening
            // parenthesis before it, so (2*(3+4)) first reduces 3+4 to 7, then 2*7 to 14. A
            // function name before a group stays in place, so SIN(30D) becomes SIN followed by the
            // radian value for cal1 to apply.
            if (ctem1.Contains("("))
            {
                while (ctem1.Contains(")"))
                {
                    //括号的坐标
                    int i0 = ctem1.IndexOf(")");
                    int i1 = ctem1.Substring(0, i0).LastIndexOf("(");

                    string cTemAll = "", cTem, cTemAll2 = "";
                    cTem = ctem1.Substring(i1 + 1, i0 - i1 - 1);

                    if (i1 > 0)
                    {
                        cTemAll = ctem1.Substring(0, i1);
                    }

                    double dTemp;
                    // A semicolon means the group holds two function arguments. ctdh evaluates
                    // both and joins them with a comma, so ROUND(3.14159;2) becomes ROUND3.14159,2
                    // and cal1 later splits at the comma.
                    if (cTem.Contains(";"))
                    {
                        cTem = ctdh(cTem);

                    }
                    else
                    {

                        // A negative group value is written as # plus its magnitude, because a
                        // plain minus in the spliced text would be split off as a subtraction;
                        // ctdth reads a leading # back as negative. For 2*(1-3) the group gives -2
                        // and the text becomes 2*#2, which evaluates to -4.
                        dTemp = fkxor(cTem);
                        if (dTemp < 0)
                        {
                            double db3 = System.Math.Abs(dTemp);
                            cTem = "#" + db3.ToString("R");
                        }
                        else
                        {
                            double db3 = dTemp;
                            cTem = db3.ToString("R");
                        }
                    }
                    // Text after the closing parenthesis, if any, is kept; cTemAll holds the text
                    // before the opening one.
                    if (i0 < ctem1.Length - 1)
                        cTemAll2 = ctem1.Substring(i0 + 1);

                    ctem1 = cTemAll + cTem + cTemAll2;
                    // The loop stops once no opening parenthesis remains, even if closing ones are
                    // still present.
                    if (!ctem1.Contains("(")) break;
                }
            }

            // The flat text, now without parentheses, goes through the operator levels starting
            // with the lowest.
            return fkxor(ctem1);
        }





        /// <summary>
        /// 按^ | 分组运行(XOR)
        /// </summary>
        /// <param name="ctem1"></param>
        /// <returns></returns>
        static private double fkxor(string ctem1)
        {
            // Lowest precedence level: splits on ^ and |, reduces each part that contains a
            // higher-level operator with fkaj, and folds the parts from left to right with cal1.
            // Both operators truncate their operands to int, so 6|1.7 gives 7.
            string cTem;
            int i0;
            string[] split = ctem1.Split(new Char[] { '^', '|' });

            int iAll = split.Length;
            double dTemAll = 0;

            int iclen = 0;
            for (i0 = 0; i0 < iAll; i0++)
            {
                cTem = split[i0].Trim();

                if (cTem.Length > 0)
                {
                    // The raw length, spaces included, is taken before split[i0] is overwritten
                    // with its value, because iclen must track positions in the unchanged ctem1.
                    int iclalen = split[i0].Length;
                    if ((cTem.Contains("+"))
                        || (cTem.Contains("-"))
                        || (cTem.Contains("&"))
                        || (cTem.Contains("*"))
                        || (cTem.Contains("/"))
                        || (cTem.Contains("%"))
                        || (cTem.Contains("$")) || (cTem.Contains("K"))
                        )
                    {
                        double djsq = fkaj(cTem);
                        split[i0] = djsq.ToString("R");
                    }

                    // cal1 reads the operator that joins this part to the previous ones at offset
                    // iclen in the original text, and combines the part with the running total.
                    dTemAll = cal1(ctem1, split, i0, dTemAll, iclen);

                    // After part 0, iclen is that part's length, which is exactly the index of the
                    // first separator; each later part adds its length plus one for the separator
                    // in front of it. For 5^3|1 the separators are read at indexes 1 and 3, giving
                    // 5^3 = 6 and then 6|1 = 7.
                    iclen = iclalen + iclen;
                    if (i0 > 0) 
                        iclen = iclen + 1 ;//加上最后的  加减乘除  运算符
                }
            }

            return dTemAll;
        }


        /// <summary>
        /// 加法运算 按+ - 分组运行(plus desc)
        /// </summary>
        /// <param name="ctem1"></param>
        /// <returns></returns>
        static private double fkaj(string ctem1)
        {
            // Additive level: + and - work in double arithmetic, while & is a bitwise AND on
            // int-truncated values at the same precedence. Parts containing *, /, %, $ or K are
            // first reduced by fkcc.
            int iAll, i0;
            string cTem;
            // A minus that directly follows another operator or a comma, spaces allowed, is a sign
            // rather than a subtraction and becomes the # marker. So 4*-2 stays one part 4*#2, and
            // POW2,-3 from ctdh becomes POW2,#3 with its second argument intact.
            ctem1 = System.Text.RegularExpressions.Regex.Replace(ctem1, @"(?<=[-+&*/%$K,]\s*)-", "#"); //运算符后的负号
            // A leading minus leaves an empty first part, which is skipped. iclen is still 0 when
            // the next part arrives, so the operator read at index 0 is the minus itself: -3+5
            // computes 0-3 = -3, then -3+5 = 2.
            string[] split = ctem1.Split(new Char[] { '+', '-', '&' });

             iAll = split.Length;
            double dTemAll = 0;

            int iclen = 0;
            for (i0 = 0; i0 < iAll; i0++)
            {
                cTem = split[i0].Trim();

                if (cTem.Length > 0)
                {
                    int iclalen = split[i0].Length;
                    if  ((cTem.Contains("*"))
                       || (cTem.Contains("/"))
                       || (cTem.Contains("%"))
                     || (cTem.Contains("$")) || (cTem.Contains("K"))
                     )
                    {
                        double djsq = fkcc(cTem);
                        split[i0] = djsq.ToString("R");
                    }
                    dTemAll = cal1(ctem1, split, i0, dTemAll, iclen);

                    iclen = iclalen + iclen;
                    if (i0 > 0) 
                        iclen = iclen + 1;//加上最后的  加减乘除  运算符
                }
            }

            return dTemAll;

        }


        /// <summary>
        /// 乘除运算 按*%/分组运行(mul div mod)
        /// </summary>
        /// <param name="ctem1"></param>
        /// <returns></returns>
        static private double fkcc(string ctem1)
        {
            // Multiplicative level: splits on *, / and % and folds left to right, so 8/2*3 is
            // (8/2)*3 = 12. Parts holding $ or K are first reduced by fkck.
            string cTem1Arr;
            int iAll;//数据

            string[] split = ctem1.Split(new Char[] { '*', '/', '%' });

             iAll = split.Length;
            double dTemAll = 0;

            int i0,iclen=0;


            for (i0 = 0; i0 < iAll; i0++)
            {
                cTem1Arr = split[i0].Trim();

                if (cTem1Arr.Length > 0)
                {
                    int iclalen;

                    iclalen = split[i0].Length;

                    if ((cTem1Arr.Contains("$"))|| (cTem1Arr.Contains("K")))
                    {
                        double djsq = fkck(cTem1Arr);
                        split[i0] = djsq.ToString("R");
                    }

                    dTemAll = cal1(ctem1, split, i0, dTemAll, iclen);

                    iclen = iclalen + iclen;
                    if (i0 > 0) 
                        iclen = iclen + 1 ;//加上最后的  加减乘除  运算符
                }
                // Once a step has raised be0, the remaining factors are not evaluated; the total
                // returned is what cal1 produced for that step, -1 after a division by zero.
                if (be0) { break; }
            }
            return dTemAll;
        }


        /// <summary>
        /// 乘方开方运算 按 $ K分组 Pow KO
        /// </summary>
        /// <param name="ctem1"></param>
        /// <returns></returns>
        static private double fkck(string ctem1)
        {
            // Highest binary level: $ raises to a power and K takes a root, folded left to right.
            // So 2$3$2 is (2^3)^2 = 64, and 27K3 is the cube root of 27.
            string cTem1Arr;
            int iAll;//数据
            string[] split = ctem1.Split(new Char[] { '$', 'K' });


             iAll = split.Length;

            double dTemAll = 0;
            int i0,iclen=0;
            for (i0 = 0; i0 < iAll; i0++)
            {
                cTem1Arr = split[i0].Trim();

                if (cTem1Arr.Trim().Length > 0)
                {
                    int iclalen;

                    iclalen = split[i0].Length;

                    dTemAll = cal1(ctem1, split, i0, dTemAll, iclen);

                    iclen = iclalen + iclen;
                    if (i0 > 0) 
                        iclen = iclen + 1 ;//加上最后的  加减乘除  运算符
                }
            }
            return dTemAll;

        }

        /// <summary>
        /// 运算公用部分
        /// </summary>
        /// <param name="ctem"></param>
        /// <param name="split"></param>
        /// <param name="n"></param>
        /// <param name="dtemAll"></param>
        /// <returns></returns>
        static private  double cal1(string ctem, string[] split,int n, double dtemAll
            , int iclalen)
        {
            // Turns part n of split into a number, applying a leading function name if one is
            // found, then merges it with the running total dtemAll using the operator character at
            // offset iclalen of the full text ctem. For n = 0 there is no operator yet, and the
            // part's own value is returned.
            double db = 0, dTemAll2 = 0;
            string cTem =split[n].Trim();

            // Names are tested with Contains, so names containing shorter ones come first: ACOS,
            // ASIN and ATAN before COS, SIN and TAN, the hyperbolic forms before the plain ones,
            // and LOG before LN and LG. The argument is the text after the name, parsed by ctdth,
            // so it can be a constant, a prefixed literal or a value spliced in by the parenthesis
            // pass.
            if (cTem.Contains("SQRT"))
            {
                cTem = cTem.Substring(cTem.IndexOf("SQRT") + 4).Trim();
                db = System.Math.Sqrt(ctdth(cTem));
            }
            else if (cTem.Contains("ROUND"))
            {
                cTem = cTem.Substring(cTem.IndexOf("ROUND") + 5).Trim();
                if (cTem.Contains(","))
                {
                    //含逗号
                    int i0 = cTem.IndexOf(",");

                    if ((i0 > 0) && (i0 < cTem.Length - 1))
                    {
                        double d1 = ctdth(cTem.Substring(0, i0).Trim());
                        double d2 = ctdth(cTem.Substring(i0 + 1).Trim());

                        // ROUND takes an optional second argument after the comma for the number
                        // of decimals, truncated to int. Without a comma it rounds to a whole
                        // number using Math.Round's default to-even rule, so ROUND(2.5) gives 2.
                        db = System.Math.Round(d1, (int)d2);
                    }
                }
                else
                {
                    db = System.Math.Round(ctdth(cTem));
                }
            }
            else if (cTem.Contains("ACOS"))
            {
                cTem = cTem.Substring(cTem.IndexOf("ACOS") + 4).Trim();
                db = System.Math.Acos(ctdth(cTem));
            }
            else if (cTem.Contains("ASIN"))
            {
                cTem = cTem.Substring(cTem.IndexOf("ASIN") + 4).Trim();
                db = System.Math.Asin(ctdth(cTem));
            }
            else if (cTem.Contains("ATAN"))
            {
                cTem = cTem.Substring(cTem.IndexOf("ATAN") + 4).Trim();
                db = System.Math.Atan(ctdth(cTem));
            }
            else if (cTem.Contains("COSH"))
            {
                cTem = cTem.Substring(cTem.IndexOf("COSH") + 4).Trim();
                db = System.Math.Cosh(ctdth(cTem));
            }
            else if (cTem.Contains("SINH"))
            {
                cTem = cTem.Substring(cTem.IndexOf("SINH") + 4).Trim();
                db = System.Math.Sinh(ctdth(cTem));
            }
            else if (cTem.Contains("TANH"))
            {
                cTem = cTem.Substring(cTem.IndexOf("TANH") + 4).Trim();
                db = System.Math.Tanh(ctdth(cTem));
            }
            else if (cTem.Contains("COS"))
            {
                cTem = cTem.Substring(cTem.IndexOf("COS") + 3).Trim();
                db = System.Math.Cos(ctdth(cTem));
            }
            else if (cTem.Contains("SIN"))
            {
                cTem = cTem.Substring(cTem.IndexOf("SIN") + 3).Trim();
                db = System.Math.Sin(ctdth(cTem));
            }
            else if (cTem.Contains("TAN"))
            {
                cTem = cTem.Substring(cTem.IndexOf("TAN") + 3).Trim();
                db = System.Math.Tan(ctdth(cTem));
            }
            else if (cTem.Contains("EXP"))
            {
                cTem = cTem.Substring(cTem.IndexOf("EXP") + 3).Trim();
                db = System.Math.Exp(ctdth(cTem));
            }
            else if (cTem.Contains("ABS"))
            {
                cTem = cTem.Substring(cTem.IndexOf("ABS") + 3).Trim();
                db = System.Math.Abs(ctdth(cTem));
            }
            else if (cTem.Contains("INT"))
            {
                cTem = cTem.Substring(cTem.IndexOf("INT") + 3).Trim();
                db = System.Math.Truncate(ctdth(cTem));
            }
            else if (cTem.Contains("NOT"))
            {
                cTem = cTem.Substring(cTem.IndexOf("NOT") + 3).Trim();
                // NOT truncates its argument to int and flips every bit, so NOT(5) gives -6.
                db = ~(int)ctdth(cTem);
            }
            else if (cTem.Contains("POW"))
            {
                // POW needs two comma-separated arguments, such as POW(2;10) arriving as POW2,10
                // and giving 1024; without a comma db stays 0.
                cTem = cTem.Substring(cTem.IndexOf("POW") + 3).Trim();
                if (cTem.Contains(","))
                {
                    //含逗号
                    int i0 = cTem.IndexOf(",");

                    if ((i0 > 0) && (i0 < cTem.Length - 1))
                    {
                        double d1 = ctdth(cTem.Substring(0, i0).Trim());
                        double d2 = ctdth(cTem.Substring(i0 + 1).Trim());

                        db = System.Math.Pow(d1, d2);
                    }
                }
            }
            else if (cTem.Contains("LOG"))
            {
                cTem = cTem.Substring(cTem.IndexOf("LOG") + 3).Trim();
                if (cTem.Contains(","))
                {
                    //含逗号
                    int i0 = cTem.IndexOf(",");

                    if ((i0 > 0) && (i0 < cTem.Length - 1))
                    {
                        double d1 = ctdth(cTem.Substring(0, i0).Trim());
                        double d2 = ctdth(cTem.Substring(i0 + 1).Trim());

                        // With two arguments the second is the base, so LOG(8;2) gives about 3.
                        // With one argument LOG is the natural logarithm, the same as LN, while LG
                        // is base 10.
                        db = System.Math.Log(d1, d2);
                    }
                }
                else
                {
                    db = System.Math.Log(ctdth(cTem));
                }
            }
            else if (cTem.Contains("LN"))
            {
                cTem = cTem.Substring(cTem.IndexOf("LN") + 2).Trim();
                db = System.Math.Log(ctdth(cTem));
            }
            else if (cTem.Contains("LG"))
            {
                cTem = cTem.Substring(cTem.IndexOf("LG") + 2).Trim();
                db = System.Math.Log10(ctdth(cTem));
            }
            else
            {
                // No function name: the part is a literal, a constant or a #-marked negative
                // number for ctdth.
                db = ctdth(cTem);
            }
            string cOpr;

            // For n > 0 the character at iclalen is the operator between the earlier parts and
            // this one. The running total is the left operand and this part's value is the right
            // one, so 10-4 computes 10 - 4, not 4 - 10.
            if (n > 0)
            { 
                cOpr = ctem.Substring(iclalen, 1);
                if (cOpr.Trim().Equals("+"))
                    dTemAll2 = db + dtemAll;
                else if (cOpr.Trim().Equals("-"))
                    dTemAll2 = dtemAll - db;
                else if (cOpr.Trim().Equals("|"))
                    dTemAll2 = (int)db | (int)dtemAll;
                else if (cOpr.Trim().Equals("^"))
                    dTemAll2 = (int)db ^ (int)dtemAll;
                else if (cOpr.Trim().Equals("&"))
                    dTemAll2 = (int)db & (int)dtemAll;
                else if (cOpr.Trim().Equals("*"))
                    dTemAll2 = db * dtemAll;
                else if (cOpr.Trim().Equals("%"))
                {
                    // The result is kept non-negative for a positive divisor: IEEERemainder(7, 4)
                    // is -1 because 7/4 rounds to 2, and adding 4 gives 3.
                    dTemAll2 = System.Math.IEEERemainder(dtemAll, db);
                    if (dTemAll2 < 0) dTemAll2 = dTemAll2 + db;
                }
                else if (cOpr.Trim().Equals("/"))
                {
                    if (db == 0)//除数为0 
                    {
                        // Division by zero raises be0 and yields -1 as a placeholder total; the
                        // entry points report an error instead of this value.
                        dTemAll2 = -1;
                        be0 = true;
                    }
                    else
                    {
                        dTemAll2 = dtemAll / db;

                    }
                }
                else if (cOpr.Trim().Equals("K"))
                {
                    // x K n is the n-th root of x. An even root of a negative number raises be0
                    // and leaves the total at 0; n = 2 goes through Sqrt, and other roots go
                    // through Pow(x, 1/n), so 8K3 gives about 2.
                    if ((dtemAll < 0) && ((int)db % 2 == 0))  //负数开偶数次方
                    {
                        be0 = true;
                    }
                    else if (db == 2)
                        dTemAll2 = System.Math.Sqrt(dtemAll);//开方

                    else
                        dTemAll2 = System.Math.Pow(dtemAll, 1 / db);
                }
                else if (cOpr.Trim().Equals("$"))
                {
                    // x $ n is x raised to the power n, so 2$10 gives 1024.
                    dTemAll2 = System.Math.Pow(dtemAll, db);
                }
                else                { dTemAll2 = dtemAll; }
            }
            else
            { dTemAll2 = db; }

            return dTemAll2;
        }

        /// <summary>
        /// 常数函数转换
        /// </summary>
        /// <param name="csn1"></param>
        /// <returns></returns>
        static private double ctdth(string csn1)
        {
            // Parses one operand into a double. The tests run in a fixed order: the constants E
            // and PI by exact match, then ~ for bitwise NOT, H for hexadecimal, B for binary, D
            // for degrees, a leading # for the negative marker, ! for factorial, and plain
            // double.Parse otherwise. The letter tests use Contains, so an earlier test takes
            // precedence: H1B goes to the hex branch and reads 1B as 27.
            double dTemAll = 0;
            if (csn1.Equals("E"))
                dTemAll = Math.E;
            else if (csn1.Equals("PI"))
                dTemAll = Math.PI;
            else if (csn1.Contains("~"))
            {
                // The rest of the text is parsed recursively, truncated to int and bit-flipped, so
                // ~H0F gives -16.
                csn1 = csn1.Substring(csn1.IndexOf("~") + 1).Trim();
                dTemAll = ~(int)ctdth(csn1);
            }
            else if (csn1.Contains("H"))
            {
                // The hex digits follow the H. Convert.ToInt32 with base 16 accepts up to eight
                // digits, and eight-digit values with the top bit set come out negative.
                dTemAll = System.Convert.ToInt32(
                    csn1.Substring(csn1.IndexOf("H") + 1).Trim(), 16);
            }
            else if (csn1.Contains("B"))
            {
                int clenTem, iValue, i0;
                string cTem;

                // Binary digits after the B are shifted in from the right; a 1 sets the new low
                // bit and any other character leaves it 0, so B101 gives 5.
                cTem = csn1.Substring(csn1.IndexOf("B") + 1).Trim();
                clenTem = cTem.Length;
                iValue = 0;
                for (i0 = 0; i0 < clenTem; i0++)
                {
                    iValue = iValue << 1;
                    if (cTem.Substring(i0, 1).Equals(Convert.ToString(1)))
                    {
                        iValue = iValue + 1;
                    }
                }
                dTemAll = iValue;
            }
            else if (csn1.Contains("D"))
            {
                // D is a degree suffix: the number before it is converted to radians, so 180D
                // gives π.
                csn1 = csn1.Substring(0, csn1.IndexOf("D")).Trim();
                dTemAll = double.Parse(csn1) * Math.PI / 180;
            }
            else if (csn1.Contains("#"))
            {
                // A # at the start marks a negative number written by the parenthesis pass or by
                // the minus-after-operator rule: #2.5 gives -2.5.
                if (csn1.IndexOf("#") == 0)
                {
                    dTemAll = double.Parse(csn1.Substring(1).Trim()) * (-1);
                }
            }
            else if (csn1.Contains("!"))
            {
                //阶乘
                csn1 = csn1.Substring(0, csn1.IndexOf("!")).Trim();
                // n! multiplies 1 through n, so 5! gives 120; the count must be integer text for
                // Convert.ToInt32.
                int d12 = Convert.ToInt32(csn1);
                if (d12 > 0) { dTemAll = 1; }
                for (int i0 = 1; i0 < d12 + 1; i0++)
                {
                    dTemAll = i0 * dTemAll;
                }
            }
            else
            {
                // Any other text must be a plain number for double.Parse, which uses the current
                // culture's number format.
                dTemAll = double.Parse(csn1);
            } 

            return dTemAll;
        }
       

        /// <summary>
        /// 多变量时计算
        /// </summary>
        /// <param name="csn2"></param>
        /// <returns></returns>
        static private string ctdh(string csn2)
        { 
                // Splits a two-argument group at its first semicolon and evaluates each side fully
                // with fkkh, so arguments may be expressions. It returns both values joined by a
                // comma for cal1's two-argument functions: POW(2;1+2) becomes POW2,3 and gives 8.
                int dh1 = csn2.IndexOf(";");
                string dTemAllStr, dTemAllStr1;
                double dTemAll, dTemAll1;
                dTemAll = fkkh(csn2.Substring(0, dh1));
                dTemAllStr = dTemAll.ToString("R");
                dTemAll1 = fkkh(csn2.Substring(dh1 + 1));
                dTemAllStr1 = dTemAll1.ToString("R");
                return dTemAllStr + "," + dTemAllStr1;
        }


        /// <summary>
        /// 乘法运算对象
        /// </summary>
        /// <param name="ac1"></param>
        /// <param name="ac2"></param>
        /// <returns></returns>
        public static int[] plusarray(int[] ac1, int[] ac2)
        {
            // Multiplies two digit arrays by schoolbook long multiplication. The arrays use the
            // layout built by stringtoarray: [0] sign, [1] power of ten of the last digit, [2]
            // digit count, [3] a working slot that adiv1 uses for a quotient digit, then the
            // digits from most to least significant. The product has room for both lengths of
            // digits; a leading zero is left in place for arraytoatring to strip.
            int[] a;
            int i, j, k, cLen1, cLen2;
            int clenAll;
            int cTemp, cTemp2;
            int iTem, iTemAll, iTemp, iDigit;
            int cAll, cAll2, fh;

            cAll = ac1[1];
            cAll2 = ac2[1];
            cLen1 = ac1[2];
            cLen2 = ac2[2];
            // Zero counts as positive here: a product of signs of 0 or more gives +1.
            if (ac1[0] * ac2[0] >= 0)
            { fh = 1; }
            else
            { fh = -1; }

            clenAll = cLen2 + cLen1;
            a = new int[clenAll + 4];
            a[0] = fh;
            // Exponents add, just as 1.5 × 0.2 works on 15 × 2 with exponent -1 + -1 = -2,
            // printing 0.3.
            a[1] = cAll2 + cAll;
            a[2] = clenAll;
            a[3] = 0;

            // Each digit of ac2, from least significant, is multiplied into every digit of ac1. j
            // moves one column left per ac2 digit, so the partial products are shifted as on
            // paper.
            for (j = clenAll + 2, k = cLen2 + 3, i = cLen2; i > 0; i--, k--, j--)
            {
                iTemp = ac2[k];
                for (cTemp = cLen1 + 3, cTemp2 = j, iTem = cLen1; iTem > 0; iTem--, cTemp--, cTemp2--)
                {
                    // The low digit of product plus column content stays in its column, and the
                    // carry is added to the column on its left. For 12 × 3 the columns become 0,
                    // 3, 6, which prints as 36.
                    iTemAll = ac1[cTemp] * iTemp + a[cTemp2 + 1];
                    iDigit = iTemAll - iTemAll / 10 * 10;
                    a[cTemp2 + 1] = iDigit;
                    a[cTemp2] = (iTemAll - iDigit) / 10 + a[cTemp2];
                }
            }
            return a;
        }

        /// <summary>
        /// 字符串转数组
        /// </summary>
        /// <param name="cdata"></param>
        /// <returns></returns>
        public static int[] stringtoarray(string cdata)
        {
            // Converts decimal text such as -12.5 into the digit-array layout: the sign goes to
            // [0], and the decimal point is removed with its place recorded in [1]. So -12.5
            // becomes sign -1, exponent -1, length 3, digits 1 2 5. Empty text, or any character
            // other than digits after an optional leading minus and one point, yields an empty
            // array.
            int i, cLen, dotpos;
            int[] a;
            string ctemp = cdata;
            cLen = cdata.Length;

            int fh = 1;
            int dot = 0;

            if (cdata.Length == 0)
            {
                a = new int[0];
                return a;
            }

            if (cdata.Substring(0, 1).Equals("-"))
            {
                fh = -1;
                ctemp = cdata.Substring(1);
                cLen = ctemp.Length;
            }

            dotpos = ctemp.IndexOf(".");
            if (dotpos >= 0)
            {
                // dot = dotpos - cLen + 1 gives the number of digits after the point as a negative
                // count: in 12.5, dotpos 2 and length 4 give -1.
                dot = dotpos - cLen + 1;
                ctemp = ctemp.Remove(dotpos, 1);
                cLen = ctemp.Length;
            }
            a = new int[cLen + 4];
            a[0] = fh; a[1] = dot;
            a[2] = cLen;
            a[3] = 0;
            for (i = 0; i < cLen; i++)
            {
                try
                {
                    // Convert.ToInt32 throws for any non-digit character; the whole conversion
                    // then returns an empty array.
                    a[i + 4] = Convert.ToInt32(ctemp.Substring(i, 1));
                }
                catch (Exception)
                {
                    a = new int[0];
                    return a;
                }
            }
            return a;
        }

        /// <summary>
        /// 数组转字符
        /// </summary>
        /// <param name="adata"></param>
        /// <returns></returns>
        public static string arraytoatring(int[] adata)
        {
            // Turns a digit array back into decimal text. It writes the digits, inserts the point
            // where the exponent puts it or pads with zeros after 0., strips leading zeros in the
            // integer part and trailing zeros in the fraction, and appends zeros for a positive
            // exponent. Digits 0 2 5 with exponent -2 print as 0.25; digit 3 with exponent 2
            // prints as 300.
            string ctemp;
            ctemp = "";
            int i, cLen, jiajian0, dotpos, j, cLen2, k, n;

            int fh = adata[0];
            j = adata[1];
            cLen2 = adata[2];
            for (i = 0; i < cLen2; i++)
            {
                ctemp = ctemp + Convert.ToString(adata[i + 4]);
            }

            if (j < 0)
            {
                // jiajian0 is the number of integer digits, the length plus the negative exponent.
                // For 025 with exponent -2 it is 1, so the point goes after the first digit.
                jiajian0 = j + cLen2;

                if (jiajian0 > 0)
                {
                    ctemp = ctemp.Insert(jiajian0, ".");

                    // Leading zeros before the point are removed, but the digit just before the
                    // point is kept, so 007.5 becomes 7.5 and 00.5 becomes 0.5.
                    if (jiajian0 - 2 >= 0)
                    {
                        for (i = 0; i < jiajian0; i++)
                        {
                            if ((i == jiajian0 - 1) || !(ctemp.Substring(i, 1).Equals("0")))
                            {
                                ctemp = ctemp.Substring(i);
                                break;
                            }
                        }
                    }
                }
                else
                {
                    // No integer digits: for digit 5 with exponent -3, jiajian0 is -2 and the text
                    // becomes 0.005.
                    String ctemp2 = "0.";
                    for (int i0 = 0; i0 < -jiajian0; i0++)
                    { ctemp2 = ctemp2 + "0"; }
                    ctemp = ctemp2 + ctemp;
                }

                cLen = ctemp.Length;
                dotpos = ctemp.IndexOf(".");
                k = dotpos;

                // Trailing zeros after the point are cut. When only zeros follow the point, k
                // stays at the point and the point goes too, so 12.00 becomes 12.
                for (i = cLen - 1; i > dotpos; i--) // 有小数点
                {
                    if (!(ctemp.Substring(i, 1).Equals("0")))
                    {
                        k = i + 1;
                        break;
                    }
                }
                if (k < cLen)
                {
                    ctemp = ctemp.Remove(k);
                }
            }
            else
            {
                // Whole numbers: leading zeros go, keeping at least the last digit, then a
                // positive exponent appends that many zeros.
                for (i = 0; i < cLen2; i++)
                {
                    if ((i == cLen2 - 1) || !(ctemp.Substring(i, 1).Equals("0")))
                    {
                        ctemp = ctemp.Substring(i);
                        break;
                    }
                }
                for (n = 0; n < j; n++)
                {
                    ctemp = ctemp + "0";
                }
            }

            if (fh < 0)
            {
                ctemp = "-" + ctemp;
            }

            return ctemp;
        }

        /// <summary>
        /// 除法
        /// </summary>
        /// <param name="ac1"></param>
        /// <param name="ac2"></param>
        /// <returns></returns>
        public static int[] divarray(int[] ac1, int[] ac2)
        {
            // Long division of two digit arrays, producing at most 46 quotient digits. Each step
            // appends one dividend digit to the running remainder tempb, and adiv1 counts how
            // often the divisor fits; that count becomes the next quotient digit. Past the
            // dividend's own digits, zeros are brought down, the quotient exponent goes negative
            // one step at a time, and the loop stops as soon as the remainder is zero.
            int i, j, k, cTem, cLen1, cLen2, iZero, temiMax;
            int[] tempa, tempb, tempc, tempd;
            int[] aac1;

            cLen1 = ac1[2];
            cLen2 = ac2[2];
            int cdif = ac1[1] - ac2[1];
            // 50 slots hold the 4 header entries plus up to 46 digits; unused slots are zero, so
            // digits brought down past the dividend's end act as appended zeros.
            aac1 = new int[50];
            tempb = new int[50];
            tempd = new int[50];
            tempa = new int[cLen2 + 4];

            // A zero divisor returns an all-zero array with length 0, which arraytoatring prints
            // as empty text; cal11 passes that on and fkcc1 turns it into "Error!".
            if (arrayiszero(ac2)) { return tempd; }

            // Dividends longer than 46 digits are cut to their first 46 digits.
            if (cLen1 <= 45) { temiMax = cLen1 + 4; }
            else { temiMax = 50; }

            for (cTem = 0; cTem < temiMax; cTem++)
            {
                aac1[cTem] = ac1[cTem];
            }
            for (cTem = temiMax; cTem < 50; cTem++)
            {
                aac1[cTem] = 0;
            }

            //除数去掉前面的0
            iZero = 0;
            // Leading zeros of the divisor are skipped so its first digit is nonzero; iZero counts
            // the zeros skipped.
            for (cTem = 0; cTem < cLen2; cTem++)
            {
                if (ac2[cTem + 4] != 0) { iZero = cTem; break; }
            }
            for (cTem = iZero; cTem < cLen2; cTem++)
            {
                tempa[4 - iZero + cTem] = ac2[cTem + 4];
            }

            // The divisor copy gets sign -1 and exponent 0, so adding it to the remainder in adiv1
            // subtracts it. Its own exponent is accounted for through cdif.
            tempa[0] = -1;
            tempa[1] = 0;
            tempa[2] = cLen2 - iZero;
            tempa[3] = 0;

            // tempb is the running remainder and starts with no digits; tempd collects the
            // quotient.
            tempb[0] = 1;
            tempb[1] = 0;
            tempb[2] = 0;
            tempb[3] = -1;

            tempd[0] = 1;
            tempd[1] = 0;
            tempd[2] = 0;
            tempd[3] = 0;

            for (k = 4; k < 50; k++)
            {
                tempb[k] = 0;
                tempd[k] = 0;
            }

            // Example 1 ÷ 4: step 1 brings down 1, which holds 4 zero times. Step 2 brings down a
            // zero: 10 holds 4 twice with remainder 2. Step 3 gives 20, five times with remainder
            // 0, and the loop stops; quotient digits 0 2 5 with exponent -2 read 0.25.
            for (i = 1, j = cLen1 - 1; i < 47; i++, j--)
            {
                cTem = tempb[2];
                tempb[cTem + 4] = aac1[i + 3];
                tempb[2] = cTem + 1;
                tempc = adiv1(tempb, tempa);

                tempd[i + 3] = tempc[3];
                tempd[2] = i;//tempd的长度
                // j equals cLen1 - i, so the first step beyond the dividend's digits sets exponent
                // -1, the next -2, and so on.
                if (i > cLen1)
                {
                    tempd[1] = j;
                    if (arrayiszero(tempc)) { break; }
                }

                for (k = 0; k < tempc[2] + 4; k++)
                {
                    tempb[k] = tempc[k];
                }
            }

            //加减符号
            if (ac1[0] * ac2[0] < 0)
            { tempd[0] = -1; }

            // Both exponents were left out of the digit work, so their difference is added back.
            // 1.2 ÷ 0.04 divides digits 12 by 4, giving 3.0 with exponent -1, and shifting by -1 -
            // (-2) = 1 gives 30.
            tempd[1] = tempd[1] + cdif;
            return tempd;
        }

        //去掉前面的0
        private static int[] arrayjh(int[] ac1)
        {
            // Removes leading zero digits and shortens the length to match; an array with no
            // leading zero, or with nothing but zeros, is returned as it is.
            int i0, j, cTem, tempNumber, i8;
            int[] tempd;

            i8 = ac1[2];
            for (i0 = 0; i0 < i8; i0++)
            {
                if (ac1[i0 + 4] != 0) { break; }
            }
            cTem = i0;

            if ((cTem > 0) && (cTem < i8))
            {
                tempNumber = i8 - cTem;

                tempd = new int[tempNumber + 4];
                for (j = cTem; j < i8; j++)
                {
                    tempd[4 - cTem + j] = ac1[j + 4];
                }
                tempd[0] = ac1[0];
                tempd[1] = ac1[1];
                tempd[3] = ac1[3];
                tempd[2] = tempNumber;
                return tempd;
            }
            return ac1;
        }

        public static bool arrayiszero(int[] ac1)
        {
            int cTemLen, i0;
            // Zero test over the digit slots only; an array with length 0 counts as zero.
            cTemLen = ac1[2] + 4;
            for (i0 = 4; i0 < cTemLen; i0++)
            {
                if (ac1[i0] != 0) { return false; }
            }
            return true;
        }

        //除法计算迭代
        public static int[] adiv1(int[] ac1, int[] ac2)
        {
            // Repeatedly adds ac2, the negated divisor from divarray, to the remainder ac1, and
            // counts the additions whose result keeps a positive sign. The last such result is
            // returned as the new remainder, with the count in slot [3]. addarray gives an exact
            // zero a positive sign here, so 20 - 4 - 4 - 4 - 4 - 4 = 0 is counted and the quotient
            // digit is 5.
            int cTem1, cTem2;
            int[] tempa, tempd;

            tempa = ac1;
            cTem1 = 0;
            tempd = ac1;

            do
            {
                tempa = addarray(tempa, ac2);
                cTem2 = tempa[0];
                if (cTem2 > 0) { cTem1 = cTem1 + 1; tempd = tempa; }
            } while (cTem2 >= 0);

            // If the divisor does not fit even once, tempd is still ac1 itself and only its [3]
            // slot changes.
            tempd[3] = cTem1;//只取正确的
            return tempd;
        }

        /// <summary>
        /// 加法运算对象
        /// </summary>
        /// <param name="ac1"></param>
        /// <param name="ac2"></param>
        /// <returns></returns>
        public static int[] addarray(int[] ac1, int[] ac2)
        {
            // Adds two signed digit arrays exactly. The operand with the higher exponent is first
            // padded with trailing zeros so both share the lower exponent. Columns are then
            // summed, with one extra leading column for a carry, and the digits of one operand are
            // negated when the signs differ. The sign of the result comes from the first nonzero
            // column, and a final pass turns every column back into a 0-9 digit with carries and
            // borrows.
            int i0, cTem2;
            int[] a, tempa, tempb;
            //0  1   2    3   4  ...
            //符号 dot  len 
            int iTem1, iTem2, cLen1, cLen2, cLenMax;
            int cTemAll, iTem;
            int j;
            int cAll, cAll2, fh, dot;

            iTem1 = ac1[0];
            iTem2 = ac2[0];
            cAll = ac1[1];
            cAll2 = ac2[1];
            cLen1 = ac1[2];
            cLen2 = ac2[2];

            // Alignment: in 1.5 + 3, 3 has exponent 0 and 1.5 has -1, so 3 becomes digits 3 0 with
            // exponent -1 and both read as tenths, 15 + 30.
            if (cAll > cAll2)
            {
                cTem2 = cAll - cAll2;
                tempa = new int[cLen1 + cTem2 + 4];
                for (i0 = 0; i0 < cLen1 + 4; i0++)
                {
                    tempa[i0] = ac1[i0];
                }
                tempa[1] = cAll2;
                tempa[2] = cLen1 + cTem2;
                for (i0 = 0; i0 < cTem2; i0++)
                {
                    tempa[cLen1 + 4 + i0] = 0;
                }
                tempb = ac2;
            }
            else if (cAll < cAll2)
            {
                cTem2 = cAll2 - cAll;
                tempb = new int[cLen2 + cTem2 + 4];
                for (i0 = 0; i0 < cLen2 + 4; i0++)
                {
                    tempb[i0] = ac2[i0];
                }
                tempb[1] = cAll;
                tempb[2] = cLen2 + cTem2;
                for (i0 = 0; i0 < cTem2; i0++)
                {
                    tempb[cLen2 + 4 + i0] = 0;
                }
                tempa = ac1;
            }
            else
            {
                tempa = ac1;
                tempb = ac2;
            }

            cLen1 = tempa[2];
            cLen2 = tempb[2];
            dot = tempa[1];

            // Mixed signs: the negative operand's sign is set to +1 and its digits are negated, so
            // the column sums below already form a difference. When both are negative the digits
            // stay positive and the sign -1 carries through fh. These writes go into tempa or
            // tempb, which are the caller's own arrays when no padded copy was made.
            if (iTem1 == 1)
            {
                if (iTem2 == -1)
                {
                    tempb[0] = 1;
                    for (i0 = 0; i0 < cLen2; i0++)
                    {
                        tempb[i0 + 4] = -tempb[i0 + 4];
                    }
                }
            }
            else if ((iTem1 == -1) && (iTem2 == 1))
            {
                tempa[0] = 1;
                for (i0 = 0; i0 < cLen1; i0++)
                {
                    tempa[i0 + 4] = -tempa[i0 + 4];
                }
            }

            fh = tempa[0];
            // One more column than the longer operand holds a final carry, as in 9 + 1 = 10.
            cLenMax = Math.Max(cLen1, cLen2) + 1;
            a = new int[cLenMax + 4];

            //计算使用主程序
            a[0] = fh;
            a[1] = dot;
            a[2] = cLenMax;

            for (i0 = 0; i0 < cLenMax; i0++)
            {
                cTemAll = 0;
                iTem = 0;
                if (i0 < cLen1) { cTemAll = tempa[cLen1 + 3 - i0]; }
                if (i0 < cLen2) { iTem = tempb[cLen2 + 3 - i0]; }

                a[cLenMax + 3 - i0] = iTem + cTemAll;
            }

            //最高位 符号确认
            iTem1 = 1;
            // The first nonzero column decides the sign. For 7 - 15 the columns are 0, -1, 2,
            // which is negative, so the sign and all columns flip to 0, 1, -2 before carrying.
            for (i0 = 0; i0 < cLenMax; i0++)
            {
                if (a[i0 + 4] != 0)
                {
                    if (a[i0 + 4] < 0) { iTem1 = -1; }
                    break;
                }
            }
            a[0] = a[0] * iTem1;
            if (iTem1 < 0)
            {
                for (i0 = 0; i0 < cLenMax; i0++)
                {
                    a[i0 + 4] = a[i0 + 4] * iTem1;
                }
            }

            //处理计算结果 借位 进位
            j = 0;
            // Carries and borrows pass from the least significant column, with at most two steps
            // of 10 per column. 15 - 7 gives columns 0, 1, -2, normalised to 0, 0, 8, which
            // arrayjh shortens to 8.
            for (i0 = cLenMax + 3; i0 > 3; i0--)
            {
                cTem2 = a[i0] + j;
                j = 0;

                if (cTem2 >= 10)
                {
                    j = 1;
                    cTem2 = cTem2 - 10;
                    if (cTem2 >= 10)
                    {
                        j = 2;
                        cTem2 = cTem2 - 10;
                    }
                }
                else if (cTem2 < 0)
                {
                    j = -1;
                    cTem2 = cTem2 + 10;
                    if (cTem2 < 0)
                    {
                        j = -2;
                        cTem2 = cTem2 + 10;
                    }
                }
                a[i0] = cTem2;
            }
            return arrayjh(a);
        }

        //减法运算对象
        public static int[] subarray(int[] ac1, int[] ac2)
        {
            // Subtraction flips ac2's sign in place and adds, so the caller's array is changed by
            // this call.
            ac2[0] = -ac2[0];
            return addarray(ac1, ac2);
        }


        /// <summary>
        /// 加法运算字符串对象
        /// </summary>
        /// <param name="c1"></param>
        /// <param name="c2"></param>
        /// <returns></returns>
        public static string addString(string c1, string c2)
        {
            // Adds two decimal strings exactly through the digit arrays; blank text counts as 0,
            // so addString("", "2.5") gives 2.5.
            int[] ti1, ti2;
            c1 = c1.Trim(); c2 = c2.Trim();
            if (c1.Length == 0) { c1 = "0"; }
            if (c2.Length == 0) { c2 = "0"; }

            ti1 = stringtoarray(c1);

            ti2 = stringtoarray(c2);
            return arraytoatring(addarray(ti1, ti2));
        }

        /// <summary>
        /// 减法运算字符串对象
        /// </summary>
        /// <param name="c1"></param>
        /// <param name="c2"></param>
        /// <returns></returns>
        public static string subString(string c1, string c2)
        {
            // Exact subtraction of decimal strings through subarray; blank text counts as 0.
            int[] ti1, ti2;
            c1 = c1.Trim(); c2 = c2.Trim();
            if (c1.Length == 0) { c1 = "0"; }
            if (c2.Length == 0) { c2 = "0"; }

            ti1 = stringtoarray(c1);

            ti2 = stringtoarray(c2);
            return arraytoatring(subarray(ti1, ti2));
        }

        /// <summary>
        /// 乘法运算字符串对象
        /// </summary>
        /// <param name="c1"></param>
        /// <param name="c2"></param>
        /// <returns></returns>
        public static string plusString(string c1, string c2)
        {
            // Exact multiplication of decimal strings through plusarray; blank text counts as 0.
            int[] ti1, ti2;
            c1 = c1.Trim(); c2 = c2.Trim();
            if (c1.Length == 0) { c1 = "0"; }
            if (c2.Length == 0) { c2 = "0"; }

            ti1 = stringtoarray(c1);

            ti2 = stringtoarray(c2);
            return arraytoatring(plusarray(ti1, ti2));
        }

        /// <summary>
        /// 除法运算字符串对象
        /// </summary>
        /// <param name="c1"></param>
        /// <param name="c2"></param>
        /// <returns></returns>
        public static string divString(string c1, string c2)
        {
            // Decimal division through divarray. A non-terminating quotient stops at 46 digits,
            // and a zero divisor gives empty text.
            int[] ti1, ti2;
            c1 = c1.Trim(); c2 = c2.Trim();
            if (c1.Length == 0) { c1 = "0"; }
            if (c2.Length == 0) { c2 = "0"; }

            ti1 = stringtoarray(c1);

            ti2 = stringtoarray(c2);
            return arraytoatring(divarray(ti1, ti2));
        }

        /// <summary>
        /// String counterpart of fkkh: reduces the innermost parenthesis groups with fkxor1 and
        /// returns the final value as decimal text. Negative results carry a leading # instead of a
        /// minus, and "Error!" is passed through from any level. The # form keeps spliced negative
        /// values from being split as subtractions.
        /// </summary>
        private static string fkkh1(string ctem1)
        {
            if (ctem1.Equals("Error!")) return ctem1;

            string cTem;

            if (ctem1.Contains("("))
            {
                while (ctem1.Contains(")"))
                {
                    //括号的坐标
                    int i0 = ctem1.IndexOf(")");
                    int i1 = ctem1.Substring(0, i0).LastIndexOf("(");

                    string cTemAll = "", cTemAll2 = "";
                    cTem = ctem1.Substring(i1 + 1, i0 - i1 - 1);

                    if (i1 > 0)
                    {
                        cTemAll = ctem1.Substring(0, i1);
                    }

                  

                    // A group that starts with a minus, such as (-3), becomes #3 and is handled as
                    // one negative literal.
                    if (cTem.Substring(0,1).Equals("-")){
                        cTem ="#"+ cTem.Substring(1);
                    }

                    // Two-argument groups go to ctdh1, which returns both values as text joined by
                    // a comma.
                    if (cTem.Contains(";"))
                    {
                        cTem = ctdh1(cTem);

                    }
                    else
                    {

                        cTem = fkxor1(cTem);
                        // A negative group result is re-marked with #, since cal11 text results
                        // use a plain minus.
                        if (cTem.Substring(0,1).Equals("-")){cTem ="#"+ cTem.Substring(1);}
                          
                    }



                    if (i0 < ctem1.Length - 1)
                        cTemAll2 = ctem1.Substring(i0 + 1);

                    ctem1 = cTemAll + cTem + cTemAll2;
                    if (!ctem1.Contains("(")) break;
                }
            }

          // The flat text is evaluated once more; a negative result is returned with #, so callers
          // replace it with a minus before showing or parsing it.
          cTem= fkxor1(ctem1);

          if (cTem.Substring(0,1).Equals("-")){
              cTem ="#"+ cTem.Substring(1);
          }

          return cTem;
        }





        /// <summary>
        /// String counterpart of fkxor. The running total is kept twice: cTemAll as exact decimal
        /// text for cal11's + - * /, and dTemAll as a double for the bitwise, remainder, root and
        /// power operators. An empty string from cal11 means a failed step and becomes "Error!".
        /// </summary>
        private static string fkxor1(string ctem1)
        {
            if (ctem1.Equals("Error!")) return ctem1;
            string cTem;
            int i0;
            string[] split = ctem1.Split(new Char[] { '^', '|' });

            int iAll = split.Length;

            double dTemAll=0;
            // Null until the first part is folded in; cal11 does not read it for part 0.
            string cTemAll = null;

            int iclen = 0;
            for (i0 = 0; i0 < iAll; i0++)
            {
                cTem = split[i0].Trim();

                if (cTem.Substring(0, 1).Equals("-")) { cTem = "#" + cTem.Substring(1); }

                if (cTem.Length > 0)
                {
                    int iclalen = split[i0].Length;
                    if ((cTem.Contains("+"))
                        || (cTem.Contains("-"))
                        || (cTem.Contains("&"))
                        || (cTem.Contains("*"))
                        || (cTem.Contains("/"))
                        || (cTem.Contains("%"))
                        || (cTem.Contains("$")) || (cTem.Contains("K"))
                        )
                    {
                        split[i0] = fkaj1(cTem);
                    }
                        // cal11 receives both forms of the running total and returns the new total
                        // as text.
                        cTemAll = cal11(ctem1, split, i0, dTemAll, iclen, cTemAll);
                        if (cTemAll.Length == 0) { return "Error!"; }
                        // The double copy is refreshed from the text after each step, so both
                        // forms describe the same total.
                        dTemAll = Convert.ToDouble(cTemAll);

 
                    iclen = iclalen + iclen;
                    if (i0 > 0)
                        iclen = iclen + 1;//加上最后的  加减乘除  运算符
                }
            }

            return cTemAll;
        }





        /// <summary>
        /// String counterpart of fkaj: + and - use exact decimal addition and subtraction in cal11,
        /// while &amp; stays a bitwise AND on int-truncated doubles.
        /// </summary>
        private static string fkaj1(string ctem1)
        {
            if (ctem1.Equals("Error!")) return ctem1;

            int i0;
            string cTem;

            // Same sign rule as fkaj, including the comma that keeps a negative second argument
            // attached.
            ctem1 = System.Text.RegularExpressions.Regex.Replace(ctem1, @"(?<=[-+&*/%$K,]\s*)-", "#"); //运算符后的负号
            string[] split = ctem1.Split(new Char[] { '+', '-', '&' });

            int iAll = split.Length;
            double dTemAll = 0;
            string cTemAll = "";

            int iclen = 0;
            for (i0 = 0; i0 < iAll; i0++)
            {
                cTem = split[i0].Trim();

                if (cTem.Length > 0)
                {
                    int iclalen = split[i0].Length;
                    if ((cTem.Contains("*"))
                       || (cTem.Contains("/"))
                       || (cTem.Contains("%"))
                     || (cTem.Contains("$")) || (cTem.Contains("K"))
                     )
                    {
                        split[i0] = fkcc1(cTem);
                    }
                        cTemAll = cal11(ctem1, split, i0, dTemAll, iclen, cTemAll);
                        if (cTemAll.Length == 0) { return "Error!";}
                        dTemAll = Convert.ToDouble(cTemAll);

                    iclen = iclalen + iclen;
                    if (i0 > 0)
                        iclen = iclen + 1;//加上最后的  加减乘除  运算符
                }
            }

            return cTemAll;
        }

        /// <summary>
        /// String counterpart of fkcc: * and / use exact decimal multiplication and long division
        /// in cal11, while % works on doubles. Parts with $ or K are reduced by fkck1 first.
        /// </summary>
        private static string fkcc1(string ctem1)
        {
            if (ctem1.Equals("Error!")) return ctem1;
            string cTem1Arr;
            int iAll;//数据
                     
            string[] split = ctem1.Split(new Char[] { '*', '/', '%' });

            iAll = split.Length;
            double dTemAll = 0;
            string cTemAll = "";

            int i0, iclen = 0;
            for (i0 = 0; i0 < iAll; i0++)
            {
                cTem1Arr = split[i0].Trim();

                if (cTem1Arr.Length > 0)
                {
                    int iclalen;

                    iclalen = split[i0].Length;
           
                    if ((cTem1Arr.Contains("$")) || (cTem1Arr.Contains("K")))
                    {
                        split[i0] = fkck1(cTem1Arr);
                    }
                        cTemAll = cal11(ctem1, split, i0, dTemAll, iclen, cTemAll);
                        if (cTemAll.Length == 0) { return "Error!"; }
                        dTemAll = Convert.ToDouble(cTemAll);

                    iclen = iclalen + iclen;
                    if (i0 > 0)
                        iclen = iclen + 1;//加上最后的  加减乘除  运算符

                }
                // Stops after a step that raised be0 and returns the text produced by that step.
                if (be0) { break; }
            }
            return cTemAll;
        }

        /// <summary>
        /// String counterpart of fkck: powers and roots are computed on doubles in cal11 and
        /// converted to text, so values at this level are not exact.
        /// </summary>
        private static string fkck1(string ctem1)
        {
            if (ctem1.Equals("Error!")) return ctem1;
            string cTem1Arr;
            int iAll;//数据
            string[] split = ctem1.Split(new Char[] { '$', 'K' });


            iAll = split.Length;

            double dTemAll = 0;
            string cTemAll = "";
            int i0, iclen = 0;
            for (i0 = 0; i0 < iAll; i0++)
            {
                cTem1Arr = split[i0].Trim();

                if (cTem1Arr.Trim().Length > 0)
                {
                    int iclalen;

                    iclalen = split[i0].Length;

                    
                        cTemAll = cal11(ctem1, split, i0, dTemAll, iclen, cTemAll);
                        if (cTemAll.Length == 0) { return "Error!"; }
                        dTemAll = Convert.ToDouble(cTemAll);

                    iclen = iclalen + iclen;
                    if (i0 > 0)
                        iclen = iclen + 1;//加上最后的  加减乘除  运算符
                }
            }
            return cTemAll;

        }


        /// <summary>
        /// String counterpart of cal1. Function results are computed as doubles and formatted with
        /// ToString; a plain operand keeps its original text through ctdth1, so + - * / can work on
        /// the exact digits. db still receives the double value. The bitwise, remainder, root and
        /// power operators and the zero-divisor check use db together with dtemAll1, the double
        /// copy of the running total ctemAll.
        /// </summary>
        private static string cal11(string ctem, string[] split, int n, double dtemAll1
         , int iclalen, string ctemAll)
        {
            double db = 0, dTemAll2 = 0;
            string dTemAll;
            string cTem = split[n].Trim();

            int i0;
       

            // An error from a deeper level arrives as the part text and is reported upward as an
            // empty string.
            if (cTem.Equals("Error!")){return ""; }

            if (cTem.Contains("SQRT") )
            {
                cTem =cTem.Substring(cTem.IndexOf("SQRT") + 4).Trim();
                db = System.Math.Sqrt(ctdth(cTem));
                double b = db;
                dTemAll = b.ToString();
            }
            else if (cTem.Contains("ROUND"))
            {
                cTem = cTem.Substring(cTem.IndexOf("ROUND") + 5).Trim();
                if (cTem.Contains(","))
                {
                    //含逗号
                    i0 = cTem.IndexOf(",");

                    if ((i0 > 0) && (i0 < cTem.Length - 1))
                    {
                        double d1 = ctdth(cTem.Substring(0, i0).Trim());
                        double d2 = ctdth(cTem.Substring(i0 + 1).Trim());

                        db = System.Math.Round(d1, (int)d2);
                    }
                }
                else
                {
                    db = System.Math.Round(ctdth(cTem));
                }
                double b = db;
                dTemAll = b.ToString();
            }
            else if (cTem.Contains("ACOS"))
            {
                cTem = cTem.Substring(cTem.IndexOf("ACOS") + 4).Trim();
                db = System.Math.Acos(ctdth(cTem));
                double b = db;
                dTemAll = b.ToString();
            }
            else if (cTem.Contains("ASIN"))
            {
                cTem = cTem.Substring(cTem.IndexOf("ASIN") + 4).Trim();
                db = System.Math.Asin(ctdth(cTem));
                double b = db;
                dTemAll = b.ToString();
            }
            else if (cTem.Contains("ATAN"))
            {
                cTem = cTem.Substring(cTem.IndexOf("ATAN") + 4).Trim();
                db = System.Math.Atan(ctdth(cTem));
                double b = db;
                dTemAll = b.ToString();
            }
            else if (cTem.Contains("COSH"))
            {
                cTem = cTem.Substring(cTem.IndexOf("COSH") + 4).Trim();
                db = System.Math.Cosh(ctdth(cTem));
                double b = db;
                dTemAll = b.ToString();
            }
            else if (cTem.Contains("SINH"))
            {
                cTem = cTem.Substring(cTem.IndexOf("SINH") + 4).Trim();
                db = System.Math.Sinh(ctdth(cTem));
                double b = db;
                dTemAll = b.ToString();
            }
            else if (cTem.Contains("TANH"))
            {
                cTem = cTem.Substring(cTem.IndexOf("TANH") + 4).Trim();
                db = System.Math.Tanh(ctdth(cTem));
                double b = db;
                dTemAll = b.ToString();
            }
            else if (cTem.Contains("COS"))
            {
                cTem = cTem.Substring(cTem.IndexOf("COS") + 3).Trim();
                db = System.Math.Cos(ctdth(cTem));
                double b = db;
                dTemAll = b.ToString();
            }
            else if (cTem.Contains("SIN"))
            {
                cTem = cTem.Substring(cTem.IndexOf("SIN") + 3).Trim();
                db = System.Math.Sin(ctdth(cTem));
                double b = db;
                dTemAll = b.ToString();
            }
            else if (cTem.Contains("TAN"))
            {
                cTem = cTem.Substring(cTem.IndexOf("TAN") + 3).Trim();
                db = System.Math.Tan(ctdth(cTem));
                double b = db;
                dTemAll = b.ToString();
            }
            else if (cTem.Contains("EXP"))
            {
                cTem = cTem.Substring(cTem.IndexOf("EXP") + 3).Trim();
                db = System.Math.Exp(ctdth(cTem));
                double b = db;
                dTemAll = b.ToString();
            }
            else if (cTem.Contains("ABS"))
            {
                cTem = cTem.Substring(cTem.IndexOf("ABS") + 3).Trim();
                db = System.Math.Abs(ctdth(cTem));
                double b = db;
                dTemAll = b.ToString();
            }
            else if (cTem.Contains("INT"))
            {
                cTem = cTem.Substring(cTem.IndexOf("INT") + 3).Trim();
                db = System.Math.Truncate(ctdth(cTem));
                double b = db;
                dTemAll = b.ToString();
            }
            else if (cTem.Contains("NOT"))
            {
                cTem = cTem.Substring(cTem.IndexOf("NOT") + 3).Trim();
                db = ~(int)ctdth(cTem);
                double b = db;
                dTemAll = b.ToString();
            }
            else if (cTem.Contains("POW"))
            {
                cTem = cTem.Substring(cTem.IndexOf("POW") + 3).Trim();
                if (cTem.Contains(","))
                {
                    //含逗号
                    i0 = cTem.IndexOf(",");

                    if ((i0 > 0) && (i0 < cTem.Length - 1))
                    {
                        double d1 = ctdth(cTem.Substring(0, i0).Trim());
                        double d2 = ctdth(cTem.Substring(i0 + 1).Trim());

                        db = System.Math.Pow(d1, d2);
                    }
                }
                double b = db;
                dTemAll = b.ToString();
            }
            else if (cTem.Contains("LOG"))
            {
                cTem = cTem.Substring(cTem.IndexOf("LOG") + 3).Trim();
                if (cTem.Contains(","))
                {
                    //含逗号
                    i0 = cTem.IndexOf(",");

                    if ((i0 > 0) && (i0 < cTem.Length - 1))
                    {
                        double d1 = ctdth(cTem.Substring(0, i0).Trim());
                        double d2 = ctdth(cTem.Substring(i0 + 1).Trim());

                        db = System.Math.Log(d1, d2);
                    }
                }
                else
                {
                    db = System.Math.Log(ctdth(cTem));
                }
                double b = db;
                dTemAll = b.ToString();
            }
            else if (cTem.Contains("LN"))
            {
                cTem = cTem.Substring(cTem.IndexOf("LN") + 2).Trim();
                db = System.Math.Log(ctdth(cTem));
                double b = db;
                dTemAll = b.ToString();
            }
            else if (cTem.Contains("LG"))
            {
                cTem = cTem.Substring(cTem.IndexOf("LG") + 2).Trim();
                db = System.Math.Log10(ctdth(cTem));
                double b = db;
                dTemAll = b.ToString();
            }
            else
            {
                // The operand is parsed twice: ctdth gives the double for db, and ctdth1 gives the
                // text, which for a plain number is returned unchanged.
                db = ctdth(cTem);
                dTemAll = ctdth1(cTem);
            }
            string cOpr;


            if (n > 0)
            {

                cOpr = ctem.Substring(iclalen, 1);

                // 0.1 + 0.2 goes to addString, which adds the digit arrays 01 and 02 with exponent
                // -1 and prints 0.3, where double addition would give 0.30000000000000004.
                if (cOpr.Trim().Equals("+"))
                    dTemAll = addString(ctemAll, dTemAll);
                else if (cOpr.Trim().Equals("-"))
                    dTemAll = subString(ctemAll, dTemAll);
                else if (cOpr.Trim().Equals("|"))
                {
                    // Bitwise operators use the double copies, truncated to int, with this part's
                    // value and the previous total.
                    dTemAll2 = (int)db | (int)dtemAll1;
                    dTemAll = dTemAll2.ToString();
                }
                else if (cOpr.Trim().Equals("^"))
                {
                    dTemAll2 = (int)db ^ (int)dtemAll1;
                    dTemAll = dTemAll2.ToString();
                }
                else if (cOpr.Trim().Equals("&"))
                {
                    dTemAll2 = (int)db & (int)dtemAll1;
                    dTemAll = dTemAll2.ToString();
                }
                else if (cOpr.Trim().Equals("*"))
                    dTemAll = plusString(ctemAll, dTemAll);
                else if (cOpr.Trim().Equals("%"))
                {
                    // Same non-negative adjustment as in cal1: for 7 % 4, IEEERemainder gives -1
                    // and adding 4 gives 3.
                    dTemAll2 = System.Math.IEEERemainder(dtemAll1, db);
                    if (dTemAll2 < 0) dTemAll2 = dTemAll2 + db;
                    dTemAll = dTemAll2.ToString();
                }
                else if (cOpr.Trim().Equals("/"))
                {
                    // A zero divisor raises be0, and divString then returns empty text, which
                    // fkcc1 turns into "Error!".
                    if (db == 0)//除数为0 
                    {
                        be0 = true;
                    }
                    dTemAll = divString(ctemAll, dTemAll);

                }
                else if (cOpr.Trim().Equals("K"))
                {
                    // An even root of a negative total raises be0, and the text becomes 0.
                    if ((dtemAll1 < 0) && ((int)db % 2 == 0))  //负数开偶数次方
                    {
                        be0 = true;
                    }
                    else if (db == 2)
                        dTemAll2 = System.Math.Sqrt(dtemAll1);//开方

                    else
                        dTemAll2 = System.Math.Pow(dtemAll1, 1 / db);
                    dTemAll = dTemAll2.ToString();
                }
                else if (cOpr.Trim().Equals("$"))
                {
                    dTemAll2 = System.Math.Pow(dtemAll1, db);
                    dTemAll = dTemAll2.ToString();
                }
                else
                {
                    dTemAll2 = dtemAll1;
                    dTemAll = dTemAll2.ToString();
                }
            }

            return dTemAll;
        }



        /// <summary>
        /// Text form of ctdth: plain numbers come back exactly as typed and a leading # becomes a
        /// minus, so the digit arrays see the operand's own digits. Constants and ~, H, B, D and !
        /// results are computed as doubles and formatted with ToString.
        /// </summary>
        private static string ctdth1(string csn1)
        {
            if (csn1.Equals("Error!")) return csn1;
            double dTemAll = 0;
            int i0, clenTem, iValue;
            string cTem;

            if (csn1.Equals("E"))
                dTemAll = Math.E;
            else if (csn1.Equals("PI"))
                dTemAll = Math.PI;
            else if (csn1.Contains("~"))
            {
                csn1 = csn1.Substring(csn1.IndexOf("~") + 1).Trim();
                dTemAll = ~(int)ctdth(csn1);
            }
            else if (csn1.Contains("H"))
            {
                dTemAll = System.Convert.ToInt32(
                    csn1.Substring(csn1.IndexOf("H") + 1).Trim(), 16);
            }
            else if (csn1.Contains("B"))
            {


                cTem = csn1.Substring(csn1.IndexOf("B") + 1).Trim();
                clenTem = cTem.Length;
                iValue = 0;
                for (i0 = 0; i0 < clenTem; i0++)
                {
                    iValue = iValue << 1;
                    if (cTem.Substring(i0, 1).Equals(Convert.ToString(1)))
                    {
                        iValue = iValue + 1;
                    }
                }
                dTemAll = iValue;
            }
            else if (csn1.Contains("D"))
            {
                csn1 = csn1.Substring(0, csn1.IndexOf("D")).Trim();
                dTemAll = double.Parse(csn1) * Math.PI / 180;
            }
            else if (csn1.Contains("#"))
            {
                if (csn1.IndexOf("#") == 0)
                {
                    // #2.5 comes back as -2.5 for stringtoarray, which reads a leading minus as
                    // the sign.
                    return "-" + csn1.Substring(1).Trim();
                }
            }
            else if (csn1.Contains("!"))
            {
                //阶乘
                csn1 = csn1.Substring(0, csn1.IndexOf("!")).Trim();
                int d12 = Convert.ToInt32(csn1);
                if (d12 > 0) { dTemAll = 1; }
                for (i0 = 1; i0 < d12 + 1; i0++)
                {
                    dTemAll = i0 * dTemAll;
                }
            }
            else
            {
                // No recognised marker: the text is returned untouched, so 0.1 stays 0.1 instead
                // of passing through a double.
                return csn1;
            }
            double b = dTemAll;
            return b.ToString();
        }
        /// <summary>
        /// String counterpart of ctdh: both sides of the first semicolon are evaluated with fkkh1
        /// and joined with a comma. A negative side keeps its # marker, which ctdth reads as
        /// negative when the two-argument function is applied, so POW(2;-3) gives 0.125.
        /// </summary>
        private static string ctdh1(string csn2)
        {
            if (csn2.Equals("Error!")) return csn2;
            int dh1 = csn2.IndexOf(";");
            string dTemAllStr, dTemAllStr1;

            dTemAllStr = fkkh1(csn2.Substring(0, dh1));
            dTemAllStr1 = fkkh1(csn2.Substring(dh1 + 1));
            return dTemAllStr + "," + dTemAllStr1;
        }

    }
}
