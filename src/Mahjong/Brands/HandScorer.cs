/*
 * Scores every tile of a hand so that the lowest-rated tile can be picked. Each notify call
 * arranges the hand, sorts its tiles into five kind groups and runs a fixed series of steps that
 * add points to each tile's column value, which serves as its score. GroupBySuit first sets every
 * column to zero, so scores from an earlier hand do not carry over. FindWeakestTile then reads
 * those columns and returns the lowest-scoring tile that is not a flower, so a notify call must
 * come first.
 */
using Mahjong.Brands;
using Mahjong.Players;
using Mahjong.Properties;

internal sealed class HandScorer : IBrandRuleSet
{
    private BrandPlayer hand;
    private IPositioned claimedTile;
    private IPositioned weakestTile;
    /// <summary>
    /// Index 0 holds flowers, 1 characters, 2 dots, 3 bamboos and 4 word tiles, as GroupBySuit
    /// fills them.
    /// </summary>
    private BrandPlayer[] suitGroups = new BrandPlayer[5];

    public HandScorer()
    {
    }

    public void NotifyPlayer(BrandPlayer player)
    {
        // This kind order puts TubeBrand before RopeBrand. It changes only the order of this.hand,
        // and so which tile wins a tie in FindWeakestTile; GroupBySuit regroups by the Settings
        // kinds anyway.
        HandArranger arranger = new HandArranger(player, new FlowerBrand(0), new TenThousandBrand(0), new TubeBrand(0), new RopeBrand(0), new WordBrand(0));
        this.hand = arranger.GetArrangedHand();
        // Fresh groups on each call stop tiles from an earlier hand from lingering in the scores.
        for (int index = 0; index < this.suitGroups.Length; ++index)
        {
            this.suitGroups[index] = new BrandPlayer();
        }
        // The order matters: GroupBySuit zeroes the columns that every later step adds to.
        this.GroupBySuit();
        this.WeightBySuitSize();
        this.WeightDragons();
        this.ScoreWordPairs();
        this.ScoreExtras();
        this.ScoreSuitPairs();
        this.ScoreByPosition();
        this.ScoreNearRuns();
    }

    /// <summary>
    /// Scores the hand exactly as NotifyPlayer does; the offered tile is stored but does not enter
    /// any score.
    /// </summary>
    public void NotifyPlayerAt(IPositioned tile, BrandPlayer player)
    {
        HandArranger arranger = new HandArranger(player, new FlowerBrand(0), new TenThousandBrand(0), new TubeBrand(0), new RopeBrand(0), new WordBrand(0));
        this.hand = arranger.GetArrangedHand();
        this.claimedTile = tile;
        for (int index = 0; index < this.suitGroups.Length; ++index)
        {
            this.suitGroups[index] = new BrandPlayer();
        }
        this.GroupBySuit();
        this.WeightBySuitSize();
        this.WeightDragons();
        this.ScoreWordPairs();
        this.ScoreExtras();
        this.ScoreSuitPairs();
        this.ScoreByPosition();
        this.ScoreNearRuns();
    }

    /// <summary>
    /// Keeps the tile with the lowest column, passing over flowers. A flower held as the current
    /// pick gives way to any later non-flower, so a flower is returned only when every tile is a
    /// flower. The test is strictly lower, so ties keep the earlier tile: non-flowers scoring 40,
    /// 12, 12 yield the first 12. The hand must not be empty.
    /// </summary>
    public IPositioned FindWeakestTile()
    {
        this.weakestTile = this.hand.GetBrand(0);
        for (int index = 1; index < this.hand.GetCount(); ++index)
        {
            if ((this.hand.GetBrand(index).GetColumn() < this.weakestTile.GetColumn() || this.weakestTile.GetKind() == Settings.Default.Flower) && this.hand.GetBrand(index).GetKind() != Settings.Default.Flower)
                this.weakestTile = this.hand.GetBrand(index);
        }
        return this.weakestTile;
    }

    public BrandPlayer GetClaimedTiles()
    {
        return null;
    }

    public bool CanKong()
    {
        return true;
    }

    public bool CanChow()
    {
        return true;
    }

    public bool CanPong()
    {
        return true;
    }

    public bool CanWin()
    {
        return true;
    }

