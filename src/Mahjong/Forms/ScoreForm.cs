/*
 * Works out the tai count for one winning hand, the payment for each of the four seats, and adds
 * those payments into the shared stock array of AllPlayers. The caller supplies the players, the
 * hand and the seat state through the three setters before the form is shown, because the Load
 * event runs the whole calculation once. calculate splits the hand into flower tiles and the rest,
 * then runs a fixed sequence of checks. Each check adds to the tai field and appends a description
 * to textBox1. calculate then turns tai into four payments and writes them back. The dragon checks
 * and wind checks share the count and exit fields, so each group has to be closed by its finishing
 * method before the next group starts.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Mahjong.Brands;
using Mahjong.Control;
using Mahjong.Players;
using Mahjong.Properties;

/// <summary>
/// 试算胡牌台数的Form
/// </summary>
public sealed class ScoreForm : Form
{
    /// <summary>
    /// Number of groups of three or four equal tiles found by the current group of checks. The
    /// three dragon checks and the four wind checks each add to it, and their finishing method
    /// reads it and resets it to 0.
    /// </summary>
    int count = 0;//刻子的数量
    /// <summary>
    /// Running total that every check adds to and the four score methods read. calculate adds the
    /// kazoo and Table terms only after the payments are taken, so those terms change label7 but
    /// not the payments.
    /// </summary>
    int tai = 0;//记录台数
    /// <summary>
    /// Set by the dragon and wind checks when they meet exactly two matching tiles; their finishing
    /// method uses it for the smaller bonus and clears it. checkPlayersWind reuses it to record
    /// that tiles were removed, and clears it again before returning.
    /// </summary>
    bool exit = false;//作一些判断

    /// <summary>
    /// Filled by SetSeat. checkFlower advances its current position, and getWinner and getRoundWind
    /// decide the wind bonuses and the payment branches.
    /// </summary>
    Location seat;//进来的位置

    /// <summary>
    /// Filled by SetSeat. It enters the payments as 2 * kazoo or 2 * kazoo - 1, so a value of 0
    /// turns the second form into -1.
    /// </summary>
    int kazoo;//拉子数

    /// <summary>
    /// Filled by SetPlayers and needed before Load, because calculate dereferences it on its first
    /// line; it supplies the stock array, names, current player, getWind, getLastDiscard and
    /// basic_tai.
    /// </summary>
    AllPlayers allPlayer;
    /// <summary>
    /// Working totals for East, South, West and North. They are loaded at the start of calculate
    /// and written back by updateScores.
    /// </summary>
    int P1score, P2score, P3score, P4score;

    /// <summary>
    /// The hand that takeCards splits. SetPlayers fills it from the current player and SetHand
    /// replaces it, so SetHand has to be called after SetPlayers for its hand to be used.
    /// </summary>
    BrandPlayer brandPlayer = new BrandPlayer();
    /// <summary>
    /// Non-flower tiles from takeCards. Every run check compares neighbouring entries, so equal
    /// tiles are only recognised when they sit next to each other.
    /// </summary>
    BrandPlayer hand = new BrandPlayer();
    BrandPlayer fhand = new BrandPlayer();

    private System.ComponentModel.IContainer components;
    /// <summary>
    /// label1 to label6 carry fixed captions. label7 shows the final tai, label8 to label11 the
    /// four names, label12 to label15 the new stock totals and label16 to label19 the four
    /// payments, each set in East, South, West, North order.
    /// </summary>
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.Label label4;
    /// <summary>
    /// Read-only multiline box; every check that scores appends its description here, so the text
    /// builds up in the order the checks run.
    /// </summary>
    private System.Windows.Forms.TextBox textBox1;
    private System.Windows.Forms.Label label5;
    private System.Windows.Forms.Label label6;
    private System.Windows.Forms.Button button1;
    private System.Windows.Forms.Label label7;
    private System.Windows.Forms.Label label8;
    private System.Windows.Forms.Label label9;
    private System.Windows.Forms.Label label10;
    private System.Windows.Forms.Label label11;
    private System.Windows.Forms.Label label12;
    private System.Windows.Forms.Label label13;
    private System.Windows.Forms.Label label14;
    private System.Windows.Forms.Label label15;
    private System.Windows.Forms.Label label16;
    private System.Windows.Forms.Label label17;
    private System.Windows.Forms.Label label18;
    private System.Windows.Forms.Label label19;

    /// <summary>
    /// 初始化
    /// </summary>
    public ScoreForm()
    {
        // Only builds the controls. The scoring inputs arrive later through SetPlayers, SetHand
        // and SetSeat, and nothing is computed until the Load event.
        InitializeComponent();
    }
    /// <summary>
    /// 把当前牌桌上的玩家传进来
    /// </summary>
    /// <param name="player">当前牌桌上的玩家</param>
    public void SetPlayers(AllPlayers player) { allPlayer = player; brandPlayer = player.GetCurrentPlayer(); }
    /// <summary>
    /// 把赢家的牌传进来
    /// </summary>
    /// <param name="player">赢家的显示牌</param>
    public void SetHand(BrandPlayer player) { brandPlayer = player; }
    /// <summary>
    /// 位置信息
    /// </summary>
    /// <param name="seat">位置信息</param>
    /// <param name="kazoo">拉子数</param>
    public void SetSeat(Location seat, int kazoo) { this.seat = seat; this.kazoo = kazoo; }

    /// <summary>
    /// 计算台数和金额
    /// </summary>
    private void calculate()
    {
        // Reads each seat's stock by indexing the array with the location enum value. These reads
        // have to happen before updateScores, which adds the payments onto them.
        P1score = allPlayer.getStock()[(int)location.East];
        P2score = allPlayer.getStock()[(int)location.South];
        P3score = allPlayer.getStock()[(int)location.West];
        P4score = allPlayer.getStock()[(int)location.North];
        getNameP();//获取东南西北四位玩家的名字
        // Has to run before every check, because all of them read hand or fhand.
        takeCards();//拆牌
        checkFlower();
        checkRedDragon();
        checkGreenDragon();
        checkWhiteDragon();
        // Closes the dragon group and resets count and exit, so the wind checks start from zero.
        finishCheckingDragons();
        checkEastWind();
        checkSouthWind();
        checkWestWind();
        checkNorthWind();
        // Closes the wind group and leaves exit false, which checkPlayersWind relies on when it
        // reuses the flag.
        finishCheckingWinds();
        // Runs before checkKongs, which scans the hand field and so needs it to still hold every
        // non-flower tile.
        checkPlayersWind(new HandArranger(hand).GetArrangedHand());//一份拷贝: 它把字牌拿出去
        checkKongs();
        checkHeavenlyHand();
        // The arguments are evaluated left to right, so textBox1 receives the East text first.
        // Every score method sees tai before the two adjustments below.
        updateScores(calculateScoreEast(), calculateScoreSouth(), calculateScoreWest(), calculateScoreNorth());//计算玩家的金额

        // Adds 2 * kazoo - 1 when getWinner equals getWind or the location stored on the current
        // player's last tile; with kazoo 2 that adds 3. Only the displayed total changes, because
        // the payments are already fixed.
        if (seat.getWinner() == allPlayer.getWind() || seat.getWinner() == allPlayer.GetCurrentPlayer().GetBrand(allPlayer.GetCurrentPlayer().GetCount() - 1).GetLocation())
        {
            tai = tai + 2 * kazoo - 1;//记录拉子的台数
        }
        // One more tai when that last tile's location is Table.
        if (allPlayer.GetCurrentPlayer().GetBrand(allPlayer.GetCurrentPlayer().GetCount() - 1).GetLocation() == location.Table)
        {
            tai++;
        }
        label7.Text = tai.ToString();
    }

    /// <summary>
    /// 关闭界面
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void button1_Click(object sender, EventArgs e)
    {
        // Stocks were already updated during Load, so closing only dismisses the display.
        Close();
    }

    /// <summary>
    /// 核实杠子
    /// </summary>
    private void checkKongs()
    {
        // Counts groups of three neighbouring tiles with equal kind and number. When a fourth
        // equal tile follows, i takes one extra step so the same four are not counted as a second
        // triple. Example: for A A A A B, i=0 finds the group and moves to 1, and the loop then
        // tests A A B at i=2. Without the extra step, i=1 would see A A A again.
        int pungs = 0;
        for (int i = 0; i < hand.GetCount() - 2; i++)
        {
            if (hand.GetBrand(i).GetKind() == hand.GetBrand(i + 1).GetKind() && hand.GetBrand(i).GetNumber() == hand.GetBrand(i + 1).GetNumber()
                && hand.GetBrand(i).GetKind() == hand.GetBrand(i + 2).GetKind() && hand.GetBrand(i).GetNumber() == hand.GetBrand(i + 2).GetNumber())
            {
                if (i < hand.GetCount() - 3 && hand.GetBrand(i + 3).GetKind() == hand.GetBrand(i).GetKind() && hand.GetBrand(i + 3).GetNumber() == hand.GetBrand(i).GetNumber())
                {
                    i++;
                }
                pungs++;
            }

            // In the iteration that brings pungs to 5, tiles i and i+1 belong to the group just
            // found, so this test holds there. The return stops the 4 tai from being added more
            // than once.
            if (pungs == 5 && hand.GetBrand(i).GetKind() == hand.GetBrand(i + 1).GetKind() && hand.GetBrand(i).GetNumber() == hand.GetBrand(i + 1).GetNumber())
            {
                textBox1.Text += StringDecoder.GetString(1049254909);
                tai += 4;
                return;
            }
        }
    }

    /// <summary>
    /// 核实字牌和一色
    /// </summary>
    /// <param name="hand">玩家的手牌</param>
    private void checkPlayersWind(BrandPlayer hand)
    {
        // Works on the list passed in, which hides the hand field. The three bonuses cannot
        // combine: the first needs every tile to be of the decoded kind, the second needs none of
        // it, and the third needs a mix of both.
        int sameKind = 0;

        for (int i = 0; i < hand.GetCount(); i++)
        {
            if (hand.GetBrand(i).GetKind() == StringDecoder.GetString(1049248997))
            {
                sameKind++;
            }
        }

        // Gives 8 tai when every tile has that kind. An empty list also passes, since 0 equals 0.
        if (sameKind == hand.GetCount())
        {
            textBox1.Text += StringDecoder.GetString(1049249002);
            tai += 8;
        }

        sameKind = 0;//归0
        // Counts neighbouring pairs that share a kind other than that one. A 14-tile list needs
        // all 13 pairs, which means a single kind throughout.
        for (int i = 0; i < hand.GetCount() - 1; i++)
        {
            if (hand.GetBrand(i).GetKind() == hand.GetBrand(i + 1).GetKind() && hand.GetBrand(i).GetKind() != StringDecoder.GetString(1049248997))
            {
                sameKind++;
            }
        }

        if (sameKind == hand.GetCount() - 1)
        {
            textBox1.Text += StringDecoder.GetString(1049248925);
            tai += 8;
        }

        sameKind = 0;//归0

        // Removes every tile of that kind from the list and steps i back after each removal, so
        // slot i is examined again. exit records that something was removed.
        for (int i = 0; i < hand.GetCount(); i++)
        {
            if (hand.GetBrand(i).GetKind() == StringDecoder.GetString(1049248997))
            {
                exit = true;
                hand.RemoveBrand(hand.GetBrand(i));
                i = i - 1;
            }
        }

        // Gives 4 tai if the remaining tiles share one kind. Example: 11 tiles of one kind with 3
        // removed gives 10 matching pairs out of 10, so the bonus applies. If every tile was
        // removed, 0 is compared with -1 and it does not.
        if (exit)
        {
            for (int i = 0; i < hand.GetCount() - 1; i++)
            {
                if (hand.GetBrand(i).GetKind() == hand.GetBrand(i + 1).GetKind() && hand.GetBrand(i).GetKind() != StringDecoder.GetString(1049248997))
                {
                    sameKind++;
                }
            }

            if (sameKind == hand.GetCount() - 1)
            {
                textBox1.Text += StringDecoder.GetString(1049248908);
                tai += 4;
            }
            sameKind = 0;
        }
        exit = false;
    }

    /// <summary>
    /// 核实天胡
    /// </summary>
    private void checkHeavenlyHand()
    {
        // Gives 16 tai when no discard has been recorded yet and getWind equals seat's getWinner.
        if (allPlayer.getLastDiscard() == null && allPlayer.getWind() == seat.getWinner())
        {
            textBox1.Text += StringDecoder.GetString(1049248869);
            tai += 16;
        }
    }

    /// <summary>
    /// 当form刚动时运行的方法
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void ScoreForm_Load(object sender, EventArgs e)
    {
        // All scoring happens here when the form first loads, so the three setters must have been
        // called before the form is shown.
        calculate();
    }

    /// <summary>
    /// 拆牌: 把花牌和其他牌分开
    /// </summary>
    private void takeCards()
    {
        // Sends each tile of brandPlayer to fhand if its kind equals the decoded string, and to
        // hand otherwise, keeping brandPlayer's order. Both lists are fields that start empty, so
        // repeating the split would add every tile twice.
        for (int i = 0; i < brandPlayer.GetCount(); i++)
        {
            if (brandPlayer.GetBrand(i).GetKind() != StringDecoder.GetString(1049248790))
            {
                hand.AddBrand(brandPlayer.GetBrand(i));
            }
            else
            {
                fhand.AddBrand(brandPlayer.GetBrand(i));
            }
        }
    }

    /// <summary>
    /// 核实花牌
    /// </summary>
    private void checkFlower()
    {
        // Per flower tile, makes the same comparison at four consecutive positions: the current
        // position, then after one, two and three AnotherLocationRight calls. At step j (0 to 3),
        // a match with getWind scores numbers j+1 and j+5 for 1 tai each; matching after two
        // advances scores 3 or 7. seat advances four times per tile. Only tiles whose kind equals
        // Settings.Default.Flower score.
        for (int k = 0; k < fhand.GetCount(); k++)
        {
            if (allPlayer.getWind() == seat.getCurrent())
            {
                if (fhand.GetBrand(k).GetKind() == Settings.Default.Flower && fhand.GetBrand(k).GetNumber() == 1)
                {
                    textBox1.Text += StringDecoder.GetString(1049248799);
                    tai += 1;
                }
                if (fhand.GetBrand(k).GetKind() == Settings.Default.Flower && fhand.GetBrand(k).GetNumber() == 5)
                {
                    textBox1.Text += StringDecoder.GetString(1049248770);
                    tai += 1;
                }
            }
            seat.AnotherLocationRight();
            if (allPlayer.getWind() == seat.getCurrent())
            {
                if (fhand.GetBrand(k).GetKind() == Settings.Default.Flower && fhand.GetBrand(k).GetNumber() == 2)
                {
                    textBox1.Text += StringDecoder.GetString(1049248777);
                    tai += 1;
                }
                if (fhand.GetBrand(k).GetKind() == Settings.Default.Flower && fhand.GetBrand(k).GetNumber() == 6)
                {
                    textBox1.Text += StringDecoder.GetString(1049248828);
                    tai += 1;
                }
            }
            seat.AnotherLocationRight();
            if (allPlayer.getWind() == seat.getCurrent())
            {
                if (fhand.GetBrand(k).GetKind() == Settings.Default.Flower && fhand.GetBrand(k).GetNumber() == 3)
                {
                    textBox1.Text += StringDecoder.GetString(1049248803);
                    tai += 1;
                }
                if (fhand.GetBrand(k).GetKind() == Settings.Default.Flower && fhand.GetBrand(k).GetNumber() == 7)
                {
                    textBox1.Text += StringDecoder.GetString(1049249238);
                    tai += 1;
                }
            }
            seat.AnotherLocationRight();
            if (allPlayer.getWind() == seat.getCurrent())
            {
                if (fhand.GetBrand(k).GetKind() == Settings.Default.Flower && fhand.GetBrand(k).GetNumber() == 4)
                {
                    textBox1.Text += StringDecoder.GetString(1049249245);
                    tai += 1;
                }
                if (fhand.GetBrand(k).GetKind() == Settings.Default.Flower && fhand.GetBrand(k).GetNumber() == 8)
                {
                    textBox1.Text += StringDecoder.GetString(1049249216);
                    tai += 1;
                }
            }
            seat.AnotherLocationRight();
        }
    }

    /// <summary>
    /// 核实中
    /// </summary>
    private void checkRedDragon()
    {
        // WordBrand(0) is built only for its kind. Three neighbouring tiles of that kind with
        // number 5 give 1 tai and raise count, and i jumps to the group's last tile, the third or
        // a fourth. Exactly two such tiles set exit. i stops at GetCount() - 3, so a pair in the
        // last two slots is not examined.
        WordBrand word = new WordBrand(0);
        for (int i = 0; i < hand.GetCount() - 2; i++)
        {
            if (hand.GetBrand(i).GetKind() == word.GetKind() && hand.GetBrand(i).GetNumber() == 5
                && hand.GetBrand(i + 1).GetKind() == word.GetKind() && hand.GetBrand(i + 1).GetNumber() == 5
                && hand.GetBrand(i + 2).GetKind() == word.GetKind() && hand.GetBrand(i + 2).GetNumber() == 5)
            {
                if (i < hand.GetCount() - 3 && hand.GetBrand(i + 3).GetKind() == word.GetKind() && hand.GetBrand(i + 3).GetNumber() == 5)
                {
                    i = i + 3;
                }
                else
                {
                    i = i + 2;
                }
                tai++;
                count++;
                textBox1.Text += StringDecoder.GetString(1049254820);
            }
            else if (hand.GetBrand(i).GetKind() == word.GetKind() && hand.GetBrand(i).GetNumber() == 5
                && hand.GetBrand(i + 1).GetKind() == word.GetKind() && hand.GetBrand(i + 1).GetNumber() == 5)
            {
                exit = true;
            }
        }
    }

    /// <summary>
    /// 核实发
    /// </summary>
    private void checkGreenDragon()
    {
        // Same scan as checkRedDragon, for number 6.
        WordBrand word = new WordBrand(0);
        for (int i = 0; i < hand.GetCount() - 2; i++)
        {
            if (hand.GetBrand(i).GetKind() == word.GetKind() && hand.GetBrand(i).GetNumber() == 6
                && hand.GetBrand(i + 1).GetKind() == word.GetKind() && hand.GetBrand(i + 1).GetNumber() == 6
                && hand.GetBrand(i + 2).GetKind() == word.GetKind() && hand.GetBrand(i + 2).GetNumber() == 6)
            {
                if (i < hand.GetCount() - 3 && hand.GetBrand(i + 3).GetKind() == word.GetKind() && hand.GetBrand(i + 3).GetNumber() == 6)
                {
                    i = i + 3;
                }
                else
                {
                    i = i + 2;
                }
                tai++;
                count++;
                textBox1.Text += StringDecoder.GetString(1049254798);
            }
            else if (hand.GetBrand(i).GetKind() == word.GetKind() && hand.GetBrand(i).GetNumber() == 6
                && hand.GetBrand(i + 1).GetKind() == word.GetKind() && hand.GetBrand(i + 1).GetNumber() == 6)
            {
                exit = true;
            }
        }
    }

    /// <summary>
    /// 核实白板
    /// </summary>
    private void checkWhiteDragon()
    {
        // Same scan for number 7. All three dragon scans have to run before finishCheckingDragons
        // reads their combined count.
        WordBrand word = new WordBrand(0);
        for (int i = 0; i < hand.GetCount() - 2; i++)
        {
            if (hand.GetBrand(i).GetKind() == word.GetKind() && hand.GetBrand(i).GetNumber() == 7
                && hand.GetBrand(i + 1).GetKind() == word.GetKind() && hand.GetBrand(i + 1).GetNumber() == 7
                && hand.GetBrand(i + 2).GetKind() == word.GetKind() && hand.GetBrand(i + 2).GetNumber() == 7)
            {
                if (i < hand.GetCount() - 3 && hand.GetBrand(i + 3).GetKind() == word.GetKind() && hand.GetBrand(i + 3).GetNumber() == 7)
                {
                    i = i + 3;
                }
                else
                {
                    i = i + 2;
                }
                tai++;
                count++;
                textBox1.Text += StringDecoder.GetString(1049254835);
            }
            else if (hand.GetBrand(i).GetKind() == word.GetKind() && hand.GetBrand(i).GetNumber() == 7
                && hand.GetBrand(i + 1).GetKind() == word.GetKind() && hand.GetBrand(i + 1).GetNumber() == 7)
            {
                exit = true;
            }
        }
    }

    /// <summary>
    /// 三元牌的结算
    /// </summary>
    private void finishCheckingDragons()
    {
        // A count of 3 means a group for every dragon number and adds 5 tai. A count of 2 with
        // exit set means two groups plus a pair of the third and adds 2. Any other result adds
        // nothing beyond the 1 tai each group already gave.
        if (count == 3)
        {
            textBox1.Text += StringDecoder.GetString(1049254825);
            tai += 5;
        }
        else if (count == 2 && exit)
        {
            textBox1.Text += StringDecoder.GetString(1049254744);
            tai += 2;
        }
        count = 0;
        exit = false;
    }

    /// <summary>
    /// 核实东风
    /// </summary>
    private void checkEastWind()
    {
        // Same group scan as the dragon checks, for number 1, but a group adds no tai by itself.
        // It gives 1 tai if getWind is East and 1 more if the round wind is East, so 0, 1 or 2.
        // count and exit feed finishCheckingWinds.
        WordBrand word = new WordBrand(0);
        for (int i = 0; i < hand.GetCount() - 2; i++)
        {
            if (hand.GetBrand(i).GetKind() == word.GetKind() && hand.GetBrand(i).GetNumber() == 1
                && hand.GetBrand(i + 1).GetKind() == word.GetKind() && hand.GetBrand(i + 1).GetNumber() == 1
                && hand.GetBrand(i + 2).GetKind() == word.GetKind() && hand.GetBrand(i + 2).GetNumber() == 1)
            {
                if (i < hand.GetCount() - 3 && hand.GetBrand(i + 3).GetKind() == word.GetKind() && hand.GetBrand(i + 3).GetNumber() == 1)
                {
                    i = i + 3;
                }
                else
                {
                    i = i + 2;
                }
                count++;

                if (allPlayer.getWind() == location.East)
                {
                    textBox1.Text += StringDecoder.GetString(1049254731);
                    tai++;
                }
                if (seat.getRoundWind() == location.East)
                {
                    textBox1.Text += StringDecoder.GetString(1049254778);
                    tai++;
                }
            }
            else if (hand.GetBrand(i).GetKind() == word.GetKind() && hand.GetBrand(i).GetNumber() == 1
                && hand.GetBrand(i + 1).GetKind() == word.GetKind() && hand.GetBrand(i + 1).GetNumber() == 1)
            {
                exit = true;
            }
        }
    }

    /// <summary>
    /// 核实南风
    /// </summary>
    private void checkSouthWind()
    {
        // Same scan as checkEastWind, for number 2 and South.
        WordBrand word = new WordBrand(0);
        for (int i = 0; i < hand.GetCount() - 2; i++)
        {
            if (hand.GetBrand(i).GetKind() == word.GetKind() && hand.GetBrand(i).GetNumber() == 2
                && hand.GetBrand(i + 1).GetKind() == word.GetKind() && hand.GetBrand(i + 1).GetNumber() == 2
                && hand.GetBrand(i + 2).GetKind() == word.GetKind() && hand.GetBrand(i + 2).GetNumber() == 2)
            {
                if (i < hand.GetCount() - 3 && hand.GetBrand(i + 3).GetKind() == word.GetKind() && hand.GetBrand(i + 3).GetNumber() == 2)
                {
                    i = i + 3;
                }
                else
                {
                    i = i + 2;
                }
                count++;

                if (allPlayer.getWind() == location.South)
                {
                    textBox1.Text += StringDecoder.GetString(1049254765);
                    tai++;
                }
                if (seat.getRoundWind() == location.South)
                {
                    textBox1.Text += StringDecoder.GetString(1049254684);
                    tai++;
                }
            }
            else if (hand.GetBrand(i).GetKind() == word.GetKind() && hand.GetBrand(i).GetNumber() == 2
                && hand.GetBrand(i + 1).GetKind() == word.GetKind() && hand.GetBrand(i + 1).GetNumber() == 2)
            {
                exit = true;
            }
        }
    }

    /// <summary>
    /// 核实西风
    /// </summary>
    private void checkWestWind()
    {
        // Same scan as checkEastWind, for number 3 and West.
        WordBrand word = new WordBrand(0);
        for (int i = 0; i < hand.GetCount() - 2; i++)
        {
            if (hand.GetBrand(i).GetKind() == word.GetKind() && hand.GetBrand(i).GetNumber() == 3
                && hand.GetBrand(i + 1).GetKind() == word.GetKind() && hand.GetBrand(i + 1).GetNumber() == 3
                && hand.GetBrand(i + 2).GetKind() == word.GetKind() && hand.GetBrand(i + 2).GetNumber() == 3)
            {
                if (i < hand.GetCount() - 3 && hand.GetBrand(i + 3).GetKind() == word.GetKind() && hand.GetBrand(i + 3).GetNumber() == 3)
                {
                    i = i + 3;
                }
                else
                {
                    i = i + 2;
                }
                count++;

                if (allPlayer.getWind() == location.West)
                {
                    textBox1.Text += StringDecoder.GetString(1049254671);
                    tai++;
                }
                if (seat.getRoundWind() == location.West)
                {
                    textBox1.Text += StringDecoder.GetString(1049254718);
                    tai++;
                }
            }
            else if (hand.GetBrand(i).GetKind() == word.GetKind() && hand.GetBrand(i).GetNumber() == 3
                && hand.GetBrand(i + 1).GetKind() == word.GetKind() && hand.GetBrand(i + 1).GetNumber() == 3)
            {
                exit = true;
            }
        }
    }

    /// <summary>
    /// 核实北风
    /// </summary>
    private void checkNorthWind()
    {
        // Same scan as checkEastWind, for number 4 and North. It is the last of the four scans
        // feeding finishCheckingWinds.
        WordBrand word = new WordBrand(0);
        for (int i = 0; i < hand.GetCount() - 2; i++)
        {
            if (hand.GetBrand(i).GetKind() == word.GetKind() && hand.GetBrand(i).GetNumber() == 4
                && hand.GetBrand(i + 1).GetKind() == word.GetKind() && hand.GetBrand(i + 1).GetNumber() == 4
                && hand.GetBrand(i + 2).GetKind() == word.GetKind() && hand.GetBrand(i + 2).GetNumber() == 4)
            {
                if (i < hand.GetCount() - 3 && hand.GetBrand(i + 3).GetKind() == word.GetKind() && hand.GetBrand(i + 3).GetNumber() == 4)
                {
                    i = i + 3;
                }
                else
                {
                    i = i + 2;
                }
                count++;

                if (allPlayer.getWind() == location.North)
                {
                    textBox1.Text += StringDecoder.GetString(1049254689);
                    tai++;
                }
                if (seat.getRoundWind() == location.North)
                {
                    textBox1.Text += StringDecoder.GetString(1049248976);
                    tai++;
                }
            }
            else if (hand.GetBrand(i).GetKind() == word.GetKind() && hand.GetBrand(i).GetNumber() == 4
                && hand.GetBrand(i + 1).GetKind() == word.GetKind() && hand.GetBrand(i + 1).GetNumber() == 4)
            {
                exit = true;
            }
        }
    }

    /// <summary>
    /// 风牌的结算
    /// </summary>
    private void finishCheckingWinds()
    {
        // Four wind groups give 16 tai; three groups plus a pair of the fourth give 8.
        if (count == 4)//if 四风刻
        {
            textBox1.Text += StringDecoder.GetString(1049248963);
            tai += 16;
        }
        else if (count == 3 && exit)//if 三风刻
        {
            textBox1.Text += StringDecoder.GetString(1049249010);
            tai += 8;
        }
        count = 0;
        exit = false;
    }

    /// <summary>
    /// 把玩家的名字拿出来
    /// </summary>
    private void getNameP()
    {
        // Indexes the name array with the location enum value, the same order used for the stock
        // array.
        label8.Text = allPlayer.GetPlayerNames()[(int)location.East];//东方玩家的名字
        label9.Text = allPlayer.GetPlayerNames()[(int)location.South];//南方玩家的名字
        label10.Text = allPlayer.GetPlayerNames()[(int)location.West];//西方玩家的名字
        label11.Text = allPlayer.GetPlayerNames()[(int)location.North];//北方玩家的名字
    }

    /// <summary>
    /// 更新并显示玩家的金额
    /// </summary>
    /// <param name="eastScore">东方玩家</param>
    /// <param name="southScore">南方玩家</param>
    /// <param name="westScore">西方玩家</param>
    /// <param name="northScore">北方玩家</param>
    private void updateScores(int eastScore, int southScore, int westScore, int northScore)
    {
        // Adds each payment to the totals read at the start of calculate, stores the results back
        // into the array returned by getStock, and shows them. A payment of 0 leaves that seat
        // unchanged.
        P1score += eastScore;
        P2score += southScore;
        P3score += westScore;
        P4score += northScore;
        allPlayer.getStock()[(int)location.North] = P4score;
        allPlayer.getStock()[(int)location.East] = P1score;
        allPlayer.getStock()[(int)location.South] = P2score;
        allPlayer.getStock()[(int)location.West] = P3score;
        label12.Text = allPlayer.getStock()[(int)location.East].ToString();
        label13.Text = allPlayer.getStock()[(int)location.South].ToString();
        label14.Text = allPlayer.getStock()[(int)location.West].ToString();
        label15.Text = allPlayer.getStock()[(int)location.North].ToString();
    }

    /// <summary>
    /// 计算东方玩家的金额
    /// </summary>
    private int calculateScoreEast()
    {
        // Let base = basic_tai + tai, k = kazoo, W = getWind and L = the location on the current
        // player's last tile. The branches are tested in this order: East is W with L Table, L is
        // East, East is W, and L is Table. A seat that matches none of them gets 0.
        int score = 0;
        // East collects from all three. It gets (base + 2k) * 30 if getWinner is East, otherwise
        // (base + 1) * 30 + (2k - 1) * 10. Example: basic_tai 3, tai 2, kazoo 1, getWinner South:
        // East gets 190, South pays 70, West and North pay 60 each, for a sum of zero.
        if (allPlayer.getWind() == location.East && allPlayer.GetCurrentPlayer().GetBrand(allPlayer.GetCurrentPlayer().GetCount() - 1).GetLocation() == location.Table)
        {
            textBox1.Text += StringDecoder.GetString(1049249271);
            if (seat.getWinner() == location.East)
            {
                score = (allPlayer.basic_tai + tai + 2 * kazoo) * 30;
                textBox1.Text += StringDecoder.GetString(1049249272);
                // When kazoo exceeds 1, kazoo - 1 is inserted twice into the composed message;
                // kazoo 3 inserts 2.
                int kazoo2 = kazoo - 1;
                if (kazoo > 1)//if 拉子数 > 1
                {
                    textBox1.Text += StringDecoder.GetString(1049249263) + kazoo2.ToString() + StringDecoder.GetString(1049249172) + kazoo2.ToString() + StringDecoder.GetString(1049251883);
                }
            }
            else
            {
                score = (allPlayer.basic_tai + tai + 1) * 30 + (2 * kazoo - 1) * 10;
            }
        }
        else if (allPlayer.GetCurrentPlayer().GetBrand(allPlayer.GetCurrentPlayer().GetCount() - 1).GetLocation() == location.East)
        {
            // East is L and pays (base + 2k - 1) * 10 when getWinner is East or W, otherwise base
            // * 10. This is the same amount W's own method collects. Because this test comes
            // before the getWind test, a seat that is both L and W pays.
            if (seat.getWinner() == location.East || seat.getWinner() == allPlayer.getWind())
            {
                score = (allPlayer.basic_tai + tai + 2 * kazoo - 1) * -10;
            }
            else
            {
                score = (allPlayer.basic_tai + tai) * -10;
            }
        }
        else if (allPlayer.getWind() == location.East)
        {
            // East is W and collects from L alone: (base + 2k - 1) * 10 if getWinner is East or L,
            // otherwise base * 10. With kazoo 0 the first form becomes (base - 1) * 10.
            if (seat.getWinner() == location.East || seat.getWinner() == allPlayer.GetCurrentPlayer().GetBrand(allPlayer.GetCurrentPlayer().GetCount() - 1).GetLocation())
            {
                score = (allPlayer.basic_tai + tai + 2 * kazoo - 1) * 10;
                textBox1.Text += StringDecoder.GetString(1049249272);
                int kazoo2 = kazoo - 1;
                if (kazoo > 1)
                {
                    textBox1.Text += StringDecoder.GetString(1049249263) + kazoo2.ToString() + StringDecoder.GetString(1049249172) + kazoo2.ToString() + StringDecoder.GetString(1049251883);
                }
            }
            else
            {
                score = (allPlayer.basic_tai + tai) * 10;
            }
        }
        else if (allPlayer.GetCurrentPlayer().GetBrand(allPlayer.GetCurrentPlayer().GetCount() - 1).GetLocation() == location.Table)
        {
            // L is Table and East is not W, so East pays (base + 2k) * 10 when getWinner is East
            // or W, otherwise (base + 1) * 10.
            if (seat.getWinner() == location.East || seat.getWinner() == allPlayer.getWind())
            {
                score = (allPlayer.basic_tai + tai + 2 * kazoo) * -10;
            }
            else
            {
                score = (allPlayer.basic_tai + tai + 1) * -10;
            }
        }
        // Shows the payment, which is 0 when no branch matched, before returning it to
        // updateScores.
        label16.Text = score.ToString();
        return score;
    }

    /// <summary>
    /// 计算南方玩家的金额
    /// </summary>
    private int calculateScoreSouth()
    {
        // Same four branches as calculateScoreEast with South in place of East; the result goes to
        // label17.
        int score = 0;
        if (allPlayer.getWind() == location.South && allPlayer.GetCurrentPlayer().GetBrand(allPlayer.GetCurrentPlayer().GetCount() - 1).GetLocation() == location.Table)
        {
            textBox1.Text += StringDecoder.GetString(1049249271);
            if (seat.getWinner() == location.South)
            {
                score = (allPlayer.basic_tai + tai + 2 * kazoo) * 30;
                textBox1.Text += StringDecoder.GetString(1049249272);
                int kazoo2 = kazoo - 1;
                if (kazoo > 1)//if 拉子数 > 1
                {
                    textBox1.Text += StringDecoder.GetString(1049249263) + kazoo2.ToString() + StringDecoder.GetString(1049249172) + kazoo2.ToString() + StringDecoder.GetString(1049251883);
                }
            }
            else
            {
                score = (allPlayer.basic_tai + tai + 1) * 30 + (2 * kazoo - 1) * 10;
            }
        }
        else if (allPlayer.GetCurrentPlayer().GetBrand(allPlayer.GetCurrentPlayer().GetCount() - 1).GetLocation() == location.South)
        {
            if (seat.getWinner() == location.South || seat.getWinner() == allPlayer.getWind())
            {
                score = (allPlayer.basic_tai + tai + 2 * kazoo - 1) * -10;
            }
            else
            {
                score = (allPlayer.basic_tai + tai) * -10;
            }
        }
        else if (allPlayer.getWind() == location.South)
        {
            if (seat.getWinner() == location.South || seat.getWinner() == allPlayer.GetCurrentPlayer().GetBrand(allPlayer.GetCurrentPlayer().GetCount() - 1).GetLocation())
            {
                score = (allPlayer.basic_tai + tai + 2 * kazoo - 1) * 10;
                textBox1.Text += StringDecoder.GetString(1049249272);
                int kazoo2 = kazoo - 1;
                if (kazoo > 1)
                {
                    textBox1.Text += StringDecoder.GetString(1049249263) + kazoo2.ToString() + StringDecoder.GetString(1049249172) + kazoo2.ToString() + StringDecoder.GetString(1049251883);
                }
            }
            else
            {
                score = (allPlayer.basic_tai + tai) * 10;
            }
        }
        else if (allPlayer.GetCurrentPlayer().GetBrand(allPlayer.GetCurrentPlayer().GetCount() - 1).GetLocation() == location.Table)
        {
            if (seat.getWinner() == location.South || seat.getWinner() == allPlayer.getWind())
            {
                score = (allPlayer.basic_tai + tai + 2 * kazoo) * -10;
            }
            else
            {
                score = (allPlayer.basic_tai + tai + 1) * -10;
            }
        }
        label17.Text = score.ToString();
        return score;
    }

    /// <summary>
    /// 计算西方玩家的金额
    /// </summary>
    private int calculateScoreWest()
    {
        // Same four branches as calculateScoreEast with West in place of East; the result goes to
        // label18.
        int score = 0;
        if (allPlayer.getWind() == location.West && allPlayer.GetCurrentPlayer().GetBrand(allPlayer.GetCurrentPlayer().GetCount() - 1).GetLocation() == location.Table)
        {
            textBox1.Text += StringDecoder.GetString(1049249271);
            if (seat.getWinner() == location.West)
            {
                score = (allPlayer.basic_tai + tai + 2 * kazoo) * 30;
                textBox1.Text += StringDecoder.GetString(1049249272);
                int kazoo2 = kazoo - 1;
                if (kazoo > 1)//if 拉子数 > 1
                {
                    textBox1.Text += StringDecoder.GetString(1049249263) + kazoo2.ToString() + StringDecoder.GetString(1049249172) + kazoo2.ToString() + StringDecoder.GetString(1049251883);
                }
            }
            else
            {
                score = (allPlayer.basic_tai + tai + 1) * 30 + (2 * kazoo - 1) * 10;
            }
        }
        else if (allPlayer.GetCurrentPlayer().GetBrand(allPlayer.GetCurrentPlayer().GetCount() - 1).GetLocation() == location.West)
        {
            if (seat.getWinner() == location.West || seat.getWinner() == allPlayer.getWind())
            {
                score = (allPlayer.basic_tai + tai + 2 * kazoo - 1) * -10;
            }
            else
            {
                score = (allPlayer.basic_tai + tai) * -10;
            }
        }
        else if (allPlayer.getWind() == location.West)
        {
            if (seat.getWinner() == location.West || seat.getWinner() == allPlayer.GetCurrentPlayer().GetBrand(allPlayer.GetCurrentPlayer().GetCount() - 1).GetLocation())
            {
                score = (allPlayer.basic_tai + tai + 2 * kazoo - 1) * 10;
                textBox1.Text += StringDecoder.GetString(1049249272);
                int kazoo2 = kazoo - 1;
                if (kazoo > 1)
                {
                    textBox1.Text += StringDecoder.GetString(1049249263) + kazoo2.ToString() + StringDecoder.GetString(1049249172) + kazoo2.ToString() + StringDecoder.GetString(1049251883);
                }
            }
            else
            {
                score = (allPlayer.basic_tai + tai) * 10;
            }
        }
        else if (allPlayer.GetCurrentPlayer().GetBrand(allPlayer.GetCurrentPlayer().GetCount() - 1).GetLocation() == location.Table)
        {
            if (seat.getWinner() == location.West || seat.getWinner() == allPlayer.getWind())
            {
                score = (allPlayer.basic_tai + tai + 2 * kazoo) * -10;
            }
            else
            {
                score = (allPlayer.basic_tai + tai + 1) * -10;
            }
        }
        label18.Text = score.ToString();
        return score;
    }

    /// <summary>
    /// 计算北方玩家的金额
    /// </summary>
    private int calculateScoreNorth()
    {
        // Same four branches as calculateScoreEast with North in place of East; the result goes to
        // label19.
        int score = 0;
        if (allPlayer.getWind() == location.North && allPlayer.GetCurrentPlayer().GetBrand(allPlayer.GetCurrentPlayer().GetCount() - 1).GetLocation() == location.Table)
        {
            textBox1.Text += StringDecoder.GetString(1049249271);
            if (seat.getWinner() == location.North)
            {
                score = (allPlayer.basic_tai + tai + 2 * kazoo) * 30;
                textBox1.Text += StringDecoder.GetString(1049249272);
                int kazoo2 = kazoo - 1;
                if (kazoo > 1)//if 拉子数 > 1
                {
                    textBox1.Text += StringDecoder.GetString(1049249263) + kazoo2.ToString() + StringDecoder.GetString(1049249172) + kazoo2.ToString() + StringDecoder.GetString(1049251883);
                }
            }
            else
            {
                score = (allPlayer.basic_tai + tai + 1) * 30 + (2 * kazoo - 1) * 10;
            }
        }
        else if (allPlayer.GetCurrentPlayer().GetBrand(allPlayer.GetCurrentPlayer().GetCount() - 1).GetLocation() == location.North)
        {
            if (seat.getWinner() == location.North || seat.getWinner() == allPlayer.getWind())
            {
                score = (allPlayer.basic_tai + tai + 2 * kazoo - 1) * -10;
            }
            else
            {
                score = (allPlayer.basic_tai + tai) * -10;
            }
        }
        else if (allPlayer.getWind() == location.North)
        {
            if (seat.getWinner() == location.North || seat.getWinner() == allPlayer.GetCurrentPlayer().GetBrand(allPlayer.GetCurrentPlayer().GetCount() - 1).GetLocation())
            {
                score = (allPlayer.basic_tai + tai + 2 * kazoo - 1) * 10;
                textBox1.Text += StringDecoder.GetString(1049249272);
                int kazoo2 = kazoo - 1;
                if (kazoo > 1)
                {
                    textBox1.Text += StringDecoder.GetString(1049249263) + kazoo2.ToString() + StringDecoder.GetString(1049249172) + kazoo2.ToString() + StringDecoder.GetString(1049251883);
                }
            }
            else
            {
                score = (allPlayer.basic_tai + tai) * 10;
            }
        }
        else if (allPlayer.GetCurrentPlayer().GetBrand(allPlayer.GetCurrentPlayer().GetCount() - 1).GetLocation() == location.Table)
        {
            if (seat.getWinner() == location.North || seat.getWinner() == allPlayer.getWind())
            {
                score = (allPlayer.basic_tai + tai + 2 * kazoo) * -10;
            }
            else
            {
                score = (allPlayer.basic_tai + tai + 1) * -10;
            }
        }
        label19.Text = score.ToString();
        return score;
    }

    /// <summary>
    /// Releases the component container when disposing and it is set, then lets Form release its
    /// own resources.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Creates and places the controls. label7 to label19 start without text and are filled by
    /// calculate. Layout is suspended during setup and resumed at the end. button1's Click is wired
    /// to button1_Click, and the form's Load to ScoreForm_Load, which runs calculate.
    /// </summary>
    private void InitializeComponent()
    {
        this.label1 = new System.Windows.Forms.Label();
        this.label2 = new System.Windows.Forms.Label();
        this.label3 = new System.Windows.Forms.Label();
        this.label4 = new System.Windows.Forms.Label();
        this.textBox1 = new System.Windows.Forms.TextBox();
        this.label5 = new System.Windows.Forms.Label();
        this.label6 = new System.Windows.Forms.Label();
        this.button1 = new System.Windows.Forms.Button();
        this.label7 = new System.Windows.Forms.Label();
        this.label8 = new System.Windows.Forms.Label();
        this.label9 = new System.Windows.Forms.Label();
        this.label10 = new System.Windows.Forms.Label();
        this.label11 = new System.Windows.Forms.Label();
        this.label12 = new System.Windows.Forms.Label();
        this.label13 = new System.Windows.Forms.Label();
        this.label14 = new System.Windows.Forms.Label();
        this.label15 = new System.Windows.Forms.Label();
        this.label16 = new System.Windows.Forms.Label();
        this.label17 = new System.Windows.Forms.Label();
        this.label18 = new System.Windows.Forms.Label();
        this.label19 = new System.Windows.Forms.Label();
        this.SuspendLayout();
        // 
        // label1
        // 
        this.label1.AutoSize = true;
        this.label1.Font = new System.Drawing.Font(StringDecoder.GetString(1049249162), 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
        this.label1.Location = new System.Drawing.Point(12, 9);
        this.label1.Name = StringDecoder.GetString(1049249213);
        this.label1.Size = new System.Drawing.Size(66, 19);
        this.label1.TabIndex = 0;
        this.label1.Text = StringDecoder.GetString(1049249197);
        // 
        // label2
        // 
        this.label2.AutoSize = true;
        this.label2.Font = new System.Drawing.Font(StringDecoder.GetString(1049249162), 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
        this.label2.Location = new System.Drawing.Point(12, 45);
        this.label2.Name = StringDecoder.GetString(1049249118);
        this.label2.Size = new System.Drawing.Size(104, 19);
        this.label2.TabIndex = 1;
        this.label2.Text = StringDecoder.GetString(1049249091);
        // 
        // label3
        // 
        this.label3.AutoSize = true;
        this.label3.Font = new System.Drawing.Font(StringDecoder.GetString(1049249162), 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
        this.label3.Location = new System.Drawing.Point(12, 79);
        this.label3.Name = StringDecoder.GetString(1049249136);
        this.label3.Size = new System.Drawing.Size(104, 19);
        this.label3.TabIndex = 2;
        this.label3.Text = StringDecoder.GetString(1049249125);
        // 
        // label4
        // 
        this.label4.AutoSize = true;
        this.label4.Font = new System.Drawing.Font(StringDecoder.GetString(1049249162), 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
        this.label4.Location = new System.Drawing.Point(12, 107);
        this.label4.Name = StringDecoder.GetString(1049249042);
        this.label4.Size = new System.Drawing.Size(66, 19);
        this.label4.TabIndex = 3;
        this.label4.Text = StringDecoder.GetString(1049249031);
        // 
        // textBox1
        // 
        this.textBox1.Location = new System.Drawing.Point(16, 143);
        this.textBox1.Multiline = true;
        this.textBox1.Name = StringDecoder.GetString(1049249032);
        this.textBox1.ReadOnly = true;
        this.textBox1.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
        this.textBox1.Size = new System.Drawing.Size(354, 63);
        this.textBox1.TabIndex = 4;
        // 
        // label5
        // 
        this.label5.AutoSize = true;
        this.label5.Font = new System.Drawing.Font(StringDecoder.GetString(1049249162), 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
        this.label5.Location = new System.Drawing.Point(267, 107);
        this.label5.Name = StringDecoder.GetString(1049249083);
        this.label5.Size = new System.Drawing.Size(66, 19);
        this.label5.TabIndex = 5;
        this.label5.Text = StringDecoder.GetString(1049249068);
        // 
        // label6
        // 
        this.label6.AutoSize = true;
        this.label6.Font = new System.Drawing.Font(StringDecoder.GetString(1049249162), 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
        this.label6.Location = new System.Drawing.Point(372, 107);
        this.label6.Name = StringDecoder.GetString(1049255287);
        this.label6.Size = new System.Drawing.Size(28, 19);
        this.label6.TabIndex = 6;
        this.label6.Text = StringDecoder.GetString(1049249489);
        // 
        // button1
        // 
        this.button1.Font = new System.Drawing.Font(StringDecoder.GetString(1049249162), 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
        this.button1.Location = new System.Drawing.Point(390, 155);
        this.button1.Name = StringDecoder.GetString(1049255339);
        this.button1.Size = new System.Drawing.Size(103, 39);
        this.button1.TabIndex = 7;
        this.button1.Text = Settings.Default.Button_Ok;
        this.button1.UseVisualStyleBackColor = true;
        this.button1.Click += new System.EventHandler(this.button1_Click);
        // 
        // label7
        // 
        this.label7.Font = new System.Drawing.Font(StringDecoder.GetString(1049249162), 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
        this.label7.Location = new System.Drawing.Point(327, 107);
        this.label7.Name = StringDecoder.GetString(1049249478);
        this.label7.Size = new System.Drawing.Size(39, 19);
        this.label7.TabIndex = 8;
        // 
        // label8
        // 
        this.label8.Font = new System.Drawing.Font(StringDecoder.GetString(1049249162), 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
        this.label8.Location = new System.Drawing.Point(116, 9);
        this.label8.Name = StringDecoder.GetString(1049249527);
        this.label8.Size = new System.Drawing.Size(89, 23);
        this.label8.TabIndex = 9;
        // 
        // label9
        // 
        this.label9.Font = new System.Drawing.Font(StringDecoder.GetString(1049249162), 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
        this.label9.Location = new System.Drawing.Point(211, 9);
        this.label9.Name = StringDecoder.GetString(1049249529);
        this.label9.Size = new System.Drawing.Size(100, 23);
        this.label9.TabIndex = 10;
        // 
        // label10
        // 
        this.label10.Font = new System.Drawing.Font(StringDecoder.GetString(1049249162), 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
        this.label10.Location = new System.Drawing.Point(317, 9);
        this.label10.Name = StringDecoder.GetString(1049249515);
        this.label10.Size = new System.Drawing.Size(100, 23);
        this.label10.TabIndex = 11;
        // 
        // label11
        // 
        this.label11.Font = new System.Drawing.Font(StringDecoder.GetString(1049249162), 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
        this.label11.Location = new System.Drawing.Point(424, 9);
        this.label11.Name = StringDecoder.GetString(1049249437);
        this.label11.Size = new System.Drawing.Size(100, 23);
        this.label11.TabIndex = 12;
        // 
        // label12
        // 
        this.label12.Font = new System.Drawing.Font(StringDecoder.GetString(1049249162), 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
        this.label12.Location = new System.Drawing.Point(122, 45);
        this.label12.Name = StringDecoder.GetString(1049249423);
        this.label12.Size = new System.Drawing.Size(69, 23);
        this.label12.TabIndex = 13;
        // 
        // label13
        // 
        this.label13.Font = new System.Drawing.Font(StringDecoder.GetString(1049249162), 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
        this.label13.Location = new System.Drawing.Point(211, 45);
        this.label13.Name = StringDecoder.GetString(1049249458);
        this.label13.Size = new System.Drawing.Size(69, 23);
        this.label13.TabIndex = 14;
        // 
        // label14
        // 
        this.label14.Font = new System.Drawing.Font(StringDecoder.GetString(1049249162), 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
        this.label14.Location = new System.Drawing.Point(317, 45);
        this.label14.Name = StringDecoder.GetString(1049249465);
        this.label14.Size = new System.Drawing.Size(69, 23);
        this.label14.TabIndex = 15;
        // 
        // label15
        // 
        this.label15.Font = new System.Drawing.Font(StringDecoder.GetString(1049249162), 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
        this.label15.Location = new System.Drawing.Point(424, 45);
        this.label15.Name = StringDecoder.GetString(1049249452);
        this.label15.Size = new System.Drawing.Size(69, 23);
        this.label15.TabIndex = 16;
        // 
        // label16
        // 
        this.label16.Font = new System.Drawing.Font(StringDecoder.GetString(1049249162), 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
        this.label16.Location = new System.Drawing.Point(122, 75);
        this.label16.Name = StringDecoder.GetString(1049249363);
        this.label16.Size = new System.Drawing.Size(69, 23);
        this.label16.TabIndex = 17;
        // 
        // label17
        // 
        this.label17.Font = new System.Drawing.Font(StringDecoder.GetString(1049249162), 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
        this.label17.Location = new System.Drawing.Point(211, 75);
        this.label17.Name = StringDecoder.GetString(1049249348);
        this.label17.Size = new System.Drawing.Size(69, 23);
        this.label17.TabIndex = 18;
        // 
        // label18
        // 
        this.label18.Font = new System.Drawing.Font(StringDecoder.GetString(1049249162), 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
        this.label18.Location = new System.Drawing.Point(317, 75);
        this.label18.Name = StringDecoder.GetString(1049249353);
        this.label18.Size = new System.Drawing.Size(69, 23);
        this.label18.TabIndex = 19;
        // 
        // label19
        // 
        this.label19.Font = new System.Drawing.Font(StringDecoder.GetString(1049249162), 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
        this.label19.Location = new System.Drawing.Point(424, 75);
        this.label19.Name = StringDecoder.GetString(1049249402);
        this.label19.Size = new System.Drawing.Size(69, 23);
        this.label19.TabIndex = 20;
        // 
        // ScoreForm
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(518, 218);
        this.Controls.Add(this.label19);
        this.Controls.Add(this.label18);
        this.Controls.Add(this.label17);
        this.Controls.Add(this.label16);
        this.Controls.Add(this.label15);
        this.Controls.Add(this.label14);
        this.Controls.Add(this.label13);
        this.Controls.Add(this.label12);
        this.Controls.Add(this.label11);
        this.Controls.Add(this.label10);
        this.Controls.Add(this.label9);
        this.Controls.Add(this.label8);
        this.Controls.Add(this.label7);
        this.Controls.Add(this.button1);
        this.Controls.Add(this.label6);
        this.Controls.Add(this.label5);
        this.Controls.Add(this.textBox1);
        this.Controls.Add(this.label4);
        this.Controls.Add(this.label3);
        this.Controls.Add(this.label2);
        this.Controls.Add(this.label1);
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = StringDecoder.GetString(1049249391);
        this.ShowIcon = false;
        this.Text = StringDecoder.GetString(1049249299);
        this.Load += new System.EventHandler(this.ScoreForm_Load);
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
