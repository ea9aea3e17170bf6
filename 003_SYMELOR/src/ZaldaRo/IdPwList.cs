/*
 * Keeps an ordered list of ID and password pairs, read from and written back to comma-separated
 * lines. load splits text on newlines, takes the first two columns of each line and appends them
 * without a duplicate check, while Add(IDPW) skips an ID already present and Remove drops the
 * first pair with a matching ID. The list is its own enumerator, so every foreach over it shares
 * one position.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace ZaldaRo
{
    class IdPwList : System.Collections.IEnumerator, System.Collections.IEnumerable
    {
        System.Collections.Generic.List<IDPW> lstIDPW = new System.Collections.Generic.List<IDPW>();

        int position = -1;

        public override string ToString()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            foreach (IDPW idpw in lstIDPW)
            {
                sb.Append(idpw.ToString() + "\n");
            }
            if (sb.Length > 0)
            {
                // Drops the final newline, so two pairs give "a,1\nb,2" with no trailing break.
                sb.Length -= 1;
            }
            return sb.ToString();
        }

        /// <summary>
        /// Appends unconditionally, unlike Add(IDPW), so the same ID can appear twice.
        /// </summary>
        public void Add(string id, string pw)
        {
            lstIDPW.Add(new IDPW(id, pw));
        }

        internal static IdPwList load(string src)
        {
            if (src.Length == 0)
            {
                return new IdPwList();
            }
            IdPwList lst = new IdPwList();
            foreach (string line in src.Split('\n'))
            {
                if (line.Length == 0)
                {
                    continue;
                }
                // Trim strips a trailing '\r' from CRLF text; extra columns are ignored, so
                // "a,b,c" gives ID "a" and PW "b".
                string[] cols = line.Trim().Split(',');
                // Lines without a comma, including whitespace-only ones, are skipped.
                if (cols.Length < 2)
                {
                    continue;
                }
                lst.Add(cols[0], cols[1]);
            }
            return lst;
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            // The list is its own enumerator and shares one position, which is reset here so
            // each walk starts from the beginning.
            Reset();
            return (System.Collections.IEnumerator)this;
        }

        public bool MoveNext()
        {
            position++;
            return (position < lstIDPW.Count);
        }
        public void Reset()
        {
            position = -1;
        }
        public object Current
        {
            get
            {
                // Only valid after MoveNext returned true; at -1 or past the end the list indexer
                // throws.
                return lstIDPW[position];
            }
        }

        /// <summary>
        /// Matches on ID alone, ignoring PW; does nothing if no ID matches.
        /// </summary>
        public void Remove(IDPW _idpw)
        {
            bool found = false;
            IDPW exist = null;
            foreach(IDPW idpw in lstIDPW)
            {
                if(idpw.ID == _idpw.ID)
                {
                    found = true;
                    exist = idpw;
                    break;
                }
            }
            if (found)
            {
                lstIDPW.Remove(exist);
            }
        }

        public void Add(IDPW _idpw)
        {
            bool found = false;
            foreach (IDPW idpw in lstIDPW)
            {
                if (idpw.ID == _idpw.ID)
                {
                    found = true;
                    break;
                }
            }
            if (!found)
            {
                lstIDPW.Add(_idpw);
            }
        }

        public int Count()
        {
            return lstIDPW.Count;
        }
    }


    class IDPW
    {
        internal string ID = "";
        internal string PW = "";

        public IDPW(string _id, string _pw)
        {
            ID = _id;
            PW = _pw;
        }

        /// <summary>
        /// Same layout that load parses, so a comma inside ID would shift the columns on reload.
        /// </summary>
        public override string ToString()
        {
            return ID + "," + PW;
        }
    }
}
