/*
 * Checks the range boundary values of sixteen color areas against each other and against the
 * selected data. The constructor takes the shared ErrorManager and scans one data column once,
 * recording whether all its non-empty values read as numbers or as dates.
 * validateInputAndSizeAndDGV copies the sixteen top/end option pairs into
 * SlidingMenuPainterAreaChoice. It then checks the order within each row and between rows, and
 * adds at most one message to the ErrorManager along with 1-based row locations. validatePare
 * separately counts how many of a top/end pair are filled.
 */
using System;
using System.Globalization;

using System.Data;

namespace SYMELOR.Desktop.SlidingMenu
{
	/// <summary>
	/// 入力チェック用クラス
	/// </summary>
	class InputValidator
	{
		/// <summary>
		/// Shared singleton instance; results are reported by adding messages and locations here
		/// rather than by return values.
		/// </summary>
		private ErrorManager errorManager;

		/// <summary>
		/// 空でない範囲が存在し、全て数値で認識できるかどうか
		/// </summary>
		public bool BAllDecimalDGV
		{
			get
			{
				return bAllDecimalDGV;
			}
		}

		/// <summary>
		/// 空でない範囲が存在し、全て日付で認識できるかどうか
		/// </summary>
		public bool BAllDateDGV
		{
			get
			{
				return bAllDateDGV;
			}
		}
		/// <summary>
		/// DGVの値を全てdecimal（数値）とみなせるかどうか
		/// </summary>
		bool bAllDecimalDGV = true;

		/// <summary>
		/// DGVの値を全てdatetime（日付）とみなせるかどうか
		/// </summary>
		bool bAllDateDGV = true;


		/// <summary>
		/// コンストラクタでエラー集約クラス参照を獲得
		/// </summary>
		public InputValidator(){
			// DGVflag runs only here, so both data flags reflect the table as it is at
			// construction and later table changes are not seen by this instance.
			errorManager = ErrorManager.Instance;

			//DGV関連の全decimal,date可能かの情報をセット
			DGVflag();
		}

		/// <summary>
		/// txAreaTxtに入っている上と下の値の情報をもとに入力が正しいかを判定する
		/// </summary>
		public int validatePare(string txAreaNumTop, string txAreaNumEnd,int num)
		{
			//両方空の場合は0を返す
			if (string.IsNullOrWhiteSpace(txAreaNumTop) && string.IsNullOrWhiteSpace(txAreaNumEnd))
			{
				// Whitespace-only text counts as empty, so "  " with "" also gives 0.
				return 0;
			}
			//上下が埋まっている場合は2を返す
			if (!string.IsNullOrWhiteSpace(txAreaNumTop) && !string.IsNullOrWhiteSpace(txAreaNumEnd))
			{
				return 2;
			}
			//片方の入力が埋まっている場合は1を返す
			return 1;
		}

