using Mahjong.Players;
using Mahjong.Properties;

internal sealed class WinCalculator
{
    private BrandPlayer tiles;
    private BrandPlayer melds;
    private BrandPlayer pairs;
    private BrandPlayer candidate;
    private BrandPlayer spare;
    private IPositioned claimedTile;
    private BrandPlayer result;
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
        for (int index = 0; index < hand.xp(); ++index)
        {
            if (hand.xp(index).GetBrand() != Settings.Default.Flower)
                this.tiles.aan(hand.xp(index));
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

        for (int index = 0; index < hand.xp(); ++index)
        {
            if (hand.xp(index).GetBrand() != Settings.Default.Flower)
                this.tiles.aan(hand.xp(index));
        }
        this.claimedTile = tile;
        for (int index = 0; index < this.sequenceGroups.Length; ++index)
        {
            this.sequenceGroups[index] = new BrandPlayer();
        }
    }

    public bool TryAddSequence()
    {
        bool flag = false;
        this.result.aao();
        if (this.claimedTile != null && this.claimedTile.GetBrand() != Settings.Default.Wordtiles)
        {
            for (int index1 = 0; index1 < this.tiles.xp() - 1; ++index1)
            {
                for (int index2 = index1 + 1; index2 < this.tiles.xp(); ++index2)
                {
                    if (this.claimedTile.GetBrand() == this.tiles.xp(index1).GetBrand() && this.claimedTile.pk() + 1 == this.tiles.xp(index1).pk() && (this.claimedTile.GetBrand() == this.tiles.xp(index2).GetBrand() && this.claimedTile.pk() + 2 == this.tiles.xp(index2).pk()))
                    {
                        if (this.result.xp() < 3)
                        {
                            this.result.aan(this.tiles.xp(index1));
                            this.result.aan(this.claimedTile);
                            this.result.aan(this.tiles.xp(index2));
                        }
                        if (this.sequenceGroups[0].xp() < 3)
                        {
                            this.sequenceGroups[0].aan(this.tiles.xp(index1));
                            this.sequenceGroups[0].aan(this.claimedTile);
                            this.sequenceGroups[0].aan(this.tiles.xp(index2));
                            ++this.sequenceCount;
                        }
                        flag = true;
                    }
                    if (this.claimedTile.GetBrand() == this.tiles.xp(index1).GetBrand() && this.claimedTile.pk() - 1 == this.tiles.xp(index1).pk() && (this.claimedTile.GetBrand() == this.tiles.xp(index2).GetBrand() && this.claimedTile.pk() + 1 == this.tiles.xp(index2).pk()))
                    {
                        if (this.result.xp() < 3)
                        {
                            this.result.aan(this.tiles.xp(index1));
                            this.result.aan(this.claimedTile);
                            this.result.aan(this.tiles.xp(index2));
                        }
                        if (this.sequenceGroups[1].xp() < 3)
                        {
                            this.sequenceGroups[1].aan(this.tiles.xp(index1));
                            this.sequenceGroups[1].aan(this.claimedTile);
                            this.sequenceGroups[1].aan(this.tiles.xp(index2));
                            ++this.sequenceCount;
                        }
                        flag = true;
                    }
                    if (this.claimedTile.GetBrand() == this.tiles.xp(index1).GetBrand() && this.claimedTile.pk() - 2 == this.tiles.xp(index1).pk() && (this.claimedTile.GetBrand() == this.tiles.xp(index2).GetBrand() && this.claimedTile.pk() - 1 == this.tiles.xp(index2).pk()))
                    {
                        if (this.result.xp() < 3)
                        {
                            this.result.aan(this.tiles.xp(index1));
                            this.result.aan(this.claimedTile);
                            this.result.aan(this.tiles.xp(index2));
                        }
                        if (this.sequenceGroups[2].xp() < 3)
                        {
                            this.sequenceGroups[2].aan(this.tiles.xp(index1));
                            this.sequenceGroups[2].aan(this.claimedTile);
                            this.sequenceGroups[2].aan(this.tiles.xp(index2));
                            ++this.sequenceCount;
                        }
                        flag = true;
                    }
                }
            }
        }
        return flag;
    }

