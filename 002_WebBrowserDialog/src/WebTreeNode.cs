/*
 * Tree node for one server path: Path is stored without trailing slashes, and the displayed Text
 * joins it to the static Host shared by all nodes, so Host is set first.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace WebBrowserDialog
{
    public class WebTreeNode : TreeNode
    {
        public static string Host;

        public string Path;
        public List<DavEntry> lstDavEntry;
        public WebTreeNode(string startpath)
        {
            lstDavEntry = new List<DavEntry>();

            Path = startpath.TrimEnd('/');
            Text = _FullPath;   //  used for view in tree
        }
        public string _FullPath
        {
            get { return (Host + "/" + Path).TrimEnd('/'); }
        }
        public void AddFileEntry(DavEntry de)
        {
            lstDavEntry.Add(de);
        }
        public void Select()
        {
            // Needs the node attached to a TreeView.
            TreeView.SelectedNode = this;
            EnsureVisible();
        }
    }
}
