/*
 * Pairs a start date with an end date in two public, writable fields.
 */
using System;

namespace SYMELOR.Desktop
{
    public class DatePair
    {
        public DateTime StartDate;
        public DateTime EndDate;

        /// <summary>
        /// Stores both values as given, without checking that start precedes end.
        /// </summary>
        public DatePair(DateTime d0, DateTime dx)
        {
            StartDate = d0;
            EndDate = dx;
        }
    }
}
