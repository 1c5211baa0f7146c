#region SimpleJSON
namespace SimpleJSON
{
    /// <summary>
    /// Placeholder returned for a missing index or key: it has no value, so it reads as a null
    /// string and AsInt gives 0.
    /// </summary>
    public class JSONLazyCreator : JSONNode
    {
        private JSONNode m_Node;
        private string m_Key;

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

        public override string ToString()
        {
            return "";
        }
    } // End of JSONLazyCreator
}
#endregion SimpleJSON