    public BrandPlayer[] GetSequenceGroups()
    {
        return this.sequenceGroups;
    }

    public int GetSequenceCount()
    {
        return (int)this.sequenceCount;
    }

    public bool TryAddTriplet()
    {
        this.result.aao();
        if (this.claimedTile != null)
        {
            for (int index = 0; index < this.tiles.xp() - 1; ++index)
            {
                if (this.claimedTile.GetBrand() == this.tiles.xp(index).GetBrand() && this.claimedTile.pk() == this.tiles.xp(index).pk() && (this.claimedTile.GetBrand() == this.tiles.xp(index + 1).GetBrand() && this.claimedTile.pk() == this.tiles.xp(index + 1).pk()))
                {
                    this.result.aan(this.claimedTile);
                    this.result.aan(this.tiles.xp(index));
                    this.result.aan(this.tiles.xp(index + 1));
                    return true;
                }
            }
        }
        return false;
    }

    public bool TryAddQuad()
    {
        this.result.aao();
        for (int index = 0; index < this.tiles.xp() - 3; ++index)
        {
            if (this.tiles.xp(index).GetBrand() == this.tiles.xp(index + 1).GetBrand() && this.tiles.xp(index).pk() == this.tiles.xp(index + 1).pk() && (this.tiles.xp(index).GetBrand() == this.tiles.xp(index + 2).GetBrand() && this.tiles.xp(index).pk() == this.tiles.xp(index + 2).pk()) && (this.tiles.xp(index).GetBrand() == this.tiles.xp(index + 3).GetBrand() && this.tiles.xp(index).pk() == this.tiles.xp(index + 3).pk()))
            {
                this.result.aan(this.tiles.xp(index));
                this.result.aan(this.tiles.xp(index + 1));
                this.result.aan(this.tiles.xp(index + 2));
                this.result.aan(this.tiles.xp(index + 3));
                return true;
            }
        }
        return false;
    }

    public bool TryAddTripletFromTile()
    {
        this.result.aao();
        if (this.claimedTile != null)
        {
            for (int index = 0; index < this.tiles.xp() - 2; ++index)
            {
                if (this.claimedTile.GetBrand() == this.tiles.xp(index).GetBrand() && this.claimedTile.pk() == this.tiles.xp(index).pk() && (this.claimedTile.GetBrand() == this.tiles.xp(index + 1).GetBrand() && this.claimedTile.pk() == this.tiles.xp(index + 1).pk()) && (this.claimedTile.GetBrand() == this.tiles.xp(index + 2).GetBrand() && this.claimedTile.pk() == this.tiles.xp(index + 2).pk()))
                {
                    this.result.aan(this.claimedTile);
                    this.result.aan(this.tiles.xp(index));
                    this.result.aan(this.tiles.xp(index + 1));
                    this.result.aan(this.tiles.xp(index + 2));
                    return true;
                }
            }
            return false;
        }
        else
            return false;
    }

    public BrandPlayer GetResultHand()
    {
        this.result = new HandArranger(this.result).GetArrangedHand();
        return this.result;
    }

    private void FindPairs()
    {
        for (int index = 0; index < this.tiles.xp() - 1; ++index)
        {
            if (this.tiles.xp(index).GetBrand() == this.tiles.xp(index + 1).GetBrand() && this.tiles.xp(index).pk() == this.tiles.xp(index + 1).pk() && (this.tiles.xp(index).GetRow() == 0 && this.tiles.xp(index + 1).GetRow() == 0))
            {
                if (this.pairs.xp() == 0)
                {
                    this.pairs.aan(this.tiles.xp(index));
                    this.pairs.aan(this.tiles.xp(index));
                }
                else if (this.tiles.xp(index + 1).GetBrand() != this.pairs.xp(this.pairs.xp() - 1).GetBrand() || this.tiles.xp(index + 1).pk() != this.pairs.xp(this.pairs.xp() - 1).pk())
                {
                    this.pairs.aan(this.tiles.xp(index));
                    this.pairs.aan(this.tiles.xp(index));
                }
            }
        }
    }

