/*
 * Puts a hand in display order. Tiles are split into five groups by kind, in a chosen kind order,
 * and each group is sorted by number. Tiles with a row above zero are then moved after all the
 * rest, sorted by row and then by number. Each constructor runs Distribute, SortSuitGroups,
 * SortPositionedTiles and BuildArrangedHand in that order, each step reading the fields the one
 * before filled, so both getters are ready once construction ends.
 */
using Mahjong.Brands;
using Mahjong.Players;
using Mahjong.Properties;

internal sealed class HandArranger
{
    private BrandPlayer sourceHand;
    /// <summary>
    /// Holds tiles whose row is above zero, later sorted by row and then number; GetLeftover
    /// returns this same list.
    /// </summary>
    private BrandPlayer positionedTiles;
    /// <summary>
    /// suitGroups[i] collects the tiles whose kind equals suitKinds[i], so the order of suitKinds
    /// sets the order of the groups in the arranged hand.
    /// </summary>
    private BrandPlayer[] suitGroups = new BrandPlayer[5];
    private IPositioned[] suitKinds = new IPositioned[5];
    private BrandPlayer arrangedHand = new BrandPlayer();
    private BrandPlayer firstSpare = new BrandPlayer();
    private BrandPlayer secondSpare = new BrandPlayer();

    public HandArranger(BrandPlayer hand)
    {
        this.sourceHand = hand;

        for (int index = 0; index < this.suitGroups.Length; ++index)
        {
            this.suitGroups[index] = new BrandPlayer();
        }
        this.positionedTiles = new BrandPlayer();
        // This is the default kind order; only GetKind is read from these tiles.
        this.suitKinds[0] = new FlowerBrand(0);
        this.suitKinds[1] = new TenThousandBrand(0);
        this.suitKinds[2] = new RopeBrand(0);
        this.suitKinds[3] = new TubeBrand(0);
        this.suitKinds[4] = new WordBrand(0);
        this.Distribute(this.sourceHand.GetIterator());
        this.SortSuitGroups();
        this.SortPositionedTiles();
        this.BuildArrangedHand();
    }

    /// <summary>
    /// Runs the same steps, but the caller chooses which kind fills each of the five groups.
    /// </summary>
    public HandArranger(BrandPlayer hand, IPositioned firstKind, IPositioned secondKind, IPositioned thirdKind, IPositioned fourthKind, IPositioned fifthKind)
    {
        this.sourceHand = hand;
        for (int index = 0; index < this.suitGroups.Length; ++index)
        {
            this.suitGroups[index] = new BrandPlayer();
        }
        this.positionedTiles = new BrandPlayer();
        this.suitKinds[0] = firstKind;
        this.suitKinds[1] = secondKind;
        this.suitKinds[2] = thirdKind;
        this.suitKinds[3] = fourthKind;
        this.suitKinds[4] = fifthKind;
        this.Distribute(this.sourceHand.GetIterator());
        this.SortSuitGroups();
        this.SortPositionedTiles();
        this.BuildArrangedHand();
    }
    public BrandPlayer GetArrangedHand()
    {
        return this.arrangedHand;
    }

    public BrandPlayer GetLeftover()
    {
        return this.positionedTiles;
    }

    /// <summary>
    /// Appends the suit groups in kind order, then removes the positioned tiles and appends them
    /// again, so tiles with a row above zero end up after the row-zero tiles, grouped by row.
    /// </summary>
    private void BuildArrangedHand()
    {
        for (int index1 = 0; index1 < this.suitGroups.Length; ++index1)
        {
            for (int index2 = 0; index2 < this.suitGroups[index1].GetCount(); ++index2)
            {
                this.arrangedHand.AddBrand(this.suitGroups[index1].GetBrand(index2));
            }
        }
        for (int index = 0; index < this.positionedTiles.GetCount(); ++index)
        {
            this.arrangedHand.RemoveBrand(this.positionedTiles.GetBrand(index));
        }
        for (int index = 0; index < this.positionedTiles.GetCount(); ++index)
        {
            this.arrangedHand.AddBrand(this.positionedTiles.GetBrand(index));
        }
    }

