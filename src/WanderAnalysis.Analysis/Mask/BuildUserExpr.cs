/*
 * Compiles a user-written mask text into two static functions of X, one for MTIE and one for TDEV,
 * and evaluates them on demand. BuildMethod splits the text into lines and takes the first as the
 * name. It gathers the lines of each section and turns every "condition,expression" line into an
 * if-return statement, with ^ rewritten as Math.Pow. The code is then compiled in memory with the
 * C# CodeDOM provider, and the two methods are found by reflection and kept in MethodInfo fields.
 * GetDataMTIE and GetDataTDEV invoke those methods; before a build, or when X falls outside every
 * range, they return -1.
 */
using System;
using System.CodeDom.Compiler;
using Microsoft.CSharp;
using System.Collections.Generic;
using System.Text;
using System.Reflection;

namespace WanderAnalysis.Analysis.Mask
{
    /// <summary>
    /// 编译 用户自定义的掩码
    /// </summary>
    public class BuildUserExpr
    {
        /// <summary>
        /// Shared by every instance and appended to the generated class name, so each compilation
        /// defines its own ParseExprUserN type, for example ParseExprUser0 and then ParseExprUser1.
        /// </summary>
        private static int iCount;
        private string _strSource;
        /// <summary>
        /// Set by BuildAllExpr from the first non-empty line of the source; stays null until a
        /// build has run.
        /// </summary>
        private string _strName;

        /// <summary>
        /// Used both to find places for an implicit "*" in an expression and to split a condition
        /// around the variable.
        /// </summary>
        private readonly string _X = "X";
        private readonly string _SQUARE = "^";

        /// <summary>
        /// 表明可读参数配置开始的标志
        /// </summary>
        private readonly string _MTIE ="MTIE";

        /// <summary>
        /// 表明可读参数配置开始的标志
        /// </summary>
        private readonly string _TDEV = "TDEV";

        /// <summary>
        /// 表明文件的结束
        /// </summary>
        private readonly string _END = "END";

        /// <summary>
        /// These names must match the method names written into the generated code, because
        /// BuildMethod looks them up again by the same strings.
        /// </summary>
        private readonly string _GETTDEVVALUE = "GetTDEVValue";
        private readonly string _GETMTIEVALUE = "GetMTIEValue";

        /// <summary>
        /// Null until a compiled class actually contains the matching public static method; the
        /// getters fall back to -1 while null.
        /// </summary>
        System.Reflection.MethodInfo methodInfoMTIE;
        System.Reflection.MethodInfo methodInfoTDEV;

        /// <summary>
        /// 使用字符串初始化
        /// </summary>
        /// <param name="strSource"></param>
        public BuildUserExpr(string strSource)
        {
            _strSource = strSource;
        }

        /// <summary>
        /// 获得名称（约定为文件第一行）
        /// </summary>
        public string Name
        {
            get { return _strName; }
        }

        /// <summary>
        /// 创建方法
        /// </summary>
        /// <returns></returns>
        public bool BuildMethod()
        {
            return BuildAllExpr();
        }

        /// <summary>
        /// 获得指定位置MTIE掩码的数值
        /// </summary>
        /// <param name="x"></param>
        /// <returns>返回的坐标，-1表示结束坐标</returns>
        public double GetDataMTIE(double x)
        {
            // Calls the compiled static method with no target object; the result is the value of
            // the first range whose condition holds, otherwise -1.
            if (methodInfoMTIE != null)
            {
                return (double)methodInfoMTIE.Invoke(null, new object[] { x });
            }
            return -1;
        }

        /// <summary>
        /// 获得指定位置TDEV掩码的数值
        /// </summary>
        /// <param name="x"></param>
        /// <returns>返回的坐标，-1表示结束坐标</returns>
        public double GetDataTDEV(double x)
        {
            // Same as GetDataMTIE but uses the TDEV method; a text with only an MTIE section
            // leaves this field null, so every call returns -1.
            if (methodInfoTDEV != null)
            {
                return (double)methodInfoTDEV.Invoke(null, new object[] { x });
            }
            return -1;
        }

