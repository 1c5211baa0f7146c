using System.IO;

#region SimpleJSON
namespace SimpleJSON
{
    /// <summary>
    /// Value node: a string, number, true, false or null, kept as its text.
    /// </summary>
    public class JSONData : JSONNode
    {
        private string m_Data;

        public JSONData(string aData)
        {
            m_Data = aData;
        }

        public override string Value
        {
            get
            {
                return m_Data;
            }
        }

        public override string ToString()
        {
            return "\"" + Escape(m_Data) + "\"";
        }

        public override string ToString(string aPrefix)
        {
            return ToString();
        }

        public override string ToJSON(int prefix)
        {
            return ToString();
        }

        /// <summary>
        /// Layout is the tag byte, then the length-prefixed text.
        /// </summary>
        public override void Serialize(BinaryWriter aWriter)
        {
            aWriter.Write((byte)JSONBinaryTag.Value);
            aWriter.Write(m_Data);
        }
    } // End of JSONData
}
#endregion SimpleJSON
