namespace EvteVex
{
    /// <summary>The host player, seen from the actions that ask about its allegiance.</summary>
    public interface IHostPlayer : IPlayer
    {
        int AllyCountry { get; }
    }
}
