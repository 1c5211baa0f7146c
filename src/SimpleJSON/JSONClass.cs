/*
 * Dictionary-backed JSON object node that maps keys to child nodes. String keys read and upsert
 * entries. Integer indexes reach entries by their position in the dictionary's enumeration order
 * through ElementAt, and the text and binary writers walk that same order. Each value is written
 * by its own override.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using System.IO;

#region SimpleJSON
namespace SimpleJSON
{
    public class JSONClass : JSONNode, IEnumerable
    {
        private Dictionary<string, JSONNode> m_Dict = new Dictionary<string, JSONNode>();

        public JSONClass() {}
        
        public override JSONNode this[string aKey]
        {
            get
            {
                // A missing key returns a fresh JSONLazyCreator that holds this object and the
                // key, instead of throwing.
                if (m_Dict.ContainsKey(aKey))
                    return m_Dict[aKey];
                else
                    return new JSONLazyCreator(this, aKey);
            }
            set
            {
                // Assigning to an existing key replaces its value; a new key adds an entry.
                if (m_Dict.ContainsKey(aKey))
                    m_Dict[aKey] = value;
                else
                {
                    m_Dict.Add(aKey, value);
                }
            }
        }

        public override JSONNode this[int aIndex]
        {
            get
            {
                // Positional access walks the enumeration with ElementAt, so each call takes time
                // linear in the index. Out-of-range reads return null, unlike JSONArray.
                if (aIndex < 0 || aIndex >= m_Dict.Count)
                    return null;
                return m_Dict.ElementAt(aIndex).Value;
            }
            set
            {
                // Out-of-range writes are silently ignored; an in-range write replaces the value
                // under the key found at that position.
                if (aIndex < 0 || aIndex >= m_Dict.Count)
                    return;
                string key = m_Dict.ElementAt(aIndex).Key;
                m_Dict[key] = value;
            }
        }

        public override int Count
        {
            get
            {
                return m_Dict.Count;
            }
        }

        public override void Add(string aKey, JSONNode aItem)
        {
            // A null or empty key never collides: the item is stored under a new GUID string, so
            // every such call adds a separate entry.
            if (!string.IsNullOrEmpty(aKey))
            {
                if (m_Dict.ContainsKey(aKey))
                    m_Dict[aKey] = aItem;
                else
                    m_Dict.Add(aKey, aItem);
            }
            else
                m_Dict.Add(Guid.NewGuid().ToString(), aItem);
        }

        public override JSONNode Remove(string aKey)
        {
            // Returns null when the key is absent.
            if (!m_Dict.ContainsKey(aKey))
                return null;
            JSONNode tmp = m_Dict[aKey];
            m_Dict.Remove(aKey);
            return tmp;
        }

        public override JSONNode Remove(int aIndex)
        {
            if (aIndex < 0 || aIndex >= m_Dict.Count)
                return null;
            var item = m_Dict.ElementAt(aIndex);
            m_Dict.Remove(item.Key);
            return item.Value;
        }

        public override JSONNode Remove(JSONNode aNode)
        {
            try
            {
                // First throws InvalidOperationException when no value matches by ==, and the
                // catch turns that into a null result. Only the first match is removed.
                var item = m_Dict.Where(k => k.Value == aNode).First();
                m_Dict.Remove(item.Key);
                return aNode;
            }
            catch
            {
                return null;
            }
        }

        public override IEnumerable<JSONNode> Children
        {
            get
            {
                foreach (KeyValuePair<string, JSONNode> N in m_Dict)
                    yield return N.Value;
            }
        }
        /// <summary>
        /// Unlike Children, this enumeration yields KeyValuePair entries, so callers see the keys
        /// too.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            foreach (KeyValuePair<string, JSONNode> N in m_Dict)
                yield return N;
        }

        public override string ToString()
        {
            string tmp = "{";
            foreach (KeyValuePair<string, JSONNode> N in m_Dict)
            {
                // "{" is one character and every entry adds at least a quoted key and a colon, so
                // commas appear from the second entry on.
                if (tmp.Length > 2)
                    tmp += ", ";
                tmp += "\"" + JSONNode.Escape(N.Key) + "\":" + N.Value.ToString();
            }
            tmp += "}";
            return tmp;
        }
        public override string ToString(string aPrefix)
        {
            string tmp = "{ ";
            foreach (KeyValuePair<string, JSONNode> N in m_Dict)
            {
                if (tmp.Length > 3)
                    tmp += ", ";
                tmp += "\n" + aPrefix + "   ";
                tmp += "\"" + JSONNode.Escape(N.Key) + "\" : " + N.Value.ToString(aPrefix + "   ");
            }
            tmp += "\n" + aPrefix + "}";
            return tmp;
        }

        public override string ToJSON(int prefix)
        {
            // Entries are indented (prefix+1)*2 spaces with escaped keys, and each value is
            // rendered one level deeper.
            string s = new string(' ', (prefix + 1) * 2);
            string tmp = "{ ";
            foreach (KeyValuePair<string, JSONNode> N in m_Dict)
            {
                if (tmp.Length > 3)
                    tmp += ", ";
                tmp += "\n" + s;
                tmp += string.Format("\"{0}\": {1}",JSONNode.Escape(N.Key) , N.Value.ToJSON(prefix+1));

            }
            tmp += "\n" + s + "}";
            return tmp;
        }

        public override void Serialize (System.IO.BinaryWriter aWriter)
        {
            // Layout: one tag byte, the entry count as a four-byte int, then for each key its
            // length-prefixed string followed by its value's encoding.
            aWriter.Write((byte)JSONBinaryTag.Class);
            aWriter.Write(m_Dict.Count);
            foreach(string K in m_Dict.Keys)
            {
                aWriter.Write(K);
                m_Dict[K].Serialize(aWriter);
            }
        }
    } // End of JSONClass
}
#endregion SimpleJSON
