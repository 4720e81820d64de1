/*
 * Tests a hand, with flowers left out, for claims on an offered tile and for a complete winning
 * shape. Each Try method clears result and fills it with the tiles of the first match it finds,
 * and GetResultHand returns those tiles sorted. IsComplete adds the offered tile, collects pairs
 * and three-tile melds, and searches every choice of five melds plus one pair for a 17-tile set
 * matching the hand. Most scans compare neighbouring tiles, so they find equal tiles only where
 * these sit next to each other, as in a hand ordered by HandArranger.
 */
using Mahjong.Players;
using Mahjong.Properties;

internal sealed class WinCalculator
{
    /// <summary>
    /// Holds the non-flower tiles in the order given. IsComplete replaces this list with a
    /// re-arranged one, and FindQuads can remove tiles from it.
    /// </summary>
    private BrandPlayer tiles;
    /// <summary>
    /// A flat list read in steps of three, each three entries being one meld.
    /// </summary>
    private BrandPlayer melds;
    /// <summary>
    /// A flat list read in steps of two, each two entries being one pair.
    /// </summary>
    private BrandPlayer pairs;
    private BrandPlayer candidate;
    private BrandPlayer spare;
    /// <summary>
    /// This is null when the one-argument constructor is used. The claim tests then return false,
    /// except TryAddQuad, which never reads it.
    /// </summary>
    private IPositioned claimedTile;
    private BrandPlayer result;
    /// <summary>
    /// Slot 0 takes a sequence where the offered tile is the lowest number, slot 1 where it is the
    /// middle and slot 2 where it is the highest. No slot is ever cleared, and sequenceCount counts
    /// the filled slots, so it stays at most 3.
    /// </summary>
    private BrandPlayer[] sequenceGroups;
    private uint sequenceCount;

    public WinCalculator(BrandPlayer hand)
    {
        this.tiles = new BrandPlayer();
        this.melds = new BrandPlayer();
        this.pairs = new BrandPlayer();
        this.candidate = new BrandPlayer();
        this.spare = new BrandPlayer();
        this.result = new BrandPlayer();
        this.sequenceGroups = new BrandPlayer[3];
        // Flowers are dropped here, so none of the later tests see them.
        for (int index = 0; index < hand.GetCount(); ++index)
        {
            if (hand.GetBrand(index).GetKind() != Settings.Default.Flower)
                this.tiles.AddBrand(hand.GetBrand(index));
        }
        for (int index = 0; index < this.sequenceGroups.Length; ++index)
        {
            this.sequenceGroups[index] = new BrandPlayer();
        }
    }

    public WinCalculator(IPositioned tile, BrandPlayer hand)
    {
        this.tiles = new BrandPlayer();
        this.melds = new BrandPlayer();
        this.pairs = new BrandPlayer();
        this.candidate = new BrandPlayer();
        this.spare = new BrandPlayer();
        this.result = new BrandPlayer();
        this.sequenceGroups = new BrandPlayer[3];

        for (int index = 0; index < hand.GetCount(); ++index)
        {
            if (hand.GetBrand(index).GetKind() != Settings.Default.Flower)
                this.tiles.AddBrand(hand.GetBrand(index));
        }
        this.claimedTile = tile;
        for (int index = 0; index < this.sequenceGroups.Length; ++index)
        {
            this.sequenceGroups[index] = new BrandPlayer();
        }
    }