    /// <summary>
    /// A tile whose kind matches none of the five Settings kinds joins no group, so it gains no
    /// points, but its column is still reset to 0.
    /// </summary>
    private void GroupBySuit()
    {
        for (int index = 0; index < this.hand.GetCount(); ++index)
        {
            if (this.hand.GetBrand(index).GetKind() == Settings.Default.Flower)
                this.suitGroups[0].AddBrand(this.hand.GetBrand(index));
            else if (this.hand.GetBrand(index).GetKind() == Settings.Default.Characters)
                this.suitGroups[1].AddBrand(this.hand.GetBrand(index));
            else if (this.hand.GetBrand(index).GetKind() == Settings.Default.Dots)
                this.suitGroups[2].AddBrand(this.hand.GetBrand(index));
            else if (this.hand.GetBrand(index).GetKind() == Settings.Default.Bamboos)
                this.suitGroups[3].AddBrand(this.hand.GetBrand(index));
            else if (this.hand.GetBrand(index).GetKind() == Settings.Default.Wordtiles)
                this.suitGroups[4].AddBrand(this.hand.GetBrand(index));
            this.hand.GetBrand(index).SetColumn(0);
        }
    }

    /// <summary>
    /// Each tile gains the size of its own kind group: four dots give each dot +4, and a lone word
    /// tile gets +1.
    /// </summary>
    private void WeightBySuitSize()
    {
        for (int index1 = 0; index1 < 5; ++index1)
        {
            for (int index2 = 0; index2 < this.suitGroups[index1].GetCount(); ++index2)
            {
                IPositioned tile = this.suitGroups[index1].GetBrand(index2);
                tile.SetColumn(tile.GetColumn() + this.suitGroups[index1].GetCount());
            }
        }
    }

    /// <summary>
    /// Word tiles numbered 5, 6 or 7 gain 10 points each; other word numbers gain nothing here.
    /// </summary>
    private void WeightDragons()
    {
        for (int index = 0; index < this.suitGroups[4].GetCount(); ++index)
        {
            if (this.suitGroups[4].GetBrand(index).GetNumber() == 5)
            {
                IPositioned tile = this.suitGroups[4].GetBrand(index);
                tile.SetColumn(tile.GetColumn() + 10);
            }
            if (this.suitGroups[4].GetBrand(index).GetNumber() == 6)
            {
                IPositioned tile = this.suitGroups[4].GetBrand(index);
                tile.SetColumn(tile.GetColumn() + 10);
            }
            if (this.suitGroups[4].GetBrand(index).GetNumber() == 7)
            {
                IPositioned tile = this.suitGroups[4].GetBrand(index);
                tile.SetColumn(tile.GetColumn() + 10);
            }
        }
    }

    /// <summary>
    /// Each word tile whose number appears at least twice among the word tiles gains 80.
    /// </summary>
    private void ScoreWordPairs()
    {
        this.ScoreGroups(this.suitGroups[4], 80, 2);
    }

    private void ScoreExtras()
    {
    }

    /// <summary>
    /// Two or more copies of one number in the same suit give each copy +30.
    /// </summary>
    private void ScoreSuitPairs()
    {
        this.ScoreGroups(this.suitGroups[1], 30, 2);
        this.ScoreGroups(this.suitGroups[2], 30, 2);
        this.ScoreGroups(this.suitGroups[3], 30, 2);
    }

