/*
 * Runs a round for subclasses that supply seating, turn handling and discards. ProcessDraw gives
 * the current seat a tile, then either offers a human a win or concealed kong through AskPlayer or
 * lets the rule set decide for a computer, and MoveLater starts the timer. OnTimer later passes a
 * computer discard from NextDiscard to HandleClaim, or deals the next round once roundOver is set.
 * CanAct polls the other seats for a discarded tile, and the Do methods build melds through Meld
 * and set claimed, which stops those loops. Remote answers arrive in answer, written by the
 * network thread while AskPlayer pumps messages.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Mahjong.Players;
using Mahjong.Properties;

namespace Mahjong.Control
{
    /// <summary>
    /// 牌局の進行: 配牌、ツモ、コンピュータの打牌、鳴き、和了、保存と読込
    /// コンピュータの打牌はタイマーで待ってから行うので、呼び出しは深くならない
    /// </summary>
    public abstract class GameController
    {
        internal MahjongTableForm mainForm;
        internal AllPlayers allPlayers;
        internal TileDeck deck = new TileDeck();
        internal MahjongServerForm table = new MahjongServerForm();
        internal bool skipTurn;
        /// <summary>
        /// Set by Meld and DoWin; it ends the polling in CanAct and makes ProcessDraw draw again
        /// after a concealed kong.
        /// </summary>
        internal bool claimed;
        internal IPositioned currentBrand;
        internal bool playSound = true;
        /// <summary>
        /// Written from PlayerConnection's thread; AskPlayer clears it before asking and polls
        /// until it is no longer null.
        /// </summary>
        internal CheckUser answer;
        /// <summary>
        /// True only while a remote seat is being asked; PlayerConnection drops incoming tiles
        /// during that time.
        /// </summary>
        internal bool awaitingAnswer;
        private IBrandRuleSet ruleSet = new HandScorer();
        private Timer timer = new Timer();
        /// <summary>
        /// True from MoveLater until the next tick, so IsPlayerTurn treats a pending computer
        /// discard as busy.
        /// </summary>
        private bool moving;
        /// <summary>
        /// Set by DoWin; it makes ProcessDraw return at once and turns the next tick into a new
        /// deal.
        /// </summary>
        private bool roundOver;
        private bool showMessages = true;

        protected GameController(Form form)
        {
            timer.Interval = Settings.Default.RunRoundTime_Normal;
            // The handler is attached once here, so every later Start ends in OnTimer.
            timer.Tick += new EventHandler(OnTimer);
        }

        public abstract void NewGame();
        internal abstract void StartRound();
        internal abstract void ProcessTurn();
        internal abstract void HandleClaim(IPositioned brand);
        internal abstract bool DiscardTile(IPositioned brand);
        internal abstract void SetPlayerFlags();
        internal abstract void SetSeating();
        internal abstract void OnLoaded();

        internal virtual void ShowClaimDialog(CheckUser checker)
        {
            currentBrand = checker.Brand;
            ActionDialog dialog = new ActionDialog(this, checker);
            dialog.EnableButtons(checker);
            // The modal dialog still pumps messages, so the timer is paused while it is open and
            // restarted only if it was running before.
            bool waiting = timer.Enabled;
            timer.Stop();
            dialog.ShowDialog();
            dialog.Dispose();
            if (waiting)
            {
                timer.Start();
            }
        }

        internal virtual void SkipClaim(IPositioned brand)
        {
            claimed = false;
        }

        /// <summary>
        /// 表裏を決め、変わった牌があれば卓を描き直す: 自分の手牌、面子、花牌、捨て牌は表
        /// </summary>
        internal virtual void RefreshTable()
        {
            bool changed = false;
            for (int i = 0; i < allPlayers.getplayers(); i++)
            {
                // Hand i belongs to location i, and only the local seat's hand is forced face up.
                changed |= ShowFaces(allPlayers.GetHands()[i], (location)i == mainForm.seat.Down);
            }
            // The wall stays face down unless debug mode is on; discards are always face up.
            changed |= ShowFaces(allPlayers.getDeck(), false);
            changed |= ShowFaces(allPlayers.GetDiscards(), true);
            if (changed)
            {
                mainForm.ClearPanels();
                mainForm.RenderAll();
            }
        }

        private bool ShowFaces(BrandPlayer tiles, bool faceUp)
        {
            bool changed = false;
            for (int i = 0; i < tiles.GetCount(); i++)
            {
                IPositioned brand = tiles.GetBrand(i);
                // For example, an opponent's concealed tile shows only in debug mode, while any
                // tile in a meld row and any flower always shows.
                bool visible = faceUp || mainForm.debugMode || brand.GetRow() > 0 || brand.GetKind() == Settings.Default.Flower;
                // Compared before setting, so the table is redrawn only when some tile actually
                // turns over.
                changed |= visible != brand.IsVisible();
                brand.SetVisible(visible);
            }
            return changed;
        }

        /// <summary>
        /// 新しい牌山から配牌する。親から始める
        /// </summary>
        internal virtual void DealTiles()
        {
            // Stopping the timer and clearing the flags first keeps a tick left over from the last
            // round from acting on the new deal.
            timer.Stop();
            moving = false;
            roundOver = false;
            deck = new TileDeck();
            deck.BuildDeck();
            deck.ShufflePlayer();
            PlayerDealer dealer = new PlayerDealer(allPlayers.brands, allPlayers.getplayers(), deck.GetPlayer());
            dealer.DealTiles();
            allPlayers.Deal(dealer.GetPlayers(), dealer.GetSourcePlayer());
        }

        /// <summary>
        /// 手番のプレイヤーがツモる。牌山が尽きれば GameException
        /// 人間には和了と暗槓を聞き、コンピュータは自分で決めて、打牌をタイマーに任せる
        /// </summary>
        internal virtual void ProcessDraw()
        {
            // A draw requested after a win does nothing, so a finished round never gets another
            // turn.
            if (roundOver)
            {
                return;
            }
            allPlayers.Draw();
            allPlayers.PrepareHand();
            // The drawn tile is read as the last one before ArrangeHand reorders the hand, so this
            // must stay above that call.
            IPositioned drawn = allPlayers.GetCurrentPlayer().GetBrand(allPlayers.GetCurrentPlayer().GetCount() - 1);
            allPlayers.ArrangeHand();
            // Cleared so that only a concealed kong made during this draw leads to the extra draw
            // below.
            claimed = false;
            bool win = CanWin(null, allPlayers.GetCurrentPlayer());
            // Only concealed, non-flower tiles are searched, so a quad already shown as a meld is
            // not offered again.
            bool darkKong = new WinCalculator(Concealed(allPlayers.GetCurrentPlayer())).TryAddQuad();
            if (allPlayers.isPlayer[(int)allPlayers.GetCurrentLocation()])
            {
                if (win || darkKong)
                {
                    RefreshTable();
                    AskPlayer(new CheckUser(false, false, false, darkKong, win, true, drawn));
                }
            }
            else if (win && ruleSet.CanWin())
            {
                DoWin(drawn);
            }
            else if (darkKong && ruleSet.CanKong())
            {
                DoDarkKong(drawn);
            }
            // After a concealed kong the same seat draws again; after a win roundOver is set and
            // the recursion stops.
            if (claimed && !roundOver)
            {
                ProcessDraw();
                return;
            }
            // For a human seat this does nothing, and the turn waits for the player's discard.
            MoveLater();
        }

        /// <summary>
        /// 人間の番か、コンピュータの打牌を待っているか、局が終わっていれば true
        /// </summary>
        internal bool IsPlayerTurn()
        {
            return roundOver || moving || allPlayers.isPlayer[(int)allPlayers.GetCurrentLocation()];
        }

        private void MoveLater()
        {
            if (!roundOver && !allPlayers.isPlayer[(int)allPlayers.GetCurrentLocation()])
            {
                moving = true;
                timer.Start();
            }
        }

        private void OnTimer(object sender, EventArgs e)
        {
            // One tick handles one step; MoveLater or DoWin restarts the timer for the next.
            timer.Stop();
            if (roundOver)
            {
                // Reached only after DoWin restarted the timer, so the next round is dealt one
                // interval after the score form appears.
                mainForm.ClearPanels();
                DealTiles();
                StartRound();
                return;
            }
            moving = false;
            HandleClaim(NextDiscard());
        }

        /// <summary>
        /// コンピュータが捨てる牌: HandScorer が一番弱いとみた伏せ牌
        /// </summary>
        internal virtual IPositioned NextDiscard()
        {
            // The rule set is given only concealed, non-flower tiles to choose from.
            ruleSet.NotifyPlayer(Concealed(allPlayers.GetCurrentPlayer()));
            return ruleSet.FindWeakestTile();
        }

        internal BrandPlayer HandOfPlayer()
        {
            return allPlayers.GetHands()[(int)mainForm.seat.Down];
        }

        private static BrandPlayer Concealed(BrandPlayer hand)
        {
            BrandPlayer concealed = new BrandPlayer();
            for (int i = 0; i < hand.GetCount(); i++)
            {
                // Row 0 marks tiles not yet melded.
                if (hand.GetBrand(i).GetRow() == 0 && hand.GetBrand(i).GetKind() != Settings.Default.Flower)
                {
                    concealed.AddBrand(hand.GetBrand(i));
                }
            }
            return concealed;
        }

        /// <summary>
        /// WinCalculator に和了を聞く。17枚の手は先に五面子一雀頭に分けられるかを数えて確かめ、
        /// 分けられない手で WinCalculator の長い組み合わせ探しを走らせない
        /// </summary>
        private static bool CanWin(IPositioned brand, BrandPlayer hand)
        {
            // Arrays of 12 let HasShape read m + 1 and m + 2 for m up to 9 without leaving the
            // array.
            System.Collections.Generic.Dictionary<string, int[]> counts = new System.Collections.Generic.Dictionary<string, int[]>();
            int tiles = 0;
            // The loop runs one step past the hand so that the extra tile is counted too when it
            // is not null.
            for (int i = 0; i <= hand.GetCount(); i++)
            {
                IPositioned tile = i < hand.GetCount() ? hand.GetBrand(i) : brand;
                if (tile != null && tile.GetKind() != Settings.Default.Flower)
                {
                    if (!counts.ContainsKey(tile.GetKind()))
                    {
                        counts[tile.GetKind()] = new int[12];
                    }
                    counts[tile.GetKind()][tile.GetNumber()]++;
                    tiles++;
                }
            }
            // 17 counted tiles make five sets of three plus a pair; other totals, such as a hand
            // whose kong brings it to 18, skip this check and go straight to WinCalculator.
            if (tiles == 17 && !HasShape(counts))
            {
                return false;
            }
            return (brand == null ? new WinCalculator(hand) : new WinCalculator(brand, hand)).IsComplete();
        }

        private static bool HasShape(System.Collections.Generic.Dictionary<string, int[]> counts)
        {
            foreach (string kind in counts.Keys)
            {
                for (int n = 1; n < 10; n++)
                {
                    // Each number with two or more tiles is tried as the pair, and those two tiles
                    // are put back after the try.
                    if (counts[kind][n] >= 2)
                    {
                        bool melds = true;
                        counts[kind][n] -= 2;
                        foreach (string other in counts.Keys)
                        {
                            // Peeling works on a copy so the next pair candidate starts from the
                            // full counts.
                            int[] left = (int[])counts[other].Clone();
                            for (int m = 1; m < 10 && melds; m++)
                            {
                                // Triplets come off first, and whatever remains at m must start
                                // sequences: counts 2, 2, 2 at 1, 2, 3 leave 2 at m = 1, which
                                // clears both 2 and 3.
                                if (left[m] >= 3)
                                {
                                    left[m] -= 3;
                                }
                                // Word tiles cannot form sequences, so any leftover word tile
                                // fails; once melds is false the inner loops stop for the
                                // remaining kinds.
                                if (left[m] > 0 && (other == Settings.Default.Wordtiles || left[m + 1] < left[m] || left[m + 2] < left[m]))
                                {
                                    melds = false;
                                }
                                else if (left[m] > 0)
                                {
                                    left[m + 1] -= left[m];
                                    left[m + 2] -= left[m];
                                }
                            }
                        }
                        counts[kind][n] += 2;
                        if (melds)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// 捨て牌を他の三人が鳴けるか: 和了、槓と碰、吃(次の人だけ)の順
        /// 鳴きがなければ true (手番は次へ)、鳴けば鳴いた人が手番になって false
        /// </summary>
        internal virtual bool CanAct(IPositioned brand)
        {
            location discarder = allPlayers.GetCurrentLocation();
            // Each human is asked at most once per discard, at the first level where any option
            // applies, and every option computed for them is passed along.
            bool[] asked = new bool[allPlayers.getplayers()];
            claimed = false;
            // Level 0 looks for a win, level 1 for a pong or kong and level 2 for a chow, and
            // polling stops as soon as someone claims.
            for (int level = 0; level < 3 && !claimed; level++)
            {
                location who = discarder;
                // i counts seats after the discarder, so i == 1 is the next seat, the only one
                // allowed to chow.
                for (int i = 1; i < allPlayers.getplayers() && !claimed; i++)
                {
                    who = AllPlayers.Next(who);
                    BrandPlayer hand = allPlayers.GetHands()[(int)who];
                    BrandPlayer concealed = Concealed(hand);
                    // Melds are tested against concealed tiles plus the discard, but the win is
                    // tested against the whole hand.
                    CheckUser options = new CheckUser(i == 1 && new WinCalculator(brand, concealed).TryAddSequence(),
                        new WinCalculator(brand, concealed).TryAddTriplet(), new WinCalculator(brand, concealed).TryAddTripletFromTile(),
                        false, CanWin(brand, hand), true, brand);
                    if (asked[(int)who] || !(level == 0 ? options.Win : level == 1 ? options.Pong || options.Kong : options.Chow))
                    {
                        continue;
                    }
                    // The claimer becomes current before being asked because the Do methods and
                    // AskPlayer act on the current seat; the discarder is restored below when
                    // nobody claims.
                    allPlayers.state = who;
                    if (allPlayers.isPlayer[(int)who])
                    {
                        asked[(int)who] = true;
                        AskPlayer(options);
                    }
                    else if (level == 0 && ruleSet.CanWin())
                    {
                        DoWin(brand);
                    }
                    else if (level == 1 && options.Kong && ruleSet.CanKong())
                    {
                        DoKong(brand);
                    }
                    else if (level == 1 && ruleSet.CanPong())
                    {
                        // A computer whose rule set declines a kong may still pong the same tile
                        // here if its rule set agrees.
                        DoPong(brand);
                    }
                    else if (level == 2 && ruleSet.CanChow())
                    {
                        DoChow(brand);
                    }
                }
            }
            if (!claimed)
            {
                allPlayers.state = discarder;
            }
            return !claimed;
        }

        /// <summary>
        /// 人間に鳴きを聞く。ネットの向こうの人なら答えが届くまで待って、その答えを行う
        /// </summary>
        private void AskPlayer(CheckUser options)
        {
            // Cleared first so that an answer left over from an earlier question is not taken for
            // this one.
            answer = null;
            awaitingAnswer = allPlayers.GetCurrentLocation() != mainForm.seat.Down;
            ShowClaimDialog(options);
            if (awaitingAnswer)
            {
                // DoEvents lets PlayerConnection's Invoke calls run on this UI thread during the
                // wait, which checks every 5 ms; if the form exits first, answer stays null and
                // nothing is done.
                while (answer == null && !table.isExiting)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(5);
                }
                awaitingAnswer = false;
                if (answer == null)
                {
                    return;
                }
                // Only the first set flag acts, in the order win, kong, pong, chow, concealed
                // kong.
                if (answer.Win)
                {
                    DoWin(options.Brand);
                }
                else if (answer.Kong)
                {
                    DoKong(options.Brand);
                }
                else if (answer.Pong)
                {
                    DoPong(options.Brand);
                }
                else if (answer.Chow)
                {
                    DoChow(options.Brand);
                }
                else if (answer.DarkKong)
                {
                    DoDarkKong(options.Brand);
                }
            }
        }

        internal virtual void DoChow(IPositioned brand)
        {
            WinCalculator calculator = new WinCalculator(brand, Concealed(allPlayers.GetCurrentPlayer()));
            calculator.TryAddSequence();
            Meld(calculator, Settings.Default.Chow);
            skipTurn = true;
            // A computer claimer then discards after one timer interval; for a human this does
            // nothing.
            MoveLater();
        }

        internal virtual void DoPong(IPositioned brand)
        {
            WinCalculator calculator = new WinCalculator(brand, Concealed(allPlayers.GetCurrentPlayer()));
            calculator.TryAddTriplet();
            Meld(calculator, Settings.Default.Pong);
            skipTurn = true;
            MoveLater();
        }

        /// <summary>
        /// 明槓: 鳴いた人は嶺上牌を引く
        /// </summary>
        internal virtual void DoKong(IPositioned brand)
        {
            WinCalculator calculator = new WinCalculator(brand, Concealed(allPlayers.GetCurrentPlayer()));
            calculator.TryAddTripletFromTile();
            Meld(calculator, Settings.Default.Kong);
            // Unlike chow and pong, no discard is scheduled here.
            skipTurn = false;
        }

        internal virtual void DoDarkKong(IPositioned brand)
        {
            // The quad is found among the current seat's concealed tiles alone.
            WinCalculator calculator = new WinCalculator(Concealed(allPlayers.GetCurrentPlayer()));
            calculator.TryAddQuad();
            Meld(calculator, Settings.Default.DarkKong);
        }

        /// <summary>
        /// 面子を手番のプレイヤーの次の row に晒す。鳴いた牌は捨て牌から手牌へ
        /// </summary>
        private void Meld(WinCalculator calculator, string text)
        {
            BrandPlayer hand = allPlayers.GetCurrentPlayer();
            BrandPlayer meld = calculator.GetResultHand();
            // The meld goes one row past the highest in use: a hand with rows 0 and 2 puts it in
            // row 3, and a first meld gets row 1.
            int row = 1;
            for (int i = 0; i < hand.GetCount(); i++)
            {
                row = Math.Max(row, hand.GetBrand(i).GetRow() + 1);
            }
            for (int i = 0; i < meld.GetCount(); i++)
            {
                // A meld tile missing from the hand is the claimed discard, so it is taken from
                // the discards instead.
                if (!hand.TakeOut(meld.GetBrand(i)))
                {
                    allPlayers.GetDiscards().RemoveBrand(meld.GetBrand(i));
                }
                meld.GetBrand(i).SetRow(row);
                hand.AddBrand(meld.GetBrand(i));
            }
            allPlayers.ArrangeHand();
            claimed = true;
            RefreshTable();
            Message(text);
        }

        /// <summary>
        /// 和了: 和了牌を最後に置き、点数を計算し、結果を見せて次の局をタイマーに任せる
        /// </summary>
        internal virtual void DoWin(IPositioned brand)
        {
            // The winning tile is removed from wherever it is and the hand is sorted; only then is
            // the tile added back, so it stays last.
            allPlayers.GetDiscards().RemoveBrand(brand);
            allPlayers.GetCurrentPlayer().RemoveBrand(brand);
            allPlayers.ArrangeHand();
            allPlayers.GetCurrentPlayer().AddBrand(brand);
            claimed = true;
            roundOver = true;
            moving = false;
            timer.Stop();
            RefreshTable();
            Message(Settings.Default.Win);
            ScoreForm score = new ScoreForm();
            score.SetPlayers(allPlayers);
            score.SetSeat(new Location(allPlayers.GetCurrentLocation()), allPlayers.kazoo);
            score.Show();
            // The dealer moves on only after the score form has been given the players and the
            // winning seat.
            allPlayers.NextDealer();
            mainForm.ResetGame();
            // The score form is not modal, so this tick arrives while it is open and deals the
            // next round.
            timer.Start();
        }

        private void Message(string text)
        {
            // Only moves made by other seats are announced, not the local player's own actions.
            if (showMessages && allPlayers.GetCurrentLocation() != mainForm.seat.Down)
            {
                MessageBox.Show(allPlayers.GetPlayerNames()[(int)allPlayers.GetCurrentLocation()] + StringDecoder.GetString(1049252304) + text);
            }
        }

        internal void SetShowMessages(bool show)
        {
            showMessages = show;
        }

        internal void SetTimerInterval(int interval)
        {
            timer.Interval = interval;
        }

        internal void ShowInfo()
        {
            MessageBox.Show(Settings.Default.Title + StringDecoder.GetString(1049251883) + "Taiwanese 16-tile mahjong: one player against three computer players, or up to four players over TCP.", Settings.Default.About);
        }

        internal void ExitApplication()
        {
            Application.Exit();
        }

        internal void SaveGame()
        {
            SaveFileDialog dialog = new SaveFileDialog();
            if (allPlayers != null && dialog.ShowDialog() == DialogResult.OK)
            {
                SaveGame(dialog.FileName);
            }
        }

        internal void SaveGame(string file)
        {
            // Written with the same serializer as the network data, so LoadGame reads it back
            // through DeserializeObject.
            File.WriteAllBytes(file, table.SerializeAllPlayers(allPlayers));
        }

        internal void LoadGame()
        {
            OpenFileDialog dialog = new OpenFileDialog();
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                LoadGame(dialog.FileName);
            }
        }

        /// <summary>
        /// 保存した局面を読み込み、そこから続ける
        /// </summary>
        internal void LoadGame(string file)
        {
            using (FileStream stream = File.OpenRead(file))
            {
                allPlayers = (AllPlayers)table.DeserializeObject(StreamUtil.ReadAllBytes(stream));
            }
            // The timer and round flags are cleared as in DealTiles, and then MoveLater resumes
            // play if a computer seat is current in the loaded state.
            timer.Stop();
            moving = false;
            roundOver = false;
            skipTurn = false;
            mainForm.ClearForm();
            mainForm.StartGame(allPlayers);
            RefreshTable();
            mainForm.ClearPanels();
            mainForm.RenderAll();
            MoveLater();
        }
    }
}
