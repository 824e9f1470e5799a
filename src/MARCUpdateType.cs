namespace ARClient
{
    /// <summary>
    /// The type byte at the start of an encoded update value.
    /// </summary>
    public enum MARCUpdateType : byte
    {
        Null = 0,
        RawData = 1,
        List = 2,
        Dictionary = 3,
    }
}
