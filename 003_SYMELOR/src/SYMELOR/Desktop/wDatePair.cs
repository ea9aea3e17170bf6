/*
 * Holds a start and an end DateTime, both set by the constructor.
 */
using System;
using System.Windows.Forms;

namespace SYMELOR.Desktop
{
public class wDatePair
{
	public DateTime StartDate;
	public DateTime EndDate;

	public wDatePair(DateTime d0, DateTime dx)
	{
		this.StartDate = d0;
		this.EndDate = dx;
	}
}
}
