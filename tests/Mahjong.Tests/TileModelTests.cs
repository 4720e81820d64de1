/*
 * Unit tests of the tile model without a window: building and shuffling the 144-tile deck, dealing
 * four 16-tile hands, arranging a hand, picking the tile to throw and WinCalculator's claims and
 * win check. Each test builds hands from fresh tile objects; W, R, T and Z make TenThousand, Rope,
 * Tube and Word tiles of a number, and Meld sets a tile's row, where 0 is concealed and higher
 * rows hold melds. Tiles reads a BrandPlayer by index and is shared with the Table test harness.
 */
using System.Collections.Generic;
using System.Linq;
using Mahjong.Brands;
using Mahjong.Players;
using Xunit;

public class TileModelTests
{
    internal static BrandPlayer Hand(params IPositioned[] tiles)
    {
        var hand = new BrandPlayer();
        foreach (var tile in tiles) hand.AddBrand(tile);
        return hand;
    }

    internal static List<IPositioned> Tiles(BrandPlayer hand)
    {
        // Reads by index from 0 to GetCount() - 1, keeping the holder's order.
        return Enumerable.Range(0, hand.GetCount()).Select(hand.GetBrand).ToList();
    }

    static string Names(BrandPlayer hand)
    {
        return string.Join(" ", Tiles(hand).Select(t => t.GetKind() + t.GetNumber()));
    }

    static IPositioned W(int n) { return new TenThousandBrand(n); }
    static IPositioned R(int n) { return new RopeBrand(n); }
    static IPositioned T(int n) { return new TubeBrand(n); }
    static IPositioned Z(int n) { return new WordBrand(n); }
    /// <summary>
    /// Changes the row of the given tile in place and returns the same object.
    /// </summary>
    static IPositioned Meld(IPositioned tile, int row) { tile.SetRow(row); return tile; }

    [Fact]
    public void BuildDeckMakesThe144TilesAndShuffleKeepsThem()
    {
        var deck = new TileDeck();
        deck.BuildDeck();
        var built = Tiles(deck.GetPlayer());
        Assert.Equal(144, built.Count);
        var kinds = built.GroupBy(t => t.GetKind() + t.GetNumber()).ToDictionary(g => g.Key, g => g.Count());
        // 42 faces: 8 flowers, 27 suited faces (3 kinds times 9 numbers) and 7 words; 8 + 27 × 4 +
        // 7 × 4 = 144 tiles.
        Assert.Equal(8 + 27 + 7, kinds.Count);
        Assert.All(Enumerable.Range(1, 8), n => Assert.Equal(1, kinds["Flower" + n]));
        Assert.All(Enumerable.Range(1, 9), n => Assert.Equal(new[] { 4, 4, 4 }, new[] { kinds["TenThousand" + n], kinds["Rope" + n], kinds["Tube" + n] }));
        Assert.All(Enumerable.Range(1, 7), n => Assert.Equal(4, kinds["Word" + n]));

        deck.ShufflePlayer();
        var shuffled = Tiles(deck.GetPlayer());
        Assert.Equal(144, shuffled.Distinct().Count());
        Assert.True(new HashSet<IPositioned>(built).SetEquals(shuffled));
        // Assert.NotEqual compares the sequences in order, so it checks that the shuffle moved
        // tiles, while the set check shows they are still the same objects.
        Assert.NotEqual(built, shuffled);
    }

    [Fact]
    public void DealerGivesFourHandsOf16AndLeaves80()
    {
        var deck = new TileDeck();
        deck.BuildDeck();
        deck.ShufflePlayer();
        var shuffled = Tiles(deck.GetPlayer());
        var dealer = new PlayerDealer(16, deck.GetPlayer());
        dealer.DealTiles();
        var hands = dealer.GetPlayers();
        // the first 64 tiles go round the four players; the wall keeps the rest in order
        Assert.Equal(shuffled.Where((t, i) => i < 64 && i % 4 == 1), Tiles(hands[1]));
        Assert.Equal(shuffled.Skip(64), Tiles(dealer.GetSourcePlayer()));
        Assert.Equal(4, hands.Length);
        Assert.All(hands, h => Assert.Equal(16, h.GetCount()));
        // 144 - 4 × 16 = 80 tiles stay in the wall.
        Assert.Equal(80, dealer.GetSourcePlayer().GetCount());
        var all = hands.SelectMany(Tiles).Concat(Tiles(dealer.GetSourcePlayer())).ToList();
        Assert.Equal(144, all.Distinct().Count());
    }

    [Fact]
    public void ArrangerGroupsByKindThenNumberWithMeldsLast()
    {
        var hand = Hand(Z(3), T(5), Meld(R(2), 2), W(9), new FlowerBrand(4), R(7), Meld(T(1), 1), W(1),
                        Meld(R(1), 2), T(2), Meld(T(1), 1), Meld(R(3), 2), Meld(T(1), 1));
        var arranged = new HandArranger(hand).GetArrangedHand();
        // Concealed tiles come first, ordered Flower, TenThousand, Rope, Tube, Word and then by
        // number; row 1 follows, then row 2, where Rope2, Rope1, Rope3 come out as Rope1 Rope2
        // Rope3.
        Assert.Equal("Flower4 TenThousand1 TenThousand9 Rope7 Tube2 Tube5 Word3 Tube1 Tube1 Tube1 Rope1 Rope2 Rope3",
                     Names(arranged));
        Assert.Equal(new[] { 0, 0, 0, 0, 0, 0, 0, 1, 1, 1, 2, 2, 2 }, Tiles(arranged).Select(t => t.GetRow()));
    }

