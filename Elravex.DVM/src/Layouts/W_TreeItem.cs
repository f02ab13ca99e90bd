/*
 * Wraps a Node as a tree item with child items, and orders a tree of them by the indoor units it
 * contains. IdMode comes straight from the indoor unit when the node is one; otherwise it is
 * summarized from the children, with HT taking precedence over HE. Sort reorders children
 * recursively by Order, a key built from the largest PowerLineCount among HT indoor units in the
 * whole subtree, or among HE units when no HT unit exists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using Elravex.DVM.Models;

namespace Elravex.DVM.Layouts
{
    public class W_TreeItem:IComparable<W_TreeItem>
    {
        public Node Node;
        public string IdMode
        {
            get
            {
                if (Node is P_InDoor)
                    return (Node as P_InDoor).DvmInDoor.idMode;
                else
                {
                    // Recurses through every descendant; for example, children reporting "HE" and
                    // "HT" give "HT", and a node with no children gives an empty string.
                    var ht = false;
                    var he = false;
                    foreach(var ch in Children)
                    {
                        if (ch.IdMode == "HT")
                        {
                            ht = true;
                        }
                        if(ch.IdMode=="HE")
                        {
                            he = true;
                        }
                    }
                    return ht ? "HT" : he ? "HE" : "";
                }

            }
        }
        public List<W_TreeItem> Children = new List<W_TreeItem>();
        public IEnumerable<Node> GetChildAll()
        {
            yield return Node;
            foreach (var ch in Children)
            {
                foreach (var ch_Node in ch.GetChildAll())
                {
                    yield return ch_Node;
                }
            }
        }
        public W_TreeItem(Node node)
        {
            this.Node = node;
        }
        public void Sort()
        {
            // Sorts ascending by Order, so subtrees without HT or HE units come first.
            Children.Sort();
            foreach(var ch in Children)
            {
                ch.Sort();
            }
        }
        public int Order()
        {
            // Example: HT units with 2 and 5 power lines give 3005, which ranks above an HE-only
            // subtree with 4 lines (2004), which in turn ranks above 0 for a subtree with neither
            // mode.
            var all = GetChildAll().ToList();
            var last = all.OfType<P_InDoor>().Where(o_ => o_.DvmInDoor.idMode == "HT").OrderBy(o_ => o_.DvmInDoor.PowerLineCount).LastOrDefault();
            var last2 = all.OfType<P_InDoor>().Where(o_ => o_.DvmInDoor.idMode == "HE").OrderBy(o_ => o_.DvmInDoor.PowerLineCount).LastOrDefault();
            if (last != null)
                return 3000 + last.DvmInDoor.PowerLineCount;
            if (last2 != null)
                return 2000 + last2.DvmInDoor.PowerLineCount;
            return 0;
        }
        public int CompareTo(W_TreeItem other)
        {
            return Order().CompareTo(other.Order());
        }
    }
}