    private void SortSuitGroups()
    {
        for (int index = 0; index < this.suitKinds.Length; ++index)
        {
            if (this.suitGroups[index].GetCount() > 1)
            {
                this.suitGroups[index] = this.SortByKind(this.suitGroups[index]);
            }
        }
    }

    /// <summary>
    /// Puts the tile of row r in melds[r - 1]; Distribute admits only rows above zero, so the index
    /// is never negative. For example, rows 2, 1, 2 give maxRow 2 and two buckets, and the result
    /// has the row-1 tile first, then the two row-2 tiles. A row with no tiles leaves an empty
    /// bucket that adds nothing.
    /// </summary>
    private void SortPositionedTiles()
    {
        if (this.positionedTiles.GetCount() > 1)
        {
            int maxRow = 0;
            for (int index = 0; index < this.positionedTiles.GetCount(); ++index)
            {
                if (this.positionedTiles.GetBrand(index).GetRow() > maxRow)
                {
                    maxRow = this.positionedTiles.GetBrand(index).GetRow();
                }
            }

            var melds = new BrandPlayer[maxRow];
            for (int index = 0; index < melds.Length; ++index)
            {
                melds[index] = new BrandPlayer();
            }
            for (int index = 0; index < this.positionedTiles.GetCount(); ++index)
            {
                melds[this.positionedTiles.GetBrand(index).GetRow() - 1].AddBrand(this.positionedTiles.GetBrand(index));
            }
            for (int index = 0; index < melds.Length; ++index)
            {
                melds[index] = this.SortByKind(melds[index]);
            }
            this.positionedTiles.Clear();
            for (int index1 = 0; index1 < melds.Length; ++index1)
            {
                for (int index2 = 0; index2 < melds[index1].GetCount(); ++index2)
                {
                    this.positionedTiles.AddBrand(melds[index1].GetBrand(index2));
                }
            }
        }
    }

    /// <summary>
    /// Bubble-sorts a copy of the group by ascending number, then clears the group and refills it,
    /// returning the same list. Tiles swap only when the first number is strictly larger, so equal
    /// numbers keep their order: 5, 2, 5, 1 becomes 1, 2, 5, 5.
    /// </summary>
    private BrandPlayer SortByKind(BrandPlayer group)
    {
        IPositioned[] tileArray = new IPositioned[group.GetCount()];
        for (int index = 0; index < tileArray.Length; ++index)
        {
            tileArray[index] = group.GetBrand(index);
        }
        for (int index1 = group.GetCount() - 1; index1 >= 0; --index1)
        {
            for (int index2 = 1; index2 <= index1; ++index2)
            {
                if (tileArray[index2 - 1].GetNumber() > tileArray[index2].GetNumber())
                {
                    IPositioned swap = tileArray[index2 - 1];
                    tileArray[index2 - 1] = tileArray[index2];
                    tileArray[index2] = swap;
                }
            }
        }
        group.Clear();
        for (int index = 0; index < tileArray.Length; ++index)
        {
            group.AddBrand(tileArray[index]);
        }
        return group;
    }

    /// <summary>
    /// A tile joins every group whose kind it matches, and joins none if no kind matches.
    /// Separately, a tile with a row above zero also goes to positionedTiles.
    /// </summary>
    private void Distribute(BrandEnumerable tiles)
    {
        while (tiles.hasNext())
        {
            IPositioned tile = (IPositioned)tiles.getNext();
            for (int index = 0; index < this.suitGroups.Length; ++index)
            {
                if (tile.GetKind() == this.suitKinds[index].GetKind())
                    this.suitGroups[index].AddBrand(tile);
            }
            if (tile.GetRow() > 0)
                this.positionedTiles.AddBrand(tile);
        }
    }
}
