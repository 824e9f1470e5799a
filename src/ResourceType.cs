namespace ARClient
{
    /// <summary>
    /// The type byte at the start of a resource label, as read by Functions.GetNameForLabel.
    /// </summary>
    public enum ResourceType : byte
    {
        IPv4Network = 1,
        IPv6Network = 2,
        ASNumber = 3,
        DNSName = 4,
    }
}
