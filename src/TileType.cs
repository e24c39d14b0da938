/// <summary>
/// The two kinds of tile the player can place.
/// </summary>
public enum TileType
{
    BlackTile,
    WhiteTile
}
