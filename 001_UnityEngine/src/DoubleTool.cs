/// <summary>
/// Counts as text: whole numbers below a thousand, above that with a unit (K, M, B, T, then aa, ab ...)
/// and at most two decimals, e.g. 1234 -> "1.23K", 5000000 -> "5M".
/// </summary>
public static class DoubleTool
{
    static readonly string[] m_units = { "", "K", "M", "B", "T" };

    public static string ToStringUnit(this double value)
    {
        string sign = value < 0 ? "-" : "";
        value = System.Math.Abs(value);
        int unit = 0;
        while (value >= 1000)
        {
            value /= 1000;
            unit++;
        }
        if (unit == 0)
        {
            return sign + System.Math.Floor(value).ToString("0", System.Globalization.CultureInfo.InvariantCulture);
        }
        // truncated, not rounded, so a count is never shown larger than it is
        value = System.Math.Floor(value * 100) / 100;
        return sign + value.ToString("0.##", System.Globalization.CultureInfo.InvariantCulture) + UnitName(unit);
    }

    static string UnitName(int unit)
    {
        if (unit < m_units.Length)
        {
            return m_units[unit];
        }
        int n = unit - m_units.Length;
        return string.Concat((char)('a' + n / 26 % 26), (char)('a' + n % 26));
    }
}
