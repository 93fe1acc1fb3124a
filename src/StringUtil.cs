using System;
using System.Text;

public static class StringUtil
{
    /// <summary>
    /// Base64 text to the UTF-8 text it holds.
    /// </summary>
    public static string Base64ToCommonString(string text)
    {
        return Encoding.UTF8.GetString(Convert.FromBase64String(text));
    }
}
