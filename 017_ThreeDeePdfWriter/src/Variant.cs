/*
 * Collects strings under a name. Each read of List returns a fresh array copy, so changing that
 * array leaves the stored strings unchanged.
 */
using System.Collections.Generic;
using System.Linq;

namespace ThreeDeePdfWriter
{
    internal class Variant
    {
        private readonly List<string> _list;
        public string Name { get; set; }
        public string[] List { get { return _list.ToArray(); } }

        public void Add(string s)
        {
            _list.Add(s);
        }

        public Variant()
        {
            _list = new List<string>();
        }
    }
}
