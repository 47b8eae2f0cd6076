// Stand-in for the CAD system's .NET API (sxnet): the active work frame is read from the text
// file named by the environment variable SXNET_WORKFRAME. One part a line, two spaces of indent
// a level, the part name optionally followed by a TAB and the comment; the first line is the top
// part and each part's ID is its line number.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace sxnet
{
    public class SxWF
    {
        private readonly SxInfPartTree top;
        private readonly List<SxInfPartTree> parts = new List<SxInfPartTree>();

        private SxWF(string[] lines)
        {
            var parents = new List<SxInfPartTree>();
            for (int i = 0; i < lines.Length; i++)
            {
                string line = lines[i].TrimEnd('\r');
                if (line.Trim().Length == 0)
                {
                    continue;
                }
                int level = (line.Length - line.TrimStart(' ').Length) / 2;
                string[] fields = line.Trim(' ').Split(new[] { '\t' }, 2);
                var node = new SxInfPartTree
                {
                    inf = new SxInfPart { name = fields[0], comment = fields.Length > 1 ? fields[1] : "" },
                    entpart = new SxEntPart { ID = i + 1 },
                };
                parts.Add(node);

                level = Math.Min(level, parents.Count);
                parents.RemoveRange(level, parents.Count - level);
                if (level == 0)
                {
                    top = top ?? node;
                }
                else
                {
                    parents[level - 1].children.Add(node);
                }
                parents.Add(node);
            }
        }

        /// <summary>
        /// The work frame in the SXNET_WORKFRAME file; null when the variable is unset or the
        /// file does not exist.
        /// </summary>
        public static SxWF getActive()
        {
            string path = Environment.GetEnvironmentVariable("SXNET_WORKFRAME");
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
            {
                return null;
            }
            return new SxWF(File.ReadAllLines(path, Encoding.UTF8));
        }

        public SxInfPartTree getInfPartTree()
        {
            return top;
        }

        /// <summary>
        /// The entities of every part named partName, in file order.
        /// </summary>
        public SxEntPart[] getPartList(string partName)
        {
            return parts.Where(p => p.inf.name == partName).Select(p => p.entpart).ToArray();
        }
    }

    public class SxInfPartTree
    {
        internal readonly List<SxInfPartTree> children = new List<SxInfPartTree>();

        public SxInfPart inf;
        public SxEntPart entpart;

        public SxInfPartTree[] child_list
        {
            get { return children.ToArray(); }
        }
    }

    public class SxInfPart
    {
        public string name;
        public string comment;
    }

    public class SxEntPart
    {
        public int ID;
    }
}
