/*
 * Reads and writes a batch of map view settings as comma-separated text, one MapParam per line,
 * chosen through Windows file dialogs. Load replaces LstMapParam with the parsed lines and Save
 * writes them back in the same fifteen-field order, so the two must change together. Backup and
 * Restore take and reinstate a snapshot of the list. Load and Save catch every failure and show an
 * error box instead of throwing.
 */
using GMap.NET.WindowsForms;
using GMap.NET;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using EGIS.ShapeFileLib;
using System.Security.Cryptography;
using System.Globalization;

namespace SYMELOR.Desktop
{
	public class MapBatchRunner
	{
		/// <summary>
		/// MapBatch用のリスト
		/// </summary>
		public List<MapParam>	LstMapParam = new List<MapParam>();

		/// <summary>
		/// 現在処理中のindex 
		/// </summary>
		public int				xIndex = -1;

		public Point			ptCoord = new Point(0, 0);
		private List<MapParam>  MapParamBackup;

		/// <summary>
		/// ファイルを読み込む
		/// </summary>
		public void Load()
		{
			try
			{
				//ファイルダイアログにファイル名をセットする
				OpenFileDialog open = new OpenFileDialog();
				open.DefaultExt = "mpx";
				open.Filter = "mpxファイル(*.mpx)|*.mpx|すべてのファイル(*.*)|*.*";
				open.FilterIndex = 0;
				open.Title = "MapBatchファイルを選択してください";

				open.RestoreDirectory = true; //最後に開いていたフォルダを記憶する
				// Cancelling the dialog returns before Clear, so the current list is kept.
				if (open.ShowDialog() != DialogResult.OK) return;
				// The list is cleared before parsing, so a bad line stops the loop and leaves only
				// the lines before it loaded.
				LstMapParam.Clear();
				foreach (string line in File.ReadAllLines(open.FileName))
				{
					// A line such as "35.5,139.5,10,12,2,True,0,0,500,a,0,0,800,600,300" gives 15
					// fields; fewer fields throw IndexOutOfRangeException and a blank line fails
					// in Double.Parse, and both reach the error box.
					string[] ends = line.Split(',');
					MapParam param = new MapParam();


					param.PtCenter.Lat = Double.Parse(ends[0], CultureInfo.InvariantCulture);
					param.PtCenter.Lng = Double.Parse(ends[1], CultureInfo.InvariantCulture);

					param.Zoom0 = Double.Parse(ends[2], CultureInfo.InvariantCulture);
					param.ZoomX = Double.Parse(ends[3], CultureInfo.InvariantCulture);
					param.xMap = Int32.Parse(ends[4]);
					// Boolean.Parse accepts the "True"/"False" text that Save writes.
					param.bGrayscale = Boolean.Parse(ends[5]);
					param.Blur = Int32.Parse(ends[6]);
					param.Brightness = Int32.Parse(ends[7]);
					param.iWait = Int32.Parse(ends[8]);
					param.MapCopyName = ends[9];
					param.Coord.X = Int32.Parse(ends[10]);
					param.Coord.Y = Int32.Parse(ends[11]);
					param.FormSize.Width = Int32.Parse(ends[12]);
					param.FormSize.Height = Int32.Parse(ends[13]);
					param.SplitDist = Int32.Parse(ends[14]);

					LstMapParam.Add(param);
				}
			}
			catch
			{
				MessageBox.Show("MapBatchファイルの読み込みに失敗しました", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// ファイルを保存する
		/// </summary>
		public void Save()
		{
			try
			{

				//ファイルダイアログにファイル名をセットする
				SaveFileDialog save = new SaveFileDialog();
				save.DefaultExt = "mpx";
				save.Filter = "MPXファイル(*.mpx)|*.mpx|すべてのファイル(*.*)|*.*";
				save.FilterIndex = 0;
				save.Title = "MapBatchファイルを保存します";

				save.RestoreDirectory = true; // 最後にファイルを開いたフォルダを記憶する
				if (save.ShowDialog() != DialogResult.OK) return;
				// An empty list writes an empty file, which Load reads back as an empty list.
				string text = "";
				{
					foreach (MapParam param in LstMapParam)
					{
						// Decimal values are written with the invariant culture, and Load parses
						// them with it too, so the decimal mark never collides with the separator.
						text += param.PtCenter.Lat.ToString(CultureInfo.InvariantCulture) + ",";
						text += param.PtCenter.Lng.ToString(CultureInfo.InvariantCulture) + ",";
						text += param.Zoom0.ToString(CultureInfo.InvariantCulture) + ",";
						text += param.ZoomX.ToString(CultureInfo.InvariantCulture) + ",";
						text += param.xMap.ToString() + ",";
						text += param.bGrayscale.ToString() + ",";
						text += param.Blur.ToString() + ",";
						text += param.Brightness.ToString() + ",";
						text += param.iWait.ToString() + ",";
						text += param.MapCopyName + ",";

						text += param.Coord.X.ToString() + ",";
						text += param.Coord.Y.ToString() + ",";
						text += param.FormSize.Width.ToString() + ",";
						text += param.FormSize.Height.ToString() + ",";
						// Each record ends with a newline, so ReadAllLines in Load sees one record
						// per line.
						text += param.SplitDist.ToString() + "\n";
					}
					File.WriteAllText(save.FileName, text);
				}
			}
			catch
			{
				MessageBox.Show("MapBatchファイルの保存に失敗しました", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}


		public void Backup()
		{
			// A new list is built, so later adds or removes on LstMapParam leave the snapshot
			// unchanged.
			MapParamBackup = new List<MapParam>(LstMapParam);
		}

		public void Restore()
		{
			// A new list is built again, so the same snapshot can be restored repeatedly; without
			// a prior Backup the backup is null and the List constructor throws
			// ArgumentNullException, which is not caught here.
			LstMapParam = new List<MapParam>(MapParamBackup);
		}

	}
}
