namespace EvteVex
{
    /// <summary>Any player in the world, seen from the host player's actions.</summary>
    public interface IPlayer
    {
    }
}
