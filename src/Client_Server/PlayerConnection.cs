/*
 * Serves one client socket for the host on its own thread. It waits until another thread sets
 * waiting to false and pulses this object, then sends the seat's mode text and stores the name
 * from the client's reply at this connection's number. It then reads header lines until the form
 * exits: serialized tiles and claim answers go to roomState, player-state payloads are skipped,
 * and any other line is broadcast as chat. Stream, number and deserialization errors end it
 * quietly.
 */
using System;
using System.IO;
using System.Net.Sockets;
using System.Threading;

/// <summary>
/// ホスト側の一人のクライアントとの接続: モードを伝え、名前を受け取り、
/// その後はチャットを皆に回し、牌と鳴きの答えをホストの牌局 (roomState) に渡す
/// </summary>
internal sealed class PlayerConnection
{
    internal Socket socket;
    internal bool waiting = true;
    private MahjongServerForm form;
    private int number;

    public PlayerConnection(Socket socket, MahjongServerForm form, int number)
    {
        this.socket = socket;
        this.form = form;
        this.number = number;
    }

    public void Run()
    {
        lock (this)
        {
            while (waiting)
            {
                Monitor.Wait(this);
            }
        }
        // Both tables are indexed by number, so it must be 0 to 3; connection 1, for example, is
        // sent client1 and sits at North.
        int[] modes = { 0, 1049253562, 1049253446, 1049253474 };
        location[] seats = { location.East, location.North, location.West, location.South };
        NetworkStream stream = new NetworkStream(socket);
        BinaryReader reader = new BinaryReader(stream);
        new BinaryWriter(stream).Write(StringDecoder.GetString(modes[number]));
        try
        {
            string[] joined = reader.ReadString().Split(new string[] { StringDecoder.GetString(1049253586) }, 2, StringSplitOptions.None);
            // With a two-part limit, "client2|p|q" gives the name "p|q", and a reply without the
            // separator becomes the whole name.
            form.playerNames[number] = joined[joined.Length - 1];
            form.ShowMessage(joined[0] + StringDecoder.GetString(1049252304) + form.playerNames[number]);
            while (!form.isExiting)
            {
                string line = reader.ReadString();
                if (line.StartsWith(StringDecoder.GetString(1049253142)))
                {
                    // The header is 7 characters and the rest of the line is the byte count:
                    // "#TILE_#120" reads the next 120 bytes.
                    IPositioned brand = (IPositioned)form.DeserializeObject(reader.ReadBytes(int.Parse(line.Remove(0, 7))));
                    // a tile clicked before the client's table heard that its turn was over, or while it is asked to claim, is dropped
                    if (form.roomState.allPlayers.GetCurrentLocation() == seats[number] && !form.roomState.awaitingAnswer)
                    {
                        form.Invoke(new Action<IPositioned>(form.roomState.HandleTile), brand);
                    }
                }
                else if (line.StartsWith(StringDecoder.GetString(1049253220)))
                {
                    CheckUser checker = (CheckUser)form.DeserializeObject(reader.ReadBytes(int.Parse(line.Remove(0, 7))));
                    form.Invoke(new Action<CheckUser>(form.roomState.SetCheckUser), checker);
                    // Set only after the UI-thread call returns, so the wait loop in
                    // GameController.AskPlayer sees the answer once SetCheckUser has run.
                    form.roomState.answer = checker;
                }
                else if (line.StartsWith(StringDecoder.GetString(1049253192)) || line.StartsWith(StringDecoder.GetString(1049253169)))
                {
                    // Read only to keep the stream in step: "#BRANDPLAYER#300" skips 300 bytes.
                    reader.ReadBytes(int.Parse(line.Remove(0, 13)));
                }
                else
                {
                    form.ShowMessage(line);
                    form.Invoke(new Action<string>(form.BroadcastText), line);
                }
            }
        }
        catch (IOException)
        {
        }
        catch (ObjectDisposedException)
        {
        }
        catch (FormatException)
        {
        }
        catch (System.Runtime.Serialization.SerializationException)
        {
        }
    }
}