    private void FindMelds()
    {
        for (int index1 = 0; index1 < this.tiles.xp() - 2; ++index1)
        {
            for (int index2 = index1 + 1; index2 < this.tiles.xp() - 1; ++index2)
            {
                for (int index3 = index2 + 1; index3 < this.tiles.xp(); ++index3)
                {
                    if (this.tiles.xp(index3).GetBrand() != Settings.Default.Wordtiles && this.tiles.xp(index1).GetBrand() == this.tiles.xp(index2).GetBrand() && (this.tiles.xp(index1).pk() == this.tiles.xp(index2).pk() - 1 && this.tiles.xp(index2).GetBrand() == this.tiles.xp(index3).GetBrand()) && (this.tiles.xp(index2).pk() == this.tiles.xp(index3).pk() - 1 && this.tiles.xp(index1).GetRow() == this.tiles.xp(index2).GetRow() && this.tiles.xp(index2).GetRow() == this.tiles.xp(index3).GetRow()))
                    {
                        if (this.melds.xp() == 0)
                        {
                            this.melds.aan(this.tiles.xp(index1));
                            this.melds.aan(this.tiles.xp(index2));
                            this.melds.aan(this.tiles.xp(index3));
                        }
                        else if (this.tiles.xp(index1) != this.melds.xp(this.melds.xp() - 3) && this.tiles.xp(index2) != this.melds.xp(this.melds.xp() - 2) && this.tiles.xp(index3) != this.melds.xp(this.melds.xp() - 1))
                        {
                            this.melds.aan(this.tiles.xp(index1));
                            this.melds.aan(this.tiles.xp(index2));
                            this.melds.aan(this.tiles.xp(index3));
                        }
                    }
                    else if (this.tiles.xp(index1).GetBrand() == this.tiles.xp(index2).GetBrand() && this.tiles.xp(index1).pk() == this.tiles.xp(index2).pk() && (this.tiles.xp(index2).GetBrand() == this.tiles.xp(index3).GetBrand() && this.tiles.xp(index2).pk() == this.tiles.xp(index3).pk()) && (this.tiles.xp(index1).GetRow() == this.tiles.xp(index2).GetRow() && this.tiles.xp(index2).GetRow() == this.tiles.xp(index3).GetRow()))
                    {
                        if (this.melds.xp() == 0)
                        {
                            this.melds.aan(this.tiles.xp(index1));
                            this.melds.aan(this.tiles.xp(index2));
                            this.melds.aan(this.tiles.xp(index3));
                        }
                        else if (this.tiles.xp(index1) != this.melds.xp(this.melds.xp() - 3) && this.tiles.xp(index2) != this.melds.xp(this.melds.xp() - 2) && this.tiles.xp(index3) != this.melds.xp(this.melds.xp() - 1))
                        {
                            this.melds.aan(this.tiles.xp(index1));
                            this.melds.aan(this.tiles.xp(index2));
                            this.melds.aan(this.tiles.xp(index3));
                        }
                    }
                }
            }
        }
    }

