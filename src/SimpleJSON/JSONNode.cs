/*
 * Parses JSON text into a tree of nodes and escapes text for output, and gives every node kind its
 * defaults. Parse reads one value by recursive descent, passing one position index by ref through
 * every helper. ParseElement picks the node kind from the first non-space character, ParseString
 * decodes quoted text, and SkipSpace and Expect step over whitespace and punctuation. Every
 * failure is a FormatException built by Error with the zero-based position. Without children, a
 * node has a null Value, no children and a placeholder for any index or key.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

#region SimpleJSON
namespace SimpleJSON
{
    /// <summary>
    /// Tag byte that Serialize writes before each node.
    /// </summary>
    public enum JSONBinaryTag
    {
        Array = 1,
        Class = 2,
        Value = 3,
    }

    /// <summary>
    /// Base of every node. A node without children answers any index or key with a placeholder.
    /// </summary>
    public abstract class JSONNode
    {
        /// <summary>
        /// A new placeholder is made on every read, so two reads of one missing index or key give
        /// different objects; setting through these base indexers does nothing.
        /// </summary>
        public virtual JSONNode this[int aIndex] { get { return new JSONLazyCreator(this); } set { } }

        public virtual JSONNode this[string aKey] { get { return new JSONLazyCreator(this, aKey); } set { } }

        /// <summary>
        /// The node's text; null for a placeholder.
        /// </summary>
        public virtual string Value { get { return null; } }

        public virtual int Count { get { return 0; } }

        public virtual void Add(string aKey, JSONNode aItem) {}

        public virtual JSONNode Remove(string aKey) { return null; }

        public virtual JSONNode Remove(int aIndex) { return null; }

        /// <summary>
        /// Returns its argument, while the other Remove overloads give null.
        /// </summary>
        public virtual JSONNode Remove(JSONNode aNode) { return aNode; }

        public virtual IEnumerable<JSONNode> Children { get { yield break; } }

        public virtual string ToString(string aPrefix) { return ToString(); }

        public virtual string ToJSON(int prefix) { return ToString(); }

        public virtual void Serialize(BinaryWriter aWriter) {}

        /// <summary>
        /// 0 for a missing or non-numeric value; a decimal is truncated.
        /// </summary>
        public int AsInt
        {
            // Float style with invariant culture: "3.9" gives 3, "-2.5" gives -2, "1e3" gives
            // 1000; a null Value, "true" or "abc" fail TryParse and give 0.
            get
            {
                double v;
                return double.TryParse(Value, NumberStyles.Float, CultureInfo.InvariantCulture, out v) ? (int)v : 0;
            }
        }

        public static implicit operator string(JSONNode d)
        {
            // A C# null node gives null, and a placeholder gives null through its Value.
            return ReferenceEquals(d, null) ? null : d.Value;
        }

        public static string Escape(string aText)
        {
            StringBuilder result = new StringBuilder();
            foreach (char c in aText)
            {
                switch (c)
                {
                    case '\\': result.Append("\\\\"); break;
                    case '\"': result.Append("\\\""); break;
                    case '\n': result.Append("\\n"); break;
                    case '\r': result.Append("\\r"); break;
                    case '\t': result.Append("\\t"); break;
                    case '\b': result.Append("\\b"); break;
                    case '\f': result.Append("\\f"); break;
                    default:
                        if (c < ' ')
                            result.Append("\\u").Append(((int)c).ToString("x4"));
                        else
                            result.Append(c);
                        break;
                }
            }
            return result.ToString();
        }

        /// <summary>
        /// Objects become JSONClass, arrays JSONArray, and strings, numbers, true, false and null
        /// value nodes holding their text. A malformed text throws a FormatException that says
        /// where and what is wrong.
        /// </summary>
        public static JSONNode Parse(string aJSON)
        {
            int i = 0;
            // The whole text must be one value: trailing spaces are skipped, so "1 " parses, but
            // "1 2" fails at position 2 and an empty text fails at 0 with unexpected end of text.
            JSONNode node = ParseElement(aJSON, ref i);
            SkipSpace(aJSON, ref i);
            if (i < aJSON.Length)
                throw Error(aJSON, i, "unexpected text after the value");
            return node;
        }

        static FormatException Error(string aJSON, int i, string what)
        {
            return new FormatException("JSON parse error at position " + i + ": " + what);
        }

        static void SkipSpace(string aJSON, ref int i)
        {
            while (i < aJSON.Length && char.IsWhiteSpace(aJSON[i]))
                i++;
        }

        /// <summary>
        /// On failure the position points at the character found after the spaces, or at the text's
        /// length when it ran out.
        /// </summary>
        static void Expect(string aJSON, ref int i, char c)
        {
            SkipSpace(aJSON, ref i);
            if (i >= aJSON.Length || aJSON[i] != c)
                throw Error(aJSON, i, "expected '" + c + "'");
            i++;
        }

        static JSONNode ParseElement(string aJSON, ref int i)
        {
            SkipSpace(aJSON, ref i);
            if (i >= aJSON.Length)
                throw Error(aJSON, i, "unexpected end of text");
            char c = aJSON[i];
            if (c == '{')
            {
                JSONClass obj = new JSONClass();
                i++;
                SkipSpace(aJSON, ref i);
                // An empty object closes at once; otherwise each key must be quoted, so the
                // trailing comma in {"a":1,} fails with expected a quoted key.
                if (i < aJSON.Length && aJSON[i] == '}') { i++; return obj; }
                while (true)
                {
                    SkipSpace(aJSON, ref i);
                    if (i >= aJSON.Length || aJSON[i] != '"')
                        throw Error(aJSON, i, "expected a quoted key");
                    string key = ParseString(aJSON, ref i);
                    Expect(aJSON, ref i, ':');
                    obj.Add(key, ParseElement(aJSON, ref i));
                    SkipSpace(aJSON, ref i);
                    if (i < aJSON.Length && aJSON[i] == ',') { i++; continue; }
                    Expect(aJSON, ref i, '}');
                    return obj;
                }
            }
            if (c == '[')
            {
                JSONArray arr = new JSONArray();
                i++;
                SkipSpace(aJSON, ref i);
                if (i < aJSON.Length && aJSON[i] == ']') { i++; return arr; }
                while (true)
                {
                    // In [1,] the element after the comma starts with ']', an empty token, so the
                    // error is unexpected ']'.
                    arr.Add(null, ParseElement(aJSON, ref i));
                    SkipSpace(aJSON, ref i);
                    if (i < aJSON.Length && aJSON[i] == ',') { i++; continue; }
                    Expect(aJSON, ref i, ']');
                    return arr;
                }
            }
            if (c == '"')
                return new JSONData(ParseString(aJSON, ref i));
            int start = i;
            // Any other value is a bare token of letters, digits, '-', '+' and '.', read up to the
            // first other character.
            while (i < aJSON.Length && (char.IsLetterOrDigit(aJSON[i]) || aJSON[i] == '-' || aJSON[i] == '+' || aJSON[i] == '.'))
                i++;
            string token = aJSON.Substring(start, i - start);
            double number;
            // The token is kept as written, so 1.50 stays "1.50" and null becomes a node whose
            // Value is the text "null", not C# null. Numbers pass if double.TryParse accepts them,
            // which also lets +1, .5 and 01 through; 12abc fails as an invalid value.
            if (token == "true" || token == "false" || token == "null"
                || (token.Length > 0 && double.TryParse(token, NumberStyles.Float, CultureInfo.InvariantCulture, out number)))
                return new JSONData(token);
            // The position is the token's start; an empty token means the first character begins
            // no value, as with a stray '}'.
            throw Error(aJSON, start, token.Length == 0 ? "unexpected '" + c + "'" : "invalid value '" + token + "'");
        }

        static string ParseString(string aJSON, ref int i)
        {
            StringBuilder result = new StringBuilder();
            // Called with i on the opening quote; returns with i just past the closing one.
            i++;
            while (true)
            {
                if (i >= aJSON.Length)
                    throw Error(aJSON, i, "unterminated string");
                char c = aJSON[i++];
                if (c == '"')
                    return result.ToString();
                if (c != '\\')
                {
                    // Characters other than a backslash, control characters included, are copied
                    // unchanged.
                    result.Append(c);
                    continue;
                }
                if (i >= aJSON.Length)
                    throw Error(aJSON, i, "unterminated string");
                char e = aJSON[i++];
                switch (e)
                {
                    case '"': result.Append('"'); break;
                    case '\\': result.Append('\\'); break;
                    case '/': result.Append('/'); break;
                    case 'b': result.Append('\b'); break;
                    case 'f': result.Append('\f'); break;
                    case 'n': result.Append('\n'); break;
                    case 'r': result.Append('\r'); break;
                    case 't': result.Append('\t'); break;
                    case 'u':
                        int code;
                        // Exactly four hex digits must follow; each escape gives one UTF-16 unit,
                        // so a surrogate pair written as two escapes rejoins into one character.
                        if (i + 4 > aJSON.Length || !int.TryParse(aJSON.Substring(i, 4), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out code))
                            throw Error(aJSON, i, "invalid \\u escape");
                        result.Append((char)code);
                        i += 4;
                        break;
                    default:
                        // i - 1 points at the escape letter itself.
                        throw Error(aJSON, i - 1, "invalid escape '\\" + e + "'");
                }
            }
        }
    }
}
#endregion SimpleJSON
