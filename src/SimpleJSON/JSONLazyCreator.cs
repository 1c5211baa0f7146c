#region SimpleJSON
namespace SimpleJSON
{
    /// <summary>
    /// Placeholder returned for a missing index or key: it has no value, so it reads as a null
    /// string and AsInt gives 0. Setting through it creates the node it stands for (a JSONClass
    /// for a key, a JSONArray for an index), adds it once to the node that made it, and sets
    /// the value there.
    /// </summary>
    public class JSONLazyCreator : JSONNode
    {
        private JSONNode m_Node;
        private string m_Key;
        private JSONNode m_Made;

        public JSONLazyCreator(JSONNode aNode)
        {
            m_Node = aNode;
            m_Key = null;
        }

        public JSONLazyCreator(JSONNode aNode, string aKey)
        {
            m_Node = aNode;
            m_Key = aKey;
        }

        private JSONNode Make(JSONNode aNew)
        {
            if (m_Made == null)
            {
                m_Made = aNew;
                m_Node.Add(m_Key, aNew);
            }
            return m_Made;
        }

        public override JSONNode this[int aIndex] { set { Make(new JSONArray())[aIndex] = value; } }

        public override JSONNode this[string aKey] { set { Make(new JSONClass())[aKey] = value; } }

        public override void Add(string aKey, JSONNode aItem)
        {
            Make(new JSONClass()).Add(aKey, aItem);
        }

        public override string ToString()
        {
            return "";
        }
    } // End of JSONLazyCreator
}
#endregion SimpleJSON
