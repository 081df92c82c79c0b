/// <summary>
/// Where a product stands: from the vote on its concept, through production and beta, to its
/// release and the ways it reaches the market.
/// </summary>
public enum State
{
    Unvoted,
    Production,
    BetaPhase,
    Paused,
    Released,
    Published,
    Sold,
    Online,
    MobileBrowser
}