    private void FindQuads()
    {
        if (this.tiles.xp() > 31)
            throw new BrandPlayerException();
        if (this.tiles.xp() >= 17)
        {
            for (int index = 0; index < this.tiles.xp() - 3; ++index)
            {
                if (this.tiles.xp(index).GetBrand() == this.tiles.xp(index + 1).GetBrand() && this.tiles.xp(index).pk() == this.tiles.xp(index + 1).pk() && (this.tiles.xp(index).GetBrand() == this.tiles.xp(index + 2).GetBrand() && this.tiles.xp(index).pk() == this.tiles.xp(index + 2).pk()) && ((this.tiles.xp(index).GetBrand() == this.tiles.xp(index + 3).GetBrand() && this.tiles.xp(index).pk() == this.tiles.xp(index + 3).pk() && (this.tiles.xp(index).GetRow() > 0 && this.tiles.xp(index).GetRow() == this.tiles.xp(index + 1).GetRow()) && this.tiles.xp(index + 1).GetRow() == this.tiles.xp(index + 2).GetRow()) && this.tiles.xp(index + 2).GetRow() == this.tiles.xp(index + 3).GetRow()))
                {
                    if (this.melds.xp() == 0)
                    {
                        this.melds.aan(this.tiles.xp(index));
                        this.melds.aan(this.tiles.xp(index + 1));
                        this.melds.aan(this.tiles.xp(index + 2));
                        this.tiles.xp(this.tiles.xp(index));
                    }
                    else if (this.tiles.xp(index) != this.melds.xp(this.melds.xp() - 3) && this.tiles.xp(index + 1) != this.melds.xp(this.melds.xp() - 2) && this.tiles.xp(index + 2) != this.melds.xp(this.melds.xp() - 1))
                    {
                        this.melds.aan(this.tiles.xp(index));
                        this.melds.aan(this.tiles.xp(index + 1));
                        this.melds.aan(this.tiles.xp(index + 2));
                        this.tiles.xp(this.tiles.xp(index));
                    }
                }
            }
        }
    }

    public bool IsComplete()
    {
        if (this.claimedTile != null)
        {
            this.tiles.aan(this.claimedTile);
            var arranger = new HandArranger(this.tiles);
            this.tiles = arranger.GetArrangedHand();
        }
        this.FindPairs();
        this.FindQuads();
        this.FindMelds();
        int num1 = 0;
        for (int index1 = 0; index1 < this.melds.xp(); index1 += 3)
        {
            for (int index2 = index1 + 3; index2 < this.melds.xp(); index2 += 3)
            {
                for (int index3 = index2 + 3; index3 < this.melds.xp(); index3 += 3)
                {
                    for (int index4 = index3 + 3; index4 < this.melds.xp(); index4 += 3)
                    {
                        for (int index5 = index4 + 3; index5 < this.melds.xp(); index5 += 3)
                        {
                            for (int index6 = 0; index6 < this.pairs.xp(); index6 += 2)
                            {
                                this.candidate.aao();
                                this.candidate.aan(this.melds.xp(index1));
                                this.candidate.aan(this.melds.xp(index1 + 1));
                                this.candidate.aan(this.melds.xp(index1 + 2));
                                this.candidate.aan(this.melds.xp(index2));
                                this.candidate.aan(this.melds.xp(index2 + 1));
                                this.candidate.aan(this.melds.xp(index2 + 2));
                                this.candidate.aan(this.melds.xp(index3));
                                this.candidate.aan(this.melds.xp(index3 + 1));
                                this.candidate.aan(this.melds.xp(index3 + 2));
                                this.candidate.aan(this.melds.xp(index4));
                                this.candidate.aan(this.melds.xp(index4 + 1));
                                this.candidate.aan(this.melds.xp(index4 + 2));
                                this.candidate.aan(this.melds.xp(index5));
                                this.candidate.aan(this.melds.xp(index5 + 1));
                                this.candidate.aan(this.melds.xp(index5 + 2));
                                this.candidate.aan(this.pairs.xp(index6));
                                this.candidate.aan(this.pairs.xp(index6 + 1));
                                this.candidate = new HandArranger(this.candidate).GetArrangedHand();
                                int num2;
                                for (num2 = 0; num2 < this.tiles.xp(); ++num2)
                                {
                                    if (this.candidate.xp(num2).GetBrand() != this.tiles.xp(num2).GetBrand() || this.candidate.xp(num2).pk() != this.tiles.xp(num2).pk())
                                        break;
                                    num1 = num2;
                                }
                                if (num1 == this.tiles.xp() - 1)
                                {
                                    if (this.claimedTile != null)
                                        this.tiles.xp(this.claimedTile);
                                    return true;
                                }
                            }
                        }
                    }
                }
            }
        }
        if (this.claimedTile != null)
            this.tiles.xp(this.claimedTile);
        return false;
    }

}
