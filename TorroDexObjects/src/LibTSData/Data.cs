namespace LibTSData
{
    /// <summary>
    /// Data access helpers imported with "using static" by Objects.cs and Constants.cs. None of
    /// its members is used by this library, so the class is empty.
    /// </summary>
    public static class Data
    {
    }
}