    /// <summary>
    /// For each pair of hand tiles at index1 &lt; index2 that share the offered tile's kind, tests
    /// three shapes around offered number n: n + 1 and n + 2, n - 1 and n + 1, or n - 2 and n - 1,
    /// with the lower hand tile at the lower index. result keeps only the first match, stored as
    /// lower tile, offered tile, upper tile. For example, an offered 5 dot with 3, 4, 6, 7 dots
    /// gives result 3, 5, 4 from the first pair, while all three slots fill and sequenceCount
    /// reaches 3.
    /// </summary>
    public bool TryAddSequence()
    {
        bool found = false;
        this.result.Clear();
        if (this.claimedTile != null && this.claimedTile.GetKind() != Settings.Default.Wordtiles)
        {
            for (int index1 = 0; index1 < this.tiles.GetCount() - 1; ++index1)
            {
                for (int index2 = index1 + 1; index2 < this.tiles.GetCount(); ++index2)
                {
                    if (this.claimedTile.GetKind() == this.tiles.GetBrand(index1).GetKind() && this.claimedTile.GetNumber() + 1 == this.tiles.GetBrand(index1).GetNumber() && (this.claimedTile.GetKind() == this.tiles.GetBrand(index2).GetKind() && this.claimedTile.GetNumber() + 2 == this.tiles.GetBrand(index2).GetNumber()))
                    {
                        // Once result holds three tiles, later matches no longer add to it.
                        if (this.result.GetCount() < 3)
                        {
                            this.result.AddBrand(this.tiles.GetBrand(index1));
                            this.result.AddBrand(this.claimedTile);
                            this.result.AddBrand(this.tiles.GetBrand(index2));
                        }
                        // A full slot is never refilled, even on later calls, so a second 4 does
                        // not add a second sequence of the same shape.
                        if (this.sequenceGroups[0].GetCount() < 3)
                        {
                            this.sequenceGroups[0].AddBrand(this.tiles.GetBrand(index1));
                            this.sequenceGroups[0].AddBrand(this.claimedTile);
                            this.sequenceGroups[0].AddBrand(this.tiles.GetBrand(index2));
                            ++this.sequenceCount;
                        }
                        found = true;
                    }
                    if (this.claimedTile.GetKind() == this.tiles.GetBrand(index1).GetKind() && this.claimedTile.GetNumber() - 1 == this.tiles.GetBrand(index1).GetNumber() && (this.claimedTile.GetKind() == this.tiles.GetBrand(index2).GetKind() && this.claimedTile.GetNumber() + 1 == this.tiles.GetBrand(index2).GetNumber()))
                    {
                        if (this.result.GetCount() < 3)
                        {
                            this.result.AddBrand(this.tiles.GetBrand(index1));
                            this.result.AddBrand(this.claimedTile);
                            this.result.AddBrand(this.tiles.GetBrand(index2));
                        }
                        if (this.sequenceGroups[1].GetCount() < 3)
                        {
                            this.sequenceGroups[1].AddBrand(this.tiles.GetBrand(index1));
                            this.sequenceGroups[1].AddBrand(this.claimedTile);
                            this.sequenceGroups[1].AddBrand(this.tiles.GetBrand(index2));
                            ++this.sequenceCount;
                        }
                        found = true;
                    }
                    if (this.claimedTile.GetKind() == this.tiles.GetBrand(index1).GetKind() && this.claimedTile.GetNumber() - 2 == this.tiles.GetBrand(index1).GetNumber() && (this.claimedTile.GetKind() == this.tiles.GetBrand(index2).GetKind() && this.claimedTile.GetNumber() - 1 == this.tiles.GetBrand(index2).GetNumber()))
                    {
                        if (this.result.GetCount() < 3)
                        {
                            this.result.AddBrand(this.tiles.GetBrand(index1));
                            this.result.AddBrand(this.claimedTile);
                            this.result.AddBrand(this.tiles.GetBrand(index2));
                        }
                        if (this.sequenceGroups[2].GetCount() < 3)
                        {
                            this.sequenceGroups[2].AddBrand(this.tiles.GetBrand(index1));
                            this.sequenceGroups[2].AddBrand(this.claimedTile);
                            this.sequenceGroups[2].AddBrand(this.tiles.GetBrand(index2));
                            ++this.sequenceCount;
                        }
                        found = true;
                    }
                }
            }
        }
        return found;
    }

    public BrandPlayer[] GetSequenceGroups()
    {
        return this.sequenceGroups;
    }

    public int GetSequenceCount()
    {
        return (int)this.sequenceCount;
    }

