/// <summary>
/// Digit conversions for the saved strings that keep one digit per item or level.
/// </summary>
public static class TypeCasting
{
    /// <summary>'7' gives 7.</summary>
    public static int CharToInt(char digit)
    {
        return digit - '0';
    }

    /// <summary>The index-th character of value written in decimal: IntToChar(42, 1) gives '2'.</summary>
    public static char IntToChar(int value, int index)
    {
        return value.ToString()[index];
    }
}
