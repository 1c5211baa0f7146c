/*
 * List-backed JSON array node: the indexers, Add and Remove all work on one ordered list, and the
 * text and binary writers walk that list in order, with each element written by its own override.
 * Out-of-range reads yield a JSONLazyCreator and out-of-range writes append.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using System.IO;

#region SimpleJSON
namespace SimpleJSON
{
    public class JSONArray : JSONNode, IEnumerable
    {
        private List<JSONNode> m_List = new List<JSONNode>();

        public JSONArray() {}

        public override JSONNode this[int aIndex]
        {
            get
            {
                // Any index outside 0..Count-1, negative ones included, returns a fresh
                // JSONLazyCreator instead of throwing.
                if (aIndex < 0 || aIndex >= m_List.Count)
                    return new JSONLazyCreator(this);
                return m_List [aIndex];
            }
            set
            {
                // Out-of-range writes append rather than fail: with three elements, setting [10]
                // adds the value at index 3.
                if (aIndex < 0 || aIndex >= m_List.Count)
                    m_List.Add (value);
                else
                    m_List [aIndex] = value;
            }
        }

        /// <summary>
        /// Keys mean nothing here; reads return a JSONLazyCreator and writes append.
        /// </summary>
        public override JSONNode this[string aKey]
        {
            get
            {
                return new JSONLazyCreator(this);
            }
            set
            {
                m_List.Add(value);
            }
        }

        public override int Count
        {
            get
            {
                return m_List.Count;
            }
        }

        /// <summary>
        /// aKey is ignored and the item is appended.
        /// </summary>
        public override void Add(string aKey, JSONNode aItem)
        {
            m_List.Add (aItem);
        }

        public override JSONNode Remove(int aIndex)
        {
            // Returns null rather than throwing when the index is out of range.
            if (aIndex < 0 || aIndex >= m_List.Count)
                return null;
            JSONNode tmp = m_List[aIndex];
            m_List.RemoveAt (aIndex);
            return tmp;
        }

        public override JSONNode Remove(JSONNode aNode)
        {
            // Returns aNode whether or not it was present.
            m_List.Remove (aNode);
            return aNode;
        }

        public override IEnumerable<JSONNode> Children
        {
            get
            {
                foreach(JSONNode N in m_List)
                    yield return N;
            }
        }
        public IEnumerator GetEnumerator()
        {
            foreach(JSONNode N in m_List)
                yield return N;
        }

        public override string ToString ()
        {
            string tmp = "[ ";
            foreach(JSONNode N in m_List)
            {
                // "[ " is two characters long, so the separator starts only after the first
                // element has been written.
                if (tmp.Length > 2)
                    tmp += ", ";
                tmp += N.ToString();
            }
            tmp += " ]";
            return tmp;
        }
        public override string ToString (string aPrefix)
        {
            string tmp = "[ ";
            foreach(JSONNode N in m_List)
            {
                if (tmp.Length > 3)
                    tmp += ", ";
                tmp += "\n"+aPrefix+"   ";
                tmp += N.ToString(aPrefix+"   ");
            }
            tmp += "\n" + aPrefix + "]";
            return tmp;
        }

        public override string ToJSON(int prefix)
        {
            // Elements sit (prefix+1)*2 spaces deep, so at prefix 0 they get two spaces, and the
            // closing bracket gets the same indent.
            string s = new string(' ', (prefix + 1) * 2);
            string tmp = "[ ";
            foreach (JSONNode N in m_List)
            {
                if (tmp.Length > 3)
                    tmp += ", ";
                tmp += "\n" + s;
                tmp += N.ToJSON(prefix + 1);

            }
            tmp += "\n" + s + "]";
            return tmp;
        }

        public override void Serialize (System.IO.BinaryWriter aWriter)
        {
            // Layout: one tag byte, the element count as a four-byte int, then each element's own
            // encoding in list order.
            aWriter.Write((byte)JSONBinaryTag.Array);
            aWriter.Write(m_List.Count);
            for (int i = 0; i < m_List.Count; i++)
            {
                m_List[i].Serialize(aWriter);
            }
        }
    } // End of JSONArray
}
#endregion SimpleJSON
