/*
 * Builds a Table around a fresh game and sets chosen tiles into hands with SetHand. It then starts
 * a claim with HandleClaim, or a turn, and checks seats, hands, discards, money and the tile
 * pictures. Most cases end with AssertEachTileInOnePlace, and WaitFor polls where computer players
 * act later on their own. Score instead fills one East hand in a bare AllPlayers and reads a
 * ScoreForm's text, so scoring is checked without a running game.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Mahjong.Players;
using Xunit;

public class GameTests
{
    /// <summary>
    /// Sixteen tiles: TenThousand 1-2-3 and 4-5-6, three Tube1, Rope 7-8-9, three Word1 and a
    /// single Tube9. One more Tube9 therefore makes five sets and a pair, and tests offer exactly
    /// that tile.
    /// </summary>
    static readonly string[] Ready = { "TenThousand1", "TenThousand2", "TenThousand3", "TenThousand4", "TenThousand5", "TenThousand6",
        "Tube1", "Tube1", "Tube1", "Rope7", "Rope8", "Rope9", "Word1", "Word1", "Word1", "Tube9" };

    /// <summary>
    /// Flowers are left out of the count because they are replaced by further draws, so the count
    /// tracks playing tiles: 17 for the dealer and 16 for the others.
    /// </summary>
    static int NonFlowers(BrandPlayer hand) { return Table.Tiles(hand).Count(t => t.GetKind() != "Flower"); }

    [Fact]
    public void NewGameKeyDealsAndTheDealerDrawsFirst()
    {
        using (Table table = new Table())
        {
            table.Key(Keys.F2);
            AllPlayers players = table.Players;
            table.AssertEachTileInOnePlace();
            Assert.Equal(location.East, players.GetCurrentLocation());
            // The dealer East is drawn at the bottom, which is why East's hand fills the South
            // panel and West's hand the North panel.
            Assert.Equal(location.East, table.Form.seat.Down);
            Assert.Equal(17, NonFlowers(table.Hand(location.East)));
            Assert.All(new[] { location.North, location.West, location.South }, who => Assert.Equal(16, NonFlowers(table.Hand(who))));
            Assert.All(Table.Tiles(table.Hand(location.East)), t => Assert.True(t.IsVisible()));
            // North's tiles are face down except flowers, which are shown.
            Assert.All(Table.Tiles(table.Hand(location.North)), t => Assert.Equal(t.GetKind() == "Flower", t.IsVisible()));
            Assert.Equal(table.Hand(location.East).GetCount(), table.Panel("South").Controls.Count);
            Assert.Equal(table.Hand(location.West).GetCount(), table.Panel("North").Controls.Count);
        }
    }

    [Fact]
    public void ComputerPlayersPlayHandsToTheirEnd()
    {
        using (Table table = new Table())
        {
            table.Game.NewGame();
            // Index 1 is East in the location enum. Clearing it hands East to the computer, and
            // the wait below then needs no clicks, up to 240 seconds.
            table.Players.isPlayer[1] = false;
            table.Game.HandleClaim(table.Game.NextDiscard());
            int hands = 0;
            BrandPlayer discards = table.Players.GetDiscards();
            Assert.True(table.WaitFor(() =>
            {
                table.AssertEachTileInOnePlace();
                // The discard pile is a new object after each redeal, so counting changes of the
                // reference counts ended hands. Two changes mean two hands have ended.
                if (table.Players.GetDiscards() != discards)
                {
                    hands++;
                }
                discards = table.Players.GetDiscards();
                return hands == 2;
            }, 240000));
        }
    }

    [Fact]
    public void ClickOnAConcealedTileDiscardsItOnlyInTurn()
    {
        using (Table table = new Table())
        {
            table.Game.NewGame();
            // Gives East a Word5, so a non-flower Word tile is sure to be in the South panel.
            table.SetHand(location.East, "Word5");
            TilePictureBox[] pictures = table.Panel("South").Controls.OfType<TilePictureBox>().ToArray();
            TilePictureBox flower = pictures.FirstOrDefault(p => p.Brand().GetKind() == "Flower");
            // A flower is clicked only if the deal gave one, and that click must not discard it.
            if (flower != null)
            {
                Table.Raise(flower, "OnClick", EventArgs.Empty);
                Assert.Equal(0, table.Players.GetDiscards().GetCount());
            }
            TilePictureBox tile = table.Panel("South").Controls.OfType<TilePictureBox>().First(p => p.Brand().GetKind() == "Word");
            Table.Raise(tile, "OnClick", EventArgs.Empty);
            Assert.DoesNotContain(tile.Brand(), Table.Tiles(table.Hand(location.East)));
            // The discarded tile keeps East as its location even though it has left the hand.
            Assert.Equal(location.East, tile.Brand().GetLocation());
            Assert.NotEqual(location.East, table.Players.GetCurrentLocation());
            int held = table.Hand(location.East).GetCount();
            // A click after the turn has passed must leave East's hand unchanged.
            Table.Raise(table.Panel("South").Controls.OfType<TilePictureBox>().First(), "OnClick", EventArgs.Empty);
            Assert.Equal(held, table.Hand(location.East).GetCount());
            table.AssertEachTileInOnePlace();
        }
    }

    [Fact]
    public void TheTilesATurnTakesOffTheTableAreFreedWithTheirPictures()
    {
        using (Table table = new Table())
        {
            table.Game.NewGame();
            // Collects every tile picture in the flow panels before the discard, together with its
            // image.
            TilePictureBox[] before = table.Form.Controls.OfType<FlowLayoutPanel>().SelectMany(p => p.Controls.OfType<TilePictureBox>()).ToArray();
            System.Drawing.Image[] pictures = before.Select(p => p.Image).ToArray();
            Table.Raise(before.First(p => p.Parent.Name == "South" && p.Brand().GetKind() != "Flower"), "OnClick", EventArgs.Empty);
            Assert.NotEqual(location.East, table.Players.GetCurrentLocation());
            Assert.All(before, p => Assert.True(p.IsDisposed));
            // A disposed GDI+ image throws ArgumentException when Width is read, so this shows
            // that each old image was disposed too, while the new South pictures still have live
            // images.
            Assert.All(pictures, picture => Assert.Throws<ArgumentException>(() => picture.Width));
            Assert.All(table.Panel("South").Controls.OfType<TilePictureBox>(), p => Assert.True(p.Image.Width > 0));
        }
    }

    [Fact]
    public void AComputerPlayerPongsADiscardAndThrowsNext()
    {
        using (Table table = new Table())
        {
            table.Game.NewGame();
            // SetHand returns the tiles it placed, so red is the actual Word5 object that East
            // gives away.
            IPositioned red = table.SetHand(location.East, "Word5")[0];
            table.SetHand(location.West, "Word5", "Word5");
            table.Game.SetTimerInterval(500);
            table.Game.HandleClaim(red);
            Assert.Equal(location.West, table.Players.GetCurrentLocation());
            // Three Word5 in row 1 means the two held tiles and the claimed one were laid open
            // together.
            Assert.Equal(3, Table.Tiles(table.Hand(location.West)).Count(t => Table.Face(t) == "Word5" && t.GetRow() == 1));
            Assert.DoesNotContain(red, Table.Tiles(table.Players.GetDiscards()));
            // West, on turn after the pong, must discard something other than red within the wait.
            Assert.True(table.WaitFor(() => table.Players.getLastDiscard() != red));
            Assert.Equal(location.West, table.Players.getLastDiscard().GetLocation());
            table.AssertEachTileInOnePlace();
        }
    }

    [Fact]
    public void ThisPlayerIsOfferedExactlyThePossibleClaims()
    {
        using (Table table = new Table())
        {
            table.Game.NewGame();
            table.SetHand(location.East, "Word5", "Word5");
            IPositioned red = table.SetHand(location.South, "Word5")[0];
            bool[] enabled = null;
            // Called with the claim dialog: it records which of the six buttons are enabled, then
            // pongs directly and reports the dialog as answered.
            table.Answer = dialog =>
            {
                enabled = new[] { "chowButton", "pongButton", "kongButton", "darkKongButton", "winButton", "passButton" }
                    .Select(name => dialog.Controls[name].Enabled).ToArray();
                table.Game.DoPong(dialog.GetCheckUser().Brand);
                return true;
            };
            // South is made the seat that just discarded, so East is asked about South's Word5.
            table.Players.state = location.South;
            table.Game.HandleClaim(red);
            // With two Word5 in hand East can only pong the third, so chow, kong, concealed kong
            // and win stay off, and pass stays on.
            Assert.Equal(new[] { false, true, false, false, false, true }, enabled);
            Assert.Equal(location.East, table.Players.GetCurrentLocation());
            Assert.Contains(red, Table.Tiles(table.Hand(location.East)));
            Assert.Equal(1, red.GetRow());
            // A claimed tile is drawn on a dark green background, and clicking it must not discard
            // it.
            Assert.Equal(Color(table, red), System.Drawing.Color.DarkGreen);
            Table.Raise(table.Panel("South").Controls.OfType<TilePictureBox>().First(p => p.Brand() == red), "OnClick", EventArgs.Empty);
            Assert.Contains(red, Table.Tiles(table.Hand(location.East)));
        }
    }

    static System.Drawing.Color Color(Table table, IPositioned tile)
    {
        return table.Panel("South").Controls.OfType<TilePictureBox>().First(p => p.Brand() == tile).BackColor;
    }

    [Fact]
    public void AWinIsScoredAndTheNextHandKeepsTheMoney()
    {
        using (Table table = new Table())
        {
            table.Game.NewGame();
            table.SetHand(location.North, Ready);
            IPositioned winning = table.SetHand(location.East, "Tube9")[0];
            table.Game.HandleClaim(winning);
            Assert.Equal(location.North, table.Players.GetCurrentLocation());
            // The winning tile is added as the last tile of the winner's hand.
            Assert.Same(winning, table.Players.GetCurrentPlayer().GetBrand(table.Players.GetCurrentPlayer().GetCount() - 1));
            int[] money = table.Players.getStock().ToArray();
            // East gave the winning tile and pays, so its money ends below zero.
            Assert.True(money[(int)location.East] < 0);
            Assert.Contains(Application.OpenForms.Cast<Form>(), f => f is ScoreForm);
            Assert.Contains(Application.OpenForms.Cast<Form>(), f => f is ResultForm && f.Visible);
            // A null last discard shows that the next hand has been dealt. The redeal must not
            // change the money, and the winner North becomes the wind.
            Assert.True(table.WaitFor(() => table.Players.getLastDiscard() == null));
            Assert.Equal(money, table.Players.getStock());
            Assert.Equal(location.North, table.Players.getWind());
            table.AssertEachTileInOnePlace();
        }
    }

    static string Score(params string[] faces)
    {
        // Four seats with 16 tiles each; only East's hand is filled.
        AllPlayers players = new AllPlayers(4, 16);
        foreach (string face in faces)
        {
            // Reads a face from its first two characters: T gives tubes, R gives ropes and
            // anything else gives words, with the digit as the number. For example, "Z5" gives
            // WordBrand(5).
            IPositioned tile = face[0] == 'T' ? new Mahjong.Brands.TubeBrand(face[1] - '0') : face[0] == 'R' ? new Mahjong.Brands.RopeBrand(face[1] - '0') : (IPositioned)new Mahjong.Brands.WordBrand(face[1] - '0');
            players.GetHands()[(int)location.East].AddBrand(tile);
        }
        using (ScoreForm score = new ScoreForm())
        {
            score.SetPlayers(players);
            score.SetSeat(new Location(location.East), 1);
            score.Show();
            return Table.Field<TextBox>(score, "textBox1").Text;
        }
    }

    [Fact]
    public void ScoringCountsATripletOnceAndSeesAllPungsWithHonours()
    {
        // Pungs of Z5 and Z6 with a pair of R1 must not score "Small three dragons", while the
        // same pungs with a pair of Z7 must. Three pungs of Z1-Z3 with a pair of R1 are not "Small
        // four winds", and five pungs including Z1 and Z5 with a pair score "All pungs".
        Assert.DoesNotContain("Small three dragons", Score("Z5", "Z5", "Z5", "Z6", "Z6", "Z6", "T1", "T2", "T3", "T4", "T5", "T6", "T7", "T8", "T9", "R1", "R1"));
        Assert.Contains("Small three dragons", Score("Z5", "Z5", "Z5", "Z6", "Z6", "Z6", "Z7", "Z7", "T1", "T2", "T3", "T4", "T5", "T6", "T7", "T8", "T9"));
        Assert.DoesNotContain("Small four winds", Score("Z1", "Z1", "Z1", "Z2", "Z2", "Z2", "Z3", "Z3", "Z3", "T1", "T2", "T3", "T4", "T5", "T6", "R1", "R1"));
        Assert.Contains("All pungs", Score("Z1", "Z1", "Z1", "Z5", "Z5", "Z5", "T1", "T1", "T1", "T2", "T2", "T2", "T3", "T3", "T3", "R1", "R1"));
    }

    [Fact]
    public void ADrawnOutWallIsRedealtAndTheDealerStays()
    {
        using (Table table = new Table())
        {
            table.Game.NewGame();
            BrandPlayer wall = table.Players.getDeck();
            // Moves every wall tile to the discards, so the next turn finds the wall empty.
            while (wall.GetCount() > 0)
            {
                IPositioned tile = wall.GetBrand(0);
                wall.RemoveBrand(tile);
                table.Players.GetDiscards().AddBrand(tile);
            }
            table.Players.state = location.North;
            // A turn on an empty wall ends the hand as a draw. The message is shown, the wall is
            // dealt again with over 60 tiles, East stays wind and on turn, and the discards are
            // emptied.
            table.Game.ProcessTurn();
            Assert.Contains(table.Messages, m => m.Contains(Mahjong.Properties.Settings.Default.FlowEnd));
            Assert.True(table.Players.getDeck().GetCount() > 60);
            Assert.Equal("East East", table.Players.getWind() + " " + table.Players.GetCurrentLocation());
            Assert.Equal(0, table.Players.GetDiscards().GetCount());
            table.AssertEachTileInOnePlace();
        }
    }

    [Fact]
    public void SaveThenLoadGivesBackTheGame()
    {
        string file = Path.GetTempFileName();
        using (Table table = new Table())
        {
            table.Game.NewGame();
            // The state joins every hand's faces, the current seat and the wall's faces into one
            // comparable string.
            Func<string> state = () => string.Join("|", table.Players.GetHands().Select(h => string.Join(" ", Table.Tiles(h).Select(Table.Face))))
                + table.Players.GetCurrentLocation() + string.Join(" ", Table.Tiles(table.Players.getDeck()).Select(Table.Face));
            string saved = state();
            table.Game.SaveGame(file);
            // One round of play changes the state, so the load below is shown to bring it back.
            table.Game.HandleClaim(table.Game.NextDiscard());
            Assert.NotEqual(saved, state());
            table.Game.LoadGame(file);
            Assert.Equal(saved, state());
            // The South panel must be rebuilt for the loaded East hand.
            Assert.Equal(table.Hand(location.East).GetCount(), table.Panel("South").Controls.Count);
            table.Game.HandleClaim(table.Game.NextDiscard());
            // Play must go on after the load until East's turn comes round again.
            Assert.True(table.WaitFor(() => table.Players.GetCurrentLocation() == location.East));
            table.AssertEachTileInOnePlace();
        }
        File.Delete(file);
    }

    [Fact]
    public void ConfigSwitchesMessagesAndSound()
    {
        using (Table table = new Table())
        {
            table.Game.NewGame();
            table.Menu("Game_setPlaySound").PerformClick();
            // One click on the sound item leaves playSound false.
            Assert.False(table.Game.playSound);
            // With message boxes switched on, West's claim on East's Word5 must be reported
            // through Messages as a pong or a kong.
            table.Form.SetShowMessageBox(true);
            IPositioned red = table.SetHand(location.East, "Word5")[0];
            table.SetHand(location.West, "Word5", "Word5");
            table.Game.HandleClaim(red);
            Assert.Contains(table.Messages, m => m.Contains(Mahjong.Properties.Settings.Default.Pong) || m.Contains(Mahjong.Properties.Settings.Default.Kong));
            table.Menu("Game_AboutMe").PerformClick();
            Assert.Contains(table.Messages, m => m.Contains(Mahjong.Properties.Settings.Default.Title));
        }
    }

    [Fact]
    public void DebugKeysShowTheHiddenTilesAndPickModeSwapsWithTheWall()
    {
        using (Table table = new Table())
        {
            table.Game.NewGame();
            table.Key(Keys.F5);
            table.Key(Keys.F7);
            Assert.Contains(Mahjong.Properties.Settings.Default.Debug, table.Form.Text);
            // After F5 and F7 the title shows the debug text, and the unnamed flow panel holds one
            // picture per wall tile.
            Assert.Equal(table.Players.getDeck().GetCount(), table.Form.Controls.OfType<FlowLayoutPanel>().First(p => p.Name == "").Controls.Count);
            table.Key(Keys.F12);
            table.Key(Keys.F7);
            TilePictureBox picked = table.Panel("East").Controls.OfType<TilePictureBox>().First(p => p.Brand().GetRow() == 0);
            IPositioned last = table.Players.getDeck().GetBrand(table.Players.getDeck().GetCount() - 1);
            // After F12 and F7, a left click on a face-down tile in the East panel swaps it with
            // the last wall tile. The picked tile ends the wall, and the old last wall tile goes
            // into the hand of the seat on the right.
            Table.Raise(picked, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
            Assert.Same(picked.Brand(), table.Players.getDeck().GetBrand(table.Players.getDeck().GetCount() - 1));
            Assert.Contains(last, Table.Tiles(table.Hand(table.Form.seat.Right)));
            table.AssertEachTileInOnePlace();
        }
    }

    [Fact]
    public void ClaimsGoWinBeforePongBeforeChow()
    {
        using (Table table = new Table())
        {
            table.Game.NewGame();
            IPositioned nine = table.SetHand(location.East, "Tube9")[0];
            table.SetHand(location.North, "Tube7", "Tube8");
            table.SetHand(location.West, "Tube9", "Tube9");
            // Ready.Take(15) drops the final Tube9 and adds it back, so South holds Ready. East's
            // Tube9 then completes South's hand, and also fits North's 7-8 chow and West's 9-9
            // pong.
            table.SetHand(location.South, Ready.Take(15).Concat(new[] { "Tube9" }).ToArray());
            table.Game.HandleClaim(nine);
            // The win goes to South ahead of both the pong and the chow.
            Assert.Equal(location.South, table.Players.GetCurrentLocation());
            Assert.Same(nine, table.Players.GetCurrentPlayer().GetBrand(table.Players.GetCurrentPlayer().GetCount() - 1));
        }
        using (Table table = new Table())
        {
            table.Game.NewGame();
            IPositioned nine = table.SetHand(location.East, "Tube9")[0];
            table.SetHand(location.North, "Tube7", "Tube8");
            table.SetHand(location.West, "Tube9", "Tube9");
            table.Game.HandleClaim(nine);
            // Without South's hand, West's pong beats North's chow.
            Assert.Equal(location.West, table.Players.GetCurrentLocation());
        }
    }

    [Fact]
    public void TurnsGoEastNorthWestSouthAndFlowersAreReplaced()
    {
        AllPlayers players = new AllPlayers(4, 16);
        location[] order = new location[4];
        for (int i = 0; i < 4; i++)
        {
            players.NextPlayer();
            order[i] = players.GetCurrentLocation();
        }
        // Four NextPlayer calls visit North, West, South and East in that order.
        Assert.Equal(new[] { location.North, location.West, location.South, location.East }, order);

        using (Table table = new Table())
        {
            table.Game.NewGame();
            // Picks two flower faces East does not already hold, so two new flowers go into East's
            // hand.
            table.SetHand(location.East, Enumerable.Range(1, 8).Select(n => "Flower" + n)
                .Where(f => !Table.Tiles(table.Hand(location.East)).Any(t => Table.Face(t) == f)).Take(2).ToArray());
            int flowers = Table.Tiles(table.Hand(location.East)).Count(t => t.GetKind() == "Flower");
            int wall = table.Players.getDeck().GetCount();
            table.Players.PrepareHand();
            Assert.Equal(17, NonFlowers(table.Hand(location.East)));
            int drawn = wall - table.Players.getDeck().GetCount();
            // Each wall tile drawn is either a missing playing tile or another flower. For
            // example, if one flower turns up among the draws, the flower count rises by one and
            // the wall is three tiles shorter.
            Assert.Equal(Table.Tiles(table.Hand(location.East)).Count(t => t.GetKind() == "Flower") - flowers + 2, drawn);
        }
    }
}