    [Fact]
    public void ScorerThrowsALoneTileBeforeRunsAndPairs()
    {
        var lone = R(9);
        var scorer = new HandScorer();
        // Tube5 and Word5 are pairs and TenThousand 1 to 3 is a run, so Rope9 is the only tile in
        // neither.
        scorer.NotifyPlayer(Hand(T(5), W(1), Z(5), lone, W(2), T(5), W(3), Z(5)));
        Assert.Same(lone, scorer.FindWeakestTile());
        // a flower, arranged first with the lowest score, is never the one thrown
        scorer.NotifyPlayer(Hand(T(5), W(1), Z(5), lone, W(2), T(5), W(3), Z(5), new FlowerBrand(3)));
        Assert.Same(lone, scorer.FindWeakestTile());
    }

    [Fact]
    public void CalculatorFindsClaimsForADiscard()
    {
        var hand = Hand(W(1), W(2), T(1), R(2), T(5), T(5), T(5), Z(1));
        // TenThousand3 with the held TenThousand1 and 2 makes a run; Rope3 finds no Rope tiles in
        // the second hand.
        Assert.True(new WinCalculator(W(3), hand).TryAddSequence());
        Assert.False(new WinCalculator(R(3), Hand(W(1), T(2), Z(1))).TryAddSequence());

        var pong = new WinCalculator(T(5), hand);
        Assert.True(pong.TryAddTriplet());
        // The result holds only the claimed triplet, not the rest of the hand.
        Assert.Equal("Tube5 Tube5 Tube5", Names(pong.GetResultHand()));
        var kong = new WinCalculator(T(5), hand);
        // The three held Tube5 tiles plus the claimed one make four.
        Assert.True(kong.TryAddTripletFromTile());
        Assert.Equal(4, kong.GetResultHand().GetCount());
        Assert.False(new WinCalculator(W(5), hand).TryAddTriplet());

        // A quad needs four of the same face already held; three are not enough.
        Assert.True(new WinCalculator(Hand(Z(2), Z(2), Z(2), Z(2), W(1))).TryAddQuad());
        Assert.False(new WinCalculator(Hand(Z(2), Z(2), Z(2), W(1))).TryAddQuad());
    }

    static BrandPlayer ReadyHand()
    {
        // TenThousand 1 to 3 and 4 to 6, Tube1 three times, Rope 7 to 9 and Word1 three times are
        // five melds; the lone Tube9 waits for its pair.
        return Hand(W(1), W(2), W(3), W(4), W(5), W(6), T(1), T(1), T(1), R(7), R(8), R(9), Z(1), Z(1), Z(1), T(9));
    }

    [Fact]
    public void CalculatorSaysCompleteOnlyForFiveMeldsAndAPair()
    {
        Assert.True(new WinCalculator(T(9), ReadyHand()).IsComplete());
        Assert.False(new WinCalculator(T(8), ReadyHand()).IsComplete());
        var tooMany = Hand(Tiles(ReadyHand()).Concat(Tiles(ReadyHand())).ToArray());
        // Two ready hands together make 32 tiles, which WinCalculator rejects by throwing rather
        // than returning false.
        Assert.Throws<BrandPlayerException>(() => new WinCalculator(T(9), tooMany).IsComplete());
    }

    [Fact]
    public void KindRulesKeepKindsApart()
    {
        // a run needs one kind; flowers never count for a win; a claimed word tile makes no chow
        Assert.False(new WinCalculator(W(3), Hand(R(1), R(2))).TryAddSequence());
        // Word tiles 1, 2 and 3 make no run even though their numbers follow on.
        Assert.False(new WinCalculator(Z(3), Hand(Z(1), Z(2))).TryAddSequence());
        var withFlowers = ReadyHand();
        withFlowers.AddBrand(new FlowerBrand(1));
        withFlowers.AddBrand(new FlowerBrand(2));
        // Two flowers added to the ready hand do not stop it from being complete.
        Assert.True(new WinCalculator(T(9), withFlowers).IsComplete());
        // a pong needs the same number and kind
        Assert.False(new WinCalculator(R(5), Hand(T(5), T(5))).TryAddTriplet());
    }

    [Fact]
    public void MeldRowsAreKeptApart()
    {
        // an exposed pong still counts as a meld of the winning hand
        var hand = ReadyHand();
        // Raising the three Tube1 tiles to row 1 turns them into an exposed pong.
        foreach (var tile in Tiles(hand).Where(t => t.GetKind() == "Tube" && t.GetNumber() == 1)) tile.SetRow(1);
        Assert.True(new WinCalculator(T(9), hand).IsComplete());
        // a discard takes the concealed tile, not the exposed one of the same face
        var exposed = Meld(T(4), 1);
        var concealed = T(4);
        var held = Hand(exposed, concealed);
        // A new Tube4 object is matched by face, and the concealed one is taken while the exposed
        // tile stays at index 0.
        Assert.Same(concealed, held.DiscardBrand(T(4)));
        Assert.Same(exposed, held.GetBrand(0));
    }
}
