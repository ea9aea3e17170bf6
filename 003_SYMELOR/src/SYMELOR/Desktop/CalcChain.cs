/*
 * Holds two public strings, i and r, which the constructor sets and nothing else changes.
 */
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace SYMELOR.Desktop
{
    internal class CalcChain
    {
        public string i;
        public string r;
        public CalcChain(string _i, string _r)
        {
            i = _i;
            r = _r;
        }
    }
}
