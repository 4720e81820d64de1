using Mahjong.Brands;
using Mahjong.Players;
using Mahjong.Properties;

internal sealed class HandArranger
{
    private BrandPlayer sourceHand;
    private BrandPlayer positionedTiles;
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
        this.suitKinds[0] = new FlowerBrand(0);
        this.suitKinds[1] = new TenThousandBrand(0);
        this.suitKinds[2] = new RopeBrand(0);
        this.suitKinds[3] = new TubeBrand(0);
        this.suitKinds[4] = new WordBrand(0);
        this.Distribute(this.sourceHand.aap());
        this.SortSuitGroups();
        this.SortPositionedTiles();
        this.BuildArrangedHand();
    }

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
        this.Distribute(this.sourceHand.aap());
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

    private void BuildArrangedHand()
    {
        for (int index1 = 0; index1 < this.suitGroups.Length; ++index1)
        {
            for (int index2 = 0; index2 < this.suitGroups[index1].xp(); ++index2)
            {
                this.arrangedHand.aan(this.suitGroups[index1].xp(index2));
            }
        }
        for (int index = 0; index < this.positionedTiles.xp(); ++index)
        {
            this.arrangedHand.xp(this.positionedTiles.xp(index));
        }
        for (int index = 0; index < this.positionedTiles.xp(); ++index)
        {
            this.arrangedHand.aan(this.positionedTiles.xp(index));
        }
    }

    private void SortSuitGroups()
    {
        for (int index = 0; index < this.suitKinds.Length; ++index)
        {
            if (this.suitGroups[index].xp() > 1)
            {
                this.suitGroups[index] = this.SortByKind(this.suitGroups[index]);
            }
        }
    }

    private void SortPositionedTiles()
    {
        if (this.positionedTiles.xp() > 1)
        {
            int maxRow = 0;
            for (int index = 0; index < this.positionedTiles.xp(); ++index)
            {
                if (this.positionedTiles.xp(index).GetRow() > maxRow)
                {
                    maxRow = this.positionedTiles.xp(index).GetRow();
                }
            }

            var arr = new BrandPlayer[maxRow];
            for (int index = 0; index < arr.Length; ++index)
            {
                arr[index] = new BrandPlayer();
            }
            for (int index = 0; index < this.positionedTiles.xp(); ++index)
            {
                arr[this.positionedTiles.xp(index).GetRow() - 1].aan(this.positionedTiles.xp(index));
            }
            for (int index = 0; index < arr.Length; ++index)
            {
                arr[index] = this.SortByKind(arr[index]);
            }
            this.positionedTiles.aao();
            for (int index1 = 0; index1 < arr.Length; ++index1)
            {
                for (int index2 = 0; index2 < arr[index1].xp(); ++index2)
                {
                    this.positionedTiles.aan(arr[index1].xp(index2));
                }
            }
        }
    }

    private BrandPlayer SortByKind(BrandPlayer group)
    {
        IPositioned[] tileArray = new IPositioned[group.xp()];
        for (int index = 0; index < tileArray.Length; ++index)
        {
            tileArray[index] = group.xp(index);
        }
        for (int index1 = group.xp() - 1; index1 >= 0; --index1)
        {
            for (int index2 = 1; index2 <= index1; ++index2)
            {
                if (tileArray[index2 - 1].pk() > tileArray[index2].pk())
                {
                    IPositioned swap = tileArray[index2 - 1];
                    tileArray[index2 - 1] = tileArray[index2];
                    tileArray[index2] = swap;
                }
            }
        }
        group.aao();
        for (int index = 0; index < tileArray.Length; ++index)
        {
            group.aan(tileArray[index]);
        }
        return group;
    }

    private void Distribute(BrandEnumerable tiles)
    {
        while (tiles.hasNext())
        {
            IPositioned tile = (IPositioned)tiles.getNext();
            for (int index = 0; index < this.suitGroups.Length; ++index)
            {
                if (tile.GetBrand() == this.suitKinds[index].GetBrand())
                    this.suitGroups[index].aan(tile);
            }
            if (tile.GetRow() > 0)
                this.positionedTiles.aan(tile);
        }
    }
}
