/*
 * Static entry point that forwards JSON text to JSONNode.Parse.
 */
#region SimpleJSON
namespace SimpleJSON
{
    public static class JSON
    {
        public static JSONNode Parse(string aJSON)
        {
            return JSONNode.Parse(aJSON);
        }
    }
}
#endregion SimpleJSON
