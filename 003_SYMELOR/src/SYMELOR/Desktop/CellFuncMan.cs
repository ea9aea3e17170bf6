/*
 * Evaluates the formulas in a workbook's calculation chain against per-sheet DataTables and can
 * write the results back into those tables. Init waits for FileIO to finish loading and copies its
 * chain and sheet maps. It then parses every chain cell's formula with ExcelFormulaParser into a
 * FuncCell kept in fcrBase and dicAdrFcrBase, registers the function handlers, and runs an
 * evaluate-only pass. EvalApplyAll walks fcrBase in chain order and hands each parse tree to the
 * recursive EvalNode, which reads cell tokens from the DataTables, turns ranges into FcRange grids
 * and sends calls through EvalXLFunc to the func_ handlers. Static fields such as baseFCell,
 * xSheetAtCalled, bIllegal and hshCountedCellAdr carry context from one call to the next, so the
 * order of calls matters; SUMIF, for example, reads the set that COUNTIF has just filled.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using ExcelDataReader;
using Irony.Parsing;
using Microsoft.VisualBasic;
using ClosedXML.Excel;
using XLParser;
using SYMELOR.Desktop;

namespace SYMELOR.Desktop {
  /// <summary>
  /// Every member is static, so the class holds one shared evaluation state. Init must succeed
  /// before EvalApply, FindFormula or any handler is used, because the dictionaries and fcrBase
  /// stay null until then.
  /// </summary>
  class CellFuncMan {
    /// <summary>
    /// Maps lowercase function names to handlers. It is null until RegisterCellFunc runs from Init,
    /// and EvalXLFunc looks names up here.
    /// </summary>
    static Dictionary<string, CellFuncDelegate> dicCellFunc;
    /// <summary>
    /// A handler receives one FuncCell per evaluated argument, and a range argument arrives as a
    /// single cell whose objVal is an FcRange. The handler returns an FcRange whose first cell
    /// holds either the value or an error.
    /// </summary>
    delegate FcRange CellFuncDelegate(FcRange args);
    /// <summary>
    /// Links the leading operator text of a criterion such as "&gt;=5" to a CmpOP for EvalMatch.
    /// Only these six operators are recognised, and any other leading character becomes part of the
    /// key.
    /// </summary>
    static Dictionary<string, CmpOP> dicOper = new Dictionary<string, CmpOP>() { {"=",CmpOP.EQ },{">",CmpOP.GT },
    {"<", CmpOP.LT },{ "<>", CmpOP.NE }, { ">=", CmpOP.GTE }, { "<=", CmpOP.LTE } };

    enum CmpOP { EQ, GT, LT, NE, GTE, LTE }
    /// <summary>
    /// Holds the matched cell keys from the latest COUNTIF or COUNTIFS call, which SUMIF and SUMIFS
    /// read straight afterwards. COUNTIF stores "sheet!row:col" keys and COUNTIFS stores
    /// "sheet!row" keys, so each reader parses the format its partner writes.
    /// </summary>
    static HashSet<string> hshCountedCellAdr;
    /// <summary>
    /// Set by EvalMatch when a criterion contains a wildcard but uses an operator other than
    /// equality. EvalMatch clears it at the start of every call, so a caller must check it right
    /// after each match.
    /// </summary>
    static bool bIllegal = false;
    /// <summary>
    /// Sheet id of the formula whose function is running. EvalXLFunc sets it, and INDIRECT uses it
    /// as the default sheet for an address without a sheet name.
    /// </summary>
    static int xSheetAtCalled = -1;
    static Random random = null;
    /// <summary>
    /// Copy of FileIO's calculation chain. Its order fixes the order of entries in fcrBase and so
    /// the order of evaluation.
    /// </summary>
    static List<CalcChain> lstCalcChain = null;
    static Dictionary<int, string> dicIdSheetName = null;
    /// <summary>
    /// Reverse of dicIdSheetName. When two ids share a name, the first one met keeps the name. Keys
    /// are stored as they come from FileIO, while the Prefix and INDIRECT lookups lowercase the
    /// name before looking it up.
    /// </summary>
    static Dictionary<string, int> dicSheetNameId = null;
    /// <summary>
    /// One FuncCell per chain entry in chain order, holding the sheet id, 1-based row and column,
    /// formula text and parse tree.
    /// </summary>
    static FcRange fcrBase = null;
    /// <summary>
    /// Sheet id to the DataTable passed to Init. Cell tokens read from these tables, and
    /// EvalApplyAll writes results back into them.
    /// </summary>
    static Dictionary<int, DataTable> dicIdAllDt = null;
    /// <summary>
    /// Sheet id to the index of the sheet in FileIO.ShpData.lstDtSelected. Being in this map also
    /// decides the row offset used by INDIRECT and by the write-back: sheet row r maps to DataTable
    /// row r-3.
    /// </summary>
    static Dictionary<int, int> dicIdLstDtSel = null;
    /// <summary>
    /// Sheet id to the index of the sheet in FileIO.ShpData.lstDT_DATA. Sheets found here map sheet
    /// row r to DataTable row r-1.
    /// </summary>
    static Dictionary<int, int> dicIdLstDtData = null;
    /// <summary>
    /// Formula cells keyed "sheetId:row:col" with 1-based sheet rows, which gives FindFormulaRaw
    /// direct lookup instead of a scan of fcrBase.
    /// </summary>
    static Dictionary<string, FuncCell> dicAdrFcrBase = null;
    /// <summary>
    /// Holds the time, the exception text and the stack of the latest failure in EvalApplyAll. It
    /// is cleared at the start of each run.
    /// </summary>
    public static string ErrorMsg = "";
    /// <summary>
    /// The chain cell being evaluated right now. ROW() and COLUMN() with no argument return its
    /// position.
    /// </summary>
    static FuncCell baseFCell = null;

    /// <summary>
    /// Builds a DateTime from year, month and day, each truncated to an int, so DATE(2021, 2.9, 3)
    /// gives 2021-02-03. Errors in the raw arguments are returned first, then errors in the
    /// converted values. A month or day outside the calendar range is not rolled over: the DateTime
    /// constructor throws, and EvalApplyAll's general catch then stops the run.
    /// </summary>
    static FcRange func_Date(FcRange args) {
      foreach (FuncCell fc in args) {
        if (fc.isError) {
          return new FcRange().MakeError(fc);
        }
      }
      // The converted list is checked for error cells again, because the conversion step can
      // report its own errors.
      FcRange fcArgs = args.ValuesAsDouble2();
      foreach (FuncCell fc in fcArgs) {
        if (fc.isError) {
          return new FcRange().MakeError(fc);
        }
      }
      double Year = (double)fcArgs[0].objVal;
      double Month = (double)fcArgs[1].objVal;
      double Day = (double)fcArgs[2].objVal;
      DateTime date = new DateTime((int)Year, (int)Month, (int)Day);
      return new FcRange().MakeSingleton(date);
    }

    /// <summary>
    /// Counts the whole years ("y"), calendar months ("m") or days ("d") between two dates. The
    /// unit is matched without regard to case. Both error results are built first so that each
    /// early exit can return one of them.
    /// </summary>
    static FcRange func_DateDif(FcRange args) {
      FcRange fcrErrB = new FcRange().MakeError("#NUM!", "引数異常: #1,#2: (DateDif)");
      FcRange fcrErrC = new FcRange().MakeError("#VALUE!", "日付が必要: #1,#2: (DateDif)");
      foreach (FuncCell fc in args) {
        if (fc.isError) {
          return new FcRange().MakeError(fc);
        }
      }
      Object val0 = args[0].objVal;
      Object val1 = args[1].objVal;
      Object val2 = args[2].objVal;
      string strVal2 = "";
      if (val2 != null) {
        strVal2 = val2.ToString().ToLower();
      }
      // The unit is checked before the dates, so a bad unit gives #NUM! even when the dates are
      // also bad, and the switch default below is never reached.
      if ((strVal2 != "y") && (strVal2 != "m") && (strVal2 != "d")) {
        return fcrErrB;
      }
      DateTime Start, End;
      // EvalAsDate treats null, an empty string and FALSE as serial 0, so a blank start date
      // counts from 1899-12-30.
      if (!EvalAsDate(val0, out Start)) {
        return fcrErrC;
      }
      if (!EvalAsDate(val1, out End)) {
        return fcrErrC;
      }
      // A start after the end is rejected, so none of the branches below can return a negative
      // result.
      if (Start > End) {
        return fcrErrB;
      }
      double rslt = 0;
      switch (strVal2) {
        case "y": {
            double st = Start.Year; double ed = End.Year;
            // Only complete years are counted, so 2020-12-31 to 2021-01-01 gives 0.
            rslt = ed - st;
            // A year counts only once the end's month and day reach the start's. For example,
            // 2020-03-15 to 2021-03-14 gives 1 - 1 = 0.
            if ((End.Month < Start.Month) || ((End.Month == Start.Month) && (End.Day < Start.Day))) {
              rslt--;
            }
            break;
          }
        case "m": {
            double y1 = Start.Year, y2 = End.Year;
            double st = Start.Month; double ed = End.Month;
            // Only calendar months are compared. For example, 2020-11-30 to 2021-02-01 gives
            // 2021*12+2 - (2020*12+11) = 3, whatever the days.
            rslt = y2 * 12 + ed - (y1 * 12 + st);
            break;
          }
        case "d":
          // The difference of OADate serials keeps the time of day, so datetimes 12 hours apart
          // give 0.5 rather than a whole number.
          rslt = End.ToOADate() - Start.ToOADate();
          break;
        default:
          return fcrErrB;
      }
      return new FcRange().MakeSingleton(rslt);
    }

    /// <summary>
    /// Returns the day of the month of a date serial. Serial 0 is answered directly with 0.
    /// </summary>
    static FcRange func_Day(FcRange args) {
      foreach (FuncCell fc in args) {
        if (fc.isError) {
          return new FcRange().MakeError(fc);
        }
      }
      FcRange fcArgs = args.ValuesAsDouble2();
      double dtemp = (double)fcArgs[0].objVal;
      if (dtemp == 0) {
        return new FcRange().MakeSingleton(0.0);
      }
      // Serials below 60 are moved up one day because FromOADate(1) is 1899-12-31. For example,
      // serial 1 becomes 2, which is 1900-01-01, so DAY(1) is 1. Serials 59 and 60 both map to
      // 1900-02-28.
      if (dtemp < 60) {
        dtemp++;
      }
      DateTime edate = DateTime.FromOADate(dtemp);
      double d = edate.Day;
      return new FcRange().MakeSingleton(d);
    }

    /// <summary>
    /// Moves a date by a whole number of months. The start is read with evalAsDouble, so numeric or
    /// date text is accepted, and serials below 60 get the same one-day shift as DAY. The month
    /// count may be empty, which means 0, or a number, date serial or numeric text, each truncated.
    /// A null count gives #N/A and a boolean gives #VALUE!.
    /// </summary>
    static FcRange func_Edate(FcRange args) {
      foreach (FuncCell fc in args) {
        if (fc.isError) {
          return new FcRange().MakeError(fc);
        }
      }
      double oadate = 0;
      if (!evalAsDouble(args[0].objVal, out oadate)) {
        return new FcRange().MakeError("#VALUE!", "不適切引数: #1: (EDate)");
      }
      if (oadate < 60) {
        oadate++;
      }
      DateTime baseDate = DateTime.FromOADate(oadate);
      object objAddMonth = args[1].objVal;
      int iAddMonth = 0;
      if (objAddMonth == null) {
        return new FcRange().MakeError("#N/A", "不適切引数: null (EDate)");
      } else if ((objAddMonth.GetType() == typeof(string)) && objAddMonth.ToString().Length == 0) {
        iAddMonth = 0;
      } else {
        if (objAddMonth.GetType() == typeof(bool)) {
          return new FcRange().MakeError("#VALUE!", "数値解釈不能: " + objAddMonth.ToString() + " (Edate)");
        } else if (objAddMonth.GetType() == typeof(DateTime)) {
          iAddMonth = (int)((DateTime)objAddMonth).ToOADate();
        } else if (objAddMonth.GetType() == typeof(double)) {
          iAddMonth = (int)(double)objAddMonth;
        } else if (args[1].objType == typeof(string)) {
          double iDt = 0;
          if (double.TryParse(objAddMonth.ToString(), out iDt)) {
            iAddMonth = (int)iDt;
          } else {
            return new FcRange().MakeError("#VALUE!", "数値解釈不能: " + objAddMonth.ToString() + " (Edate)");
          }
        } else {
          return new FcRange().MakeError("#VALUE!", "数値解釈不能: " + objAddMonth.ToString() + " (Edate)");
        }
      }
      // AddMonths caps the day at the end of the target month, so 2021-01-31 moved by 1 gives
      // 2021-02-28.
      DateTime result = baseDate.AddMonths(iAddMonth);
      return new FcRange().MakeSingleton(result);
    }

    /// <summary>
    /// Handles its arguments like EDATE, then returns the last day of the month it lands in. For
    /// example, 2021-01-15 with 1 gives 2021-02-28, and with -1 gives 2020-12-31.
    /// </summary>
    static FcRange func_EoMonth(FcRange args) {
      foreach (FuncCell fc in args) {
        if (fc.isError) {
          return new FcRange().MakeError(fc);
        }
      }
      double oadate = 0;
      if (!evalAsDouble(args[0].objVal, out oadate)) {
        return new FcRange().MakeError("#VALUE!", "不適切引数: #1: (EoMonth)");
      }
      if (oadate < 60) {
        oadate++;
      }
      DateTime baseDate = DateTime.FromOADate(oadate);
      object objAddMonth = args[1].objVal;
      int iAddMonth = 0;
      if (objAddMonth == null) {
        return new FcRange().MakeError("#N/A", "不適切引数: null (EoMonth)");
      } else if ((objAddMonth.GetType() == typeof(string)) && objAddMonth.ToString().Length == 0) {
        iAddMonth = 0;
      } else {
        if (objAddMonth.GetType() == typeof(bool)) {
          return new FcRange().MakeError("#VALUE!", "数値解釈不能: " + objAddMonth.ToString() + " (EoMonth)");
        } else if (objAddMonth.GetType() == typeof(DateTime)) {
          iAddMonth = (int)((DateTime)objAddMonth).ToOADate();
        } else if (objAddMonth.GetType() == typeof(double)) {
          iAddMonth = (int)(double)objAddMonth;
        } else if (args[1].objType == typeof(string)) {
          double iDt = 0;
          if (double.TryParse(objAddMonth.ToString(), out iDt)) {
            iAddMonth = (int)iDt;
          } else {
            return new FcRange().MakeError("#VALUE!", "数値解釈不能: " + objAddMonth.ToString() + " (EoMonth)");
          }
        } else {
          return new FcRange().MakeError("#VALUE!", "数値解釈不能: " + objAddMonth.ToString() + " (EoMonth)");
        }
      }
      DateTime dt1 = baseDate.AddMonths(iAddMonth);
      // DaysInMonth covers leap years, so a shift that lands in February 2024 gives day 29.
      int iDays = DateTime.DaysInMonth(dt1.Year, dt1.Month);
      DateTime result = new DateTime(dt1.Year, dt1.Month, iDays);
      return new FcRange().MakeSingleton(result);
    }

    /// <summary>
    /// Returns the month number of a date serial, with the same below-60 shift as DAY. Serial 0 is
    /// answered directly with 1.
    /// </summary>
    static FcRange func_Month(FcRange args) {
      foreach (FuncCell fc in args) {
        if (fc.isError) {
          return new FcRange().MakeError(fc);
        }
      }
      FcRange fcArgs = args.ValuesAsDouble2();
      double dtemp = (double)fcArgs[0].objVal;
      if (dtemp == 0) {
        return new FcRange().MakeSingleton(1.0);
      }
      if (dtemp < 60) {
        dtemp++;
      }
      DateTime edate = DateTime.FromOADate(dtemp);
      double d = edate.Month;
      return new FcRange().MakeSingleton(d);
    }

    /// <summary>
    /// Reads no arguments and returns the local date at midnight, so the value changes from one
    /// day's run to the next.
    /// </summary>
    static FcRange func_Today(FcRange args) {
      DateTime date = DateTime.Today;
      return new FcRange().MakeSingleton(date);
    }

    /// <summary>
    /// Returns the year of a date serial, with the same below-60 shift as DAY. Serial 0 is answered
    /// directly with 1900.
    /// </summary>
    static FcRange func_Year(FcRange args) {
      foreach (FuncCell fc in args) {
        if (fc.isError) {
          return new FcRange().MakeError(fc);
        }
      }
      FcRange fcArgs = args.ValuesAsDouble2();
      double dtemp = (double)fcArgs[0].objVal;
      if (dtemp == 0) {
        return new FcRange().MakeSingleton(1900);
      }
      if (dtemp < 60) {
        dtemp++;
      }
      DateTime edate = DateTime.FromOADate(dtemp);
      double d = edate.Year;
      return new FcRange().MakeSingleton(d);
    }

    /// <summary>
    /// Any error argument is returned as is. Otherwise the values are converted to booleans and the
    /// first FALSE ends the scan. With no arguments the result stays TRUE.
    /// </summary>
    static FcRange func_And(FcRange args) {
      foreach (FuncCell fc in args) {
        if (fc.isError) {
          return new FcRange().MakeError(fc);
        }
      }
      FcRange BoolArg = args.ValuesAsBool();
      bool bRslt = true;
      foreach (FuncCell fc in BoolArg) {
        if ((bool)fc.objVal == false) {
          bRslt = false;
          break;
        }
      }
      return new FcRange().MakeSingleton(bRslt);
    }

    /// <summary>
    /// Both branches were evaluated by EvalNode before this call, so an error in the branch not
    /// taken still makes the whole IF an error. The condition must already hold a bool, because it
    /// is cast directly.
    /// </summary>
    static FcRange func_If(FcRange args) {
      foreach (FuncCell fc in args) {
        if (fc.isError) {
          return new FcRange().MakeError(fc);
        }
      }
      // With only a condition and a true branch, a FALSE value is added as the else branch, as in
      // the usual two-argument form.
      if (args.Count == 2) {
        args.Add(new FuncCell(false));
      }
      if ((bool)args[0].objVal) {
        return new FcRange().MakeSingleton(args[1].objVal);
      }
      return new FcRange().MakeSingleton(args[2].objVal);
    }

    /// <summary>
    /// This is the only handler that takes an error in its first argument as input. An error in the
    /// fallback is returned even when the first value is fine, because the fallback is checked
    /// first.
    /// </summary>
    static FcRange func_Iferror(FcRange args) {
      if (args[1].isError) {
        return new FcRange().MakeError(args[1]);
      }
      if (args[0].isError) {
        return new FcRange().MakeSingleton(args[1].objVal);
      }
      return new FcRange().MakeSingleton(args[0].objVal);
    }

    /// <summary>
    /// A reference to an empty cell counts as FALSE, so NOT(empty) is TRUE. Other values go through
    /// EvalAsBool: numbers are TRUE when not 0, and text is accepted only as "true" or "false" in
    /// any case.
    /// </summary>
    static FcRange func_Not(FcRange args) {
      foreach (FuncCell fc in args) {
        if (fc.isError) {
          return new FcRange().MakeError(fc);
        }
      }
      if ((args[0].nodeName == "CellToken") && (args[0].objVal.ToString() == "")) {
        return new FcRange().MakeSingleton(true);
      }
      Object arg1 = args[0].objVal;
      Boolean b;
      if (!EvalAsBool(arg1, out b)) {
        return new FcRange().MakeError("#VALUE!", "論理値が必要:#1(Not)");
      }
      bool result = (!b);
      return new FcRange().MakeSingleton(result);
    }

    /// <summary>
    /// Like AND, but the converted list is checked for errors before the first TRUE ends the scan.
    /// With no arguments the result stays FALSE.
    /// </summary>
    static FcRange func_Or(FcRange args) {
      foreach (FuncCell fc in args) {
        if (fc.isError) {
          return new FcRange().MakeError(fc);
        }
      }
      FcRange BoolArg = args.ValuesAsBool();
      foreach (FuncCell fc in BoolArg) {
        if (fc.isError) {
          return new FcRange().MakeError(fc);
        }
      }
      bool bRslt = false;
      foreach (FuncCell fc in BoolArg) {
        if ((bool)fc.objVal) {
          bRslt = true;
          break;
        }
      }
      return new FcRange().MakeSingleton(bRslt);
    }

    /// <summary>
    /// Ignores its arguments and returns an #N/A error cell.
    /// </summary>
    static FcRange func_Na(FcRange args) {
      return (new FcRange()).MakeError("#N/A", "NA()関数:");
    }

    /// <summary>
    /// Rebuilds the name-to-handler table on every call. Names are lowercase because EvalXLFunc
    /// lowercases before looking up, and Dictionary.Add throws if a name is given twice. Names such
    /// as "stdev.p" reach this table without the "_xlfn." prefix because EvalNode strips it from
    /// UDF tokens.
    /// </summary>
    static void RegisterCellFunc() {
      dicCellFunc = new Dictionary<string, CellFuncDelegate>();
      dicCellFunc.Add("date", func_Date);
      dicCellFunc.Add("datedif", func_DateDif);
      dicCellFunc.Add("day", func_Day);
      dicCellFunc.Add("edate", func_Edate);
      dicCellFunc.Add("eomonth", func_EoMonth);
      dicCellFunc.Add("month", func_Month);
      dicCellFunc.Add("today", func_Today);
      dicCellFunc.Add("year", func_Year);
      dicCellFunc.Add("and", func_And);
      dicCellFunc.Add("if", func_If);
      dicCellFunc.Add("iferror", func_Iferror);
      dicCellFunc.Add("not", func_Not);
      dicCellFunc.Add("or", func_Or);
      dicCellFunc.Add("abs", func_Abs);
      dicCellFunc.Add("average", func_Average);
      dicCellFunc.Add("ceiling", func_Ceiling);
      dicCellFunc.Add("floor", func_Floor);
      dicCellFunc.Add("int", func_Int);
      dicCellFunc.Add("max", func_Max);
      dicCellFunc.Add("min", func_Min);
      dicCellFunc.Add("mod", func_Mod);
      dicCellFunc.Add("rand", func_Rand);
      dicCellFunc.Add("round", func_Round);
      dicCellFunc.Add("rounddown", func_RoundDown);
      dicCellFunc.Add("roundup", func_RoundUp);
      dicCellFunc.Add("subtotal", func_SubTotal);
      dicCellFunc.Add("sum", func_Sum);
      dicCellFunc.Add("sumproduct", func_SumProduct);
      dicCellFunc.Add("sumif", func_SumIf);
      dicCellFunc.Add("sumifs", func_SumIfS);
      dicCellFunc.Add("value", func_Value);
      dicCellFunc.Add("choose", func_Choose);
      dicCellFunc.Add("column", func_Column);
      dicCellFunc.Add("hlookup", func_Hlookup);
      dicCellFunc.Add("offset", func_Offset);
      dicCellFunc.Add("indirect", func_Indirect);
      dicCellFunc.Add("index", func_Index);
      dicCellFunc.Add("match", func_Match);
      dicCellFunc.Add("row", func_Row);
      dicCellFunc.Add("vlookup", func_Vlookup);
      dicCellFunc.Add("correl", func_Correl);
      dicCellFunc.Add("count", func_Count);
      dicCellFunc.Add("counta", func_CountA);
      dicCellFunc.Add("countblank", func_CountBlank);
      dicCellFunc.Add("countif", func_CountIf);
      dicCellFunc.Add("countifs", func_CountIfS);
      dicCellFunc.Add("rank", func_Rank);
      dicCellFunc.Add("stdev.p", func_StdevP);
      dicCellFunc.Add("asc", func_Asc);
      dicCellFunc.Add("left", func_Left);
      dicCellFunc.Add("leftb", func_LeftB);
      dicCellFunc.Add("len", func_Len);
      dicCellFunc.Add("lenb", func_LenB);
      dicCellFunc.Add("mid", func_Mid);
      dicCellFunc.Add("midb", func_MidB);
      dicCellFunc.Add("right", func_Right);
      dicCellFunc.Add("rightb", func_RightB);
      dicCellFunc.Add("substitute", func_Substitute);
      dicCellFunc.Add("t", func_T);
      dicCellFunc.Add("text", func_Text);
      dicCellFunc.Add("trim", func_Trim);
      dicCellFunc.Add("na", func_Na);
    }

    /// <summary>
    /// An unknown function name throws a CellFuncException instead of returning an error cell, so
    /// the whole EvalApplyAll run stops at the first unsupported function.
    /// </summary>
    static FcRange EvalXLFunc(string _funcName, FcRange argsRange, int xSheet) {
      FcRange rtnRange;
      var CellFunclName = _funcName.ToLower();
      if (!(dicCellFunc.ContainsKey(CellFunclName.ToLower()))) {
        throw new CellFuncException("#NAME?", "未実装関数：" + _funcName + " (EvalXLFunc)");
      }
      // Arguments have already been evaluated, and any nested function calls have finished, so
      // this value is the sheet of the function about to run when INDIRECT reads it.
      xSheetAtCalled = xSheet;
      rtnRange = dicCellFunc[CellFunclName].Invoke(argsRange);
      return rtnRange;
    }

    /// <summary>
    /// Values of different runtime types are never equal, so 1 = "1" is FALSE and a date does not
    /// equal its own serial number. Both operands must be non-null, because GetType is called on
    /// each.
    /// </summary>
    static bool checkEQ(Object obj1, Object obj2) {
      Type type1 = obj1.GetType();
      Type type2 = obj2.GetType();
      if (type1 != type2) {
        return false;
      }

      if (type1 == typeof(string)) {
        string str1 = obj1.ToString();
        string str2 = obj2.ToString();
        return str1.Equals(str2);
      }
      if (type1 == typeof(double)) {
        return ((double)obj1 == (double)obj2);
      }
      if (type1 == typeof(DateTime)) {
        return (((DateTime)obj1).CompareTo((DateTime)obj2) == 0);
      }
      if (type1 == typeof(bool)) {
        return ((bool)obj1 == (bool)obj2);
      }
      return false;
    }

    /// <summary>
    /// Mixed types follow a fixed order: a boolean is greater than any other type, text is greater
    /// than a number or a date, and a number and a date compare by serial. Every other mixed pair,
    /// such as a number against text, gives FALSE. Text is compared with string.Compare, which
    /// follows the current culture.
    /// </summary>
    static bool checkGT(Object obj1, Object obj2) {
      Type type1 = obj1.GetType();
      Type type2 = obj2.GetType();
      if (type1 != type2) {
        if (type1 == typeof(bool)) {
          return true;
        } else if (type1 == typeof(string)) {
          if (type2 == typeof(double)) {
            return true;
          } else if (type2 == typeof(DateTime)) {
            return true;
          }

        } else if (type1 == typeof(double)) {
          if (type2 == typeof(DateTime)) {
            double odValue = ((DateTime)obj2).ToOADate();
            return ((double)obj1 > odValue);
          }
        } else if ((type1 == typeof(DateTime)) && (type2 == typeof(double))) {
          return (((DateTime)obj1).ToOADate() > (double)obj2);
        }
        return false;
      }
      if (type1 == typeof(string)) {
        return (string.Compare(obj1.ToString(), obj2.ToString()) > 0);
      }
      if (type1 == typeof(double)) {
        return ((double)obj1 > (double)obj2);
      }
      if (type1 == typeof(DateTime)) {
        return (((DateTime)obj1).CompareTo((DateTime)obj2) > 0);
      }
      if (type1 == typeof(bool)) {
        return (((bool)obj1).CompareTo((bool)obj2) > 0);
      }
      return false;
    }

    static bool checkGTE(Object obj1, Object obj2) {
      return (checkGT(obj1, obj2) || checkEQ(obj1, obj2));
    }

    /// <summary>
    /// Defined as "not greater and not equal", so any mixed pair that checkGT and checkEQ both
    /// reject counts as less. For example, 1 &lt; "a" is TRUE, while "a" &lt; 1 is FALSE because
    /// text ranks above numbers.
    /// </summary>
    static bool checkLT(Object obj1, Object obj2) {
      return !(checkGTE(obj1, obj2));
    }

    /// <summary>
    /// Defined as "not greater", so a number compared with a boolean gives TRUE here.
    /// </summary>
    static bool checkLTE(Object obj1, Object obj2) {
      return !(checkGT(obj1, obj2));
    }

    /////////////////////////////////////////
    static bool evalAsDouble0(Object obj, out double dblValue) {
      dblValue = 0;
      if (obj == null) {
        return false;
      }
      if ((obj.GetType() == typeof(string)) && obj.ToString().Length == 0) {
        return false;
      }
      if (obj.GetType() == typeof(bool)) {
        return false;
      } else if (obj.GetType() == typeof(DateTime)) {
        dblValue = ((DateTime)obj).ToOADate();
      } else if (obj.GetType() == typeof(double)) {
        dblValue = (double)obj;
      } else if (obj.GetType() == typeof(string)) {
        return false;
      } else {
        return false;
      }
      return true;
    }

    /// <summary>
    /// Adds text parsing: a number is tried first, then a date, which becomes its serial. For
    /// example, "12" gives 12. Null, empty text and booleans still fail, and both parses follow the
    /// current culture.
    /// </summary>
    static bool evalAsDouble(Object obj, out double dblValue) {
      dblValue = 0;
      if (obj == null) {
        return false;
      }
      if ((obj.GetType() == typeof(string)) && obj.ToString().Length == 0) {
        return false;
      }
      if (obj.GetType() == typeof(bool)) {
        return false;
      } else if (obj.GetType() == typeof(DateTime)) {
        dblValue = ((DateTime)obj).ToOADate();
      } else if (obj.GetType() == typeof(double)) {
        dblValue = (double)obj;
      } else if (obj.GetType() == typeof(string)) {
        double dblTemp = 0;
        if (double.TryParse(obj.ToString(), out dblTemp)) {
          dblValue = dblTemp;
        } else {
          DateTime dtTemp;
          if (DateTime.TryParse(obj.ToString(), out dtTemp)) {
            dblValue = dtTemp.ToOADate();
          } else {
            return false;
          }
        }
      } else {
        return false;
      }
      return true;
    }

    /// <summary>
    /// The most lenient conversion, used for arithmetic: null and empty text become 0 and booleans
    /// become 1 or 0. So =A1+1 with A1 empty gives 1, and TRUE+1 gives 2. Only text that is neither
    /// a number nor a date, and other types, fail.
    /// </summary>
    static bool evalAsDouble2(Object obj, out double dblValue) {
      dblValue = 0;
      if (obj == null) {
        dblValue = 0;
      } else if ((obj.GetType() == typeof(string)) && obj.ToString().Length == 0) {
        dblValue = 0;
      } else if (obj.GetType() == typeof(bool)) {
        if ((bool)obj) {
          dblValue = 1;
        } else {
          dblValue = 0;
        }
      } else if (obj.GetType() == typeof(DateTime)) {
        dblValue = ((DateTime)obj).ToOADate();
      } else if (obj.GetType() == typeof(double)) {
        dblValue = (double)obj;
      } else if (obj.GetType() == typeof(string)) {
        double dblTemp = 0;
        if (double.TryParse(obj.ToString(), out dblTemp)) {
          dblValue = dblTemp;
        } else {
          DateTime dtTemp;
          if (DateTime.TryParse(obj.ToString(), out dtTemp)) {
            dblValue = dtTemp.ToOADate();
          } else {
            return false;
          }
        }
      } else {
        return false;
      }
      return true;
    }

    /// <summary>
    /// Like evalAsDouble2, except that empty text fails while null still becomes 0. CHOOSE, ABS and
    /// SUBTOTAL use it for their index or operand.
    /// </summary>
    static bool evalAsDouble3(Object obj, out double dblValue) {
      dblValue = 0;
      if (obj == null) {
        dblValue = 0;
      } else {
        if ((obj.GetType() == typeof(string)) && obj.ToString().Length == 0) {
          return false;
        }
        if (obj.GetType() == typeof(bool)) {
          if ((bool)obj) {
            dblValue = 1;
          } else {
            dblValue = 0;
          }
        } else if (obj.GetType() == typeof(DateTime)) {
          dblValue = ((DateTime)obj).ToOADate();
        } else if (obj.GetType() == typeof(double)) {
          dblValue = (double)obj;
        } else if (obj.GetType() == typeof(string)) {
          double dblTemp = 0;
          if (double.TryParse(obj.ToString(), out dblTemp)) {
            dblValue = dblTemp;
          } else {
            DateTime dtTemp;
            if (DateTime.TryParse(obj.ToString(), out dtTemp)) {
              dblValue = dtTemp.ToOADate();
            } else {
              return false;
            }
          }
        } else {
          return false;
        }
      }
      return true;
    }

    /// <summary>
    /// Booleans pass through. Numbers and date serials are TRUE unless they are 0, and text is
    /// accepted only as "true" or "false" in any case. Null and any other type fail, leaving
    /// boolVal at TRUE.
    /// </summary>
    static bool EvalAsBool(Object obj, out bool boolVal) {
      boolVal = true;
      if (obj == null) {
        return false;
      }
      if (obj.GetType() == typeof(bool)) {
        boolVal = (bool)obj;
        return true;
      } else if (obj.GetType() == typeof(DateTime)) {
        double dt = ((DateTime)obj).ToOADate();
        boolVal = true;
        if (dt == 0) { boolVal = false; }
        return true;
      } else if (obj.GetType() == typeof(double)) {
        double temp = (double)obj;
        boolVal = true;
        if (temp == 0) {
          boolVal = false;
        }
        return true;
      } else if (obj.GetType() == typeof(string)) {
        string sval = obj.ToString().ToLower();
        if (sval == "true") {
          boolVal = true;
          return true;
        } else if (sval == "false") {
          boolVal = false;
          return true;
        } else {
          return false;
        }
      }
      return false;
    }

    /// <summary>
    /// Null, empty text and FALSE give serial 0, which is 1899-12-30, and TRUE gives serial 1.
    /// Doubles go straight to FromOADate without the below-60 shift used by DAY, MONTH and YEAR.
    /// Text is tried as a date before it is tried as a number.
    /// </summary>
    static bool EvalAsDate(Object obj, out DateTime dateVal) {
      dateVal = DateTime.FromOADate(0);
      if (obj == null) {
        dateVal = DateTime.FromOADate(0);
        return true;
      }
      if (obj.GetType() == typeof(bool)) {
        if ((bool)obj) {
          dateVal = DateTime.FromOADate(1);
        } else {
          dateVal = DateTime.FromOADate(0);
        }
        return true;
      } else if (obj.GetType() == typeof(DateTime)) {
        dateVal = (DateTime)obj;
        return true;
      } else if (obj.GetType() == typeof(double)) {
        double result1 = (double)obj;
        dateVal = DateTime.FromOADate(result1);
        return true;
      } else if (obj.GetType() == typeof(string)) {
        string strVal = obj.ToString().ToLower();
        if (strVal == "") {
          dateVal = DateTime.FromOADate(0);
          return true;
        }
        DateTime result1;
        if (DateTime.TryParse(strVal, out result1)) {
          dateVal = result1;
          return true;
        }
        double doubleResult;
        if (double.TryParse(strVal, out doubleResult)) {
          double result2 = doubleResult;
          dateVal = DateTime.FromOADate(result2);
          return true;
        }
        return false;
      }
      return false;
    }

    /// <summary>
    /// Reads an absolute R1C1 address into 1-based row and column without regard to case. For
    /// example, "R3C2" gives rc = {3, 2}. Forms such as "RC" or "R[1]C2" fail the integer parse and
    /// return false.
    /// </summary>
    static bool ParseR1C1(string strR1C1, out int[] rc) {
      rc = new int[2];
      strR1C1 = strR1C1.ToLower();
      if (strR1C1.Substring(0, 1) != "r") {
        return false;
      }
      strR1C1 = strR1C1.Substring(1);
      // A second "r" after the leading one, or a missing "c", means the text is not a simple RnCm
      // address.
      if (strR1C1.Contains("r")) { return false; }
      if (!strR1C1.Contains("c")) { return false; }
      string[] rxc = strR1C1.Split('c');
      if (rxc.Length != 2) {
        return false;
      }
      int rowVal;
      if (!int.TryParse(rxc[0], out rowVal)) {
        return false;
      }
      int colVal;
      if (!int.TryParse(rxc[1], out colVal)) {
        return false;
      }
      rc[0] = rowVal;
      rc[1] = colVal;
      return true;
    }

    /// <summary>
    /// Tests one cell value against a criterion such as "&gt;=5", "abc*" or "10", for the lookup
    /// and COUNTIF-style functions. Two-character operators are checked before one-character ones
    /// so that "&gt;=5" is not read as "&gt;" with the key "=5". Criteria with no operator mean
    /// equality.
    /// </summary>
    static bool EvalMatch(Object objTarget, Object objSource) {
      bIllegal = false;
      if (objSource == null) { objSource = ""; }
      string strSource = objSource.ToString().Trim();
      strSource = strSource.Replace("'", "");
      string strKey;
      CmpOP op;
      if (strSource.StartsWith("<>") || strSource.StartsWith(">=") || strSource.StartsWith("<=")) {
        strKey = strSource.Substring(2);
        op = dicOper[strSource.Substring(0, 2)];
      } else if (strSource.StartsWith("=") || strSource.StartsWith(">") || strSource.StartsWith("<")) {
        strKey = strSource.Substring(1);
        op = dicOper[strSource.Substring(0, 1)];
      } else {
        strKey = strSource;
        op = CmpOP.EQ;
      }

      // parseString gives the key its type. Dates on either side are then turned into serials, so
      // date criteria compare with date cells as numbers.
      Object keyObj = DataSheetView.parseString(strKey);
      Type keyType = keyObj.GetType();
      if (keyType == typeof(DateTime)) {
        keyObj = ((DateTime)keyObj).ToOADate();
        keyType = typeof(double);
      }
      if (objTarget.GetType() == typeof(DateTime)) {
        objTarget = ((DateTime)objTarget).ToOADate();
      }
      // When the types differ, a numeric key with equality falls back to comparing text, so the
      // text cell "5" matches the criterion 5. Any other mismatch fails; for example, ">3" never
      // matches a text cell.
      if (keyType != objTarget.GetType()) {
        if ((keyType == typeof(double)) && (op == CmpOP.EQ)) {
          keyObj = keyObj.ToString();
          keyType = typeof(string);
          objTarget = objTarget.ToString();
        } else {
          return false;
        }
      }
      if (keyType == typeof(double)) {
        //数値の処理
        switch (op) {
          case CmpOP.EQ:
            return ((double)objTarget == (double)keyObj);
          case CmpOP.GT:
            return ((double)objTarget > (double)keyObj);
          case CmpOP.LT:
            return ((double)objTarget < (double)keyObj);
          case CmpOP.NE:
            return (!((double)objTarget == (double)keyObj));
          case CmpOP.GTE:
            return ((double)objTarget >= (double)keyObj);
          case CmpOP.LTE:
            return ((double)objTarget <= (double)keyObj);
        }
      } else {
        // Text is compared with CompareTo, which follows the current culture and is
        // case-sensitive. Wildcard matching through Regex is case-sensitive as well.
        string strKeyObj = keyObj.ToString();
        string strTargetObj = objTarget.ToString();
        if ((strKeyObj.Contains("?") || strKeyObj.Contains("*"))) {
          // Wildcards are only allowed with equality. Any other operator sets bIllegal so that
          // COUNTIF and COUNTIFS can return an error instead of a count.
          if (op != CmpOP.EQ) {
            bIllegal = true;
            return false;
          }
          //正規表現も試してみる///
          return Regex.IsMatch(strTargetObj, WildCardToRegular(strKeyObj));
        }

        int iResult = strTargetObj.CompareTo(strKeyObj);
        switch (op) {
          case CmpOP.EQ:
            return (iResult == 0);
          case CmpOP.GT:
            return (iResult > 0);
          case CmpOP.LT:
            return (iResult < 0);
          case CmpOP.NE:
            return (iResult != 0);
          case CmpOP.GTE:
            return (iResult >= 0);
          case CmpOP.LTE:
            return (iResult <= 0);
        }
      }
      return false;
    }

    /// <summary>
    /// Escapes the text, then turns the escaped "?" and "*" back into "." and ".*" and anchors both
    /// ends. For example, "A?C" becomes ^A.C$, which matches "ABC" but not "ABCD".
    /// </summary>
    static string WildCardToRegular(string value) {
      return "^" + Regex.Escape(value).Replace("\\?", ".").Replace("\\*", ".*") + "$";
    }

    /// <summary>
    /// Converts full-width characters in the text to narrow form with VB StrConv, using the locale
    /// id passed as the third argument.
    /// </summary>
    static FcRange func_Asc(FcRange args) {
      foreach (FuncCell fc in args) {
        if (fc.isError) {
          return new FcRange().MakeError(fc);
        }
      }
      FcRange CharTokens = args.ValuesAsString();
      string val1 = (string)CharTokens[0].objVal;
      string output = Strings.StrConv(val1, VbStrConv.Narrow, 0x0411);
      //半角カタカナは変換対象外
      return new FcRange().MakeSingleton(output);
    }

    /// <summary>
    /// The optional count defaults to 1. An empty token or empty text means 0, a boolean means 1 or
    /// 0, and a date, number or numeric text is truncated. A negative count gives #VALUE!.
    /// </summary>
    static FcRange func_Left(FcRange args) {
      foreach (FuncCell fc in args) {
        if (fc.isError) {
          return new FcRange().MakeError(fc);
        }
      }
      int length = 1;
      if (args.Count > 1) {
        if (args[1].isEmptyToken) {
          length = 0;
        } else if ((args[1].objType == typeof(string)) && args[1].objVal.ToString().Length == 0) {
          length = 0;
        } else if (args[1].objType == typeof(bool)) {
          if ((bool)args[1].objVal) { length = 1; } else { length = 0; }
        } else if (args[1].objType == typeof(DateTime)) {
          length = (int)((DateTime)args[1].objVal).ToOADate();
        } else if (args[1].objType == typeof(double)) {
          length = (int)((double)args[1].objVal);
        } else if (args[1].objType == typeof(string)) {
          double dtemp = 0;
          if (double.TryParse((string)args[1].objVal, out dtemp)) {
            length = (int)dtemp;
          } else {
            return new FcRange().MakeError("#VALUE!", "数値解釈不能: " + args[1].objVal.ToString() + " (Left)");
          }
        } else {
          return new FcRange().MakeError("#VALUE!", "数値解釈不能: " + args[1].objVal.ToString() + " (Left)");
        }
      }

      if (length < 0) {
        return new FcRange().MakeError("#VALUE!", "負数: #1:" + length.ToString() + " (Left)");
      }
      if (length == 0) {
        return new FcRange().MakeSingleton("");
      }
      FcRange CharTokens = args.ValuesAsString();
      string input = (string)CharTokens[0].objVal;
      int len = input.Length;
      // A count longer than the text is capped, so LEFT("abc", 5) gives "abc".
      if (length > len) {
        length = len;
      }
      string output = input.Substring(0, length);
      return new FcRange().MakeSingleton(output);
    }

    /// <summary>
    /// Takes bytes rather than characters. The count is read like LEFT's, and a character below
    /// U+0080 counts as one byte while any other counts as two.
    /// </summary>
    static FcRange func_LeftB(FcRange args) {
      foreach (FuncCell fc in args) {
        if (fc.isError) {
          return new FcRange().MakeError(fc);
        }
      }
      int length = 1;
      if (args.Count > 1) {
        if (args[1].isEmptyToken) {
          length = 0;
        } else if ((args[1].objType == typeof(string)) && args[1].objVal.ToString().Length == 0) {
          length = 0;
        } else if (args[1].objType == typeof(bool)) {
          if ((bool)args[1].objVal) { length = 1; } else { length = 0; }
        } else if (args[1].objType == typeof(DateTime)) {
          length = (int)((DateTime)args[1].objVal).ToOADate();
        } else if (args[1].objType == typeof(double)) {
          length = (int)((double)args[1].objVal);
        } else if (args[1].objType == typeof(string)) {
          double dtemp = 0;
          if (double.TryParse((string)args[1].objVal, out dtemp)) {
            length = (int)dtemp;
          } else {
            return new FcRange().MakeError("#VALUE!", "数値解釈不能: " + args[1].objVal.ToString() + " (LeftB)");
          }
        } else {
          return new FcRange().MakeError("#VALUE!", "数値解釈不能: " + args[1].objVal.ToString() + " (LeftB)");
        }
      }

      if (length < 0) {
        return new FcRange().MakeError("#VALUE!", "負数: #1:" + length.ToString() + " (LeftB)");
      }
      if (length == 0) {
        return new FcRange().MakeSingleton("");
      }
      FcRange CharTokens = args.ValuesAsString();
      string input = (string)CharTokens[0].objVal;
      //各文字の長さをsizesに格納
      List<int> sizes = new List<int>();
      int byteCount = 0;
      for (int i = 0; i < input.Length; i++) {
        if (input.Substring(i, 1)[0] < 0x0080) {
          sizes.Add(1);
          byteCount ++;
        } else {
          sizes.Add(2);
          byteCount += 2;
        }
      }
      if (length > byteCount) {
        length = byteCount;
      }
      string output = "";
      int rsltLen = 0;
      // When the cut falls inside a two-byte character, that character is dropped and a space is
      // added. For example, "aあb" with 2 adds sizes 1 then 3, which passes 2, so the result is "a
      // ". An empty input gives "".
      for (int i = 0; i < sizes.Count; i++) {
        int siz = sizes[i];
        rsltLen += siz;
        if (rsltLen == length) {
          //切った位置がきり良い場合
          output = input.Substring(0, i + 1);
          break;
        } else if (rsltLen > length) {
          //切った位置が2バイト中間の場合
          output = input.Substring(0, i) + " ";
          break;
        }
      }
      return new FcRange().MakeSingleton(output);
    }

    /// <summary>
    /// Counts UTF-16 code units, so a character outside the Basic Multilingual Plane counts as 2.
    /// </summary>
    static FcRange func_Len(FcRange args) {
      foreach (FuncCell fc in args) {
        if (fc.isError) {
          return new FcRange().MakeError(fc);
        }
      }
      FcRange CharTokens = args.ValuesAsString();
      string input = (string)CharTokens[0].objVal;
      return new FcRange().MakeSingleton(input.Length);
    }

    /// <summary>
    /// Counts bytes in the Shift_JIS encoding. This differs from LEFTB, MIDB and RIGHTB, which
    /// count every character at or above U+0080 as two bytes, so a half-width katakana counts as 1
    /// here and 2 there.
    /// </summary>
    static FcRange func_LenB(FcRange args) {
      foreach (FuncCell fc in args) {
        if (fc.isError) {
          return new FcRange().MakeError(fc);
        }
      }
      FcRange CharTokens = args.ValuesAsString();
      string input = (string)CharTokens[0].objVal;
      int byteCount = Encoding.GetEncoding("Shift_JIS").GetByteCount(input);
      return new FcRange().MakeSingleton((double)byteCount);
    }

    /// <summary>
    /// Reads a 1-based start and a length with the same rules as LEFT's count, except that an empty
    /// or FALSE start becomes 0 and so gives #VALUE!.
    /// </summary>
    static FcRange func_Mid(FcRange args) {
      foreach (FuncCell fc in args) {
        if (fc.isError) {
          return new FcRange().MakeError(fc);
        }
      }
      int first = 1, length = 1;
      if (args[1].isEmptyToken) {
        first = 0;
      } else if ((args[1].objType == typeof(string)) && args[1].objVal.ToString().Length == 0) {
        first = 0;
      } else if (args[1].objType == typeof(bool)) {
        if ((bool)args[1].objVal) { first = 1; } else { first = 0; }
      } else if (args[1].objType == typeof(DateTime)) {
        DateTime dtDate = (DateTime)args[1].objVal;
        first = (int)dtDate.ToOADate();
      } else if (args[1].objType == typeof(double)) {
        first = (int)((double)args[1].objVal);
      } else if (args[1].objType == typeof(string)) {
        double dtemp = 0;
        if (double.TryParse((string)args[1].objVal, out dtemp)) {
          first = (int)dtemp;
        } else {
          return new FcRange().MakeError("#VALUE!", "数値解釈不能: " + args[1].objVal.ToString() + " (Mid)");
        }
      } else {
        return new FcRange().MakeError("#VALUE!", "数値解釈不能: " + args[1].objVal.ToString() + " (Mid)");
      }
      if (args[2].isEmptyToken) {
        length = 0;
      } else if ((args[2].objType == typeof(string)) && args[2].objVal.ToString().Length == 0) {
        length = 0;
      } else if (args[2].objType == typeof(bool)) {
        if ((bool)args[2].objVal) { length = 1; } else { length = 0; }
      } else if (args[2].objType == typeof(DateTime)) {
        length = (int)((DateTime)args[2].objVal).ToOADate();
      } else if (args[2].objType == typeof(double)) {
        length = (int)((double)args[2].objVal);
      } else if (args[2].objType == typeof(string)) {
        double dtemp = 0;
        if (double.TryParse((string)args[2].objVal, out dtemp)) {
          length = (int)dtemp;
        } else {
          return new FcRange().MakeError("#VALUE!", "数値解釈不能: " + args[2].objVal.ToString() + " (Mid)");
        }
      } else {
        return new FcRange().MakeError("#VALUE!", "数値解釈不能: " + args[2].objVal.ToString() + " (Mid)");
      }

      if ((first <= 0) || (length < 0)) {
            return new FcRange().MakeError("#VALUE!", "負引き数: #1:" + first.ToString() + "#2:" + length.ToString() + " (Mid)");
      }
      if (length == 0) {
        return new FcRange().MakeSingleton("");
      }
      FcRange CharTokens = args.ValuesAsString();
      string input = (string)CharTokens[0].objVal;
      int len = input.Length;
      // A start past the end gives "", and a length that runs past the end is shortened. For
      // example, MID("abcdef", 5, 10) gives 6 - 5 + 1 = 2 characters, "ef".
      if (first > len) {
        return new FcRange().MakeSingleton("");
      }
      if ((first - 1 + length) > len) {
        length = len - first + 1;
      }
      string output = input.Substring(first - 1, length);
      return new FcRange().MakeSingleton(output);
    }

    /// <summary>
    /// Works like MID on byte positions, using LEFTB's rule of one byte below U+0080 and two bytes
    /// otherwise. Half a two-byte character at either edge is replaced by a space.
    /// </summary>
    static FcRange func_MidB(FcRange args) {
      foreach (FuncCell fc in args) {
        if (fc.isError) {
          return new FcRange().MakeError(fc);
        }
      }
      int first = 1, length = 1;
      if (args[1].isEmptyToken) {
        first = 0;
      } else if ((args[1].objType == typeof(string)) && args[1].objVal.ToString().Length == 0) {
        first = 0;
      } else if (args[1].objType == typeof(bool)) {
        if ((bool)args[1].objVal) { first = 1; } else { first = 0; }
      } else if (args[1].objType == typeof(DateTime)) {
        DateTime dtDate = (DateTime)args[1].objVal;
        first = (int)dtDate.ToOADate();
      } else if (args[1].objType == typeof(double)) {
        first = (int)((double)args[1].objVal);
      } else if (args[1].objType == typeof(string)) {
        double dtemp = 0;
        if (double.TryParse((string)args[1].objVal, out dtemp)) {
          first = (int)dtemp;
        } else {
          return new FcRange().MakeError("#VALUE!", "数値解釈不能: " + args[1].objVal.ToString() + " (Mid)");
        }
      } else {
        return new FcRange().MakeError("#VALUE!", "数値解釈不能: " + args[1].objVal.ToString() + " (Mid)");
      }
      if (args[2].isEmptyToken) {
        length = 0;
      } else if ((args[2].objType == typeof(string)) && args[2].objVal.ToString().Length == 0) {
        length = 0;
      } else if (args[2].objType == typeof(bool)) {
        if ((bool)args[2].objVal) { length = 1; } else { length = 0; }
      } else if (args[2].objType == typeof(DateTime)) {
        length = (int)((DateTime)args[2].objVal).ToOADate();
      } else if (args[2].objType == typeof(double)) {
        length = (int)((double)args[2].objVal);
      } else if (args[2].objType == typeof(string)) {
        double dtemp = 0;
        if (double.TryParse((string)args[2].objVal, out dtemp)) {
          length = (int)dtemp;
        } else {
          return new FcRange().MakeError("#VALUE!", "数値解釈不能: " + args[2].objVal.ToString() + " (Mid)");
        }
      } else {
        return new FcRange().MakeError("#VALUE!", "数値解釈不能: " + args[2].objVal.ToString() + " (Mid)");
      }

      if ((first <= 0) || (length < 0)) {
            return new FcRange().MakeError("#VALUE!", "負引き数: #1:" + first.ToString() + "#2:" + length.ToString() + " (Mid)");
      }
      if (length == 0) {
        return new FcRange().MakeSingleton("");
      }
      FcRange CharTokens = args.ValuesAsString();
      string input = (string)CharTokens[0].objVal;
      //各文字の長さをsizesに格納
      List<int> sizes = new List<int>();
      int byteCount = 0;
      for (int i = 0; i < input.Length; i++) {
        if (input.Substring(i, 1)[0] < 0x0080) {
          sizes.Add(1);
          byteCount ++;
        } else {
          sizes.Add(2);
          byteCount += 2;
        }
      }

      //切り出し開始位置を調整
      //指定位置の文字の開始位置と終了位置
      string strLeadSpace = "";
      string strBackSpace = "";
      int iSub = 0;
      int iEnd = 0;
      // iEnd2 is the last byte wanted, capped at the total. byteCnt2 is the running end byte of
      // character i.
      int iEnd2 = first - 1 + length;
      if (iEnd2 > byteCount) { iEnd2 = byteCount; }
      int byteCnt2 = 0;
      bool bStart = false;
      for (int i = 0; i < sizes.Count; i++) {
        int siz = sizes[i];
        byteCnt2 += siz;
        // When the start byte is the second half of a two-byte character, that character is
        // skipped and a leading space stands in for it. For example, "あい" with start 2 and length
        // 2 gives "  ".
        if ((!bStart) && (byteCnt2 == first)) {
          if (siz == 1) {
            iSub = i;
            bStart = true;
          } else {
            strLeadSpace = " ";
            iSub = i + 1;
            bStart = true;
          }
        } else if ((!bStart) && (byteCnt2 > first)) {
          iSub = i;
          bStart = true;
        }
        // When the last wanted byte cuts a two-byte character, the result stops before it and a
        // trailing space is added. For example, "aあいb" with start 2 and length 3 gives iEnd2 = 4,
        // which yields "あ ".
        if (byteCnt2 == iEnd2) {
          iEnd = i;
          break;
        } else if (byteCnt2 > iEnd2) {
          strBackSpace = " ";
          iEnd = i-1;
          break;
        }
      }
      string output = input.Substring(iSub, iEnd - iSub + 1);
      return new FcRange().MakeSingleton(strLeadSpace + output + strBackSpace);
    }

    /// <summary>
    /// Mirrors LEFT from the end of the text, with the same count rules and the same capping.
    /// </summary>
    static FcRange func_Right(FcRange args) {
      foreach (FuncCell fc in args) {
        if (fc.isError) {
          return new FcRange().MakeError(fc);
        }
      }
      int length = 1;
      if (args.Count > 1) {
        if (args[1].isEmptyToken) {
          length = 0;
        } else if ((args[1].objType == typeof(string)) && args[1].objVal.ToString().Length == 0) {
          length = 0;
        } else if (args[1].objType == typeof(bool)) {
          if ((bool)args[1].objVal) { length = 1; } else { length = 0; }
        } else if (args[1].objType == typeof(DateTime)) {
          length = (int)((DateTime)args[1].objVal).ToOADate();
        } else if (args[1].objType == typeof(double)) {
          length = (int)((double)args[1].objVal);
        } else if (args[1].objType == typeof(string)) {
          double dtemp = 0;
          if (double.TryParse((string)args[1].objVal, out dtemp)) {
            length = (int)dtemp;
          } else {
            return new FcRange().MakeError("#VALUE!", "数値解釈不能: " + args[1].objVal.ToString() + " (Right)");
          }
        } else {
          return new FcRange().MakeError("#VALUE!", "数値解釈不能: " + args[1].objVal.ToString() + " (Right)");
        }
      }

      if (length < 0) {
        return new FcRange().MakeError("#VALUE!", "負数: #1:" + length.ToString() + " (Right)");
      }
      if (length == 0) {
        return new FcRange().MakeSingleton("");
      }
      FcRange CharTokens = args.ValuesAsString();
      string input = (string)CharTokens[0].objVal;
      int len = input.Length;
      if (length > len) {
        length = len;
      }
      string output = input.Substring(input.Length - length, length);
      return new FcRange().MakeSingleton(output);
    }

    /// <summary>
    /// Mirrors LEFTB from the end, walking the character sizes backwards. A cut inside a two-byte
    /// character becomes a leading space, so "aあ" with 1 gives " ".
    /// </summary>
    static FcRange func_RightB(FcRange args) {
      foreach (FuncCell fc in args) {
        if (fc.isError) {
          return new FcRange().MakeError(fc);
        }
      }
      int length = 1;
      if (args.Count > 1) {
        if (args[1].isEmptyToken) {
          length = 0;
        } else if ((args[1].objType == typeof(string)) && args[1].objVal.ToString().Length == 0) {
          length = 0;
        } else if (args[1].objType == typeof(bool)) {
          if ((bool)args[1].objVal) { length = 1; } else { length = 0; }
        } else if (args[1].objType == typeof(DateTime)) {
          length = (int)((DateTime)args[1].objVal).ToOADate();
        } else if (args[1].objType == typeof(double)) {
          length = (int)((double)args[1].objVal);
        } else if (args[1].objType == typeof(string)) {
          double dtemp = 0;
          if (double.TryParse((string)args[1].objVal, out dtemp)) {
            length = (int)dtemp;
          } else {
            return new FcRange().MakeError("#VALUE!", "数値解釈不能: " + args[1].objVal.ToString() + " (RightB)");
          }
        } else {
          return new FcRange().MakeError("#VALUE!", "数値解釈不能: " + args[1].objVal.ToString() + " (RightB)");
        }
      }

      if (length < 0) {
        return new FcRange().MakeError("#VALUE!", "負数: #1:" + length.ToString() + " (RightB)");
      }
      if (length == 0) {
        return new FcRange().MakeSingleton("");
      }
      FcRange CharTokens = args.ValuesAsString();
      string input = (string)CharTokens[0].objVal;
      //各文字の長さをsizesに格納
      List<int> sizes = new List<int>();
      int byteCount = 0;
      for (int i = 0; i < input.Length; i++) {
        if (input.Substring(i, 1)[0] < 0x0080) {
          sizes.Add(1);
          byteCount ++;
        } else {
          sizes.Add(2);
          byteCount += 2;
        }
      }
      if (length > byteCount) {
        length = byteCount;
      }
      string output = "";
      int rsltLen = 0;
      for (int i = 0; i < sizes.Count; i++) {
        int siz = sizes[sizes.Count-1-i];
        rsltLen += siz;
        if (rsltLen == length) {
          //切った位置がきり良い場合
          output = input.Substring(input.Length-(i+1), i + 1);
          break;
        } else if (rsltLen > length) {
          //切った位置が2バイト中間の場合
          output = " " + input.Substring(input.Length-i, i);
          break;
        }
      }
      return new FcRange().MakeSingleton(output);
    }

    /// <summary>
    /// Replaces every occurrence, because no instance-number argument is read. An empty search text
    /// leaves the input unchanged, which also avoids String.Replace, since it throws on an empty
    /// old value.
    /// </summary>
    static FcRange func_Substitute(FcRange args) {
      foreach (FuncCell fc in args) {
        if (fc.isError) {
          return new FcRange().MakeError(fc);
        }
      }
      FcRange Strings = args.ValuesAsString();
      string str1 = (string)Strings[0].objVal;
      string oldstr = (string)Strings[1].objVal;
      string newstr = (string)Strings[2].objVal;
      string rsltStr = str1;
      if (oldstr.Length > 0) {
        rsltStr = str1.Replace(oldstr, newstr);
      }
      return new FcRange().MakeSingleton(rsltStr);
    }

    /// <summary>
    /// Returns the first argument only when it is text. Numbers, dates and booleans give "".
    /// </summary>
    static FcRange func_T(FcRange args) {
      foreach (FuncCell fc in args) {
        if (fc.isError) {
          return new FcRange().MakeError(fc);
        }
      }
      string result = "";
      if (args[0].objType == typeof(string)) {
        result = (string)(args[0].objVal);
      }
      return new FcRange().MakeSingleton(result);
    }

    /// <summary>
    /// Formats through .NET composite formatting as "{0:format}", so .NET custom format rules apply
    /// to the value. A null format gives "", and an empty or untyped value returns the format text
    /// itself.
    /// </summary>
    static FcRange func_Text(FcRange args) {
      foreach (FuncCell fc in args) {
        if (fc.isError) {
          return new FcRange().MakeError(fc);
        }
      }
      if (args[1].objVal == null) {
        return new FcRange().MakeSingleton("");
      }
      if ((args[0].objType == null) || (args[0].objVal.ToString().Length == 0)) {
        return new FcRange().MakeSingleton(args[1].objVal.ToString());
      }
      // Dates are turned into serials, and number or date text is parsed to a serial, before
      // formatting.
      if (args[0].objType == typeof(DateTime)) {
        args[0].objVal = ((DateTime)args[0].objVal).ToOADate();
      }
      if (args[0].objType == typeof(string)) {
        double dTemp = 0;
        DateTime dtemp1 = DateTime.Today;
        if (double.TryParse((string)args[0].objVal, out dTemp)) {
          args[0].objVal = dTemp;
        } else if (DateTime.TryParse((string)args[0].objVal, out dtemp1)) {
          args[0].objVal = dtemp1.ToOADate();
        }
      }
      string rsltStr = "{0:" + args[1].objVal.ToString() + "}";
      // The "%" is taken out and the value is multiplied by 100 before a "%" is added back,
      // because .NET's own "%" would also scale the value. For example, 0.256 with "0.0%" gives
      // "25.6%".
      if ((rsltStr.Contains("%")) && (args[0].objType == typeof(double))) {
        //文字列がパーセント表示の場合
        rsltStr = rsltStr.Replace("%", "");
        string result = String.Format(rsltStr, (double)(args[0].objVal) * 100) + "%";
        return new FcRange().MakeSingleton(result);
      }
      // Any "?" in the format is removed before formatting, so it puts no character in the output.
      rsltStr = rsltStr.Replace("?", "");
      return new FcRange().MakeSingleton(String.Format(rsltStr, args[0].objVal));
    }

    /// <summary>
    /// Trims both ends, then keeps only the first whitespace character of each inner run. For
    /// example, "a   b" gives "a b". A kept tab or full-width space stays as it is rather than
    /// becoming an ASCII space.
    /// </summary>
    static FcRange func_Trim(FcRange args) {
      foreach (FuncCell fc in args) {
        if (fc.isError) {
          return new FcRange().MakeError(fc);
        }
      }
      FcRange Strings = args.ValuesAsString();
      string inputStr = ((string)Strings[0].objVal).Trim();
      StringBuilder stb = new StringBuilder();
      bool bSpace = false;
      for (int i = 0; i < inputStr.Length; i++) {
        string c = inputStr.Substring(i, 1);
        if (bSpace) {
          if (char.IsWhiteSpace(c, 0)) {
            //2重スペース以降は飛ばす
            continue;
          } else {
            bSpace = false;
          }
        }
        stb.Append(c);
        if (char.IsWhiteSpace(c, 0)) {
          //ホワイトスペース検出
          bSpace = true;
        }
      }
      return new FcRange().MakeSingleton(stb.ToString());
    }


    /// <summary>
    /// The index is truncated, and because evalAsDouble3 is used, TRUE means 1 while a null index
    /// becomes 0 and is out of range. Because args[0] is the index itself, valid values run from 1
    /// to Count-1; CHOOSE(2, "a", "b") gives "b". A null choice gives 0.
    /// </summary>
    static FcRange func_Choose(FcRange args) {
      foreach (FuncCell fc in args) {
        if (fc.isError) {
          return new FcRange().MakeError(fc);
        }
      }
      double dblindex;
      if (!evalAsDouble3(args[0].objVal, out dblindex)) {
        return (new FcRange()).MakeError("#VALUE!", "引数は1以上の数値(Choose)");
      }
      dblindex = Math.Truncate(dblindex);
      if ((dblindex < 1) || (dblindex >= args.Count)) {
        return (new FcRange()).MakeError("#VALUE!", "引数が範囲外(Choose)");
      }
      Object rstltStr = args[(int)dblindex].objVal;
      if (rstltStr == null) {
        rstltStr = 0.0;
      }
      return new FcRange().MakeSingleton(rstltStr);
    }

    /// <summary>
    /// With no argument the result is the column of the formula being evaluated. For a range it is
    /// the column of the first element, which is the top-left cell because EvalNode builds ranges
    /// from the smallest row and column.
    /// </summary>
    static FcRange func_Column(FcRange args) {
      FcRange fcrError = new FcRange().MakeError("#NAME?", "不適当な範囲:#1<Indirect>");
      foreach (FuncCell fc in args) {
        if (fc.isError) {
          return new FcRange().MakeError(fc);
        }
      }
      if (args.Count == 0) {
        return (new FcRange()).MakeSingleton(baseFCell.col);
      }
      FuncCell xargs = args[0];
      if (xargs.isRange) {
        var range = (FcRange)xargs.objVal;
        FuncCell fc = range[0];
        return new FcRange().MakeSingleton(fc.col);
      } else if (xargs.nodeName == "CellToken") {
        return new FcRange().MakeSingleton(xargs.col);
      }
      return fcrError;
    }

    /// <summary>
    /// Scans the first row of the range for the key and returns the value the given number of rows
    /// down, using exact matching only.
    /// </summary>
    static FcRange func_Hlookup(FcRange args) {
      // A missing fourth argument is filled in as TRUE and an empty one as FALSE. TRUE then
      // returns the program's own error code, so only exact-match lookups continue.
      if (args.Count == 3) {
        args.Add(new FuncCell(true));
      }
      if ((args.Count == 4) && args[3].isEmptyToken) {
        args[3] = new FuncCell(false);
      }
      if ((bool)args[3].BoolValue().objVal) {
        return new FcRange().MakeError("#SYMELOR!", "4番目引数にTRUE(HLOOKUP)");
      }
      foreach (FuncCell fc in args) {
        if (fc.isError) {
          return new FcRange().MakeError(fc);
        }
      }
      Object objKey = args[0].objVal;
      FuncCell xargs = args[1];
      if (!xargs.isRange) {
        return new FcRange().MakeError("#NULL", "引数が非レンジ(HLOOKUP)");
      }
      var range = (FcRange)xargs.objVal;
      // The row index must already be a double, because it is cast directly.
      int index1 = (int)(double)args[2].objVal;
      int columnCount = range.columnCount;
      int rowCount = range.rowCount;
      Object retValue = null;
      bool bFound = false;
      for (int v = 0; v < columnCount; v++) {
        if (EvalMatch(range[v].objVal, objKey)) {
          bFound = true;
          // Elements are stored row by row, so column v in the given row sits at v + columnCount *
          // (index - 1). For example, in a 3-column range, a match at v = 1 with index 2 reads
          // element 4.
          retValue = range[v + (columnCount * (index1 - 1))].objVal;
          break;
        }
      }
      if (!bFound) {
        return new FcRange().MakeError("#N/A", "検索がマッチしない(HLOOKUP)");
      } else if ((retValue == null) || (retValue.ToString().Length == 0)) {
        return (new FcRange()).MakeSingleton(0.0);
      }
      return (new FcRange()).MakeSingleton(retValue);
    }

    /// <summary>
    /// Resolves the address text in this order: a defined name, then "Sheet!address", then a range
    /// containing ":" that is parsed and evaluated, then a single A1 or R1C1 cell. The second
    /// argument is read as a boolean, where FALSE chooses R1C1.
    /// </summary>
    static FcRange func_Indirect(FcRange args) {
      FcRange fcrError = new FcRange().MakeError("#REF!", "不適当なセルアドレス:#1<Indirect>");
      foreach (FuncCell fc in args) {
        if (fc.isError) {
          return new FcRange().MakeError(fc);
        }
      }
      string cellAddress = args[0].objVal.ToString();
      bool isA1style = true;
      if ((args.Count == 2) && !(EvalAsBool(args[1].objVal, out isA1style))) {
        return new FcRange().MakeError("#VALUE!", "論理値が必要:#2<Indirect>");
      }
      // A defined name takes priority over address parsing. Its sheet and range are joined and
      // evaluated on that sheet.
      NamedArea na = FileIO.findNamedArea(cellAddress);
      if (na != null) {
        //文字列が名前定義に従う場合
        string namedStrRange = na.sheetName + "!" + na.strRange;
        int iSheetId = dicSheetNameId[na.sheetName.ToLower()];
        return EvalNode(ExcelFormulaParser.Parse(namedStrRange), iSheetId);
      }
      // An address without a sheet name refers to the calling formula's sheet.
      int _xSheetId = xSheetAtCalled;
      if (cellAddress.Contains(@"!")) {
        //シート名!セルアドレスが入力された場合
        string[] strTemp = cellAddress.Split('!');
        string _sheetName = strTemp[0];
        if (!dicSheetNameId.ContainsKey(_sheetName.ToLower())) {
          return fcrError;
        }
        _xSheetId = dicSheetNameId[_sheetName.ToLower()];
        cellAddress = strTemp[1];
      }
      Object rsltObj = null;
      // Ranges are handed to EvalNode, so the R1C1 flag has no effect on them.
      if (cellAddress.Contains(@":")) {
        //セルアドレスがRANGE OPの場合
        return (EvalNode(ExcelFormulaParser.Parse(cellAddress), _xSheetId));
      }
      int[] irc = new int[2];
      if (isA1style) {
        bool bOK = false;
        irc = DdlSource.A1toR1C1(cellAddress, out bOK);
        if (!(bOK) || !dicIdAllDt.ContainsKey(_xSheetId)) {
          return fcrError;
        }
      } else if (!(ParseR1C1(cellAddress, out irc))) {
        return fcrError;
      }
      var sheetDt = dicIdAllDt[_xSheetId];
      try {
        // Sheet row r maps to DataTable row r-3 for the selector tables and r-1 for the data
        // tables. A sheet in neither map gives null, and an index outside the table is caught and
        // reported as #REF!.
        if (dicIdLstDtSel.ContainsKey(_xSheetId)) {
          rsltObj = sheetDt.Rows[irc[0] - 3][irc[1] - 1];
        } else if (dicIdLstDtData.ContainsKey(_xSheetId)) {
          rsltObj = sheetDt.Rows[irc[0] - 1][irc[1] - 1];
        }
        
      } catch {
        return fcrError;
      }
      return (new FcRange()).MakeSingleton(rsltObj);
    }

    /// <summary>
    /// Returns the element at a 1-based row and column of a range. The column defaults to 1, and
    /// either index may be numeric or date text.
    /// </summary>
    static FcRange func_Index(FcRange args) {
      foreach (FuncCell fc in args) {
        if (fc.isError) {
          return new FcRange().MakeError(fc);
        }
      }
      if ((args[0].objVal == null)||(args[0].objVal.ToString().Length == 0)) {
        return new FcRange().MakeError("#VALUE!", "値がない:#1<Index>");
      }
      if (!args[0].isRange) {
        return new FcRange().MakeError("#REF!", "範囲が必要:" + args[0].strA1.ToString() + "<Index>");
      }
      var range = (FcRange)args[0].objVal;
      int width = range.columnCount;
      int height = range.rowCount;
      int intIndex1 = 0;
      int intIndex2 = 0;
      Object index1 = args[1].objVal;
      double dblIndex1 = 0;
      if (!evalAsDouble(index1, out dblIndex1)) {
        return new FcRange().MakeError("#VALUE!", "数値が必要:#2:<Index>");
      }
      Object index2 = (args.Count > 2) ? args[2].objVal : (Object)1.0;
      double dblIndex2 = 0;
      if (!evalAsDouble(index2, out dblIndex2)) {
        return new FcRange().MakeError("#VALUE!", "数値が必要:#3:<Index>");
      }
      intIndex2 = (int)dblIndex2;
      intIndex1 = (int)dblIndex1;
      if ((intIndex1 <= 0) || (intIndex2 <= 0) || (intIndex2 > width) || (intIndex1 > height)) {
        return new FcRange().MakeError("#VALUE!", "範囲外INDEX:x:" + intIndex2.ToString() + ", y:" + intIndex1.ToString() + "<Index>");
      }
      // Elements are stored row by row, so (r, c) sits at (r - 1) * width + (c - 1). For example,
      // row 2, column 3 of a 3 by 3 range is element 5.
      return (new FcRange().MakeSingleton(range[((intIndex1 - 1) * width) + (intIndex2 - 1)].objVal));
    }

    /// <summary>
    /// Scans the first column of the range for the key and returns the value in the given column of
    /// the matching row, with the same exact-match-only rule as HLOOKUP.
    /// </summary>
    static FcRange func_Vlookup(FcRange args) {
      if (args.Count == 3) {
        args.Add(new FuncCell(true));
      }
      if ((args.Count == 4) && args[3].isEmptyToken) {
        args[3] = new FuncCell(false);
      }
      if ((bool)args[3].BoolValue().objVal) {
        return new FcRange().MakeError("#SYMELOR!", "4番目引数にTRUE(VLOOKUP)");
      }
      foreach (FuncCell fc in args) {
        if (fc.isError) {
          return new FcRange().MakeError(fc);
        }
      }
      Object objKey = args[0].objVal;
      FuncCell xargs = args[1];
      if (!xargs.isRange) {
        return new FcRange().MakeError("#NULL", "引数が非レンジ(VLOOKUP)");
      }
      var range = (FcRange)xargs.objVal;
      int index1 = (int)(double)args[2].objVal;
      int columnCount = range.columnCount;
      int rowCount = range.rowCount;
      Object retValue = null;
      bool bFound = false;
      for (int h = 0; h < rowCount; h++) {
        // The first column of row h is element h * columnCount. For example, with 4 columns, a
        // match in row 2 with column index 3 reads element 2 * 4 + 2 = 10.
        if (EvalMatch(range[h*columnCount].objVal, objKey)) {
          bFound = true; 
          retValue = range[h*columnCount + (index1-1)].objVal;
          break;
        }
      }
      if (!bFound) {
        return new FcRange().MakeError("#N/A", "検索がマッチしない(VLOOKUP)");
      } else if ((retValue == null) || (retValue.ToString().Length == 0)) {
        return (new FcRange()).MakeSingleton(0.0);
      }
      return (new FcRange()).MakeSingleton(retValue);
    }

    /// <summary>
    /// Returns the 1-based position of the first match in a single row or column, as a double. A
    /// missing match type is filled in as 0 and an empty one as 1, and any value other than 0
    /// returns the program's own error code.
    /// </summary>
    static FcRange func_Match(FcRange args) {
      if (args.Count == 2) {
        args.Add(new FuncCell(0.0));
      }
      if ((args.Count == 3) && args[2].isEmptyToken) {
        args[2] = new FuncCell(1.0);
      }
      double dblArg = 0;
      if (!(evalAsDouble2(args[2].objVal, out dblArg)) || (dblArg != 0)) {
        return new FcRange().MakeError("#SYMELOR!", "3番目引数に０以外の値(Match)");
      }
      foreach (FuncCell fc in args) {
        if (fc.isError) {
          return new FcRange().MakeError(fc);
        }
      }
      Object objKey = args[0].objVal;
      // An empty key is replaced by 0 and so matches cells that hold 0.
      if (objKey.ToString().Length == 0) {
        objKey = 0.0;
      }
      FuncCell xargs = args[1];
      if (!xargs.isRange) {
        return new FcRange().MakeError("#NULL", "引数が非レンジ(Match)");
      }
      var range = (FcRange)xargs.objVal;
      int columnCount = range.columnCount;
      int rowCount = range.rowCount;
      // A range must be one row or one column. A single cell passes the first branch below.
      if (((columnCount != 1) && (rowCount != 1))) {
        return new FcRange().MakeError("#N/A", "1次元列／行が必要(Match)");
      }
      Object retValue = null;
      bool bFound = false;
      if (columnCount == 1) {
        for (int j = 0; j < rowCount; j++) {
          if (EvalMatch(range[j].objVal, objKey)) {
            bFound = true;
            retValue = (double)(j + 1);
            break;
          }
        }
      } else if (rowCount == 1) {
        for (int j = 0; j < columnCount; j++) {
          if (EvalMatch(range[j].objVal, objKey)) {
            bFound = true; 
            retValue = (double)(j + 1);
            break;
          }
        }
      }
      if (!bFound) {
        return new FcRange().MakeError("#N/A", "検索がマッチしない(Match)");
      } else if ((retValue == null) || (retValue.ToString().Length == 0)) {
        return (new FcRange()).MakeSingleton(0.0);
      }
      return (new FcRange()).MakeSingleton(retValue);
    }

    /// <summary>
    /// The base must be a single cell reference. Rows are offset by the second argument and columns
    /// by the third. If the fourth argument is present it gives the height and the fifth gives the
    /// width, which defaults to 1. The target is written as A1 text and evaluated on the base's
    /// sheet, so OFFSET(B2, 1, 2) reads D3.
    /// </summary>
    static FcRange func_Offset(FcRange args) {
      FuncCell fcOffset;
      int rowPos, colPos, xSheet;
      double dblDx, dblDy;
      int ix, iy, ih, iw;
      double dbliH, dbliW;
      string strFrom, strTo;
      foreach (FuncCell fc in args) {
        if (fc.isError) {
          return new FcRange().MakeError(fc);
        }
      }
      if ((args[0].objVal == null) || (args[0].objVal.ToString().Length == 0)) {
        return new FcRange().MakeError("#VALUE!", "値がない:#1<Offset>");
      }
      if (args[0].nodeName != "CellToken") {
        return new FcRange().MakeError("#VALUE!", "セルが必要:" + args[0].strA1.ToString() + "<Offset>");
      }
      fcOffset = args[0];
      rowPos = fcOffset.row;
      colPos = fcOffset.col;
      xSheet = fcOffset.xSheetID;
      string sheetName = dicIdSheetName[xSheet];
      Object index1 = args[1].objVal;
      dblDy = 0;
      if (!evalAsDouble(index1, out dblDy)) {
        return new FcRange().MakeError("#VALUE!", "数値が必要:#2:<Offset>");
      }
      Object index2 = args[2].objVal;
      dblDx = 0;
      if (!evalAsDouble(index2, out dblDx)) {
        return new FcRange().MakeError("#VALUE!", "数値が必要:#3:<Offset>");
      }
      ix = (int)dblDx;
      iy = (int)dblDy;
      dbliH = 0;
      dbliW = 0;
      // When a fourth argument is present, a fifth is read as well if given, else the width is 1.
      // Without them the result is a single cell.
      if (args.Count > 3) {
        Object index3 = args[3].objVal;
        dbliH = 0;
        if (!evalAsDouble(index3, out dbliH)) {
          return new FcRange().MakeError("#VALUE!", "数値が必要:#4:<Offset>");
        }
        Object index4 = (args.Count > 4) ? args[4].objVal : (Object)1.0;
        dbliW = 0;
        if (!evalAsDouble(index4, out dbliW)) {
          return new FcRange().MakeError("#VALUE!", "数値が必要:#5:<Offset>");
        }
      } else {
        dbliH = dbliW = 1.0;
      }
      iw = (int)dbliW;
      ih = (int)dbliH;
      strFrom = DdlSource.ColumnToStr(colPos + ix) + (rowPos + iy).ToString();
      strTo = DdlSource.ColumnToStr(colPos + ix + iw - 1) + (rowPos + iy + ih - 1).ToString();
      // A 1 by 1 target is evaluated as a single cell reference. Any other size becomes a
      // "from:to" range, whose corners EvalNode puts in order.
      if (iw == 1 && ih == 1) {
        return (EvalNode(ExcelFormulaParser.Parse(strFrom), fcOffset.xSheetID));
      }
      return (EvalNode(ExcelFormulaParser.Parse(strFrom + ":" + strTo), fcOffset.xSheetID));
    }

    /// <summary>
    /// Mirrors COLUMN, returning row numbers instead.
    /// </summary>
    static FcRange func_Row(FcRange args) {
      FcRange fcrError = new FcRange().MakeError("#NAME?", "不適当な範囲:#1<Indirect>");
      foreach (FuncCell fc in args) {
        if (fc.isError) {
          return new FcRange().MakeError(fc);
        }
      }
      if (args.Count == 0) {
        return (new FcRange()).MakeSingleton(baseFCell.row);
      }
      FuncCell xargs = args[0];
      if (xargs.isRange) {
        var range = (FcRange)xargs.objVal;
        FuncCell fc = range[0];
        return new FcRange().MakeSingleton(fc.row);
      } else if (xargs.nodeName == "CellToken") {
        return new FcRange().MakeSingleton(xargs.row);
      }
      return fcrError;
    }

    /// <summary>
    /// Prepares the evaluator and returns false if setup cannot finish. Every chain cell's formula
    /// text is read from the workbook and parsed before any cell is evaluated.
    /// </summary>
    public static bool Init(List<DataTable> lstAllDT, IXLWorkbook wb) {
      Program.MainForm.tsslFuncName.Text = "";
      //ワークシート系の変数を初期化(FileIO.cs)が完了するのを待つ///
      int ii = 0;
      // Polls up to 500 times with a 10 ms sleep and DoEvents, about 5 seconds plus event
      // handling, for FileIO to finish reading. If it has not finished by then, setup fails.
      while (!FileIO.bReadDDL_Cmpleted) {
        Application.DoEvents();
        ii++;
        if (ii == 500) {
          //500回待っても初期化が完了しない場合、処理中止
          return false;
        } else {
          try {
            Thread.Sleep(10);
          } catch {
            //初期化が未完了のままスレッドが閉じた場合(アプリ終了時に発生)
            return false;
          }
        }
      }
      //CalcChainが見当たらない場合中断する///
      if (!FileIO.bCalcChainFound) {
        return false;
      }
      //FileIO内のオブジェクトを複製する///
      lstCalcChain = new List<CalcChain>(FileIO.lstCalcChain);
      dicIdSheetName = new Dictionary<int, string>(FileIO.dicIdSheetName);
      //シート名からシートIDを参照する辞書を作成する///
      dicSheetNameId = new Dictionary<string, int>();
      foreach (KeyValuePair<int, string> kv in dicIdSheetName) {
        if (!dicSheetNameId.ContainsKey(kv.Value)) {
          dicSheetNameId.Add(kv.Value, kv.Key);
        }
      }

      /////////////////////////////////////////////
      fcrBase = new FcRange();
      //シート名からDataTableを参照する辞書を作成する////
      dicIdAllDt = new Dictionary<int, DataTable>();
      for (int i = 0; i < lstAllDT.Count; i++) {
        string sheetName = lstAllDT[i].TableName;
        // Every table name must already be a key in dicSheetNameId, since the indexer throws
        // otherwise. The same holds for the selected and data lists below.
        int iSheetId = dicSheetNameId[sheetName];
        dicIdAllDt[iSheetId] = lstAllDT[i];
      }
      //シートIDからFileIOのlstDtSelectedの位置を参照する辞書を作成する///
      dicIdLstDtSel = new Dictionary<int, int>();
      for (int i = 0; i < FileIO.ShpData.lstDtSelected.Count; i++) {
        string sheetName = FileIO.ShpData.lstDtSelected[i].TableName;
        int iSheetId = dicSheetNameId[sheetName];
        dicIdLstDtSel[iSheetId] = i;
      }
      //シートIDからFileIOのlstDT_DATAの位置を参照する辞書を作成する///
      dicIdLstDtData = new Dictionary<int, int>();
      for (int i = 0; i < FileIO.ShpData.lstDT_DATA.Count; i++) {
        string sheetName = FileIO.ShpData.lstDT_DATA[i].TableName;
        int iSheetId = dicSheetNameId[sheetName];
        dicIdLstDtData[iSheetId] = i;
      }

      //セル数式文字列を取得して、構文解析する///////////
      //数式の明文を格納するFcRangeリストを作成する///
      dicAdrFcrBase = new Dictionary<string, FuncCell>();
      foreach (CalcChain _cc in lstCalcChain) {
        int[] rc = DdlSource.A1toR1C1(_cc.r);
        // The chain's sheet index is text that must parse as an integer, or Int32.Parse throws.
        int xSheet = Int32.Parse(_cc.i);
        string strSheetName = dicIdSheetName[xSheet];
        string strFormula = wb.Worksheets.Worksheet(strSheetName).Cell(rc[0], rc[1]).FormulaA1;
        // A chain entry with no formula text fails the whole setup and shows a status message.
        if (strFormula.Length == 0) {
          Program.MainForm.tsslFuncName.Text = "関数が見つからない";
          return false;
        }
        ParseTreeNode nodeOrgExpression = ExcelFormulaParser.Parse(strFormula);

        //数式を保存///
        FuncCell fc = new FuncCell();
        fc.strA1 = _cc.r;
        fc.row = rc[0];
        fc.col = rc[1];
        fc.xSheetID = xSheet;
        fc.strFormula = strFormula;
        fc.rootNode = nodeOrgExpression;
        fcrBase.Add(fc);
        // The key uses 1-based sheet rows and columns, matching what FindFormulaRaw rebuilds.
        string key = fc.xSheetID.ToString() + ":" + fc.row.ToString() + ":" + fc.col.ToString();
        dicAdrFcrBase[key] = fc;
      }

      //数式を評価する///
      //上記と同時にやるとブロックされる可能性があるので、処理を分けた。
      RegisterCellFunc();
      // Handlers are registered only after every formula has been parsed, and the first evaluation
      // is the evaluate-only pass.
      return EvalAnalyze();
    }

    /// <summary>
    /// The evaluate-only pass computes every formula without writing anything back. It records
    /// dependencies through FuncCell.RegisterCC and then FuncCell.AnalyzeRel.
    /// </summary>
    public static bool EvalAnalyze() {
      return EvalApplyAll(bEvalOnly: true);
    }

    /// <summary>
    /// The writing pass shows the wait cursor while it runs. The cursor is always restored, because
    /// EvalApplyAll catches its own exceptions, and the DDL source is refreshed only on success.
    /// </summary>
    public static bool EvalApply() {
      //マウスカーソルをwaitingにする
      Program.MainForm.SetWaitingCursor();
      bool rslt = EvalApplyAll(bEvalOnly: false);
      Program.MainForm.ResumeCursor();
      if (rslt) {
        FileIO.updateDDLSource();
        return true;
      }
      return false;
    }

    /// <summary>
    /// Evaluates fcrBase in chain order. When writing, a formula that reads another formula cell
    /// sees this run's result only if that cell came earlier in the chain. In the evaluate-only
    /// pass nothing is written, so every read sees the values loaded into the tables.
    /// </summary>
    private static bool EvalApplyAll(bool bEvalOnly)
    {
      FuncCell.Init(bEvalOnly);
      ErrorMsg = "";
      DataTable dtSheet = null;
      int xSheet = -1;
      try {
        for (int i = 0; i < fcrBase.Count; i++) {
          // baseFCell must be set before evaluation so that ROW() and COLUMN() with no arguments
          // can see the current cell.
          baseFCell = fcrBase[i];
          FcRange fcrVal = EvalNode(baseFCell.rootNode, fcrBase[i].xSheetID);
          if (!bEvalOnly) {
            dtSheet = dicIdAllDt[baseFCell.xSheetID];
            xSheet = baseFCell.xSheetID;
            //注記以外の入力フィールドの場合、再計算を実施する
            if (dicIdLstDtSel.ContainsKey(xSheet)) {
              //セレクタ用のテーブルを更新する///
              //抽出属性マスターの場合、ヘッダーが4行目から
              if (baseFCell.row - 3 < dtSheet.Rows.Count) {
                Object val = fcrVal.SingleValue();
                // A numeric result written into a cell that holds a DateTime is turned back into a
                // date, which keeps the column's values as dates.
                if ((dtSheet.Rows[baseFCell.row - 3][baseFCell.col-1].GetType() == typeof(DateTime)) && (val.GetType() == typeof(double))) {
                  val = DateTime.FromOADate((double)val);
                }
                // A range result cannot be stored in one cell, so "#VALUE!" is written instead.
                if (val.GetType() == typeof(FcRange)) {
                  val = "#VALUE!";
                }
                dtSheet.Rows[baseFCell.row-3][baseFCell.col-1] = val;
                int iSheetTableId = dicIdLstDtSel[xSheet];
                // The FileIO entry is replaced by a fresh copy of the table after every write,
                // while the data-table branch below stores the same DataTable object.
                FileIO.ShpData.lstDtSelected[iSheetTableId] = dtSheet.Select().CopyToDataTable();
              }
            //判定用のテーブルを更新する///
            } else if (dicIdLstDtData.ContainsKey(xSheet) && baseFCell.row >= 2) {
              //判定用のテーブルは[0,0]=URI、[1,0]=フィールド名、[2,0]=データタイプ
              Object val = fcrVal.SingleValue();
              // For data tables, sheet row r is DataTable row r-1.
              if ((dtSheet.Rows[baseFCell.row - 1][baseFCell.col-1].GetType() == typeof(DateTime)) && (val.GetType() == typeof(double))) {
                val = DateTime.FromOADate((double)val);
              }
              if (val.GetType() == typeof(FcRange)) {
                val = "#VALUE!";
              }
              dtSheet.Rows[baseFCell.row - 1][baseFCell.col-1] = val;
              int iSheetTableId = dicIdLstDtData[xSheet];
              FileIO.ShpData.lstDT_DATA[iSheetTableId] = dtSheet;
            }
          }
          if (bEvalOnly) {
            FuncCell.RegisterCC(baseFCell, fcrBase);
          }
        }
      } catch (CellFuncException cfe) {
        ErrorMsg = DateTime.Now.ToString() + "\n" + cfe.ToString() + "\n" + cfe.StackTrace;
        if (!bEvalOnly) {
          MessageBox.Show(cfe.ToString(), "セル数式処理エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
        } else {
          Program.MainForm.tsslFuncName.Text = cfe.ErrorMsg;
          Program.MainForm.tsslRecalc.Enabled = false;
        }
        return false;
      } catch (Exception ex) {
        ErrorMsg = DateTime.Now.ToString() + "\n" + ex.ToString() + "\n" + ex.StackTrace;
        if (!bEvalOnly) {
          MessageBox.Show(ex.ToString(), "セル数式処理エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
        } else {
          Program.MainForm.tsslFuncName.Text = ex.Message;
          Program.MainForm.tsslRecalc.Enabled = false;
        }
        return false;
      }

      if (bEvalOnly) {
        // Dependency analysis runs only after every formula has been registered. The writing pass
        // instead rebuilds and refreshes the grids.
        FuncCell.AnalyzeRel(ref fcrBase);
      } else {
        FileIO.ShpData.InitDGV(null);
        Program.MainForm.DGV.Refresh();
        if (DataSheetView.isOpen) {
          DataSheetView.thisForm.UpdateDGV();
        }
      }
      return true;
    }


    /// <summary>
    /// Both operands go through evalAsDouble2, so blanks become 0, TRUE becomes 1, and number or
    /// date text is parsed. Any other text gives #NUM!, and dividing by 0 gives #DIV/0!.
    /// </summary>
    static FcRange evalMathOp(Object xL, Object xR, string op) {
      double dL, dR;
      bool bL = evalAsDouble2(xL, out dL);
      bool bR = evalAsDouble2(xR, out dR);
      if (!(bL && bR)) {
        return (new FcRange()).MakeError("#NUM!", "数値変換エラー(MathOperator処理)");
      }
      if (op == "+") {
        return (new FcRange()).MakeSingleton(dL + dR);
      } else if (op == "-") {
        return (new FcRange()).MakeSingleton(dL - dR);
      } else if (op == "*") {
        return (new FcRange()).MakeSingleton(dL * dR);
      } else if (op == "/") {
        if (dR == 0) {
          return (new FcRange()).MakeError("#DIV/0!", "0除算(MathOperator処理)");
        }
        return (new FcRange()).MakeSingleton(dL / dR);
      }
      return new FcRange().MakeError("#NAME?", "未解決Node: " + op + "(EvalNode)"); //本来は起こらない
    }

    /// <summary>
    /// Recursively evaluates a parse node on a given sheet. Leaf tokens are handled first. Interior
    /// nodes are then dispatched by child count: one child is passed through, two are a sheet
    /// prefix, function call, sign or quote, and three are a binary operator or a range.
    /// </summary>
    static FcRange EvalNode(ParseTreeNode baseNode, int sheetIndex) {
      string nodeName = baseNode.Term.Name;
      if (baseNode.Token != null) {
        if (nodeName == "CellToken") {
          // "$" is removed, so absolute and relative references read the same cell.
          string cellAddr = baseNode.Token.Text.Replace("$", "");
          int[] irow_col = DdlSource.A1toR1C1(cellAddr);
          var sheetDt = dicIdAllDt[sheetIndex];
          Object tokValue = null;
          // For tables in lstDT, sheet row 2 returns the column name and row r from 3 on reads
          // DataTable row r-3. Other tables read row r-1 and also check the column bound. An
          // address outside the table throws and stops the whole run.
          if (FileIO.ShpData.lstDT.Contains(sheetDt)) {
            int iBase = 3;
            if (sheetDt.Rows.Count <= irow_col[0] - iBase) {
              throw (new Exception("読込不可：" + dicIdSheetName[sheetIndex] + "!" + cellAddr));
            }
            if (irow_col[0] == 2) {
              //2行目はヘッダー行
              tokValue = sheetDt.Columns[irow_col[1] - 1].ToString();
            } else {
              tokValue = sheetDt.Rows[irow_col[0] - iBase][irow_col[1]-1];
            }
          } else {
            if ((sheetDt.Rows.Count <= irow_col[0] - 1) || (sheetDt.Columns.Count <= irow_col[1] - 1)) {
              throw (new Exception("読込不可：" + dicIdSheetName[sheetIndex] + "!" + cellAddr));
            }
            tokValue = sheetDt.Rows[irow_col[0] - 1][irow_col[1]-1];
          }
          FcRange fcrCell = new FcRange().MakeSingleton(nodeName, cellAddr, sheetIndex, tokValue);
          // A cell that holds a CellFuncException becomes an error cell that keeps its address, so
          // the error passes to the formulas that read it.
          if ((tokValue != null) && (tokValue.GetType() == typeof(CellFuncException))) {
            CellFuncException cfe = (CellFuncException)tokValue;
            fcrCell = new FcRange().MakeError(cfe.ErrorCode, cfe.ErrorMsg);
            fcrCell[0].col = irow_col[1];
            fcrCell[0].row = irow_col[0];
            fcrCell[0].strA1 = cellAddr;
            fcrCell[0].xSheetID = sheetIndex;
          }
          return fcrCell;
        } else if (nodeName == "SheetNameToken") {
          string sheetName = baseNode.Token.ValueString;
          // The last character of the token is dropped before the name is used as a sheet name.
          sheetName = sheetName.Remove(sheetName.Length - 1);
          return (new FcRange()).MakeSingleton(nodeName, sheetName);
        } else if (nodeName == "SheetNameQuotedToken") {
          //シング引用符付きシート名
          string sheetName = baseNode.Token.ValueString;
          // The last two characters of the quoted token are dropped.
          sheetName = sheetName.Remove(sheetName.Length - 2);
          return (new FcRange()).MakeSingleton(nodeName, sheetName);
        } else if (nodeName == "TextToken") {
          string strVal = baseNode.Token.ValueString;
          return (new FcRange()).MakeSingleton(nodeName, strVal);
        } else if (nodeName == "NameToken") {
          NamedArea na = FileIO.findNamedArea(baseNode.Token.Text);
          if (na == null) {
            //名前が見つからない場合
            return new FcRange().MakeError("#REF!", "NameToken");
          }
          // A defined name is expanded to "sheet!range" and evaluated again. An unknown name gives
          // a #REF! error cell.
          return EvalNode(ExcelFormulaParser.Parse(na.sheetName + "!" + na.strRange), sheetIndex);
        } else if (nodeName == "NumberToken") {
          string strVal = baseNode.Token.ValueString;
          // Parsed with Double.Parse in the current culture.
          return (new FcRange()).MakeSingleton(nodeName, Double.Parse(strVal));
        } else if (nodeName == "BoolToken") {
          if (baseNode.Token.ValueString.ToLower() == "true") {
            return (new FcRange()).MakeSingleton(nodeName, true);
          } else {
            return (new FcRange()).MakeSingleton(nodeName, false);
          }
        } else if ((nodeName == "+") || (nodeName == "*") || (nodeName == "-") || (nodeName == "/") || (nodeName == "&")) {
          return (new FcRange()).MakeSingleton("MathOperator", nodeName);
        } else if ((nodeName == "=") || (nodeName == ">=") ||(nodeName == "<=") ||(nodeName == ">") ||(nodeName == "<") ||(nodeName == "<>")) {
          return (new FcRange()).MakeSingleton("CompOperator", nodeName);
        } else if (nodeName == ":") {
          return (new FcRange()).MakeSingleton("RangeOperator", nodeName);
        } else if ((nodeName == "ExcelFunction") || (nodeName == "ExcelConditionalRefFunctionToken") || (nodeName == "ExcelRefFunctionToken")) {
          string strVal = baseNode.Token.ValueString;
          // The trailing "(" of the function token is dropped.
          strVal = strVal.Remove(strVal.Length - 1);
          return (new FcRange()).MakeSingleton(nodeName, strVal);
        } else if (nodeName == "UDFToken") {
          //Excelの_xlfn.
          string strVal = baseNode.Token.ValueString;
          strVal = strVal.Remove(strVal.Length - 1);
          // "_xlfn." is removed, so a token such as "_xlfn.STDEV.P(" calls the handler "stdev.p".
          if (strVal.Contains("_xlfn.")) {
            strVal = strVal.Substring("_xlfn.".Length);
          }
          return (new FcRange()).MakeSingleton(nodeName, strVal);
        } else if (nodeName == "EmptyArgumentToken") {
          return FcRange.EmptySingleton;
        }
      }
      var childNodes = baseNode.ChildNodes;
      // Only the first cell of each argument's result is kept. That is enough because a range
      // result is a single cell wrapping the whole FcRange.
      if (nodeName == "Arguments") {
        FcRange rslt = new FcRange();
        foreach (ParseTreeNode nd in childNodes) {
          FcRange fcr = EvalNode(nd, sheetIndex);
          rslt.Add(fcr[0]);
        }
        return rslt;
      } else if (childNodes.Count == 1) {
        return EvalNode(childNodes[0], sheetIndex);
      } else if (childNodes.Count == 2) {
        if (childNodes[0].Term.Name == "Prefix") {
          FcRange fcr1 = EvalNode(childNodes[0], sheetIndex);
          if ((fcr1[0].nodeName != "SheetNameToken") && (fcr1[0].nodeName != "SheetNameQuotedToken")) {
            return new FcRange().MakeError("#REF!", "シート名: " + fcr1[0].nodeName + " (Prefix解析)");
          }
          string strSheetName = fcr1[0].objVal.ToString().ToLower();
          // The rest of the reference is evaluated on the prefixed sheet. The name is lowercased
          // before it is looked up.
          int _xSheet = dicSheetNameId[strSheetName];
          return EvalNode(childNodes[1], _xSheet);
        } else if ((childNodes[0].Term.Name == "FunctionName") || (childNodes[0].Term.Name == "FunctionCall") ||
          (childNodes[0].Term.Name == "RefFunctionName") || (childNodes[0].Term.Name == "UDFName")) {
          //通常関数、Excelの_xlfn.
          FcRange fcr1 = EvalNode(childNodes[0], sheetIndex);
          // All arguments are evaluated before the handler is called, so no function here
          // short-circuits its arguments.
          FcRange fcr2 = EvalNode(childNodes[1], sheetIndex);
          return EvalXLFunc(fcr1.SingleValue().ToString(), fcr2, sheetIndex);
        } else if ((childNodes[0].Term.Name == "-") || (childNodes[0].Term.Name == "+")) {
          FcRange fcr1 = EvalNode(childNodes[0], sheetIndex);
          FcRange fcr2 = EvalNode(childNodes[1], sheetIndex);
          // A unary minus negates the operand's value, which must already be a double because it
          // is cast directly. A unary plus returns the operand unchanged.
          if (fcr1[0].objVal.ToString() == "-") {
            fcr2[0].objVal = -((double)fcr2[0].objVal);
          }
          return fcr2;
        } else if ((childNodes[0].Term.Name == "'") || (childNodes[0].Term.Name == "\"")) {
          return EvalNode(childNodes[1], sheetIndex);
        }
      } else if (childNodes.Count == 3) {
        if (nodeName == "FunctionCall") {
          FcRange fcrOp = EvalNode(childNodes[1], sheetIndex);
          if (fcrOp[0].nodeName == "MathOperator") {
            FcRange fcr1 = EvalNode(childNodes[0], sheetIndex);
            FcRange fcr2 = EvalNode(childNodes[2], sheetIndex);
            // "&" joins the ToString forms of both values, so 1&"a" gives "1a" and dates are
            // written in the current culture's format.
            if (fcrOp.SingleValue().ToString() == "&") {
              string str1 = fcr1.SingleValue().ToString();
              string str2 = fcr2.SingleValue().ToString();
              return new FcRange().MakeSingleton(str1 + str2);
            }
            return evalMathOp(fcr1.SingleValue(), fcr2.SingleValue(), fcrOp.SingleValue().ToString());
          } else if (fcrOp[0].nodeName == "CompOperator") {
            FcRange fcr1 = EvalNode(childNodes[0], sheetIndex);
            FcRange fcr2 = EvalNode(childNodes[2], sheetIndex);
            Object val1 = fcr1.SingleValue();
            Object val2 = fcr2.SingleValue();
            if (fcrOp.SingleValue().ToString() == "=") {
              return new FcRange().MakeSingleton(checkEQ(val1, val2));
            } else if (fcrOp.SingleValue().ToString() == "<>") {
              return new FcRange().MakeSingleton(!checkEQ(val1, val2));
            } else if (fcrOp.SingleValue().ToString() == "<") {
              return new FcRange().MakeSingleton(checkLT(val1, val2));
            } else if (fcrOp.SingleValue().ToString() == ">") {
              return new FcRange().MakeSingleton(checkGT(val1, val2));
            } else if (fcrOp.SingleValue().ToString() == ">=") {
              return new FcRange().MakeSingleton(checkGTE(val1, val2));
            } else if (fcrOp.SingleValue().ToString() == "<=") {
              return new FcRange().MakeSingleton(checkLTE(val1, val2));
            }
          }
        } else if (nodeName == "ReferenceFunctionCall") {
          FcRange fcrOp = EvalNode(childNodes[1], sheetIndex);
          if (fcrOp[0].nodeName == "RangeOperator") {
            FcRange fcrLeft = EvalNode(childNodes[0], sheetIndex);
            // The right corner is evaluated on the left corner's sheet, so Sheet2!A1:B2 stays on
            // sheet 2.
            FcRange fcrRight = EvalNode(childNodes[2], fcrLeft[0].xSheetID);
            //カレントの値を参照して、範囲内のセルのオブジェクト配列を作る///
            int sheet1 = fcrLeft[0].xSheetID;
            int sheet2 = fcrRight[0].xSheetID;
            int row1 = fcrLeft[0].row;
            int row2 = fcrRight[0].row;
            int col1 = fcrLeft[0].col;
            int col2 = fcrRight[0].col;
            // The corners are put in order, so B3:A1 builds the same grid as A1:B3.
            int rowSt = Math.Min(row1, row2);
            int rowEd = Math.Max(row1, row2);
            int colSt = Math.Min(col1, col2);
            int colEd = Math.Max(col1, col2);
            FcRange rng = new FcRange();
            for (int iRow = rowSt; iRow <= rowEd; iRow++) {
              for (int iCol = colSt; iCol <= colEd; iCol++) {
                DataTable dt = dicIdAllDt[sheet1];
                Object val;
                int iRow0;
                // For lstDT tables, DataTable row r-3 is read and the cell records row r-2.
                // FindFormulaRaw adds the 2 back, so for A3 the cell holds DataTable row 0,
                // records row 1, and looks up the formula under row 3.
                if (FileIO.ShpData.lstDT_DATA.Contains(dt)) {
                  //対象がDT_DATAのみ
                  val = dt.Rows[iRow - 1][iCol - 1];
                  iRow0 = iRow;
                } else if (FileIO.ShpData.lstDT.Contains(dt)) {
                  //対象がDT_TORIのみ
                  val = dt.Rows[iRow - 1 - 2][iCol - 1];
                  iRow0 = iRow - 2;
                } else {
                  val = dt.Rows[iRow - 1][iCol - 1];
                  iRow0 = iRow;
                }
                FuncCell fc = new FuncCell (val);
                fc.row = iRow0;
                fc.col = iCol;
                string strA1 = DdlSource.ColumnToStr(iCol) + iRow0.ToString();
                fc.strA1 = strA1;
                fc.xSheetID = sheet1;
                fc.strFormula = FindFormulaRaw(iRow0, iCol, sheet1);
                rng.Add(fc);
              }
            }
            rng.columnCount = colEd - colSt + 1;
            rng.rowCount = rowEd - rowSt + 1;
            // The whole grid is wrapped in one cell so that it travels through Arguments as a
            // single argument.
            return new FcRange().MakeSingleton(rng);
          }
        }
      }
      // Any node shape not handled above returns a #NAME? error cell rather than throwing.
      return new FcRange().MakeError("#NAME?", "未解決Node: " + nodeName + "(EvalNode)");
    }

    /// <summary>
    /// Takes a 0-based grid row and column and compares them with the 1-based positions in fcrBase
    /// by a linear scan. It returns "" before Init, for an unknown sheet name, or when the cell has
    /// no formula.
    /// </summary>
    public static string FindFormula(int _row, int _col, string sheetName) {
      string strFormula = "";
      if (dicSheetNameId == null) {
        return "";
      }
      if (fcrBase == null) {
        return "";
      }
      if (!dicSheetNameId.ContainsKey(sheetName)) {
        return "";
      }
      int xSheet = dicSheetNameId[sheetName];
      foreach (FuncCell fc in fcrBase) {
        if ((fc.xSheetID == xSheet) && (fc.row == _row + 1) && (fc.col == _col + 1)) {
          return fc.strFormula;
        }
      }
      return strFormula;
    }

    /// <summary>
    /// Same scan as the overload above, but by sheet id, so there is no sheet-name check.
    /// </summary>
    public static string FindFormula(int _row, int _col, int xSheet) {
      string strFormula = "";
      if (dicSheetNameId == null) {
        return "";
      }
      if (fcrBase == null) {
        return "";
      }
      foreach (FuncCell fc in fcrBase) {
        if ((fc.xSheetID == xSheet) && (fc.row == _row + 1) && (fc.col == _col + 1)) {
          return fc.strFormula;
        }
      }
      return strFormula;
    }

    /// <summary>
    /// Looks up a formula by key instead of scanning. The row must follow the range convention in
    /// EvalNode: data sheets pass their sheet row, and other sheets pass the sheet row minus 2,
    /// which is added back here.
    /// </summary>
    public static string FindFormulaRaw(int _row, int _col, int xSheet) {
      if (dicSheetNameId == null) {
        return "";
      }
      if (fcrBase == null) {
        return "";
      }
      string key = "";
      if (dicIdLstDtData.ContainsKey(xSheet)) {
        key = xSheet.ToString() + ":" + _row.ToString() + ":" + _col.ToString();
      } else {
        key = xSheet.ToString() + ":" + (_row + 2).ToString() + ":" + _col.ToString();
      }
      if (dicAdrFcrBase.ContainsKey(key)) {
        return dicAdrFcrBase[key].strFormula;
      }
      return "";
    }

    /// <summary>
    /// Arguments are paired by position, and their counts must match before any filtering. Only
    /// pairs where both values are numbers or dates are kept, so a text cell in either list drops
    /// that whole pair.
    /// </summary>
    static FcRange func_Correl(FcRange args) {
      foreach (FuncCell fc in args) {
        if (fc.isError) { return new FcRange().MakeError(fc); }
      }
      List<Object> values1 = new List<Object>();
      List<Object> values2 = new List<Object>();
      if (args[0].isRange) {
        FcRange args1 = (FcRange)args[0].objVal;
        foreach (FuncCell fc in args1) {
          values1.Add(fc.objVal);
        }
      } else {
        values1.Add(args[0].objVal);
      }
      if (args[1].isRange) {
        FcRange args1 = (FcRange)args[1].objVal;
        foreach (FuncCell fc in args1) {
          values2.Add(fc.objVal);
        }
      } else {
        values2.Add(args[1].objVal);
      }
      if (values1.Count != values2.Count) {
        return (new FcRange()).MakeError("#N/A", "サイズ不整合(CORREL)");
      }
      //2変数はインデックスが同じで比較する///
      List<double> vals1 = new List<double>();
      List<double> vals2 = new List<double>();
      for (int i = 0; i < values1.Count; i++) {
        Object val1 = values1[i];
        Object val2 = values2[i];
        if (val1.GetType() == typeof(DateTime)) {
          val1 = ((DateTime)val1).ToOADate();
        }
        if (val2.GetType() == typeof(DateTime)) {
          val2 = ((DateTime)val2).ToOADate();
        }
        if ((val1.GetType() == typeof(double)) && (val2.GetType() == typeof(double))) {
          vals1.Add((double)val1);
          vals2.Add((double)val2);
        }
      }

      if (vals1.Count == 0) {
        return (new FcRange()).MakeError("#VALUE", "引数なしCORREL)");
      }
      double dval;
      try {
        dval = computeCorrel(vals1, vals2);
      } catch {
        return (new FcRange()).MakeError("#SYMELOR!", "例外(CORREL)");
      }
      // A series with no variation makes the formula 0/0, which gives NaN and is reported as an
      // error.
      if (double.IsNaN(dval)) {
        return (new FcRange()).MakeError("#SYMELOR!", "計算不可エラー(CORREL)");
      }
      return (new FcRange()).MakeSingleton(dval);
    }

    /// <summary>
    /// Pearson correlation: the sum of products of deviations divided by the square root of the
    /// product of the squared-deviation sums. For example, (1,2,3) and (2,4,6) give 4 / sqrt(2 * 8)
    /// = 1.
    /// </summary>
    private static double computeCorrel(IList<double> values1, IList<double> values2) {
      double avg1 = values1.Average();
      double avg2 = values2.Average();
      double sum1 = values1.Zip(values2, (x1, y1) => (x1 - avg1) * (y1 - avg2)).Sum();
      double sumSqr1 = values1.Sum(x => Math.Pow(x - avg1, 2.0));
      double sumSqr2 = values2.Sum(y => Math.Pow(y - avg2, 2.0));
      return sum1 / Math.Sqrt(sumSqr1 * sumSqr2);
    }

    /// <summary>
    /// Counts values whose type is double or DateTime, in ranges and plain arguments alike. Numeric
    /// text and booleans are not counted.
    /// </summary>
    static FcRange func_Count(FcRange args) {
      foreach (FuncCell fc in args) {
        if (fc.isError) { return new FcRange().MakeError(fc); }
      }
      double count = 0;
      foreach (FuncCell fc in args) {
        if (fc.isRange) {
          FcRange range = (FcRange)fc.objVal;
          foreach (FuncCell fc1 in range) {
            if (fc1.objType == typeof(double) || fc1.objType == typeof(DateTime)) {
              count += 1;
            }
          }
        } else {
          if (fc.objType == typeof(double) || fc.objType == typeof(DateTime)) {
            count += 1;
          }
        }
      }
      return new FcRange().MakeSingleton(count);
    }

    /// <summary>
    /// Counts values that are not null and have non-empty text, so empty-text cells are skipped and
    /// numbers, booleans and text all count.
    /// </summary>
    static FcRange func_CountA(FcRange args) {
      foreach (FuncCell fc in args) {
        if (fc.isError) { return new FcRange().MakeError(fc); }
      }
      double count = 0;
      foreach (FuncCell fc in args) {
        if (fc.isRange) {
          FcRange range = (FcRange)fc.objVal;
          foreach (FuncCell fc1 in range) {
            if (fc1.objVal != null && fc1.objVal.ToString().Length > 0) {
              count += 1;
            }
          }
        } else {
          if (fc.objVal != null && fc.objVal.ToString().Length > 0) {
            count += 1;
          }
        }
      }
      return new FcRange().MakeSingleton(count);
    }

    /// <summary>
    /// Counts null or empty-text values in every argument, not only in ranges.
    /// </summary>
    static FcRange func_CountBlank(FcRange args) {
      foreach (FuncCell fc in args) {
        if (fc.isError) { return new FcRange().MakeError(fc); }
      }
      double count = 0;
      foreach (FuncCell fc in args) {
        if (fc.isRange) {
          FcRange range = (FcRange)fc.objVal;
          foreach (FuncCell fc1 in range) {
            if (fc1.objVal == null || fc1.objVal.ToString().Length == 0) {
              count += 1;
            }
          }
        } else {
          if (fc.objVal == null || fc.objVal.ToString().Length == 0) {
            count += 1;
          }
        }
      }
      return new FcRange().MakeSingleton(count);
    }

    /// <summary>
    /// The first argument must be a range. The set of matched keys is rebuilt on every call and
    /// left in hshCountedCellAdr, where SUMIF reads it.
    /// </summary>
    static FcRange func_CountIf(FcRange args) {
      foreach (FuncCell fc in args) {
        if (fc.isError) {
          return new FcRange().MakeError(fc);
        }
      }
      Object key = args[1].objVal;
      FuncCell xargs = args[0];
      if (!xargs.isRange) {
        return new FcRange().MakeError("#SYMELOR!", "引数#1が非レンジ(COUNTIF)");
      }
      var rngData = (FcRange)xargs.objVal;
      hshCountedCellAdr = new HashSet<string>();
      foreach (FuncCell fc in rngData) {
        bool bRslt = EvalMatch(fc.objVal, key);
        if (bIllegal) {
          //"="以外はCOUNTIFSでは真か判定できないので、この関数も処理を中断する
          return new FcRange().MakeError("#SYMELOR!", "\"=\"以外の演算子(COUNTIF)");
        }
        if (bRslt) {
          // The key holds sheet, row and column, so the count is the number of distinct matching
          // cells.
          hshCountedCellAdr.Add(fc.xSheetID.ToString() + "!" + fc.row.ToString() + ":" + fc.col.ToString());
        }
      }
      return new FcRange().MakeSingleton((double)hshCountedCellAdr.Count);
    }

    /// <summary>
    /// Arguments come in (range, criterion) pairs, and a trailing unpaired argument is dropped by
    /// the integer division.
    /// </summary>
    static FcRange func_CountIfS(FcRange args) {
      foreach (FuncCell fc in args) {
        if (fc.isError) {
          return new FcRange().MakeError(fc);
        }
      }
      int iSize = args.Count / 2;
      List<HashSet<string>> lstHashTemp = new List<HashSet<string>>();
      for (int i = 0; i < iSize; i++) {
        Object key = args[i * 2 + 1].objVal;
        FuncCell xargs = args[i * 2];
        if (!xargs.isRange) {
          return new FcRange().MakeError("#SYMELOR!", "引数が非レンジ(COUNTIFS)");
        }
        var rng = (FcRange)xargs.objVal;
        HashSet<string> hshTemp = new HashSet<string>();
        foreach (FuncCell fc in rng) {
          bool bRslt = EvalMatch(fc.objVal, key);
          if (bIllegal) {
            //COUNTIFSでは"="以外は、返却条件を比較するため、
            //検索値によって返却条件がIFSごとに変わるため使用できない。
            //使用した場合はエラー値を返却。
            return new FcRange().MakeError("#SYMELOR!", "\"=\"以外の演算子(COUNTIFS)");
          }
          if (bRslt) {
            //行数に同じものはないので、行数のみ格納する///
            //格納値は一意性のチェックに使用する
            hshTemp.Add(fc.xSheetID.ToString() + "!" + fc.row.ToString());
          }
        }
        lstHashTemp.Add(hshTemp);
      }
      //全ての検索を満たしたHashSetを作る///
      //HashSetのIntersectWithで、積集合を求める
      hshCountedCellAdr = lstHashTemp[0];
      for (int i = 1; i < lstHashTemp.Count; i++) {
        hshCountedCellAdr.IntersectWith(lstHashTemp[i]);
      }

      return new FcRange().MakeSingleton((double)hshCountedCellAdr.Count);
    }

    /// <summary>
    /// Ranks a number within a range or single value. It is descending by default: one more than
    /// the count of strictly greater values. Any non-zero order counts strictly smaller values
    /// instead. Ties share a rank; for example, 5 in {3,5,5,8} ranks 2 either way.
    /// </summary>
    static FcRange func_Rank(FcRange args) {
      foreach (FuncCell fc in args) {
        if (fc.isError) { return new FcRange().MakeError(fc); }
      }
      double key = 0;
      List<double> floats = new List<double>();
      double order = 0;

      FuncCell xarg0 = args[0];
      // A date key is turned into its serial in the argument cell itself.
      if (xarg0.objType == typeof(DateTime)) {
        xarg0.objVal = ((DateTime)xarg0.objVal).ToOADate();
      }
      if (xarg0.objType != typeof(double)) {
        return new FcRange().MakeError("#N/A", "数値が必要(Rank)");
      }
      key = (double)xarg0.objVal;
      FcRange subRng = null;
      if (args[1].isRange) {
        subRng = ((FcRange)args[1].objVal).ValuesAsDouble();
      } else {
        subRng = new FcRange() { args[1] }.ValuesAsDouble();
      }
      foreach (FuncCell fc in subRng) {
        double fl = (double)fc.objVal;
        // A NaN from the conversion means a non-numeric entry, which gives #N/A.
        if (double.IsNaN(fl)) {
          return new FcRange().MakeError("#N/A", "数値が必要(Rank)");
        }
        floats.Add(fl);
      }
      FuncCell xargs = (args.Count > 2) ? args[2] : new FuncCell(0.0);
      // A missing, empty or FALSE order means descending, and TRUE means ascending.
      if (xargs.objVal == null || xargs.objVal.ToString().Length == 0) {
        xargs.objVal = 0.0;
      }

      if (xargs.objType == typeof(DateTime)) {
        xargs.objVal = ((DateTime)xargs.objVal).ToOADate();
      }
      if (xargs.objType == typeof(bool)) {
        if ((bool)xargs.objVal) {
          xargs.objVal = 1.0;
        } else {
          xargs.objVal = 0.0;
        }
      }
      if (xargs.objVal.GetType() != typeof(double)) {
        return new FcRange().MakeError("#VALUE", "不適切な引数(Rank)");
      }
      order = (double)xargs.objVal;
      // The key must appear in the values, or the result is #N/A.
      if (!floats.Contains(key)) {
        return new FcRange().MakeError("#N/A", "包含されていない(Rank)");
      }
      int rank;
      if (order == 0) {
        rank = 0;
        foreach (double val in floats) {
          if (key < val) {
            rank++;
          }
        }
      } else {
        rank = 0;
        foreach (double val in floats) {
          if (key > val) {
            rank++;
          }
        }
      }
      return new FcRange().MakeSingleton((double)(rank + 1));
    }

    /// <summary>
    /// Population standard deviation over the numbers and dates in a range. A non-range argument
    /// returns 0.
    /// </summary>
    static FcRange func_StdevP(FcRange args) {
      foreach (FuncCell fc in args) {
        if (fc.isError) { return new FcRange().MakeError(fc); }
      }
      List<double> values = new List<double>();
      if (args[0].isRange) {
        FcRange args1 = (FcRange)args[0].objVal;
        foreach (FuncCell fc in args1) {
          Object dval = fc.objVal;
          if (dval.GetType() == typeof(DateTime)) {
            dval = ((DateTime)dval).ToOADate();
          }
          if (dval.GetType() == typeof(double)) {
            values.Add((double)dval);
          }
        }
      } else {
        return new FcRange().MakeSingleton(0.0);
      }

      double avg = values.Average();
      double sumSqr = 0;
      foreach (double val in values) {
        sumSqr += val * val;
      }

      // Computed as sqrt(mean of squares - square of mean). For example, {2,4,4,4,5,5,7,9} gives
      // sqrt(29 - 25) = 2.
      double result = Math.Sqrt((sumSqr / values.Count) - (avg * avg));
      return new FcRange().MakeSingleton(result);
    }

    /// <summary>
    /// An error argument is returned as the argument list itself. A reference to an empty cell
    /// gives 0, while literal empty text fails in evalAsDouble3 and gives #VALUE!.
    /// </summary>
    static FcRange func_Abs(FcRange args) {
      if (args[0].isError) {
        return args;
      }
      if ((args[0].nodeName == "CellToken") && (args[0].objVal.ToString() == "")) {
        return new FcRange().MakeSingleton(0.0);
      }

      double arg1 = 0;
      if (!(evalAsDouble3(args[0].objVal, out arg1))) {
        return new FcRange().MakeError("#VALUE!", "数値引数が必要: #1: (Abs)");
      }
      return new FcRange().MakeSingleton(Math.Abs(arg1));
    }

    /// <summary>
    /// Range elements that the conversion turns into NaN are skipped. Plain arguments count only as
    /// numbers or dates, so text and booleans among them are ignored. With nothing counted the
    /// result is #DIV/0!.
    /// </summary>
    static FcRange func_Average (FcRange args) {
      List<double> vals = new List<double>();
      int cnt = 0;
      foreach (FuncCell fc in args) {
        if (fc.isRange) {
          FcRange valRng = ((FcRange)fc.objVal).ValuesAsDouble();
          foreach (FuncCell fc1 in valRng) {
            double d1 = (double)fc1.objVal;
            if (! Double.IsNaN(d1)) {
              vals.Add(d1);
              cnt++;
            }
          }
          continue;
        }
        if (fc.objType == typeof(double)) {
          double d1 = (double)fc.objVal;
          if (!Double.IsNaN(d1)) {
            vals.Add(d1);
            cnt++;
          }
        } else if (fc.objType == typeof(DateTime)) {
          DateTime dt1 = (DateTime)fc.objVal;
          double d1 = dt1.ToOADate();
          vals.Add(d1);
          cnt++;
        }
      }
      double avg = 0;
      foreach (double d1 in vals) {
        avg += d1;
      }
      if (cnt == 0) {
        return new FcRange().MakeError("#DIV/0!", "0除算：データ数が0 (AVERAGE)");
      }
      return new FcRange().MakeSingleton(avg / cnt);
     }

    /// <summary>
    /// Rounds away from zero to a multiple of the step, with a negative number and a positive step
    /// rounding toward zero. A zero number or a zero step gives 0, and a positive number with a
    /// negative step gives #NUM!.
    /// </summary>
    static FcRange func_Ceiling(FcRange args) {
      foreach (FuncCell fc in args) {
        if (fc.isError) { return new FcRange().MakeError(fc); }
      }
      double arg0 = 0;
      if (!(evalAsDouble2(args[0].objVal, out arg0))) {
        return new FcRange().MakeError("#VALUE!", "数値引数が必要: #1: (Ceiling)");
      }
      // 0 is returned before the step is read, so CEILING(0, x) is 0 even for a step that cannot
      // be read.
      if (arg0 == 0) {
        return new FcRange().MakeSingleton(0.0);
      }
      double arg1 = 0;
      if (!(evalAsDouble2(args[1].objVal, out arg1))) {
        return new FcRange().MakeError("#VALUE!", "数値引数が必要: #2: (Ceiling)");
      }
      if ((arg0 > 0) && (arg1 < 0)) {
        return new FcRange().MakeError("#NUM!", "正負？: #2: (Ceiling)");
      }
      if (arg1 == 0) {
        return new FcRange().MakeSingleton(0.0);
      }
      // The quotient is truncated toward zero and then moved one step away from zero unless it is
      // exact; a negative number with a positive step keeps the truncated quotient. For example, 7
      // and 3 give 9, while -7 and 3 give -6.
      int iTemp = (int)(arg0 /arg1) ;
      double dtemp = ((arg0 / arg1) == iTemp) ? arg0 : arg1 * (iTemp + 1);
      if ((arg0 < 0) && (arg1 > 0)) {
        dtemp = arg1 * iTemp;
      }
      return new FcRange().MakeSingleton(dtemp);
    }

    /// <summary>
    /// A zero step gives #DIV/0! here, while CEILING returns 0 for it.
    /// </summary>
    static FcRange func_Floor(FcRange args) {
      foreach (FuncCell fc in args) {
        if (fc.isError) { return new FcRange().MakeError(fc); }
      }
      double arg0 = 0;
      if (!(evalAsDouble2(args[0].objVal, out arg0))) {
        return new FcRange().MakeError("#VALUE!", "数値引数が必要: #1: (Floor)");
      }
      if (arg0 == 0) {
        return new FcRange().MakeSingleton(0.0);
      }
      double arg1 = 0;
      if (!(evalAsDouble2(args[1].objVal, out arg1))) {
        return new FcRange().MakeError("#VALUE!", "数値引数が必要: #2: (Floor)");
      }
      if (arg1 == 0) {
        return new FcRange().MakeError("#DIV/0!", "0除算: #2: (Floor)");
      }
      if ((arg0 > 0) && (arg1 < 0)) {
        return new FcRange().MakeError("#NUM!", "正負？: #2: (Floor)");
      }
      // The quotient is truncated toward zero. For negatives with a positive step the result is
      // moved one step down unless the division is exact. For example, 7 and 3 give 6, while -7
      // and 3 give -9.
      int iTemp = (int)(arg0 / arg1);
      double dtemp = arg1 * iTemp;
      if ((arg0 < 0) && (arg1 > 0) && ((arg0 / arg1) != iTemp)) {
        dtemp = arg1 * (iTemp - 1);
      }
      return new FcRange().MakeSingleton(dtemp);
    }

    /// <summary>
    /// Math.Floor rounds toward negative infinity, so INT(-2.5) gives -3. Text, even numeric text,
    /// gives #VALUE!, and an error argument is returned as the argument list itself.
    /// </summary>
    static FcRange func_Int(FcRange args) {
      if (args[0].isError) {
        return args;
      }
      double arg1 = 0;
      if (args[0].objType == typeof(DateTime)) {
        arg1 = ((DateTime)args[0].objVal).ToOADate();
      } else if (args[0].objType == typeof(double)) {
        arg1 = (double)args[0].objVal;
      } else if (args[0].objType == typeof(bool)) {
        arg1 = Convert.ToDouble((bool)args[0].objVal);
      } else {
        return new FcRange().MakeError("#VALUE!", "数値解釈不能: " + args[0].objVal.ToString() + " (INT)");
      }
      return new FcRange().MakeSingleton(Math.Floor(arg1));
    }

    /// <summary>
    /// Collects candidate values and returns the largest. Range elements that convert to NaN become
    /// -MaxValue so they never win. Plain arguments accept numbers, dates, booleans as 1 or 0,
    /// empty tokens as 0 and numeric text; other text gives #VALUE!.
    /// </summary>
    static FcRange func_Max (FcRange args) {
      foreach (FuncCell fc in args) {
        if (fc.isError) { return new FcRange().MakeError(fc); }
      }
      List<double> tmp = new List<double>();
      foreach (FuncCell fc in args) {
        if (fc.isRange) {
          FcRange fcRng = ((FcRange)fc.objVal).ValuesAsDouble3();
          foreach (FuncCell fcx in fcRng) {
            if (fcx.isError) { return new FcRange().MakeError(fcx); }
            double d1 = (double)fcx.objVal;
            if (double.IsNaN(d1)) {
              d1 = -double.MaxValue;
            }
            tmp.Add(d1);
          }
          continue;
        }
        if (fc.objType == typeof(double)) {
          double d1 = (double)fc.objVal;
          tmp.Add(d1);
        } else if (fc.objType == typeof(DateTime)) {
          DateTime dt1 = (DateTime)fc.objVal;
          double d1 = dt1.ToOADate();
          tmp.Add(d1);
        } else if (fc.objType == typeof(bool)) {
          if ((bool)fc.objVal) {
            tmp.Add(1);
          } else {
            tmp.Add(0);
          }
        } else if (fc.isEmptyToken) {
          //残余文字の削除により空文字cellToken。MIN/MAXの引数を満たさない値
          tmp.Add(0);
        } else if ((fc.objType == typeof(string)) && (fc.objVal.ToString().Length == 0)) {
          //空白ELement(rngから切り出しの場合)
          tmp.Add(-double.MaxValue);
        } else {
          double dtemp = 0;
          if (double.TryParse(fc.objVal.ToString(), out dtemp)) {
            //数値文字列
            tmp.Add(dtemp);
          } else {
            return new FcRange().MakeError("#VALUE!", "非数値の要素:" + fc.objVal.ToString() + "<Max>");
          }
        }
      }
      double max = -double.MaxValue;
      foreach (double d1 in tmp) {
        if (d1 > max) {
          max = d1;
        }
      }
      // If only placeholders were seen, -MaxValue is still the maximum and the result becomes 0.
      // So the maximum of all-empty cells is 0, while MAX(-5, "") gives -5.
      if (max == -double.MaxValue) {
        //null項目で排除出来なかった要素
        max = 0;
      }
      return new FcRange().MakeSingleton(max);
     }

    /// <summary>
    /// Mirrors MAX, using +MaxValue as the placeholder that never wins, and falls back to 0 when
    /// nothing real was seen.
    /// </summary>
    static FcRange func_Min(FcRange args) {
      foreach (FuncCell fc in args) {
        if (fc.isError) { return new FcRange().MakeError(fc); }
      }
      List<double> tmp = new List<double>();
      foreach (FuncCell fc in args) {
        if (fc.isRange) {
          FcRange fcRng = ((FcRange)fc.objVal).ValuesAsDouble3();
          foreach (FuncCell fcx in fcRng) {
            if (fcx.isError) { return new FcRange().MakeError(fcx); }
            double d1 = (double)fcx.objVal;
            if (double.IsNaN(d1)) {
              d1 = double.MaxValue;
            }
            tmp.Add(d1);
          }
          continue;
        }
        if (fc.objType == typeof(double)) {
          double d1 = (double)fc.objVal;
          tmp.Add(d1);
        } else if (fc.objType == typeof(DateTime)) {
          DateTime dt1 = (DateTime)fc.objVal;
          double d1 = dt1.ToOADate();
          tmp.Add(d1);
        } else if (fc.objType == typeof(bool)) {
          if ((bool)fc.objVal) {
            tmp.Add(1);
          } else {
            tmp.Add(0);
          }
        } else if (fc.isEmptyToken) {
          //残余文字の削除により空文字cellToken。MIN/MAXの引数を満たさない値
          tmp.Add(0);
        } else if ((fc.objType == typeof(string)) && (fc.objVal.ToString().Length == 0)) {
          //空白ELement(rngから切り出しの場合)
          tmp.Add(double.MaxValue);
        } else {
          double dtemp = 0;
          if (double.TryParse(fc.objVal.ToString(), out dtemp)) {
            //数値文字列
            tmp.Add(dtemp);
          } else {
            return new FcRange().MakeError("#VALUE!", "非数値の要素:" + fc.objVal.ToString() + "<Min>");
          }
        }
      }
      double min = double.MaxValue;
      foreach (double d1 in tmp) {
        if (d1 < min) {
          min = d1;
        }
      }
      if (min == double.MaxValue) {
        //null項目で排除出来なかった要素
        min = 0;
      }
      return new FcRange().MakeSingleton(min);
    }

    /// <summary>
    /// Empty text is read as 0, dates as their serial and booleans as 1 or 0; other text gives
    /// #VALUE!.
    /// </summary>
    static FcRange func_Mod(FcRange args) {
      foreach (FuncCell fc in args) {
        if (fc.isError) { return new FcRange().MakeError(fc); }
      }
      double arg0 = 0;
      if (args[0].objVal.ToString() == "") {
        arg0 = 0;
      } else if (args[0].objType == typeof(DateTime)) {
        arg0 = ((DateTime)args[0].objVal).ToOADate();
      } else if (args[0].objType == typeof(double)) {
        arg0 = (double)args[0].objVal;
      } else if (args[0].objType == typeof(bool)) {
        if ((bool)args[0].objVal) {
          arg0 = 1;
        } else {
          arg0 = 0;
        }
      } else {
        return new FcRange().MakeError("#VALUE!", "数値解釈不能1: " + args[0].objVal.ToString() + " (Mod)");
      }
      double arg1 = 0;
      if (args[1].objVal.ToString() == "") {
        arg1 = 0;
      } else if (args[1].objType == typeof(DateTime)) {
        arg1 = ((DateTime)args[1].objVal).ToOADate();
      } else if (args[1].objType == typeof(double)) {
        arg1 = (double)args[1].objVal;
      } else if (args[1].objType == typeof(bool)) {
        if ((bool)args[1].objVal) {
          arg1 = 1;
        } else {
          arg1 = 0;
        }
      } else {
        return new FcRange().MakeError("#VALUE!", "数値解釈不能2: " + args[0].objVal.ToString() + " (Mod)");
      }
      if (arg1 == 0) {
        return new FcRange().MakeError("#DIV/0!", "ゼロ除算: " + args[1].objVal.ToString() + " (Mod)");
      }
      // The floor-based formula gives the result the divisor's sign. For example, -7 mod 3 = -7 -
      // 3 * (-3) = 2, and 7 mod -3 = 7 - (-3) * (-3) = -2.
      double result = arg0 - arg1 * Math.Floor(arg0 / arg1);
      return new FcRange().MakeSingleton(result);
    }

    /// <summary>
    /// Returns a value in [0, 1). The generator is created once, seeded with the whole-day part of
    /// the current OADate serial, so runs started on the same day produce the same sequence.
    /// </summary>
    static FcRange func_Rand (FcRange args) {
      if (random == null) {
        random = new Random((int)DateTime.Now.ToOADate());
      }
      double result = random.NextDouble();
      return new FcRange().MakeSingleton(result);
    }

    static FcRange func_Round(FcRange args) {
      foreach (FuncCell fc in args) {
        if (fc.isError) { return new FcRange().MakeError(fc); }
      }
      double param1 = 0;
      if (!(evalAsDouble2(args[0].objVal, out param1))) {
        return new FcRange().MakeError("#VALUE!", "数値引数が必要: #1: (Round)");
      }
      double param2 = 0;
      if (!(evalAsDouble2(args[1].objVal, out param2))) {
        return new FcRange().MakeError("#VALUE!", "数値引数が必要: #2: (Round)");
      }
      // Scales by 10^digits, rounds halves away from zero, then scales back. For example,
      // ROUND(2.5, 0) is 3, ROUND(-2.5, 0) is -3, and ROUND(1234, -2) goes 12.34, 12, 1200.
      double iketa = Math.Pow(10, param2);
      param1 = param1 * iketa;
      double result = Math.Round(param1, MidpointRounding.AwayFromZero);
      result = result / iketa;
      return new FcRange().MakeSingleton(result);
    }

    static FcRange func_RoundDown (FcRange args) {
      foreach (FuncCell fc in args) {
        if (fc.isError) { return new FcRange().MakeError(fc); }
      }
      double param1 = 0;
      if (!(evalAsDouble2(args[0].objVal, out param1))) {
        return new FcRange().MakeError("#VALUE!", "数値引数が必要: #1: (Round)");
      }
      double param2 = 0;
      if (!(evalAsDouble2(args[1].objVal, out param2))) {
        return new FcRange().MakeError("#VALUE!", "数値引数が必要: #2: (Round)");
      }
      double iketa = Math.Pow(10, param2);
      double result;
      // Rounds toward zero: floor for positives and ceiling otherwise, so ROUNDDOWN(-3.79, 1) is
      // ceiling(-37.9) / 10 = -3.7.
      if (param1 > 0) {
        result = Math.Floor(param1 * iketa) / iketa;
      } else {
        result = Math.Ceiling(param1 * iketa) / iketa;
      }
      return new FcRange().MakeSingleton(result);
    }

    static FcRange func_RoundUp(FcRange args) {
      foreach (FuncCell fc in args) {
        if (fc.isError) { return new FcRange().MakeError(fc); }
      }
      double param1 = 0;
      if (!(evalAsDouble2(args[0].objVal, out param1))) {
        return new FcRange().MakeError("#VALUE!", "数値引数が必要: #1: (Round)");
      }
      double param2 = 0;
      if (!(evalAsDouble2(args[1].objVal, out param2))) {
        return new FcRange().MakeError("#VALUE!", "数値引数が必要: #2: (Round)");
      }
      double iketa = Math.Pow(10, param2);
      double result;
      // Rounds away from zero: ceiling for positives and floor otherwise, so ROUNDUP(-3.71, 1) is
      // floor(-37.1) / 10 = -3.8.
      if (param1 > 0) {
        result = Math.Ceiling(param1 * iketa) / iketa;
      } else {
        result = Math.Floor(param1 * iketa) / iketa;
      }
      return new FcRange().MakeSingleton(result);
    }

    /// <summary>
    /// The first argument picks the operation: 1 average, 2 count of numbers, 3 count of non-blank
    /// cells, 4 maximum, 5 minimum, 6 product, 9 sum. Any other code returns the program's own
    /// error code.
    /// </summary>
    static FcRange func_SubTotal (FcRange args) {
      FcRange rslt0 = new FcRange().MakeError("#VALUE!", "インデクス数値必要: #1: (SubTotal)");
      foreach (FuncCell fc in args) {
        if (fc.isError) { return new FcRange().MakeError(fc); }
      }
      //インデックスを確認する///
      FuncCell arg0 = args[0];
      if (arg0.objVal == null) { return rslt0; }
      double dIndex = 0;
      if (!evalAsDouble3(arg0.objVal, out dIndex)) {
        return rslt0;
      }
      int iIndex = (int)dIndex;
      //0番目の引数以外の値を取得する///
      List<double> valFcr = new List<double>();
      bool b0 = true;
      int iCnt = 0;
      foreach (FuncCell fc in args) {
        if (b0) {
          b0 = false;
          continue;
        }
        if (fc.isRange) {
          FcRange rng = (FcRange)fc.objVal;
          foreach (FuncCell fcx in rng) {
            //SUBTOTALを含むセルは集計対象外
            if (fcx.strFormula.ToLower().Contains("subtotal")) { continue; }
            if (fcx.objVal.ToString().Length > 0) { iCnt++; }
            double dval;
            // evalAsDouble0 accepts only numbers and dates, so numeric text counts for code 3 but
            // not as a number.
            if (evalAsDouble0(fcx.objVal, out dval)) {
              valFcr.Add(dval);
            }
          }
        } else {
          // Plain arguments are used only when they are cell references. Literal numbers passed
          // directly are ignored.
          if ((fc.nodeName.ToLower() == "celltoken") && (!fc.strFormula.ToLower().Contains("subtotal"))) {
            if (fc.objVal.ToString().Length > 0) { iCnt++; }
            double dval;
            if (evalAsDouble0(fc.objVal, out dval)) {
              valFcr.Add(dval);
            }
          }
        }
      }
      double rslt = 0;
      switch (iIndex) {
        case 1: //平均
          // With no numbers, the average gives #DIV/0!, while maximum, minimum and product give 0.
          if (valFcr.Count == 0) {
            return new FcRange().MakeError("#DIV/0!", "除数0（平均）:  (SumProduct)");
          }
          foreach (double dbl1 in valFcr) {
            rslt += dbl1;
          }
          rslt /= valFcr.Count;
          break;
        case 2: //データ数
          rslt = valFcr.Count;
          break;
        case 3: //空白以外のセル数
          rslt = iCnt;
          break;
        case 4: //最大値
          if (valFcr.Count == 0) {
            rslt = 0;
          } else {
            rslt = -double.MaxValue;
            foreach (double dbl1 in valFcr) {
              if (dbl1 > rslt) {
                rslt = dbl1;
              }
            }
          }
          break;
        case 5: //最小値
          if (valFcr.Count == 0) {
            rslt = 0;
          } else {
            rslt = double.MaxValue;
            foreach (double dbl1 in valFcr) {
              if (dbl1 < rslt) {
                rslt = dbl1;
              }
            }
          }
          break;
        case 6: //積
          if (valFcr.Count == 0) {
            rslt = 0;
          } else {
            rslt = 1;
            foreach (double dbl1 in valFcr) {
              rslt *= dbl1;
            }
          }
          break;
        case 9: //合計
          foreach (double dbl1 in valFcr) {
            rslt += dbl1;
          }
          break;
        default:
          return new FcRange().MakeError("#SYMELOR", "未対応演算: " + iIndex.ToString() + " (SumProduct)");
      }

      return new FcRange().MakeSingleton(rslt);
    }

    /// <summary>
    /// Range elements that convert to NaN are skipped. Plain arguments add only numbers and dates,
    /// so text and booleans passed directly are ignored.
    /// </summary>
    static FcRange func_Sum(FcRange args) {
      foreach (FuncCell fc in args) {
        if (fc.isError) { return new FcRange().MakeError(fc); }
      }
      List<double> vals = new List<double>();
      foreach (FuncCell fc in args) {
        if (fc.isRange) {
          FcRange valRng = ((FcRange)fc.objVal).ValuesAsDouble();
          foreach (FuncCell fc1 in valRng) {
            double d1 = (double)fc1.objVal;
            if (! Double.IsNaN(d1)) {
              vals.Add(d1);
            }
          }
          continue;
        }
        if (fc.objType == typeof(double)) {
          double d1 = (double)fc.objVal;
          if (!Double.IsNaN(d1)) {
            vals.Add(d1);
          }
        } else if (fc.objType == typeof(DateTime)) {
          DateTime dt1 = (DateTime)fc.objVal;
          double d1 = dt1.ToOADate();
          vals.Add(d1);
        }
      }
      double sum = 0;
      foreach (double d1 in vals) {
        sum += d1;
      }
      return new FcRange().MakeSingleton(sum);
    }

    /// <summary>
    /// Only range arguments are used. Every range must have the same number of elements as the
    /// first.
    /// </summary>
    static FcRange func_SumProduct(FcRange args) {
      foreach (FuncCell fc in args) {
        if (fc.isError) { return new FcRange().MakeError(fc); }
      }
      List<List<double>> valss = new List<List<double>>();
      foreach (FuncCell fc in args) {
        if (fc.isRange) {
          FcRange valRng = ((FcRange)fc.objVal).ValuesAsDouble();
          var vals = new List<double>();
          foreach (FuncCell fc1 in valRng) {
            double d1 = (double)fc1.objVal;
            vals.Add(d1);
          }
          valss.Add(vals);
        }
      }

      int arrySize = valss[0].Count;
      var rslt1 = new List<double>();
      for (int i = 0; i < arrySize; i++) {
        rslt1.Add(1);
      }
      foreach (var vals in valss) {
        if (vals.Count != arrySize) {
          return new FcRange().MakeError("#VALUE!", "サイズ不整合: " + arrySize.ToString() + ":" + vals.Count + " (SumProduct)");
        }
        for (int i = 0; i < arrySize; i++) {
          double dVal = vals[i];
          // A NaN from a non-numeric element zeroes that position's product. For example, {2,3}
          // and {4,"x"} give 8 + 0 = 8.
          if (double.IsNaN(dVal)) {
            rslt1[i] = 0;
          } else {
            rslt1[i] = rslt1[i] * dVal;
          }
        }
      }
      double rslt = 0;
      foreach (double dd1 in rslt1) {
        rslt += dd1;
      }
      return new FcRange().MakeSingleton(rslt);
    }

    static FcRange func_SumIf(FcRange args) {
      // With two arguments, the criteria range also serves as the sum range.
      if (args.Count == 2) {
        args.Add(args[0]);
      }
      //引数は3つしかない///
      if (!args[2].isRange) {
        return new FcRange().MakeError("#SYMELOR!", "引数#3が非レンジ (SumIf)");
      }
      // This call fills hshCountedCellAdr. An error it returns is passed on.
      FcRange fcrCount = func_CountIf(args);
      if (fcrCount[0].isError) {
        return fcrCount;
      }
      double dSum = 0;
      if (hshCountedCellAdr == null) {
        return new FcRange().MakeSingleton(dSum);
      }
      foreach (string str in hshCountedCellAdr) {
        if (str.Length == 0) { continue; }
        if (str.Contains('!')) {
          // The row is taken from the matching criteria cell, and the column and sheet from the
          // first cell of the sum range. The two ranges line up by row number, not by offset: a
          // match in A5 adds column C of row 5 when the sum range starts in C.
          int rowPos = int.Parse(str.Split('!')[1].Split(':')[0]);
          FcRange range = (FcRange)args[2].objVal;
          int xIndex = range[0].xSheetID;
          int colPos = range[0].col;
          DataTable dtxSheet = dicIdAllDt[xIndex];
          Object objvalue = null;
          if (FileIO.ShpData.lstDT_DATA.Contains(dtxSheet)) {
            objvalue = dtxSheet.Rows[rowPos - 1][colPos - 1];
          } else {
            objvalue = dtxSheet.Rows[rowPos - 1][colPos - 1];
          }
          double dvalue = 0.0;
          // Only numbers and dates are added, and any other value in the summed column is ignored.
          if (objvalue.GetType() == typeof(double)) {
            dvalue = (double)objvalue;
            dSum += dvalue;
          } else if (objvalue.GetType() == typeof(DateTime)) {
            dvalue = ((DateTime)objvalue).ToOADate();
            dSum += dvalue;
          }
        }
      }
      return new FcRange().MakeSingleton(dSum);
    }

    /// <summary>
    /// The sum range comes first, and the remaining (range, criterion) pairs are passed to
    /// COUNTIFS.
    /// </summary>
    static FcRange func_SumIfS(FcRange args) {
      //引数１つ目がリファレンスでない
      if (!args[0].isRange) {
        return new FcRange().MakeError("#SYMELOR!", "引数#1が非レンジ (SumIfS)");
      }
      //リファレンスの列を保存しておく
      FcRange fcrSumRange = (FcRange)args[0].objVal;
      //先頭の引数を削除する
      args.RemoveAt(0); 
      FcRange fcrCount = func_CountIfS(args);
      if (fcrCount[0].isError) {
        return fcrCount;
      }
      double dSum = 0;
      if (hshCountedCellAdr == null) {
        return new FcRange().MakeSingleton(dSum);
      }
      foreach (string str in hshCountedCellAdr) {
        if (str.Length == 0) { continue; }
        if (str.Contains('!')) {
          // COUNTIFS keys hold "sheet!row", so the row follows the "!". The sum column comes from
          // the first cell of the sum range, as in SUMIF.
          int rowPos = int.Parse(str.Split('!')[1]);
          int xIndex = fcrSumRange[0].xSheetID;
          int colPos = fcrSumRange[0].col;
          DataTable dtxSheet = dicIdAllDt[xIndex];
          Object objvalue = null;
          if (FileIO.ShpData.lstDT_DATA.Contains(dtxSheet)) {
            objvalue = dtxSheet.Rows[rowPos - 1][colPos - 1];
          } else {
            objvalue = dtxSheet.Rows[rowPos - 1][colPos - 1];
          }
          double dvalue = 0.0;
          if (objvalue.GetType() == typeof(double)) {
            dvalue = (double)objvalue;
            dSum += dvalue;
          } else if (objvalue.GetType() == typeof(DateTime)) {
            dvalue = ((DateTime)objvalue).ToOADate();
            dSum += dvalue;
          }
        }
      }
      return new FcRange().MakeSingleton(dSum);
    }

    /// <summary>
    /// Empty text gives 0 and a date gives its serial. Any other text, even numeric text, gives
    /// #VALUE!.
    /// </summary>
    static FcRange func_Value(FcRange args) {
      foreach (FuncCell fc in args) {
        if (fc.isError) { return new FcRange().MakeError(fc); }
      }
      double arg1 = 0;
      if (args[0].objVal.ToString() == "") {
        arg1 = 0.0;
      } else if (args[0].objType == typeof(DateTime)) {
        arg1 = ((DateTime)args[0].objVal).ToOADate();
      } else if (args[0].objType == typeof(double)) {
        arg1 = (double)args[0].objVal;
      } else {
        return new FcRange().MakeError("#VALUE!", "数値解釈不能: " + args[0].objVal.ToString() + " (Vale)");
      }
      return new FcRange().MakeSingleton(arg1);
    }
  }
}