        /// <summary>
        /// Wraps the generated method text in a class, compiles it in memory and stores the two
        /// MethodInfo lookups. A compile error throws, which BuildAllExpr turns into false.
        /// </summary>
        private void BuildMethod(string strMethodCode)
        {
            // With iCount 0 this gives "namespace ParseExpr { public class ParseExprUser0 { public
            // static double GetMTIEValue(double X){...} ... } }".
            string strAllCode = @"
                    using System;
                    namespace ParseExpr
                    {
                        public class ParseExprUser" +
                        iCount.ToString() + @"{" + strMethodCode + @"}
                    }";
            CodeDomProvider codeProvider = new CSharpCodeProvider();
            CompilerParameters cp = new CompilerParameters();
            StringBuilder sourceSb = new StringBuilder();

            sourceSb.AppendLine(strAllCode);
            // Only System.dll is referenced, so an expression can use nothing beyond System types
            // such as Math.
            cp.ReferencedAssemblies.Add(@"System.dll");
            cp.GenerateExecutable = false;
            cp.GenerateInMemory = true;

            CompilerResults cr = codeProvider.CompileAssemblyFromSource(cp, new string[] { sourceSb.ToString() });
            // Any compiler error aborts the build; the MethodInfo fields keep whatever an earlier
            // build left in them.
            if (cr.Errors.HasErrors)
            {
                throw new Exception("BuildMethod Error");
            }

            Assembly asm = cr.CompiledAssembly;

            if (asm != null)
            {
                // The lookup must use the same counter value as the class text above, which is why
                // iCount is incremented only after this point.
                Type type = asm.GetType("ParseExpr.ParseExprUser" + iCount.ToString());
                if (type != null)
                {
                    methodInfoMTIE = type.GetMethod(_GETMTIEVALUE, System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public);
                    methodInfoTDEV = type.GetMethod(_GETTDEVVALUE, System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public);
                }
            }

            // Advancing afterwards means the next build, from this or any other instance, compiles
            // a class with a new name.
            iCount++;
        }

        /// <summary>
        /// 以字符串，创建用户的掩码
        /// </summary>
        /// <returns></returns>
        /*
              MTIE [0,0.002),X^1/2
              MTIE [0.002,0.1175),X^0.8+75.2X^0.45
              MTIE [0.1175,5.2374),8.1X^0.5
              MTIE [5.2374,935),1.86X^1.5
              END

              TDEV [0,0.000623),X^1/2
              TDEV [0.000623,2.967175),29X^0.48 +2898X^-0.48
              TDEV [2.967175,5.2374),26.5X^0.5
              TDEV [5.2374,43),31X^0.4
              END
         */
        private bool BuildAllExpr()
        {
            // Returns false when the source is null, because Replace then throws, and false for
            // any other exception inside the parse or compile. Text with no sections still returns
            // true.
            bool bRes = true;
            try
            {
                // CRLF is normalised to LF before splitting, and empty lines are dropped, so the
                // first non-empty line becomes the name.
                string[] strLines = _strSource.Replace("\r\n", "\n").Split(new string[] { "\n" }, StringSplitOptions.RemoveEmptyEntries);

                if (strLines != null)
                {
                    if (strLines.Length > 0)
                    {
                        _strName = strLines[0].Replace("\n", "");
                    }
                    List<string> tempExprMTIE = new List<string>();
                    List<string> tempExprTDEV = new List<string>();

                    bool bIsMTIE = false;
                    // Starts at index 1 to skip the name line. A line containing "MTIE"
                    // (case-sensitive) switches collection on without being kept. The next line
                    // containing "TDEV", or "END" in any case, stops the scan.
                    for (int i = 1; i < strLines.Length; i++)
                    {
                        if (strLines[i].Contains(_MTIE))
                        {
                            bIsMTIE = true;
                            continue;
                        }
                        if (bIsMTIE)
                        {
                            if (strLines[i].Contains(_TDEV) || strLines[i].ToUpper().Contains(_END))
                            {
                                break;
                            }
                            tempExprMTIE.Add(strLines[i]);
                        }
                    }
                    bIsMTIE = false;
                    // Mirror of the MTIE scan: collects the lines after a "TDEV" line up to the
                    // next "MTIE" or "END" line.
                    for (int i = 1; i < strLines.Length; i++)
                    {
                        if (strLines[i].Contains(_TDEV))
                        {
                            bIsMTIE = true;
                            continue;
                        }
                        if (bIsMTIE)
                        {
                            if (strLines[i].Contains(_MTIE) || strLines[i].ToUpper().Contains(_END))
                            {
                                break;
                            }
                            tempExprTDEV.Add(strLines[i]);
                        }
                    }

                    string strMTIE = null;
                    string strMTIEMethod = null;
                    string strTDEV = null;
                    string strTDEVMethod = null;

                    // If any line in the section fails to translate, BuildExprCode returns null
                    // and the method is generated with only "return -1", so the section still
                    // compiles but yields -1 for every X.
                    if (tempExprMTIE.Count > 0)
                    {
                        strMTIE = BuildExprCode(tempExprMTIE.ToArray());
                        if (strMTIE != null)
                        {
                            // The trailing "return -1" catches any X that matches none of the if
                            // conditions.
                            strMTIEMethod = @"public static double " + _GETMTIEVALUE + "(double X){" + strMTIE + @" return -1;}";
                        }
                        else
                        {
                            strMTIEMethod = @"public static double " + _GETMTIEVALUE + "(double X){ return -1;}";
                        }
                    }
                    if (tempExprTDEV.Count > 0)
                    {
                        strTDEV = BuildExprCode(tempExprTDEV.ToArray());
                        if (strTDEV != null)
                        {
                            strTDEVMethod = @"public static double " + _GETTDEVVALUE + "(double X){" + strTDEV + @" return -1;}";
                        }
                        else
                        {
                            strTDEVMethod = @"public static double " + _GETTDEVVALUE + "(double X){ return -1;}";
                        }
                    }

                    // Concatenating null strings yields an empty string, so with neither section
                    // present nothing is compiled and both getters keep returning -1.
                    strMTIE = strMTIEMethod + strTDEVMethod;

                    if (!string.IsNullOrEmpty(strMTIE))
                    {

                        BuildMethod(strMTIE);
                    }
                }
                else
                {
                    bRes = false;
                }
            }
            catch
            {
                bRes = false;
            }
            return bRes;
        }

