/// <summary>
/// Ordinal, char-by-char prefix and suffix tests that apply no culture rules. EndsWithEx walks both
/// strings backward from their last characters, and StartsWithEx walks them forward.
/// StartsWithAfterTrimed first skips leading spaces and tabs in self, but its final length check
/// uses the untrimmed length. An empty value matches any string, and a null argument throws.
/// </summary>
public static class StringExtensions
{
    public static bool EndsWithEx(this string self, string value)
    {
        int lenT = self.Length - 1;
        int lenV = value.Length - 1;
        while (lenT >= 0 && lenV >= 0)
        {
            if (self[lenT] != value[lenV])
                break;
            lenT--;
            lenV--;
        }
        return lenV < 0 && self.Length >= value.Length;
    }

    public static bool StartsWithEx(this string self, string value)
    {
        int lenT = self.Length;
        int lenV = value.Length;
        int t = 0;
        int v = 0;
        while (t < lenT && v < lenV)
        {
            if (!self[t].Equals(value[v]))
                break;
            t++;
            v++;
        }
        return v == lenV && lenT >= lenV;
    }

    public static bool StartsWithAfterTrimed(this string self, string value)
    {
        int lenT = self.Length;
        int lenV = value.Length;
        int t = 0;
        int v = 0;

        while (t < lenT && (self[t] == ' ' || self[t] == '\t'))
        {
            t ++;
        }

        while (t < lenT && v < lenV)
        {
            if (!self[t].Equals(value[v]))
                break;
            t++;
            v++;
        }
        return v == lenV && lenT >= lenV;
    }
}
