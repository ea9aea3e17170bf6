/*
 * Pairs a date string with a float value for one day.
 */
using System.Windows.Forms;

namespace SYMELOR.Desktop
{
public class AveTempData
{
	// 属性
	//   日付、平均温度日変化値
	public string Date { get; set; }
	public float Value { get; set; }
}
}
