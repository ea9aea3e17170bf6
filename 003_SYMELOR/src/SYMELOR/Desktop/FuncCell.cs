/*
 * FuncCell carries one evaluated value with its runtime type, error and range flags and an
 * optional sheet, row, column, address and formula, and FcRange is a list of them used as operand
 * and result, with conversions to number, string and bool cells. Between Init and CleanUp every
 * FuncCell constructor appends the new cell to a static list. RegisterCC turns the addressed cells
 * collected since its previous call into one caller-to-callees record. AnalyzeRel then repeatedly
 * moves callers whose callees are all placed into an ordered range, so referenced cells come
 * before the cells that refer to them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Windows.Forms;
using XLParser;
using Irony.Parsing;
using ClosedXML.Excel;
namespace SYMELOR.Desktop
{
    internal class FuncCell
    {
        /// <summary>
        /// objVal and objType are kept in step by the value constructor and MakeErrorCell; a null
        /// objType means an empty token or a cell made with the parameterless constructor.
        /// </summary>
        public object objVal;
        public Type objType;
        public ParseTreeNode rootNode;
        public bool isRange = false;
        public bool isEmptyToken = false;
        public bool isError = false;
        /// <summary>
        /// -1 in xSheetID, row and col means no position; RegisterCC skips cells that have no sheet
        /// or no address, and isInList(FcRange) never matches an unaddressed cell.
        /// </summary>
        public int xSheetID = -1;
        public int col = -1;
        public int row = -1;
        public string strA1 = "";
        public string nodeName = "";
        public string strFormula = "";

        /// <summary>
        /// Sets no value and no isEmptyToken flag; in this file it is always followed by
        /// MakeErrorCell. Like the other constructor, it registers the cell while tracking is
        /// active.
        /// </summary>
        public FuncCell()
        {
            if (lstReferedCell != null)
                lstReferedCell.Add(this);
        }
        /// <summary>
        /// A null argument makes an empty token and an FcRange argument sets isRange; for example,
        /// new FuncCell(2.0) gets objType double and both flags false.
        /// </summary>
        public FuncCell(object i)
        {
            isRange = isEmptyToken = false;
            if (i == null)
            {
                objVal = null;
                objType = null;
                isEmptyToken = true;
            }
            else
            {
                objVal = i;
                objType = i.GetType();

                if (objType == typeof(FcRange))
                {
                    isRange = true;
                }
            }
            if (lstReferedCell != null)
                lstReferedCell.Add(this);
        }
        /// <summary>
        /// The comparison ignores letter case and sheet, so "a1" on one sheet equals "A1" on any
        /// other.
        /// </summary>
        public bool isEqualA1(FuncCell other)
        {
            if (strA1.ToLower() == other.strA1.ToLower())
                return true;
            return false;
        }
        /// <summary>
        /// Matches on the address alone, unlike the FcRange overload, which also needs the same
        /// sheet.
        /// </summary>
        public bool isInList(List<FuncCell> lstFuncCell)
        {
            foreach (FuncCell fc in lstFuncCell)
                if (isEqualA1(fc))
                    return true;

            return false;
        }
        public bool isInList(FcRange fcRange)
        {
            if (strA1 == "") return false;
            foreach (FuncCell fc in fcRange)
                if (strA1.ToLower() == fc.strA1.ToLower() && xSheetID == fc.xSheetID)
                    return true;

            return false;
        }
        /// <summary>
        /// Returns a new bool cell, the shared fcFalse for a double 0.0 or a DateTime whose OLE
        /// Automation value is 0.0, a #VALUE! error for strings, and fcTrue for everything else,
        /// including an empty cell with no type.
        /// </summary>
        public FuncCell BoolValue()
        {
            if (objType == typeof(bool))
                return new FuncCell((bool)objVal);
            else if (objType == typeof(DateTime))
            {
                if (((DateTime)objVal).ToOADate() == 0.0)
                    return fcFalse;
                else
                    return fcTrue;
            }
            else if (objType == typeof(Double))
            {   // 数値型の場合
                if ((double)objVal == 0.0)
                    return fcFalse;
                else
                    return fcTrue;
            }
            else if (objType == typeof(string))
                return new FuncCell().MakeErrorCell("#VALUE!", "文字列 ⇒ boolは変換不可(BoolValue)");

            return fcTrue;  // objはなにか値があれば、trueと解釈
        }

        /// <summary>
        /// Shared instances are handed out by BoolValue and ValuesAsBool, so changing one, for
        /// example with MakeErrorCell, would change every result that holds it.
        /// </summary>
        internal static FuncCell fcTrue = new FuncCell(true);
        internal static FuncCell fcFalse = new FuncCell(false);

        #region Rel_Analysis

        static List<FuncCell> lstReferedCell = null;//  セル参照のリスト -> 被参照のリストの生成

        static List<CallerCallee> lstCallRel = null;//   「Caller」-「Callee」List（参照するセルと参照されるセル）

        /// <summary>
        /// Holds one RegisterCC result; AnalyzeRel treats the caller as ready once removeCaller has
        /// emptied its Callee list.
        /// </summary>
        internal class CallerCallee
        {
            public FuncCell Caller;
            public List<FuncCell> Callee = new List<FuncCell>();
        }

        /// <summary>
        /// Starts tracking: from here every constructed FuncCell is appended to lstReferedCell, and
        /// RegisterCC and AnalyzeRel work on these fresh lists.
        /// </summary>
        public static void Init(bool sw)
        {
            lstReferedCell = new List<FuncCell>();
            lstCallRel = new List<CallerCallee>();
        }
        public static void CleanUp()
        {
            lstReferedCell = null;
            lstCallRel = null;
        }

        /// <summary>
        /// Changes this cell in place and returns it, so it can be chained after new FuncCell();
        /// isEmptyToken and the address fields stay as they were.
        /// </summary>
        internal FuncCell MakeErrorCell(string errType, string errMsg)
        {
            isError = true;
            objVal = new CellFuncException(errType, errMsg);
            objType = typeof(CellFuncException);

            return this;
        }

        /// <summary>
        /// Call after evaluating formulaCell. It reads every cell built since Init or the previous
        /// RegisterCC and keeps the first cell per key, such as "2!B3". It keeps only those also in
        /// fcrBase, matched by sheet and case-insensitive address, stores them as callees and
        /// starts an empty list for the next formula.
        /// </summary>
        public static void RegisterCC(FuncCell formulaCell, FcRange fcrBase)
        {
            // 参照セルの重複削除
            Dictionary<string, FuncCell> dicFormulaRef = new Dictionary<string, FuncCell>();
            foreach (FuncCell ffcc in lstReferedCell)
            {
                string addr = ffcc.strA1;
                // Skips cells with no sheet or no address; duplicates are removed by sheet and
                // address.
                if (ffcc.xSheetID != -1 && addr.Length > 0)
                {
                    string key = ffcc.xSheetID.ToString() + "!" + addr;
                    if (!dicFormulaRef.ContainsKey(key))
                        dicFormulaRef.Add(key, ffcc);
                }
            }

            CallerCallee lstRegister = new CallerCallee();
            lstRegister.Caller = formulaCell;
            foreach (FuncCell fc in dicFormulaRef.Values)
            {
                if (fc.isInList(fcrBase))
                    lstRegister.Callee.Add(fc);
            }
            lstCallRel.Add(lstRegister);

            lstReferedCell = new List<FuncCell>();
        }

        /// <summary>
        /// Holds the ordered output, rebuilt by each AnalyzeRel(ref) call and filled one cell per
        /// pass by AnalyzeRel().
        /// </summary>
        static FcRange xRange = new FcRange();
        /// <summary>
        /// Replaces baseRange with the registered callers in dependency order. Example: A1 refers
        /// to B1 and B1 refers to nothing in the base range. The first pass adds B1 and strips it
        /// from A1's callees, the second adds A1, and the third finds nothing and ends, giving [B1,
        /// A1]. Cells in a reference cycle never reach zero callees and are left out, as are cells
        /// never passed to RegisterCC.
        /// </summary>
        public static void AnalyzeRel(ref FcRange baseRange)
        {
            xRange = new FcRange();
            while (!AnalyzeRel()) ;
            baseRange = xRange;
        }

        /// <summary>
        /// Writes one "sheet name : address" line per cell, looking each sheet id up in
        /// FileIO.dicIdSheetName, to a fixed file whose name ends in baseRange plus n, overwriting
        /// that file.
        /// </summary>
        public static void DumpRange(FcRange baseRange, int n)
        {
            StringBuilder sbb = new StringBuilder();
            foreach (FuncCell fc in baseRange)
            {
                sbb.Append( FileIO.dicIdSheetName[fc.xSheetID]);
                sbb.Append(" : ");
                sbb.AppendLine( fc.strA1);
            }
            File.WriteAllText("d:\\devuser\\desktop\\baseRange" + n.ToString() + ".txt", sbb.ToString());
        }

        /// <summary>
        /// One pass takes the first caller, in registration order, that has no callees left and is
        /// not yet in xRange, appends it, strips it from all callee lists and returns false so the
        /// loop runs again. It returns true when no such caller remains. Contains compares FuncCell
        /// references.
        /// </summary>
        public static bool AnalyzeRel()
        {
            for (int i = 0; i < lstCallRel.Count; i++)
            {
                CallerCallee thisCallRel = lstCallRel[i];
                if (thisCallRel.Callee.Count == 0 && !xRange.Contains(thisCallRel.Caller))
                {
                    xRange.Add(thisCallRel.Caller);
                    removeCaller(thisCallRel.Caller);
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Matches by address and sheet.
        /// </summary>
        static void removeCaller(FuncCell cellToRemove)
        {
            // Rebuilds every callee list without the removed cell, so a caller becomes ready once
            // all the cells it referenced have been placed.
            for (int i = 0; i < lstCallRel.Count; i++)
            {
                CallerCallee thisCallRel = lstCallRel[i];
                List<FuncCell> newCallees = new List<FuncCell>();
                foreach (FuncCell fc in thisCallRel.Callee)
                {
                    if (!(fc.isEqualA1(cellToRemove) && fc.xSheetID == cellToRemove.xSheetID))
                        newCallees.Add(fc);
                }
                thisCallRel.Callee = newCallees;
            }
        }

        public static void MarkBaseRange(ref FcRange baseRange)
        {
            List<string> addrList = new List<string>();
            foreach (FuncCell ffcc in lstReferedCell)
            {
                if (ffcc.xSheetID != -1)
                {
                    string addr = ffcc.xSheetID.ToString() + "!" + ffcc.strA1.ToLower();
                    addrList.Add(addr);
                }
            }

            // From here constructors stop registering cells, and Init must run again before
            // RegisterCC or AnalyzeRel.
            CleanUp();
        }
        #endregion

    }
    /// <summary>
    /// Stored as the objVal of error cells rather than thrown. ToString returns only the code, so
    /// converting an error cell to text yields, for example, "#VALUE!", while ErrorMsg keeps the
    /// detail.
    /// </summary>
    internal class CellFuncException : Exception
    {
        internal string ErrorCode = "";
        internal string ErrorMsg = "";
        internal CellFuncException(string _code, string _msg)
        {
            ErrorCode = _code;
            ErrorMsg = _msg;
        }
        public override string ToString()
        {
            return ErrorCode;
        }
    }

    /// <summary>
    /// セル評価時等に使用される【Singleton】(k:size=1)な場合もあるので、一律Range呼ぶ
    /// </summary>
    internal class FcRange : List<FuncCell>
    {
        /// <summary>
        /// cellType is set only by MakeSingleton; the conversion methods leave it and the count
        /// fields at their defaults on the ranges they return.
        /// </summary>
        public Type cellType;
        internal bool IsSingleton = false;
        internal bool ISError = false;
        public int columnCount = -1;
        public int rowCount = -1;

        public FcRange() { }

        /// <summary>
        /// A single range holding one empty-token cell, shared by all its users, so adding to it
        /// changes it for all of them.
        /// </summary>
        internal static FcRange EmptySingleton = new FcRange().MakeSingleton(null);
     
        /// <summary>
        /// The MakeSingleton overloads append to the range rather than replace its contents, so
        /// they suit a new FcRange, and SingleValue reads this[0].
        /// </summary>
        public FcRange MakeSingleton(object obj)
        {
            FuncCell ffcc = new FuncCell(obj);
            cellType = ffcc.objType;
            this.Add(ffcc);
            IsSingleton = true;
            return this;
        }

        public FcRange MakeSingleton(string nodeTypeName, object obj)
        {
            FuncCell ffcc = new FuncCell(obj);
            this.Add(ffcc);
            ffcc.nodeName = nodeTypeName;
            cellType = ffcc.objType;
            IsSingleton = true;
            return this;
        }
        /// <summary>
        /// Fills in the position: DdlSource.A1toR1C1 turns the address into [row, column], and the
        /// raw formula at that position on xSheet is looked up.
        /// </summary>
        public FcRange MakeSingleton(string nodeTypeName, string addr, int xSheet, object obj)
        {
            FuncCell ffcc = new FuncCell(obj);
            this.Add(ffcc);
            ffcc.nodeName = nodeTypeName;
            ffcc.strA1 = addr;
            int[] row_col = DdlSource.A1toR1C1(addr);
            ffcc.row = row_col[0];
            ffcc.col = row_col[1];
            ffcc.xSheetID = xSheet;
            ffcc.strFormula = CellFuncMan.FindFormulaRaw(row_col[0], row_col[1], xSheet);
            cellType = ffcc.objType;
            IsSingleton = true;
            return this;
        }

        internal FcRange MakeError(string errType, string errMsg)
        {
            FuncCell errorFC = (new FuncCell()).MakeErrorCell(errType, errMsg);
            this.Add(errorFC);
            IsSingleton = true;
            ISError = true;
            return this;
        }
        internal FcRange MakeError(FuncCell errorCell)
        {
            this.Add(errorCell);
            IsSingleton = true;
            ISError = true;
            return this;
        }

        /// <summary>
        /// Returns null both for a non-singleton range and for a singleton holding an empty token.
        /// </summary>
        public object SingleValue()
        {
            if (this.IsSingleton) return this[0].objVal;
            return null;
        }
        /// <summary>
        /// Strict conversion: doubles are copied and DateTime becomes its OLE Automation number,
        /// for example noon on the OLE base day gives 0.5. Empty, bool, string and error cells all
        /// become NaN, so no error cells are produced.
        /// </summary>
        public FcRange ValuesAsDouble()
        {
            FcRange numFcRng = new FcRange();
            foreach (FuncCell _fc in this)
            {
                object val = _fc.objVal;
                if (_fc.objType == null || _fc.objVal == null)
                    numFcRng.Add(new FuncCell(double.NaN));
                else if (_fc.objType == typeof(double))
                    numFcRng.Add(new FuncCell((double)_fc.objVal));
                else if (_fc.objType == typeof(DateTime))
                {
                    DateTime tm = (DateTime)_fc.objVal;
                    numFcRng.Add(new FuncCell(tm.ToOADate()));
                }
                else if (_fc.objType == typeof(bool))
                    numFcRng.Add(new FuncCell(double.NaN));
                else
                    numFcRng.Add(new FuncCell(double.NaN));
                
            }
            return numFcRng;
        }

        /// <summary>
        /// Empty tokens pass through as the same object; bool gives 1.0 or 0.0 and an empty string
        /// 0.0. Any other value, including an incoming error cell, becomes a new #VALUE! cell whose
        /// message contains the old value's text.
        /// </summary>
        public FcRange ValuesAsDouble2()
        {
            FcRange numFcRng = new FcRange();
            foreach (FuncCell _fc in this)
            {
                object val = _fc.objVal;
                if (_fc.isEmptyToken) 
                    numFcRng.Add(_fc);
                else if (_fc.objType == typeof(double))
                    numFcRng.Add(new FuncCell((double)_fc.objVal));
                else if (_fc.objType == typeof(DateTime))
                {
                    DateTime tm = (DateTime)_fc.objVal;
                    numFcRng.Add(new FuncCell(tm.ToOADate()));
                }
                else if (_fc.objType == typeof(bool))
                {
                    if ((bool)_fc.objVal)
                        numFcRng.Add(new FuncCell(1.0));
                    else
                        numFcRng.Add(new FuncCell(0.0));
                }
                else if (_fc.objType == typeof(string) && _fc.objVal.ToString().Length == 0)
                    numFcRng.Add(new FuncCell(0.0));
                else
                    numFcRng.Add(new FuncCell().MakeErrorCell("#VALUE!", "非数値の要素:" + _fc.objVal.ToString() + "<ValueAsDouble2>"));

            }
            return numFcRng;
        }
        /// <summary>
        /// Like ValuesAsDouble2, except that an empty string gives NaN instead of 0.0 and other
        /// text is parsed as a number. The type checks run before the empty-token check.
        /// </summary>
        public FcRange ValuesAsDouble3()
        {
            FcRange numFcRng = new FcRange();
            foreach (FuncCell _fc in this)
            {
                object val = _fc.objVal;
               
                if (_fc.objType == typeof(double))
                    numFcRng.Add(new FuncCell((double)_fc.objVal));
                else if (_fc.objType == typeof(DateTime))
                {
                    DateTime tm = (DateTime)_fc.objVal;
                    numFcRng.Add(new FuncCell(tm.ToOADate()));
                }
                else if (_fc.objType == typeof(bool))
                {
                    if ((bool)_fc.objVal)
                        numFcRng.Add(new FuncCell(1.0));
                    else
                        numFcRng.Add(new FuncCell(0.0));
                }
                else if (_fc.isEmptyToken)
                    numFcRng.Add(_fc);
                else if (_fc.objType == typeof(string) && _fc.objVal.ToString().Length == 0)
                    numFcRng.Add(new FuncCell(double.NaN));
                else
                {
                    double val2;
                    // Parsing follows the current culture's number format; text such as "12.5" can
                    // parse, while "abc" or an error code such as "#VALUE!" gives a #VALUE! cell.
                    if (double.TryParse(_fc.objVal.ToString(), out val2))
                        numFcRng.Add(new FuncCell(val2));
                    else
                        numFcRng.Add(new FuncCell().MakeErrorCell("#VALUE!", "非数値の要素:" + _fc.objVal.ToString() + "<ValueAsDouble2>"));
                }
            }
            return numFcRng;
        }
        /// <summary>
        /// A null value gives "", bool gives "TRUE" or "FALSE", and DateTime gives its OLE
        /// Automation number as text, so noon on the OLE base day gives "0.5" in a culture using a
        /// point. Error cells give their code, and other values give ToString.
        /// </summary>
        public FcRange ValuesAsString()
        {
            FcRange strFcRng = new FcRange();
            foreach (FuncCell _fc in this)
            {
                object val = _fc.objVal;
              
                string str = "";
                if (val != null)
                {
                    str = (_fc.objVal).ToString();
                }
                if (_fc.objType == typeof(bool))
                {
                    if ((bool)_fc.objVal)
                        str = "TRUE";
                    else
                        str = "FALSE";
                }
                else if (_fc.objType == typeof(DateTime))
                {
                    DateTime tm = (DateTime)val;
                    double d = tm.ToOADate();
                    str = d.ToString();
                }
                strFcRng.Add((new FuncCell(str)));
            }
            return strFcRng;
        }

        /// <summary>
        /// Plain ToString with no special cases, so bool gives "True" or "False" and every cell
        /// must have a non-null value.
        /// </summary>
        public FcRange ValuesAsString0()
        {
            FcRange strFcRng = new FcRange();
            foreach (FuncCell _fc in this)
            {
                object val = _fc.objVal;
                string str = (_fc.objVal).ToString();
                strFcRng.Add((new FuncCell(str)));
            }
            return strFcRng;
        }
        /// <summary>
        /// Null or empty-string values give #VALUE!, and bool cells pass through unchanged. A
        /// string gives fcTrue only for "true" in any case and fcFalse otherwise, so "yes" reads as
        /// false. A double gives fcFalse only for zero, error cells pass through, and any other
        /// type, such as DateTime, gives fcTrue.
        /// </summary>
        public FcRange ValuesAsBool()
        {
            FcRange boolFcRng = new FcRange();
            foreach (FuncCell _fc in this)
            {
                object val = _fc.objVal;
                if (_fc.objVal == null || _fc.objVal.ToString().Length == 0)
                    boolFcRng.Add((new FuncCell()).MakeErrorCell("#VALUE!", "BOOL解釈不能（NULL / '')<ValueAsBool>"));
                else if (_fc.objVal.GetType() == typeof(bool))
                    boolFcRng.Add(_fc);
                else if (_fc.objType == typeof(string))
                {
                    if (_fc.objVal.ToString().ToLower() == "true")
                        boolFcRng.Add(FuncCell.fcTrue);
                    else
                        boolFcRng.Add(FuncCell.fcFalse);
                }
                else if (_fc.objType == typeof(double))
                {
                    if ((double)_fc.objVal == 0)
                        boolFcRng.Add(FuncCell.fcFalse);
                    else
                        boolFcRng.Add(FuncCell.fcTrue);
                }
                else if (_fc.isError)
                    boolFcRng.Add(_fc);
                // それ以外はTrue
                else
                    boolFcRng.Add(FuncCell.fcTrue);
            }
            return boolFcRng;
        }
        /// <summary>
        /// Same as ValuesAsBool, except that a string other than "true" or "false" in any case
        /// becomes #VALUE! instead of false.
        /// </summary>
        public FcRange ValuesAsBool2()
        {
            FcRange boolFcRng = new FcRange();
            foreach (FuncCell _fc in this)
            {
                object val = _fc.objVal;
                if (_fc.objVal == null || _fc.objVal.ToString().Length == 0)
                    boolFcRng.Add((new FuncCell()).MakeErrorCell("#VALUE!", "BOOL解釈不能（NULL / '')<ValueAsBool>"));
                else if (_fc.objVal.GetType() == typeof(bool))
                    boolFcRng.Add(_fc);
                else if (_fc.objType == typeof(string))
                {
                    if (_fc.objVal.ToString().ToLower() == "true")
                        boolFcRng.Add(FuncCell.fcTrue);
                    else if (_fc.objVal.ToString().ToLower() == "false")
                        boolFcRng.Add(FuncCell.fcFalse);
                    else
                        boolFcRng.Add((new FuncCell()).MakeErrorCell("#VALUE!", "BOOL解釈不能（NULL / '')<ValueAsBool>"));
                }
                else if (_fc.objType == typeof(double))
                {
                    if ((double)_fc.objVal == 0)
                        boolFcRng.Add(FuncCell.fcFalse);
                    else
                        boolFcRng.Add(FuncCell.fcTrue);
                }
                else if (_fc.isError)
                    boolFcRng.Add(_fc);
                // それ以外はTrue
                else
                    boolFcRng.Add(FuncCell.fcTrue);
            }
            return boolFcRng;
        }
    }
}
