/*
 * Holds the state of one round and deals its tiles. PlayerDealer moves handSize tiles per player
 * off the front of a source pile and hands them out in turn. AllPlayers keeps the hands, the wall,
 * the discard pile, the seat holding the turn (state), the dealer seat (wind) and a repeat counter
 * (kazoo). Deal installs new hands and a wall and gives the turn to the dealer. Draw takes tiles
 * off the end of the wall, PrepareHand refills for flowers, and NextDealer and SetFlowed update
 * the dealer and the counter after a hand.
 */
using System.Windows.Forms;
using Mahjong.Players;

/// <summary>
/// プレイヤーにブランドを配る。
/// </summary>
sealed class PlayerDealer {

    /// <summary>
    /// Brandを組ませる回数
    /// </summary>
    int handSize;
    /// <summary>
    /// プレイヤー数
    /// </summary>
    int playerCount;
    /// <summary>
    /// プレイヤ
    /// </summary>
    BrandPlayer[] players;
    /// <summary>
    /// すべてのブランド
    /// </summary>
    BrandPlayer sumBrands;

    /// <summary>
    /// PlayerDealerのインスタンスを生成する
    /// </summary>
    /// <param name="handSize">プレイヤーが持っているブランドの枚数</param>
    /// <param name="playerCount">プレイヤーの人数</param>
    /// <param name="brands">すべてのブランド</param>
    public PlayerDealer(int handSize, int playerCount, BrandPlayer brands) {
        this.handSize = handSize;
        this.playerCount = playerCount;
        this.players = new BrandPlayer[playerCount];
        this.sumBrands = brands;
        for (int i = 0; i < playerCount; i++) {
            players[i] = new BrandPlayer();
        }
    }

    /// <summary>
    /// PlayerDealerのインスタンスを生成する
    /// </summary>
    /// <param name="handSize">プレイヤーが持っているブランドの枚数</param>
    /// <param name="brands">すべてのブランド</param>
    public PlayerDealer(int handSize, BrandPlayer brands) {
        // Same as the other constructor, with the player count fixed at four.
        this.handSize = handSize;
        this.playerCount = 4;
        this.players = new BrandPlayer[this.playerCount];
        this.sumBrands = brands;
        for (int i = 0; i < playerCount; i++) {
            players[i] = new BrandPlayer();
        }
    }

    /// <summary>
    /// プレイヤーに残りのブランドを分配する。
    /// </summary>
    public void DealTiles() {
        BrandPlayer dealt = new BrandPlayer();
        // All playerCount * handSize tiles are taken first, each from index 0, and then dealt
        // round-robin. With 4 players and 16 tiles each, 64 tiles are taken and tile 5 goes to
        // player 1.
        for (int i = 0; i < playerCount * handSize; i++) {
            IPositioned brand = sumBrands.GetBrand(0);
            dealt.AddBrand(brand);
            sumBrands.RemoveBrand(brand);
        }
        for (int i = 0; i < dealt.GetCount(); i++) {
            players[i % playerCount].AddBrand(dealt.GetBrand(i));
        }
    }

    /// <summary>
    /// プレイヤの配列を返す
    /// </summary>
    /// <returns>プレイヤーの配列</returns>
    public BrandPlayer[] GetPlayers() {
        return this.players;
    }

    /// <summary>
    /// 配る元のブランドを返す
    /// </summary>
    /// <returns>sumBrands</returns>
    public BrandPlayer GetSourcePlayer() {
        return this.sumBrands;
    }
}

/// <summary>
/// 牌局の状態: 四人の手牌、牌山、捨て牌、手番、親、名前と点数
/// </summary>
[System.Serializable]
public sealed class AllPlayers {

    int players;
    /// <summary>
    /// Tiles per hand; the controller creates this object with 4 players and 16 tiles.
    /// </summary>
    internal int brands;
    BrandPlayer[] hands;
    BrandPlayer deck = new BrandPlayer();
    BrandPlayer discards = new BrandPlayer();
    IPositioned lastDiscard;
    /// <summary>
    /// Dealer seat; Deal gives it the first turn and NextDealer moves it.
    /// </summary>
    location wind = location.East;
    string[] names;
    int[] stock;
    int[] flowers;
    /// <summary>
    /// Starts at 1; a drawn hand or a win at the dealer seat adds one, and a change of dealer
    /// resets it to 1.
    /// </summary>
    internal int kazoo = 1;
    /// <summary>
    /// The seat holding the turn, also used as the index into hands, names and flowers.
    /// </summary>
    public location state = location.East;
    public int basic_tai = 1;
    public int sumBrands;
    public bool[] isPlayer;
    public Place place = new Place();
    public bool showMessageBox;

