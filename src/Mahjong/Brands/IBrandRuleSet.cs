/*
 * Computer play choices: given a hand through NotifyPlayer, it picks a discard and says whether to
 * take each claim.
 */
using Mahjong.Players;

/// <summary>
/// コンピュータの打ち方
/// </summary>
internal interface IBrandRuleSet
{
    void NotifyPlayer(BrandPlayer player);
    void NotifyPlayerAt(IPositioned tile, BrandPlayer player);
    IPositioned FindWeakestTile();
    BrandPlayer GetClaimedTiles();
    bool CanKong();
    bool CanChow();
    bool CanPong();
    bool CanWin();
}