		/// <summary>
		/// ３つの入力チェック
		/// ①decimalかdatetimeをはっきり区別できる
		/// 　②上の値が下の値以下になっているかチェック
		/// 　③上から下の値が昇順かどうかチェック
		/// </summary>
		public void validateInputAndSizeAndDGV(){
			// flac_decimal and flac_date start true and only ever fall, so once any row fails one
			// type's parse, later rows skip that type's checks. tate tracks top ≤ end within a
			// row, and yoko tracks that each top is not below the previous row's end.
			bool flac_decimal = true, flac_date = true, yoko = true, tate=true;

			// The values are stored in the shared arrays before any check, so readers of
			// txAreaTop/txAreaEnd see them even when validation fails.
			SlidingMenuPainterAreaChoice.txAreaTop[0] = Options.ColorArea1Top;
			SlidingMenuPainterAreaChoice.txAreaEnd[0] = Options.ColorArea1End;
			SlidingMenuPainterAreaChoice.txAreaTop[1] = Options.ColorArea2Top;
			SlidingMenuPainterAreaChoice.txAreaEnd[1] = Options.ColorArea2End;
			SlidingMenuPainterAreaChoice.txAreaTop[2] = Options.ColorArea3Top;
			SlidingMenuPainterAreaChoice.txAreaEnd[2] = Options.ColorArea3End;
			SlidingMenuPainterAreaChoice.txAreaTop[3] = Options.ColorArea4Top;
			SlidingMenuPainterAreaChoice.txAreaEnd[3] = Options.ColorArea4End;
			SlidingMenuPainterAreaChoice.txAreaTop[4] = Options.ColorArea5Top;
			SlidingMenuPainterAreaChoice.txAreaEnd[4] = Options.ColorArea5End;
			SlidingMenuPainterAreaChoice.txAreaTop[5] = Options.ColorArea6Top;
			SlidingMenuPainterAreaChoice.txAreaEnd[5] = Options.ColorArea6End;
			SlidingMenuPainterAreaChoice.txAreaTop[6] = Options.ColorArea7Top;
			SlidingMenuPainterAreaChoice.txAreaEnd[6] = Options.ColorArea7End;
			SlidingMenuPainterAreaChoice.txAreaTop[7] = Options.ColorArea8Top;
			SlidingMenuPainterAreaChoice.txAreaEnd[7] = Options.ColorArea8End;
			SlidingMenuPainterAreaChoice.txAreaTop[8] = Options.ColorArea9Top;
			SlidingMenuPainterAreaChoice.txAreaEnd[8] = Options.ColorArea9End;
			SlidingMenuPainterAreaChoice.txAreaTop[9] = Options.ColorArea10Top;
			SlidingMenuPainterAreaChoice.txAreaEnd[9] = Options.ColorArea10End;
			SlidingMenuPainterAreaChoice.txAreaTop[10] = Options.ColorArea11Top;
			SlidingMenuPainterAreaChoice.txAreaEnd[10] = Options.ColorArea11End;
			SlidingMenuPainterAreaChoice.txAreaTop[11] = Options.ColorArea12Top;
			SlidingMenuPainterAreaChoice.txAreaEnd[11] = Options.ColorArea12End;
			SlidingMenuPainterAreaChoice.txAreaTop[12] = Options.ColorArea13Top;
			SlidingMenuPainterAreaChoice.txAreaEnd[12] = Options.ColorArea13End;
			SlidingMenuPainterAreaChoice.txAreaTop[13] = Options.ColorArea14Top;
			SlidingMenuPainterAreaChoice.txAreaEnd[13] = Options.ColorArea14End;
			SlidingMenuPainterAreaChoice.txAreaTop[14] = Options.ColorArea15Top;
			SlidingMenuPainterAreaChoice.txAreaEnd[14] = Options.ColorArea15End;
			SlidingMenuPainterAreaChoice.txAreaTop[15] = Options.ColorArea16Top;
			SlidingMenuPainterAreaChoice.txAreaEnd[15] = Options.ColorArea16End;
			
			//判定
			for (int i = 0; i < 16; i++)
			{
				string valueUp = SlidingMenuPainterAreaChoice.txAreaTop[i].ToString();
				string valueDown = SlidingMenuPainterAreaChoice.txAreaEnd[i].ToString();
				string valueBefUp;
				// Text that never parses as either type; the i != 0 guards below also keep row 0
				// out of the neighbour comparison.
				if (i == 0) { valueBefUp = "処理を行わない。"; }
				else { valueBefUp = SlidingMenuPainterAreaChoice.txAreaEnd[i - 1].ToString(); }

				decimal dcup,dcdow,dcbefup;
				DateTime dtup,dtdow,dtbefup;
				string[] formats = { "yyyy/MM/dd" };


				// A row with an empty top is skipped whole even if its end is filled, while a
				// filled top with an empty end fails both parses and clears both flags.
				if(valueUp.Length != 0)
				{
					if (flac_decimal){
						if (!decimal.TryParse(valueUp, out dcup) || !decimal.TryParse(valueDown, out dcdow))
						{
							flac_decimal = false;
						}
						else
						{
							//現在カラムのup<down判定
							if (dcup > dcdow)
							{
								tate = false;
								// Locations are 1-based row numbers, so the first row is reported
								// as 1.
								errorManager.AddErrorLocations(i + 1);
							}
							else if(i!=0)
							{
								// Example: with rows (1,5) then (3,8), the previous end 5 is
								// greater than the top 3, so yoko goes false and location 2 is
								// recorded.
								if(decimal.TryParse(valueBefUp, out dcbefup))
								if (dcbefup > dcup)
								{
									yoko = false;
									errorManager.AddErrorLocations(i + 1);
								}
							}
						}
					}
					
					if (flac_date)
					{
						// A null provider parses with the current culture, using the exact pattern
						// "yyyy/MM/dd".
						if (!DateTime.TryParseExact(valueUp, formats, null, System.Globalization.DateTimeStyles.None, out dtup) || !DateTime.TryParseExact(valueDown, formats, null, System.Globalization.DateTimeStyles.None, out dtdow))
						{
							flac_date = false;
						}
						else
						{
							if (dtup > dtdow)
							{
								tate = false;
								errorManager.AddErrorLocations(i + 1);
							}
							else if (i != 0 && DateTime.TryParseExact(valueBefUp, formats, null, System.Globalization.DateTimeStyles.None, out dtbefup) && dtbefup > dtup)
							{

								yoko = false;
								errorManager.AddErrorLocations(i + 1);
							}
						}
					}
				}
			}
			
			// Checks run in a fixed order (type, row order, row sequence, data match), and the
			// first one that fails adds its message and returns.
			if (!flac_decimal && !flac_date)
			{
				errorManager.AddErrorMessage("入力値は数値または日付（yyyy/MM/dd）に統一して入力してください。");
				return;
			}
			else if (flac_decimal & flac_date)
			{
				// Both flags are still true, for example when every top is empty and no row was
				// parsed.
				errorManager.AddErrorMessage("入力値を認識できませんでした。");
				return;
			}

			if (!tate)
			{
				errorManager.AddErrorMessage("右側の入力値が左側の入力値より大きくするか等しくなるようにしてください。");
				return;
			}

			if (!yoko)
			{
				// Reports the first location recorded, which may come from either type's pass.
				errorManager.AddErrorMessage(errorManager.ErrorLocations[0].ToString()+"番目付近について上から下へ昇順となるように入力してください。");
				return;
			}

			//全てchkが入った場合
			if (this.bAllDecimalDGV && !this.bAllDateDGV)
			{//データテーブルの情報には"数値"が指定されているが、入力は"日付"  のような場合
				// At this point exactly one of the input flags is true, because the cases where
				// they match have already returned.
				if (!flac_decimal)
				{
					errorManager.AddErrorMessage("数値の範囲設定に対して数値以外が入力されています。");
					return;
				}
			}
			else if (this.bAllDateDGV && !this.bAllDecimalDGV)
			{//データテーブルの情報には"日付"が指定されているが、入力は"数値" のような場合
				if (!flac_date)
				{
					errorManager.AddErrorMessage("日付の範囲設定に対して日付以外が入力されています。");
					return;
				}
			}
			else
			{
				// Reached when the data flags are both true or both false. An all-blank column
				// leaves both true, so this message is added even though the input passed.
				errorManager.AddErrorMessage("範囲設定の値を数値または日付として認識できません。");
			}

		}

		/// <summary>
		/// DGVの値が数値か日付か　入力はどちらでもOKだが、値がNULLはfalseとする
		/// </summary>
		private void DGVflag(){
			// The checked column is the one right after PublicKeyColumn (cn + 1).
			DataTable dt = FileIO.ShpData.DtSelected;
			int cn = SlidingMenuPainter.PublicKeyColumn;
			int rn = dt.Rows.Count;

			//一応すべての行を確認
			for (int i = 0; i < rn; i++)
			{
				decimal j;
				DateTime tmp;
				string na = dt.Rows[i][cn +1].ToString();
				string[] formats = { "yyyy/MM/dd H:mm:ss", "yyyy/MM/dd" };
					// Blank cells are skipped. Unlike the input check, the data formats also
					// accept a time part.
					if (na.Length != 0)
					{
						if (this.bAllDecimalDGV && !decimal.TryParse(na, out j))
						{
							this.bAllDecimalDGV = false;
						}
						if (this.bAllDateDGV && !DateTime.TryParseExact(na, formats, null, System.Globalization.DateTimeStyles.None, out tmp))
						{
							this.bAllDateDGV = false;
						}
					}
			}
		}
	}
}