    /// <summary>
    /// AllPlayersのインスタンスを生成する
    /// </summary>
    /// <param name="players">プレイヤーの人数</param>
    /// <param name="brands">プレイヤーが持っているブランドの枚数</param>
    public AllPlayers(int players, int brands) {
        this.players = players;
        this.brands = brands;
        this.hands = new BrandPlayer[players];
        for (int i = 0; i < players; i++) {
            hands[i] = new BrandPlayer();
        }
        // Always four names indexed by seat, whatever player count is passed in.
        this.names = new string[] { Mahjong.Properties.Settings.Default.Nouth, Mahjong.Properties.Settings.Default.East, Mahjong.Properties.Settings.Default.South, Mahjong.Properties.Settings.Default.West };
        this.stock = new int[players];
        this.flowers = new int[players];
        this.isPlayer = new bool[players];
    }

    public BrandPlayer[] GetHands() { return hands; }
    public BrandPlayer getDeck() { return deck; }
    public BrandPlayer GetDiscards() { return discards; }
    public IPositioned getLastDiscard() { return lastDiscard; }
    public location GetCurrentLocation() { return state; }
    public BrandPlayer GetCurrentPlayer() { return hands[(int)state]; }
    public string[] GetPlayerNames() { return names; }
    public int[] getStock() { return stock; }
    public location getWind() { return wind; }
    public int getplayers() { return players; }

    /// <summary>
    /// index番目の捨て牌を誰が捨てたか
    /// </summary>
    public location whoPush(int index) {
        // An index past the end of the pile returns location.Table.
        return index < discards.GetCount() ? discards.GetBrand(index).GetLocation() : location.Table;
    }

    public void AddDiscard(IPositioned brand) {
        // whoPush later reads back the turn's seat stamped on the discard here.
        brand.SetLocation(state);
        brand.SetVisible(true);
        discards.AddBrand(brand);
        lastDiscard = brand;
    }

    /// <summary>
    /// 手番を東 北 西 南の順に回す
    /// </summary>
    public void NextPlayer() {
        state = Next(state);
    }

    internal static location Next(location who) {
        // Adds 3 modulo 4: seat 1 goes to 0 and seat 0 to 3, so four calls return to the start.
        return (location)(((int)who + 3) % 4);
    }

    /// <summary>
    /// 牌山の最後の一枚を手番のプレイヤーに引かせる
    /// </summary>
    internal IPositioned Draw() {
        // An empty wall throws GameException, which the controller handles as a drawn hand.
        if (deck.GetCount() == 0) {
            throw new GameException();
        }
        IPositioned brand = deck.GetBrand(deck.GetCount() - 1);
        deck.RemoveBrand(brand);
        GetCurrentPlayer().AddBrand(brand);
        return brand;
    }

    /// <summary>
    /// 手番のプレイヤーの花牌を牌山から補充する
    /// </summary>
    public void PrepareHand() {
        // shown counts the flowers in the hand and flowers[state] counts the replacements already
        // drawn. Drawing continues until they match, and a drawn flower raises shown. Example: two
        // flowers and no replacements yet means two draws, and if the second is a flower a third
        // follows.
        int shown = 0;
        for (int i = 0; i < GetCurrentPlayer().GetCount(); i++) {
            if (GetCurrentPlayer().GetBrand(i).GetKind() == Mahjong.Properties.Settings.Default.Flower) {
                shown++;
            }
        }
        while (flowers[(int)state] < shown) {
            flowers[(int)state]++;
            if (Draw().GetKind() == Mahjong.Properties.Settings.Default.Flower) {
                shown++;
            }
        }
    }

    public void ArrangeHand() {
        // Only the seat holding the turn is rearranged; callers step through the seats to sort
        // every hand.
        hands[(int)state] = new HandArranger(GetCurrentPlayer()).GetArrangedHand();
    }

    /// <summary>
    /// 流局: 親はそのまま
    /// </summary>
    public void SetFlowed(bool flowed) {
        if (flowed) {
            kazoo++;
        }
    }

    /// <summary>
    /// 和了の後: 親が和了れば連荘、でなければ次の親へ
    /// </summary>
    internal void NextDealer() {
        // A win while the turn is at the dealer seat keeps the dealer and adds one to kazoo;
        // otherwise the dealer moves on and kazoo restarts at 1.
        if (state == wind) {
            kazoo++;
        } else {
            wind = Next(wind);
            kazoo = 1;
        }
    }

    internal void Deal(BrandPlayer[] dealt, BrandPlayer wall) {
        hands = dealt;
        deck = wall;
        discards = new BrandPlayer();
        lastDiscard = null;
        // Fresh flower counters let PrepareHand count the new hands from zero.
        flowers = new int[players];
        state = wind;
    }
}
