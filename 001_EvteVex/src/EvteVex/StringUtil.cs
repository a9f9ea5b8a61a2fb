/*
 * Provides static text helpers used by the rest of the code. They shorten text for display and
 * test for non-blank content. They fill named or numbered placeholders from arguments or an
 * object's members, and render any enumerable as bracketed, comma-separated text. They also turn
 * backslash escape sequences into real control characters and check that no character is a UTF-16
 * surrogate or one of the two highest code points. Trimming everywhere uses only the four
 * characters in SPACE_CHARS, not all Unicode whitespace.
 */
namespace EvteVex
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Reflection;
    using System.Text.RegularExpressions;

    public class StringUtil
    {
        /// <summary>
        /// Trims first and then cuts to eight characters, adding "..." only when something was cut:
        /// "  abcdefghij " becomes "abcdefgh...", while "abc" is returned unchanged.
        /// </summary>
        public static string Brief(string full)
        {
            string str = TrimSpace(full);
            if (str.Length <= 8)
            {
                return str;
            }
            return (str.Substring(0, 8) + "...");
        }

        /// <summary>
        /// Returns true only for a non-null string that still has characters after space, tab,
        /// newline and carriage return are trimmed, so "\t \n" gives false.
        /// </summary>
        public static bool ContainNoneSpace(string str)
        {
            return ((str != null) && (TrimSpace(str).Length != 0));
        }

        public static string Format<T>(T data)
        {
            if (data == null)
            {
                return "null";
            }
            try
            {
                return data.ToString();
            }
            catch (Exception)
            {
                return data.ToString();
            }
        }

        /// <summary>
        /// Replaces each "{word}" placeholder, where word matches \w+. A purely numeric word
        /// indexes into args; any other word names a member of dict. For example, "{0}-{name}" with
        /// args 5 and a dict whose public string field name is "x" gives "5-x".
        /// </summary>
        public static string Format(string str, object dict, params object[] args)
        {
            return Regex.Replace(str, @"{(\w+)}", o => {
                string key = o.Groups[1].Value;
                int result = 0;
                // Numeric keys never fall back to dict. An index beyond args throws from the array
                // access instead of trying member lookup.
                if (int.TryParse(key, out result))
                {
                    return args[result].ToString();
                }
                // Lookup order is a public string field, then a readable property whose getter
                // returns string, then a public parameterless method returning string. The first
                // match wins, and a key with no match makes the evaluator return null.
                if (dict != null)
                {
                    Type type = dict.GetType();
                    FieldInfo info = type.GetField(key);
                    if ((info != null) && typeof(string).IsAssignableFrom(info.FieldType))
                    {
                        return (string) info.GetValue(dict);
                    }
                    PropertyInfo info2 = type.GetProperty(key);
                    if ((info2 != null) && info2.CanRead)
                    {
                        MethodInfo getter = info2.GetGetMethod();
                        if ((getter != null) && typeof(string).IsAssignableFrom(getter.ReturnType))
                        {
                            return (string) getter.Invoke(dict, null);
                        }
                    }
                    MethodInfo getMethod = type.GetMethod(key, Type.EmptyTypes);
                    if ((getMethod != null) && typeof(string).IsAssignableFrom(getMethod.ReturnType))
                    {
                        return (string) getMethod.Invoke(dict, null);
                    }
                }
                return null;
            });
        }

        /// <summary>
        /// A string argument is returned as-is rather than split into characters, which also keeps
        /// nested strings intact. Example: a list holding 1 and another list of 2 and 3 renders as
        /// "[1,[2,3]]".
        /// </summary>
        public static string FormatEnumeratable(IEnumerable enumerable, bool elementAtNewLine = false)
        {
            if (enumerable is string)
            {
                return (enumerable as string);
            }
            bool flag = true;
            string str = "[";
            IEnumerator enumerator = enumerable.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    object current = enumerator.Current;
                    if (flag)
                    {
                        flag = false;
                    }
                    else
                    {
                        str = str + ",";
                        // The newline goes after the comma, so each element after the first starts
                        // its own line; nested lists never get newlines because the recursion
                        // passes false.
                        if (elementAtNewLine)
                        {
                            str = str + "\n";
                        }
                    }
                    if (current is IEnumerable)
                    {
                        str = str + FormatEnumeratable(current as IEnumerable, false);
                    }
                    else
                    {
                        // Concatenating a null string adds nothing, so a null element leaves an
                        // empty slot between commas, as in "[1,,3]".
                        str = str + ((current == null) ? null : current.ToString());
                    }
                }
            }
            finally
            {
                IDisposable disposable = enumerator as IDisposable;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
            }
            return (str + "]");
        }

        public static string FormatList(IList list, bool elementAtNewLine = false)
        {
            return FormatEnumeratable(list, elementAtNewLine);
        }

        /// <summary>
        /// Null stays null, so callers that read Length on the result must handle that case
        /// themselves.
        /// </summary>
        public static string TrimSpace(string str)
        {
            if (str == null)
            {
                return null;
            }
            return str.Trim(SPACE_CHARS);
        }

        /// <summary>
        /// Walks the text once, building the result. The sequences \n, \r, \t and \v become the
        /// matching control characters, and a double backslash becomes a single one. A lone
        /// trailing backslash is copied literally.
        /// </summary>
        public static string Translate(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return string.Empty;
            }
            string s = string.Empty;
            for (int i = 0; i < text.Length; i++)
            {
                if ((text[i] != '\\') || (i + 1 >= text.Length))
                {
                    s += text[i];
                    continue;
                }
                switch (text[i + 1])
                {
                    // No character is appended and the index is not advanced, so the backslash is
                    // dropped and the next pass copies the 's' or 'u' as a plain letter; any
                    // escape letter not listed below ends the same way.
                    case 's':
                    case 'u':
                        continue;

                    case 'n':
                        s += "\n";
                        i++;
                        continue;

                    case '\\':
                        s += text[i + 1];
                        i++;
                        continue;

                    case 'r':
                        s += '\r';
                        i++;
                        continue;

                    case 't':
                        s += '\t';
                        i++;
                        continue;

                    case 'v':
                        s += '\v';
                        i++;
                        continue;
                }
            }
            return s;
        }

        /// <summary>
        /// Rejects any UTF-16 surrogate code unit (0xD800 to 0xDFFF), including both halves of a
        /// valid pair, as well as 0xFFFE and 0xFFFF. Null and empty strings pass.
        /// </summary>
        public static bool ValidCheck(string text)
        {
            if (text != null)
            {
                for (int i = 0; i < text.Length; i++)
                {
                    char ch = text[i];
                    if (((ch > 0xd7ff) && (ch < 0xe000)) || (ch > 0xfffd))
                    {
                        return false;
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// Shared by TrimSpace and everything built on it.
        /// </summary>
        public static readonly char[] SPACE_CHARS = new char[] { ' ', '\t', '\n', '\r' };
    }
}
