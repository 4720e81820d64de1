using System.Windows.Forms;
using Mahjong.Players;

/// <summary>
/// プレイヤーにブランドを配る。
/// </summary>
sealed class PlayerDealer {

    /// <summary>
    /// Brandを組ませる回数
    /// </summary>
    int brandyTimes;
    /// <summary>
    /// プレイヤー数
    /// </summary>
    int playerTimes;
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
    /// <param name="brandyTimes">プレイヤーが持っているブランドの枚数</param>
    /// <param name="playerTimes">プレイヤーの人数</param>
    /// <param name="palyers">すべてのブランド</param>
    public PlayerDealer(int brandyTimes, int playerTimes, BrandPlayer palyers) {
        this.brandyTimes = brandyTimes;
        this.playerTimes = playerTimes;
        this.players = new BrandPlayer[playerTimes];
        this.sumBrands = palyers;
        for (int i = 0; i < playerTimes; i++) {
            players[i] = new BrandPlayer();
        }
    }

    /// <summary>
    /// PlayerDealerのインスタンスを生成する
    /// </summary>
    /// <param name="brandyTimes">プレイヤーが持っているブランドの枚数</param>
    /// <param name="palyers">すべてのブランド</param>
    public PlayerDealer(int brandyTimes, BrandPlayer palyers) {
        this.brandyTimes = brandyTimes;
        this.playerTimes = 4;
        this.players = new BrandPlayer[this.playerTimes];
        this.sumBrands = palyers;
        for (int i = 0; i < playerTimes; i++) {
            players[i] = new BrandPlayer();
        }
    }

    /// <summary>
    /// プレイヤーに残りのブランドを分配する。
    /// </summary>
    public void DealTiles() {
        BrandPlayer tmpplayer = new BrandPlayer();
        for (int i = 0; i < playerTimes * brandyTimes; i++) {
            IPositioned brand = sumBrands.GetBrand(i);
            tmpplayer.AddBrand(brand);
            sumBrands.RemoveBrand(brand);
        }
        for (int i = 0; i < tmpplayer.GetBrandCount(); i++) {
            players[i % playerTimes].AddBrand(tmpplayer.GetBrand(i));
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