        /// <summary>
        /// Joins the translated lines with " else ", giving "if(c1){ return e1;} else if(c2){
        /// return e2;}", so the first matching range wins.
        /// </summary>
        private string BuildExprCode(string[] tempLine)
        {
            //将每一行构造为 if(){}else{}

            string strResult = null;
            for (int i = 0; i < tempLine.Length; i++)
            {
                if (!string.IsNullOrEmpty(tempLine[i]))
                {
                    string strTemp = BuildOneLineExpr(tempLine[i]);

                    if (!string.IsNullOrEmpty(strTemp))
                    {
                        if (i == 0)
                        {
                            strResult = strTemp;
                        }
                        else
                        {
                            strResult += (" else " + strTemp);
                        }
                    }
                    else

                    {
                        // One untranslatable line discards the whole section, not just that line.
                        strResult = null;
                        break;
                    }
                }
            }

            return strResult;
        }
        /// <summary>
        /// Translates one "condition,expression" line into "if(condition){ return expression;}". It
        /// upper-cases the text, inserts implicit multiplication, rebuilds a two-sided range
        /// condition and rewrites every ^ as Math.Pow. Any exception, or a character outside the
        /// allowed set, makes it return null.
        /// </summary>
        private string BuildOneLineExpr(string strOneLine)
        {
            string strResult = null;
            try
            {
                // Upper-casing first lets "log" in any case be caught by the "LOG" replacement. It
                // also means a lowercase x is treated the same as X.
                strOneLine = strOneLine.ToUpper();
                strOneLine = strOneLine.Replace("LOG", "Math.Log");
                string strCondition = null;
                string strExpr = null;

                int iIndex = -1;
                // A line without a comma never sets strResult, so it returns null.
                if ((iIndex = strOneLine.IndexOf(',')) > -1)
                {
                    strCondition = strOneLine.Substring(0, iIndex);
                    strExpr = strOneLine.Substring(iIndex + 1);
                    // Spaces are removed so that a coefficient and X are adjacent. Then
                    // "75.2X^0.45" becomes "75.2*X^0.45", and a digit right after X, as in "X2",
                    // becomes "X*2".
                    strExpr = strExpr.Replace(" ", "");
                    iIndex = 0;
                    while ((iIndex = strExpr.IndexOf(_X, iIndex)) >= 0)
                    {
                        if (iIndex - 1 >= 0 && '0' <= strExpr[iIndex - 1] && strExpr[iIndex - 1] <= '9')
                        {
                            strExpr = strExpr.Insert(iIndex, "*");
                            iIndex++;
                        }
                        if (iIndex + 1 < strExpr.Length && '0' <= strExpr[iIndex + 1] && strExpr[iIndex + 1] <= '9')
                        {
                            strExpr = strExpr.Insert(iIndex + 1, "*");
                            iIndex++;
                        }
                        iIndex++;
                    }
                    // Splitting on X turns "0.002<=X<0.1175" into "0.002<=" and "<0.1175", rebuilt
                    // as "(0.002<=X)&& (X<0.1175)". A condition with one piece, such as "X<5" or
                    // "0<X", is kept unchanged, and only the first two pieces are used.
                    string[] strAllX = strCondition.Split(new string[] { _X }, StringSplitOptions.RemoveEmptyEntries);
                    string strNewCondition = string.Empty;

                    if (strAllX.Length == 1)
                    {
                        strNewCondition = strCondition;
                    }
                    else
                    {
                        if (strAllX.Length >= 1)
                        {
                            strNewCondition = "(" + strAllX[0] + _X + ")";
                        }
                        if (strAllX.Length >= 2)
                        {
                            strNewCondition = strNewCondition + "&& (" + _X + strAllX[1] + ")";
                        }
                    }

                    if (strExpr.Contains(_SQUARE))
                    {
                        iIndex = -1;
                        //开始变化
                        //将乘方，转换成Math.Power
                        while ((iIndex = strExpr.IndexOf(_SQUARE)) > 0)
                        {
                            int iFrontIndex = iIndex - 1;
                            bool bLoop = false;

                            // A numeric base extends back over digits and dots to the first other
                            // character, or to the start of the text when none is found.
                            if ('0' <= strExpr[iFrontIndex] && strExpr[iFrontIndex] <= '9')
                            {
                                bLoop = false;
                                for (int s = iFrontIndex; s >= 0; s--)
                                {
                                    if ('0' > strExpr[s] || strExpr[s] > '9')
                                    {
                                        if (strExpr[s] != '.')
                                        {
                                            bLoop = true;
                                            iFrontIndex = s + 1;
                                            break;
                                        }
                                    }
                                }
                                if (!bLoop)
                                {
                                    iFrontIndex = 0;
                                }

                            }
                            else if (')' == strExpr[iFrontIndex])
                            {
                                // A parenthesised base is matched back to its opening bracket. If
                                // the character before that bracket is the "g" of "Math.Log", the
                                // base moves 8 characters further back to include the function
                                // name. So "Math.Log(X)^2" takes the base from index 0.
                                int iLeftParenthesesNum = 0;
                                bLoop = false;
                                for (int s = iFrontIndex; s >= 0; s--)
                                {
                                    if (')' == strExpr[s])
                                    {
                                        iLeftParenthesesNum++;
                                    }
                                    else if ('(' == strExpr[s])
                                    {
                                        iLeftParenthesesNum--;
                                    }
                                    if (iLeftParenthesesNum == 0)
                                    {
                                        if (s > 0)
                                        {
                                            if ('g' == strExpr[s - 1])
                                            {//处理Log
                                                iFrontIndex = s - 8;
                                            }
                                            else
                                            {
                                                iFrontIndex = s;
                                            }
                                        }
                                        else
                                        {
                                            iFrontIndex = s;
                                        }
                                        bLoop = true;
                                        break;
                                    }
                                }
                                if (!bLoop)
                                {
                                    throw new Exception("BuildOneLineExpr Expression is wrong,parentheses");
                                }
                            }
                            else if ('X' == strExpr[iFrontIndex])
                            {
                                // A bare X base is just that one character.
                                iFrontIndex = iIndex - 1;
                            }
                            else
                            {
                                throw new Exception("BuildOneLineExpr Expression is wrong");
                            }

                            // A numeric exponent may begin with a minus sign, as in "X^-0.48".
                            int iBehindIndex = iIndex + 1;
                            if (('0' <= strExpr[iBehindIndex] && strExpr[iBehindIndex] <= '9') || '-' == strExpr[iBehindIndex])
                            {
                                bLoop = false;
                                // The exponent ends at the first character that is neither a digit
                                // nor a dot, so in "X^0.8+75.2*X^0.45" the first exponent is
                                // "0.8".
                                for (int s = iBehindIndex + 1; s < strExpr.Length; s++)
                                {
                                    if ('0' > strExpr[s] || strExpr[s] > '9')
                                    {
                                        if (strExpr[s] != '.')
                                        {
                                            bLoop = true;
                                            iBehindIndex = s;
                                            break;
                                        }
                                    }
                                }
                                if (!bLoop)
                                {
                                    iBehindIndex = strExpr.Length;
                                }
                            }
                            else if ('(' == strExpr[iBehindIndex] || 'M' == strExpr[iBehindIndex])
                            {
                                // A "Math.Log" exponent is 8 characters of name before its "(", so
                                // the bracket matching starts after that prefix.
                                if ('M' == strExpr[iBehindIndex])
                                {
                                    iBehindIndex += 8;
                                }

                                int iLeftParenthesesNum = 0;
                                bLoop = false;
                                for (int s = iBehindIndex; s < strExpr.Length; s++)
                                {
                                    if (')' == strExpr[s])
                                    {
                                        iLeftParenthesesNum--;
                                    }
                                    else if ('(' == strExpr[s])
                                    {
                                        iLeftParenthesesNum++;
                                    }
                                    if (iLeftParenthesesNum == 0)
                                    {
                                        iBehindIndex = s + 1;
                                        bLoop = true;
                                        break;
                                    }
                                }
                                if (!bLoop)
                                {
                                    throw new Exception("BuildOneLineExpr Expression is wrong,parentheses");
                                }
                            }
                            else if ('X' == strExpr[iBehindIndex])
                            {
                                // A bare X exponent is just that one character.
                                iBehindIndex = iIndex + 2;
                            }

                            //需要变换的字符串
                            string strChangedFront = strExpr.Substring(iFrontIndex, iIndex - iFrontIndex);
                            // Example: "8.1*X^0.5" has base "X" and exponent "0.5" and becomes
                            // "8.1*Math.Pow((X),(0.5))". The text after the exponent is
                            // re-attached unchanged.
                            string strChangedBehind = strExpr.Substring(iIndex + 1, iBehindIndex - iIndex - 1);
                            if (iBehindIndex < strExpr.Length)
                            {
                                strExpr = strExpr.Substring(0, iFrontIndex) + "Math.Pow((" + strChangedFront + "),(" + strChangedBehind + "))" + strExpr.Substring(iBehindIndex);
                            }
                            else
                            {
                                strExpr = strExpr.Substring(0, iFrontIndex) + "Math.Pow((" + strChangedFront + "),(" + strChangedBehind + "))";
                            }
                        }
                    }
                    
                    // Checked after the rewrite, so the inserted Math.Pow and Math.Log names are
                    // accepted while any other identifier fails the line.
                    if (!IsFormulaText(strNewCondition) || !IsFormulaText(strExpr))
                    {
                        throw new Exception("BuildOneLineExpr Expression is wrong");
                    }

                    // The parameter of the generated method is named X, so the upper-cased X in
                    // the condition and expression refers to it directly.
                    strResult = "if(" + strNewCondition + "){ return " + strExpr + ";}";

                }
            }
            catch
            {
                // Parse errors, such as an unbalanced bracket or an unexpected character before ^,
                // are turned into a null result.
                strResult = null;
            }
            return strResult;
        }

        /// <summary>
        /// Removes the two allowed function names and then accepts only whitespace, digits, X, E,
        /// and arithmetic, comparison, logical, comma and bracket characters. An empty text passes.
        /// </summary>
        private static bool IsFormulaText(string text)
        {
            string rest = text.Replace("Math.Log", "").Replace("Math.Pow", "");
            foreach (char c in rest)
            {
                if (char.IsWhiteSpace(c) || ('0' <= c && c <= '9') || "XE.+-*/%(),<>=&|!".IndexOf(c) >= 0)
                {
                    continue;
                }
                return false;
            }
            return true;
        }
    }

}