    /// <summary>
    /// Middle numbers score higher. By number 1 to 9 the bonus runs 0, 5, 10, 15, 20, 15, 10, 5, 0,
    /// so a 5 gains 20, a 3 or 7 gains 10, and a 1 or 9 gains nothing. Numbers outside 1 to 9 fall
    /// in no bucket. The same three steps repeat for characters, dots and bamboos.
    /// </summary>
    private void ScoreByPosition()
    {
        int[] positionBonus = new int[9] { 0, 5, 10, 15, 20, 15, 10, 5, 0 };
        BrandPlayer[] charactersByNumber = new BrandPlayer[9];
        for (int index = 0; index < charactersByNumber.Length; ++index)
        {
            charactersByNumber[index] = new BrandPlayer();
        }
        for (int index1 = 0; index1 < this.suitGroups[1].GetCount(); ++index1)
        {
            for (int index2 = 1; index2 <= charactersByNumber.Length; ++index2)
            {
                if (this.suitGroups[1].GetBrand(index1).GetNumber() == index2)
                    charactersByNumber[index2 - 1].AddBrand(this.suitGroups[1].GetBrand(index1));
            }
        }
        for (int index = 0; index < charactersByNumber.Length; ++index)
        {
            if (charactersByNumber[index].GetCount() >= 1)
            {
                for (int index1 = 0; index1 < charactersByNumber[index].GetCount(); ++index1)
                {
                    IPositioned tile = charactersByNumber[index].GetBrand(index1);
                    tile.SetColumn(tile.GetColumn() + positionBonus[index]);
                }
            }
        }
        BrandPlayer[] dotsByNumber = new BrandPlayer[9];
        for (int index = 0; index < dotsByNumber.Length; ++index)
        {
            dotsByNumber[index] = new BrandPlayer();
        }
        for (int index1 = 0; index1 < this.suitGroups[2].GetCount(); ++index1)
        {
            for (int index2 = 1; index2 <= dotsByNumber.Length; ++index2)
            {
                if (this.suitGroups[2].GetBrand(index1).GetNumber() == index2)
                    dotsByNumber[index2 - 1].AddBrand(this.suitGroups[2].GetBrand(index1));
            }
        }
        for (int index1 = 0; index1 < dotsByNumber.Length; ++index1)
        {
            if (dotsByNumber[index1].GetCount() >= 1)
            {
                for (int index2 = 0; index2 < dotsByNumber[index1].GetCount(); ++index2)
                {
                    IPositioned tile = dotsByNumber[index1].GetBrand(index2);
                    tile.SetColumn(tile.GetColumn() + positionBonus[index1]);
                }
            }
        }
        BrandPlayer[] bamboosByNumber = new BrandPlayer[9];
        for (int index = 0; index < bamboosByNumber.Length; ++index)
        {
            bamboosByNumber[index] = new BrandPlayer();
        }
        for (int index1 = 0; index1 < this.suitGroups[3].GetCount(); ++index1)
        {
            for (int index2 = 1; index2 <= bamboosByNumber.Length; ++index2)
            {
                if (this.suitGroups[3].GetBrand(index1).GetNumber() == index2)
                    bamboosByNumber[index2 - 1].AddBrand(this.suitGroups[3].GetBrand(index1));
            }
        }
        for (int index1 = 0; index1 < bamboosByNumber.Length; ++index1)
        {
            if (bamboosByNumber[index1].GetCount() >= 1)
            {
                for (int index2 = 0; index2 < bamboosByNumber[index1].GetCount(); ++index2)
                {
                    IPositioned tile = bamboosByNumber[index1].GetBrand(index2);
                    tile.SetColumn(tile.GetColumn() + positionBonus[index1]);
                }
            }
        }
    }

    private void ScoreNearRuns()
    {
        this.ScorePartialRuns(this.suitGroups[1]);
        this.ScorePartialRuns(this.suitGroups[2]);
        this.ScorePartialRuns(this.suitGroups[3]);
    }

    /// <summary>
    /// Buckets the group by number, with bucket i holding number i + 1, and adds bonus to each tile
    /// in a bucket of at least minimum tiles. For example, word numbers 5, 5, 3 with minimum 2 give
    /// both 5s the bonus and the 3 nothing.
    /// </summary>
    private void ScoreGroups(BrandPlayer group, int bonus, int minimum)
    {
        BrandPlayer[] byNumber = new BrandPlayer[9];
        for (int index = 0; index < byNumber.Length; ++index)
        {
            byNumber[index] = new BrandPlayer();
        }
        for (int index1 = 0; index1 < group.GetCount(); ++index1)
        {
            for (int index2 = 1; index2 <= byNumber.Length; ++index2)
            {
                if (group.GetBrand(index1).GetNumber() == index2)
                    byNumber[index2 - 1].AddBrand(group.GetBrand(index1));
            }
        }
        for (int index = 0; index < byNumber.Length; ++index)
        {
            if (byNumber[index].GetCount() >= minimum)
            {
                for (int index1 = 0; index1 < byNumber[index].GetCount(); ++index1)
                {
                    IPositioned tile = byNumber[index].GetBrand(index1);
                    tile.SetColumn(tile.GetColumn() + bonus);
                }
            }
        }
    }