    /// <summary>
    /// Looks for two neighbouring hand tiles equal in kind and number to the offered tile. result
    /// becomes the offered tile followed by those two, and the scan stops at the first hit; a hand
    /// of fewer than two tiles gives false.
    /// </summary>
    public bool TryAddTriplet()
    {
        this.result.Clear();
        if (this.claimedTile != null)
        {
            for (int index = 0; index < this.tiles.GetCount() - 1; ++index)
            {
                if (this.claimedTile.GetKind() == this.tiles.GetBrand(index).GetKind() && this.claimedTile.GetNumber() == this.tiles.GetBrand(index).GetNumber() && (this.claimedTile.GetKind() == this.tiles.GetBrand(index + 1).GetKind() && this.claimedTile.GetNumber() == this.tiles.GetBrand(index + 1).GetNumber()))
                {
                    this.result.AddBrand(this.claimedTile);
                    this.result.AddBrand(this.tiles.GetBrand(index));
                    this.result.AddBrand(this.tiles.GetBrand(index + 1));
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Checks the hand alone, without the offered tile, for four neighbouring tiles of the same
    /// kind and number, and stores the first run found. With fewer than four tiles the loop never
    /// runs.
    /// </summary>
    public bool TryAddQuad()
    {
        this.result.Clear();
        for (int index = 0; index < this.tiles.GetCount() - 3; ++index)
        {
            if (this.tiles.GetBrand(index).GetKind() == this.tiles.GetBrand(index + 1).GetKind() && this.tiles.GetBrand(index).GetNumber() == this.tiles.GetBrand(index + 1).GetNumber() && (this.tiles.GetBrand(index).GetKind() == this.tiles.GetBrand(index + 2).GetKind() && this.tiles.GetBrand(index).GetNumber() == this.tiles.GetBrand(index + 2).GetNumber()) && (this.tiles.GetBrand(index).GetKind() == this.tiles.GetBrand(index + 3).GetKind() && this.tiles.GetBrand(index).GetNumber() == this.tiles.GetBrand(index + 3).GetNumber()))
            {
                this.result.AddBrand(this.tiles.GetBrand(index));
                this.result.AddBrand(this.tiles.GetBrand(index + 1));
                this.result.AddBrand(this.tiles.GetBrand(index + 2));
                this.result.AddBrand(this.tiles.GetBrand(index + 3));
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Works like TryAddTriplet but needs three matching neighbours, so result holds four tiles:
    /// the offered one and three from the hand.
    /// </summary>
    public bool TryAddTripletFromTile()
    {
        this.result.Clear();
        if (this.claimedTile != null)
        {
            for (int index = 0; index < this.tiles.GetCount() - 2; ++index)
            {
                if (this.claimedTile.GetKind() == this.tiles.GetBrand(index).GetKind() && this.claimedTile.GetNumber() == this.tiles.GetBrand(index).GetNumber() && (this.claimedTile.GetKind() == this.tiles.GetBrand(index + 1).GetKind() && this.claimedTile.GetNumber() == this.tiles.GetBrand(index + 1).GetNumber()) && (this.claimedTile.GetKind() == this.tiles.GetBrand(index + 2).GetKind() && this.claimedTile.GetNumber() == this.tiles.GetBrand(index + 2).GetNumber()))
                {
                    this.result.AddBrand(this.claimedTile);
                    this.result.AddBrand(this.tiles.GetBrand(index));
                    this.result.AddBrand(this.tiles.GetBrand(index + 1));
                    this.result.AddBrand(this.tiles.GetBrand(index + 2));
                    return true;
                }
            }
            return false;
        }
        else
            return false;
    }

    /// <summary>
    /// Sorts result through HandArranger's default kind order and stores the sorted list back in
    /// result, so a row-zero sequence stored as 3, 5, 4 comes back as 3, 4, 5.
    /// </summary>
    public BrandPlayer GetResultHand()
    {
        this.result = new HandArranger(this.result).GetArrangedHand();
        return this.result;
    }

    /// <summary>
    /// Collects neighbouring equal tiles of row 0 as pairs. A pair that matches the last stored
    /// pair in kind and number is skipped, so a run of equal tiles counts once: 2, 2, 2, 5, 5 gives
    /// two pair entries, one for the 2s and one for the 5s.
    /// </summary>
    private void FindPairs()
    {
        for (int index = 0; index < this.tiles.GetCount() - 1; ++index)
        {
            if (this.tiles.GetBrand(index).GetKind() == this.tiles.GetBrand(index + 1).GetKind() && this.tiles.GetBrand(index).GetNumber() == this.tiles.GetBrand(index + 1).GetNumber() && (this.tiles.GetBrand(index).GetRow() == 0 && this.tiles.GetBrand(index + 1).GetRow() == 0))
            {
                if (this.pairs.GetCount() == 0)
                {
                    this.pairs.AddBrand(this.tiles.GetBrand(index));
                    this.pairs.AddBrand(this.tiles.GetBrand(index));
                }
                else if (this.tiles.GetBrand(index + 1).GetKind() != this.pairs.GetBrand(this.pairs.GetCount() - 1).GetKind() || this.tiles.GetBrand(index + 1).GetNumber() != this.pairs.GetBrand(this.pairs.GetCount() - 1).GetNumber())
                {
                    this.pairs.AddBrand(this.tiles.GetBrand(index));
                    this.pairs.AddBrand(this.tiles.GetBrand(index));
                }
            }
        }
    }

    /// <summary>
    /// Tries every index triple i &lt; j &lt; k. A sequence needs one kind, numbers rising by one
    /// in index order, equal rows and a non-word tile at k. Failing that, a triplet needs equal
    /// kind, number and row. The row test keeps row-zero tiles from forming melds with tiles that
    /// already have a row.
    /// </summary>
    private void FindMelds()
    {
        for (int index1 = 0; index1 < this.tiles.GetCount() - 2; ++index1)
        {
            for (int index2 = index1 + 1; index2 < this.tiles.GetCount() - 1; ++index2)
            {
                for (int index3 = index2 + 1; index3 < this.tiles.GetCount(); ++index3)
                {
                    if (this.tiles.GetBrand(index3).GetKind() != Settings.Default.Wordtiles && this.tiles.GetBrand(index1).GetKind() == this.tiles.GetBrand(index2).GetKind() && (this.tiles.GetBrand(index1).GetNumber() == this.tiles.GetBrand(index2).GetNumber() - 1 && this.tiles.GetBrand(index2).GetKind() == this.tiles.GetBrand(index3).GetKind()) && (this.tiles.GetBrand(index2).GetNumber() == this.tiles.GetBrand(index3).GetNumber() - 1 && this.tiles.GetBrand(index1).GetRow() == this.tiles.GetBrand(index2).GetRow() && this.tiles.GetBrand(index2).GetRow() == this.tiles.GetBrand(index3).GetRow()))
                    {
                        // A meld is stored unless one of its tiles is the same object as the tile
                        // in that slot of the last stored meld; != on interface references
                        // compares identity. For example, with 1, 2, 3a, 3b the triple 1, 2, 3a is
                        // stored and 1, 2, 3b is skipped because tile 1 repeats in the first slot.
                        if (this.melds.GetCount() == 0)
                        {
                            this.melds.AddBrand(this.tiles.GetBrand(index1));
                            this.melds.AddBrand(this.tiles.GetBrand(index2));
                            this.melds.AddBrand(this.tiles.GetBrand(index3));
                        }
                        else if (this.tiles.GetBrand(index1) != this.melds.GetBrand(this.melds.GetCount() - 3) && this.tiles.GetBrand(index2) != this.melds.GetBrand(this.melds.GetCount() - 2) && this.tiles.GetBrand(index3) != this.melds.GetBrand(this.melds.GetCount() - 1))
                        {
                            this.melds.AddBrand(this.tiles.GetBrand(index1));
                            this.melds.AddBrand(this.tiles.GetBrand(index2));
                            this.melds.AddBrand(this.tiles.GetBrand(index3));
                        }
                    }
                    else if (this.tiles.GetBrand(index1).GetKind() == this.tiles.GetBrand(index2).GetKind() && this.tiles.GetBrand(index1).GetNumber() == this.tiles.GetBrand(index2).GetNumber() && (this.tiles.GetBrand(index2).GetKind() == this.tiles.GetBrand(index3).GetKind() && this.tiles.GetBrand(index2).GetNumber() == this.tiles.GetBrand(index3).GetNumber()) && (this.tiles.GetBrand(index1).GetRow() == this.tiles.GetBrand(index2).GetRow() && this.tiles.GetBrand(index2).GetRow() == this.tiles.GetBrand(index3).GetRow()))
                    {
                        if (this.melds.GetCount() == 0)
                        {
                            this.melds.AddBrand(this.tiles.GetBrand(index1));
                            this.melds.AddBrand(this.tiles.GetBrand(index2));
                            this.melds.AddBrand(this.tiles.GetBrand(index3));
                        }
                        else if (this.tiles.GetBrand(index1) != this.melds.GetBrand(this.melds.GetCount() - 3) && this.tiles.GetBrand(index2) != this.melds.GetBrand(this.melds.GetCount() - 2) && this.tiles.GetBrand(index3) != this.melds.GetBrand(this.melds.GetCount() - 1))
                        {
                            this.melds.AddBrand(this.tiles.GetBrand(index1));
                            this.melds.AddBrand(this.tiles.GetBrand(index2));
                            this.melds.AddBrand(this.tiles.GetBrand(index3));
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// More than 31 tiles raise BrandPlayerException. From 17 tiles on, four neighbouring equal
    /// tiles sharing one row above zero are stored as a three-tile meld, and one of the four is
    /// removed from tiles. The quad then fills the three places a meld takes in the 17-tile
    /// candidate that IsComplete builds.
    /// </summary>
    private void FindQuads()
    {
        if (this.tiles.GetCount() > 31)
            throw new BrandPlayerException();
        if (this.tiles.GetCount() >= 17)
        {
            for (int index = 0; index < this.tiles.GetCount() - 3; ++index)
            {
                if (this.tiles.GetBrand(index).GetKind() == this.tiles.GetBrand(index + 1).GetKind() && this.tiles.GetBrand(index).GetNumber() == this.tiles.GetBrand(index + 1).GetNumber() && (this.tiles.GetBrand(index).GetKind() == this.tiles.GetBrand(index + 2).GetKind() && this.tiles.GetBrand(index).GetNumber() == this.tiles.GetBrand(index + 2).GetNumber()) && ((this.tiles.GetBrand(index).GetKind() == this.tiles.GetBrand(index + 3).GetKind() && this.tiles.GetBrand(index).GetNumber() == this.tiles.GetBrand(index + 3).GetNumber() && (this.tiles.GetBrand(index).GetRow() > 0 && this.tiles.GetBrand(index).GetRow() == this.tiles.GetBrand(index + 1).GetRow()) && this.tiles.GetBrand(index + 1).GetRow() == this.tiles.GetBrand(index + 2).GetRow()) && this.tiles.GetBrand(index + 2).GetRow() == this.tiles.GetBrand(index + 3).GetRow()))
                {
                    if (this.melds.GetCount() == 0)
                    {
                        this.melds.AddBrand(this.tiles.GetBrand(index));
                        this.melds.AddBrand(this.tiles.GetBrand(index + 1));
                        this.melds.AddBrand(this.tiles.GetBrand(index + 2));
                        this.tiles.RemoveBrand(this.tiles.GetBrand(index));
                    }
                    else if (this.tiles.GetBrand(index) != this.melds.GetBrand(this.melds.GetCount() - 3) && this.tiles.GetBrand(index + 1) != this.melds.GetBrand(this.melds.GetCount() - 2) && this.tiles.GetBrand(index + 2) != this.melds.GetBrand(this.melds.GetCount() - 1))
                    {
                        this.melds.AddBrand(this.tiles.GetBrand(index));
                        this.melds.AddBrand(this.tiles.GetBrand(index + 1));
                        this.melds.AddBrand(this.tiles.GetBrand(index + 2));
                        this.tiles.RemoveBrand(this.tiles.GetBrand(index));
                    }
                }
            }
        }
    }

    /// <summary>
    /// Adds the offered tile and re-arranges the hand, so its order follows the same rule used to
    /// arrange each candidate.
    /// </summary>
    public bool IsComplete()
    {
        if (this.claimedTile != null)
        {
            this.tiles.AddBrand(this.claimedTile);
            var arranger = new HandArranger(this.tiles);
            this.tiles = arranger.GetArrangedHand();
        }
        // pairs and melds are not cleared first, so a later call adds to what earlier calls found.
        // FindQuads runs before FindMelds, so its removed tile is already gone when melds are
        // scanned.
        this.FindPairs();
        this.FindQuads();
        this.FindMelds();
        int lastMatch = 0;
        // Five nested loops pick five different melds by rising start index in steps of three, and
        // the innermost loop picks each pair. With fewer than five melds or no pair, the test is
        // never reached and the result is false.
        for (int index1 = 0; index1 < this.melds.GetCount(); index1 += 3)
        {
            for (int index2 = index1 + 3; index2 < this.melds.GetCount(); index2 += 3)
            {
                for (int index3 = index2 + 3; index3 < this.melds.GetCount(); index3 += 3)
                {
                    for (int index4 = index3 + 3; index4 < this.melds.GetCount(); index4 += 3)
                    {
                        for (int index5 = index4 + 3; index5 < this.melds.GetCount(); index5 += 3)
                        {
                            for (int index6 = 0; index6 < this.pairs.GetCount(); index6 += 2)
                            {
                                this.candidate.Clear();
                                this.candidate.AddBrand(this.melds.GetBrand(index1));
                                this.candidate.AddBrand(this.melds.GetBrand(index1 + 1));
                                this.candidate.AddBrand(this.melds.GetBrand(index1 + 2));
                                this.candidate.AddBrand(this.melds.GetBrand(index2));
                                this.candidate.AddBrand(this.melds.GetBrand(index2 + 1));
                                this.candidate.AddBrand(this.melds.GetBrand(index2 + 2));
                                this.candidate.AddBrand(this.melds.GetBrand(index3));
                                this.candidate.AddBrand(this.melds.GetBrand(index3 + 1));
                                this.candidate.AddBrand(this.melds.GetBrand(index3 + 2));
                                this.candidate.AddBrand(this.melds.GetBrand(index4));
                                this.candidate.AddBrand(this.melds.GetBrand(index4 + 1));
                                this.candidate.AddBrand(this.melds.GetBrand(index4 + 2));
                                this.candidate.AddBrand(this.melds.GetBrand(index5));
                                this.candidate.AddBrand(this.melds.GetBrand(index5 + 1));
                                this.candidate.AddBrand(this.melds.GetBrand(index5 + 2));
                                this.candidate.AddBrand(this.pairs.GetBrand(index6));
                                this.candidate.AddBrand(this.pairs.GetBrand(index6 + 1));
                                // candidate always holds 17 tiles, five melds of three plus one
                                // pair. Sorting it the same way as tiles lets the two be compared
                                // position by position.
                                this.candidate = new HandArranger(this.candidate).GetArrangedHand();
                                int position;
                                // lastMatch records the last position that agrees in kind and
                                // number, and the break at the first difference keeps it short of
                                // the end. It reaches tiles.GetCount() - 1 only when the candidate
                                // agrees at every position of tiles: with 17 tiles, a full match
                                // ends at 16.
                                for (position = 0; position < this.tiles.GetCount(); ++position)
                                {
                                    if (this.candidate.GetBrand(position).GetKind() != this.tiles.GetBrand(position).GetKind() || this.candidate.GetBrand(position).GetNumber() != this.tiles.GetBrand(position).GetNumber())
                                        break;
                                    lastMatch = position;
                                }
                                if (lastMatch == this.tiles.GetCount() - 1)
                                {
                                    // The offered tile is taken back out of tiles on both the
                                    // winning and the failing exit.
                                    if (this.claimedTile != null)
                                        this.tiles.RemoveBrand(this.claimedTile);
                                    return true;
                                }
                            }
                        }
                    }
                }
            }
        }
        if (this.claimedTile != null)
            this.tiles.RemoveBrand(this.claimedTile);
        return false;
    }

}
