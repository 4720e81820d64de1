/*
 * Runs a host table and client tables in one process over TCP on this machine, each reaching its
 * network form through Game.table and private controls by field name. The first case walks one
 * session step by step: joining, chat, a started game, a pong claimed for the client's seat, and
 * two discards sent from the client. The second uses a raw TcpListener and TcpClients exchanging
 * BinaryWriter strings. It checks that a bad message or a closed peer ends only that connection,
 * and that a taken port is reported.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Mahjong.Players;
using Xunit;

/// <summary>
/// A host and a client, each a table window with its controller and network form, over loopback
/// (run in a network namespace of its own, see README).
/// </summary>
public class OnlineTests
{
    /// <summary>
    /// Shows the network form, types the player name and presses either hostButton or
    /// connectButton.
    /// </summary>
    static void Join(Table table, string name, string button)
    {
        table.Game.table.Show();
        Table.Field<TextBox>(table.Game.table, "userField").Text = name;
        Table.Field<Button>(table.Game.table, button).PerformClick();
    }

    [Fact]
    public void ClientsJoinChatClaimAndPlayAtTheHostsTable()
    {
        using (Table host = new Table())
        using (Table client = new Table())
        {
            Join(host, "Hal", "hostButton");
            // WaitFor with a false condition is only a pause, so the host has half a second to
            // start before the client connects.
            host.WaitFor(() => false, 500);
            Join(client, "Ann", "connectButton");
            // The client's name arrives at the host in playerNames[1], the first client slot.
            Assert.True(host.WaitFor(() => host.Game.table.playerNames[1] == "Ann", 10000), "step 1");
            Assert.True(client.WaitFor(() => client.Game.table.GetMode() == StringDecoder.GetString(1049253562), 10000), "step 2");

            // a number goes as a plain line and leaves the stream readable
            client.Game.table.SendInt(7);
            TextBox message = Table.Field<TextBox>(client.Game.table, "userMsg");
            message.Text = "hello";
            // userMsg_KeyDown is private, so reflection calls it with a Return key to send the
            // typed text.
            typeof(MahjongServerForm).GetMethod("userMsg_KeyDown", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(client.Game.table, new object[] { message, new KeyEventArgs(Keys.Return) });
            Assert.True(host.WaitFor(() => Table.Field<TextBox>(host.Game.table, "statusText").Text.Contains("Ann: hello"), 10000), "step 3");
            // The number 7 must appear in the host's status text between two copies of the same
            // decoded string.
            Assert.Contains(StringDecoder.GetString(1049251883) + "7" + StringDecoder.GetString(1049251883), Table.Field<TextBox>(host.Game.table, "statusText").Text);

            host.Game.table.startGameButton.PerformClick();
            host.Game.NewGame();
            Assert.True(client.WaitFor(() => client.Game.allPlayers != null && client.Game.allPlayers.GetHands()[0].GetCount() > 0, 10000), "step 4");
            // The client plays North and is drawn at the bottom of its own form. The host marks
            // North as a human seat, and the client sees North's tiles face up.
            Assert.Equal(location.North, client.Form.seat.Down);
            Assert.True(host.Players.isPlayer[(int)location.North]);
            Assert.All(Table.Tiles(client.Players.GetHands()[(int)location.North]), t => Assert.True(t.IsVisible()));

            // East becomes a computer seat on the host, and North gets two Word5, so North can
            // pong East's Word5.
            host.Players.isPlayer[(int)location.East] = false;
            IPositioned red = host.SetHand(location.East, "Word5")[0];
            host.SetHand(location.North, "Word5", "Word5");
            bool[] offered = null;
            int[] sizes = null;
            IPositioned[] north = null;
            // both timers see every open dialog in this one process, so both answer Pong
            host.Answer = client.Answer = dialog =>
            {
                offered = new[] { "chowButton", "pongButton", "winButton" }.Select(name => dialog.Controls[name].Enabled).ToArray();
                // Only the first call records hand sizes and North's tiles and sends a tile, so
                // these are taken while the question is open.
                if (sizes == null)
                {
                    // a tile the client sends while its claim question is open is dropped by the host
                    sizes = host.Players.GetHands().Select(hand => hand.GetCount()).ToArray();
                    north = Table.Tiles(host.Hand(location.North)).ToArray();
                    client.Game.table.playCardFromPlayers(Table.Tiles(client.Hand(location.North)).First(t => t.GetRow() == 0 && t.GetKind() != "Flower" && Table.Face(t) != "Word5"));
                    // The sleep holds this call for half a second, so the sent tile reaches the
                    // host before the pong is pressed.
                    System.Threading.Thread.Sleep(500);
                }
                ((Button)dialog.Controls["pongButton"]).PerformClick();
                return true;
            };
            host.Game.HandleClaim(red);
            Assert.Equal(new[] { false, true, false }, offered);
            Assert.All(north.Concat(new[] { red }), t => Assert.Contains(t, Table.Tiles(host.Hand(location.North))));
            // The pong adds red to North, so only North's expected count grows by one, and every
            // other hand must match what was recorded.
            sizes[(int)location.North]++;
            Assert.Equal(sizes, host.Players.GetHands().Select(hand => hand.GetCount()));
            host.AssertEachTileInOnePlace();
            Assert.True(client.WaitFor(() => client.Players.GetCurrentLocation() == location.North && host.Players.GetCurrentLocation() == location.North, 30000), "step 6");
            // With the largest interval, the host's timer should not act again while the client's
            // discards arrive.
            host.Game.SetTimerInterval(int.MaxValue);
            IPositioned[] mine = Table.Tiles(client.Players.GetHands()[(int)location.North]).Where(t => t.GetRow() == 0 && t.GetKind() != "Flower").ToArray();
            client.Game.table.playCardFromPlayers(mine[0]);
            // A tile with the face of mine[0], located at North but no longer in North's hand,
            // shows that the host took the discard.
            Assert.True(host.WaitFor(() => host.AllTiles().Except(Table.Tiles(host.Hand(location.North)))
                .Any(t => t.GetLocation() == location.North && Table.Face(t) == Table.Face(mine[0])), 10000), "step 7");
            // a second click, sent before the client heard that its turn was over, is dropped by the host
            client.Game.table.playCardFromPlayers(mine[1]);
            // After a second's pause, the one-place check shows that the second tile did not move.
            host.WaitFor(() => false, 1000);
            host.AssertEachTileInOnePlace();
            host.Game.table.isExiting = true;
        }
    }

    [Fact]
    public void AMalformedMessageOrALeftPeerEndsOnlyThatConnection()
    {
        using (Table client = new Table())
        {
            // a client whose host sends a tile header with no length closes the connection and goes on
            TcpListener fake = new TcpListener(IPAddress.Any, 50001);
            fake.Start();
            client.Game.table.port = 50001;
            Join(client, "Ann", "connectButton");
            using (TcpClient peer = fake.AcceptTcpClient())
            {
                new BinaryWriter(peer.GetStream()).Write(StringDecoder.GetString(1049253562));
                Assert.True(client.WaitFor(() => peer.Available > 0, 10000));
                // After the listener writes one string, the client answers with its slot and name
                // joined by "|".
                Assert.Equal("client1|Ann", new BinaryReader(peer.GetStream()).ReadString());
                new BinaryWriter(peer.GetStream()).Write(StringDecoder.GetString(1049253142));
                System.Threading.Tasks.Task<int> read = peer.GetStream().ReadAsync(new byte[1], 0, 1);
                Assert.True(client.WaitFor(() => read.IsCompleted, 10000));
                // A one-byte read that completes with 0 bytes means the client closed its end of
                // the connection.
                Assert.Equal(0, read.Result);
            }
            fake.Stop();
            // sending after the connection is gone tells the player
            client.Game.table.playCardFromPlayers(new Mahjong.Brands.TubeBrand(1));
            Assert.Contains(client.Messages, m => m.Contains(StringDecoder.GetString(1049252183)));
        }
        using (Table host = new Table())
        {
            // a host whose client has left tells the player when the game sends to it, and hears the others on
            host.Game.table.port = 50002;
            Join(host, "Hal", "hostButton");
            host.WaitFor(() => false, 500);
            string address = Table.Field<TextBox>(host.Game.table, "IPField").Text;
            // Two raw clients each read the host's first string and reply as "client1|Bo" and
            // "client2|Cy", landing in playerNames at index 1 and 2.
            TcpClient bo = new TcpClient(address, 50002), cy = new TcpClient(address, 50002);
            foreach (TcpClient peer in new[] { bo, cy })
            {
                new BinaryReader(peer.GetStream()).ReadString();
                new BinaryWriter(peer.GetStream()).Write(peer == bo ? "client1|Bo" : "client2|Cy");
                Assert.True(host.WaitFor(() => host.Game.table.playerNames[peer == bo ? 1 : 2] != null, 10000));
            }
            bo.Close();
            // Sends repeat up to 100 times with 50 ms pauses, as a write to a closed peer may only
            // fail on a later attempt.
            for (int i = 0; i < 100 && !host.Messages.Any(m => m.Contains(StringDecoder.GetString(1049252183))); i++)
            {
                host.Game.table.SendAllPlayers(new AllPlayers(4, 16));
                host.WaitFor(() => false, 50);
            }
            Assert.Contains(host.Messages, m => m.Contains(StringDecoder.GetString(1049252183)));
            new BinaryWriter(cy.GetStream()).Write("Cy: hi");
            new BinaryWriter(cy.GetStream()).Write("Cy: again");
            // Both lines from Cy must reach the status text, so the host keeps reading from Cy
            // after Bo has left.
            Assert.True(host.WaitFor(() => Table.Field<TextBox>(host.Game.table, "statusText").Text.Contains("Cy: again"), 10000));
            cy.Close();
            // a second host on the same port is told, and its program goes on
            using (Table second = new Table())
            {
                second.Game.table.port = 50002;
                Join(second, "Sy", "hostButton");
                // The second host on port 50002 finds it taken and shows a message in its status
                // text instead of stopping.
                Assert.True(second.WaitFor(() => Table.Field<TextBox>(second.Game.table, "statusText").Text.Contains(StringDecoder.GetString(1049252313)), 10000));
            }
            host.Game.table.isExiting = true;
        }
    }
}