    /// <summary>
    /// Rewards two-tile pieces of a run within one suit, with bucket i holding number i + 1. A tile
    /// can gain from more than one of the three passes.
    /// </summary>
    private void ScorePartialRuns(BrandPlayer group)
    {
        BrandPlayer[] byNumber = new BrandPlayer[9];
        for (int index = 0; index < byNumber.Length; ++index)
        {
            byNumber[index] = new BrandPlayer();
        }
        for (int index1 = 0; index1 < group.GetCount(); ++index1)
        {
            for (int index2 = 1; index2 <= byNumber.Length; ++index2)
            {
                if (group.GetBrand(index1).GetNumber() == index2)
                    byNumber[index2 - 1].AddBrand(group.GetBrand(index1));
            }
        }
        // Open pair: n and n + 1 are present while n - 1 and n + 2 are absent, for n from 2 to 7,
        // and each tile of both numbers nets +35. For example, a 3 and a 4 with no 2 and no 5
        // match at index1 = 2.
        for (int index1 = 1; index1 < byNumber.Length - 2; ++index1)
        {
            if (byNumber[index1 - 1].GetCount() == 0 && byNumber[index1].GetCount() >= 1 && byNumber[index1 + 1].GetCount() >= 1 && byNumber[index1 + 2].GetCount() == 0)
            {
                for (int index2 = 0; index2 < byNumber[index1].GetCount(); ++index2)
                {
                    IPositioned tile1 = byNumber[index1].GetBrand(index2);
                    tile1.SetColumn(tile1.GetColumn() + 40);
                    IPositioned tile2 = byNumber[index1].GetBrand(index2);
                    tile2.SetColumn(tile2.GetColumn() - 5);
                }
                for (int index2 = 0; index2 < byNumber[index1 + 1].GetCount(); ++index2)
                {
                    IPositioned tile1 = byNumber[index1 + 1].GetBrand(index2);
                    tile1.SetColumn(tile1.GetColumn() + 40);
                    IPositioned tile2 = byNumber[index1 + 1].GetBrand(index2);
                    tile2.SetColumn(tile2.GetColumn() - 5);
                }
            }
        }
        // Gap pair: n is present, n + 1 is absent and n + 2 has exactly one tile, for n from 1 to
        // 7, and each tile of both numbers nets +10. For example, a 4 and a 6 with no 5 match.
        for (int index = 0; index < byNumber.Length - 2; ++index)
        {
            if (byNumber[index].GetCount() >= 1 && byNumber[index + 1].GetCount() == 0 && byNumber[index + 2].GetCount() == 1)
            {
                for (int index1 = 0; index1 < byNumber[index].GetCount(); ++index1)
                {
                    IPositioned tile1 = byNumber[index].GetBrand(index1);
                    tile1.SetColumn(tile1.GetColumn() + 20);
                    IPositioned tile2 = byNumber[index].GetBrand(index1);
                    tile2.SetColumn(tile2.GetColumn() - 10);
                }
                for (int index1 = 0; index1 < byNumber[index + 2].GetCount(); ++index1)
                {
                    IPositioned tile1 = byNumber[index + 2].GetBrand(index1);
                    tile1.SetColumn(tile1.GetColumn() + 20);
                    IPositioned tile2 = byNumber[index + 2].GetBrand(index1);
                    tile2.SetColumn(tile2.GetColumn() - 10);
                }
            }
        }
        // index takes only the values 0 and 7. At 0 it checks for 1 and 2 with no 3, and at 7 for
        // 8 and 9 with no 7; each tile of a matching pair nets +15.
        for (int index = 0; index < byNumber.Length - 1; index += 7)
        {
            if (index <= 1 && byNumber[index].GetCount() >= 1 && (byNumber[index + 1].GetCount() >= 1 && byNumber[index + 2].GetCount() == 0))
            {
                for (int index1 = 0; index1 < byNumber[index].GetCount(); ++index1)
                {
                    IPositioned tile1 = byNumber[index].GetBrand(index1);
                    tile1.SetColumn(tile1.GetColumn() + 20);
                    IPositioned tile2 = byNumber[index].GetBrand(index1);
                    tile2.SetColumn(tile2.GetColumn() - 5);
                }
                for (int index1 = 0; index1 < byNumber[index + 1].GetCount(); ++index1)
                {
                    IPositioned tile1 = byNumber[index + 1].GetBrand(index1);
                    tile1.SetColumn(tile1.GetColumn() + 20);
                    IPositioned tile2 = byNumber[index + 1].GetBrand(index1);
                    tile2.SetColumn(tile2.GetColumn() - 5);
                }
            }
            if (index >= 1 && byNumber[index - 1].GetCount() == 0 && byNumber[index].GetCount() >= 1 && byNumber[index + 1].GetCount() >= 1)
            {
                for (int index1 = 0; index1 < byNumber[index].GetCount(); ++index1)
                {
                    IPositioned tile1 = byNumber[index].GetBrand(index1);
                    tile1.SetColumn(tile1.GetColumn() + 20);
                    IPositioned tile2 = byNumber[index].GetBrand(index1);
                    tile2.SetColumn(tile2.GetColumn() - 5);
                }
                for (int index1 = 0; index1 < byNumber[index + 1].GetCount(); ++index1)
                {
                    IPositioned tile1 = byNumber[index + 1].GetBrand(index1);
                    tile1.SetColumn(tile1.GetColumn() + 20);
                    IPositioned tile2 = byNumber[index + 1].GetBrand(index1);
                    tile2.SetColumn(tile2.GetColumn() - 5);
                }
            }
        }
    }
}
