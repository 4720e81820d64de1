/*
 * Runs a mahjong lobby over TCP in one window that can either host the game or join one. Hosting
 * starts a listener thread that accepts up to three sockets, each wrapped in a PlayerConnection
 * with its own thread. Joining opens one TcpClient and starts a receive thread that passes every
 * incoming line to processMessage. Game objects travel as a header string (a StringDecoder marker
 * plus the payload's byte count) followed by BinaryFormatter bytes; the receiver reads exactly
 * that many bytes, deserializes them through GameTypesBinder and raises the matching handler. The
 * mode field decides each send: in host mode a message goes to every accepted socket, otherwise it
 * goes through the single writer to the host.
 */
using System;
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using Mahjong.Players;
using Mahjong.Control;
using System.Threading;

/// <summary>
/// One form serves both roles. The host keeps sockets in connections, while a client keeps a
/// TcpClient, and both share the writer and reader fields.
/// </summary>
public sealed class MahjongServerForm : Form
{
    /// <summary>
    /// Resolved once when the form is built, as the first address in the DNS entry for this
    /// machine's own name. AcceptPlayers binds the listener to it, and host1/host2 replace it with
    /// entry 0 or entry 1.
    /// </summary>
    private IPAddress myIP = Dns.GetHostEntry(Dns.GetHostName()).AddressList[0];

    /// <summary>
    /// Holds the last plain line that processMessage read. ReceiveLoop passes it to ShowMessage
    /// after every read, which appends it only if it differs from lastMessage.
    /// </summary>
    private string tempMessage = string.Empty;

    /// <summary>
    /// The same port is used for listening in AcceptPlayers and for the TcpClient in
    /// ConnectToServer, so host and clients must agree on it.
    /// </summary>
    public int port = 50000;

    /// <summary>
    /// Used only on the host side. StartListening sizes it to 3 and AcceptPlayers fills it in
    /// accept order; the send loops walk entries 0 to connectionCount - 1.
    /// </summary>
    private PlayerConnection[] connections;

    private Thread listenThread;
    private Thread receiveThread;

    private TcpListener server;
    /// <summary>
    /// Every host-side send loop rebuilds this for each socket in turn, so after a loop it wraps
    /// the last socket written.
    /// </summary>
    private NetworkStream output;
    /// <summary>
    /// Starts on Stream.Null, so a write made before any connection exists is discarded instead of
    /// failing on null. ConnectToServer and ReceiveLoop replace it with the client stream, and host
    /// send loops replace it for each socket.
    /// </summary>
    private BinaryWriter writer = new BinaryWriter(Stream.Null);
    private BinaryReader reader;

    private Thread[] connectionThreads;
    /// <summary>
    /// Holds the text most recently appended to statusText. ShowMessage skips any text equal to it,
    /// and the chat handler sets it so its own line is not shown twice.
    /// </summary>
    private string lastMessage;

    /// <summary>
    /// Index 0 holds the host's name, which hostButton_Click sets.
    /// </summary>
    internal string[] playerNames = new string[4];

    internal LocalGameController roomState;
    internal bool isExiting;

    /// <summary>
    /// Each incoming message kind has one handler here. processMessage picks the handler by the
    /// marker in the header and passes the deserialized object as the first argument and null as
    /// the second.
    /// </summary>
    private PlayerChangedHandler startRequested;
    private RoundChangedHandler allPlayersReceived;
    private TileChangedHandler playerDataReceived;
    private NotifyHandler checkUserReceived;
    private StateChangedHandler brandPlayersReceived;
    private ValueChangedHandler brandPlayerReceived;

    private System.ComponentModel.IContainer components;
    private TextBox userMsg;
    private TextBox statusText;
    private Button hostButton;
    private TextBox IPField;
    private Button connectButton;
    private Button hideButton;
    private Label ipLabel;
    private TextBox userField;
    private Label userLabel;
    private RadioButton host1;
    private RadioButton host2;
    public Button startGameButton;

    /// <summary>
    /// Builds the controls, then shows the address already resolved into myIP.
    /// </summary>
    public MahjongServerForm()
    {
        InitializeComponent();
        IPField.Text = myIP.ToString();
    }

    /// <summary>
    /// Only the port is set here; field initializers such as myIP and writer still run.
    /// </summary>
    public MahjongServerForm(int port)
    {
        this.port = port;
    }

    /// <summary>
    /// A lock-free add: Combine builds a new delegate from the snapshot, and CompareExchange stores
    /// it only if the field still holds that snapshot. If another thread changed the field in
    /// between, CompareExchange returns the newer value and the loop retries with it, so no handler
    /// is lost. Combine with a null snapshot yields just the handler. The other Add/Remove pairs
    /// follow the same pattern for their own fields.
    /// </summary>
    public void AddStartRequested(PlayerChangedHandler handler)
    {
        PlayerChangedHandler previous, current;
        current = this.startRequested;
        do
        {
            previous = current;
            PlayerChangedHandler combined = (PlayerChangedHandler)System.Delegate.Combine(previous, handler);
            current = System.Threading.Interlocked.CompareExchange<PlayerChangedHandler>(ref this.startRequested, combined, previous);
        } while ((object)current != (object)previous);
    }

    /// <summary>
    /// Uses the same retry loop with Delegate.Remove. Removing the last handler leaves the field
    /// null, and removing one that was never added leaves it unchanged.
    /// </summary>
    public void RemoveStartRequested(PlayerChangedHandler handler)
    {
        PlayerChangedHandler previous, current;
        current = this.startRequested;
        do
        {
            previous = current;
            PlayerChangedHandler combined = (PlayerChangedHandler)System.Delegate.Remove(previous, handler);
            current = System.Threading.Interlocked.CompareExchange<PlayerChangedHandler>(ref this.startRequested, combined, previous);
        } while ((object)current != (object)previous);
    }

    /// <summary>
    /// Registers the handler that processMessage raises for an AllPlayers header.
    /// </summary>
    public void AddAllPlayersReceived(RoundChangedHandler handler)
    {
        RoundChangedHandler previous, current;
        current = this.allPlayersReceived;
        do
        {
            previous = current;
            RoundChangedHandler combined = (RoundChangedHandler)System.Delegate.Combine(previous, handler);
            current = System.Threading.Interlocked.CompareExchange<RoundChangedHandler>(ref this.allPlayersReceived, combined, previous);
        } while ((object)current != (object)previous);
    }

    public void RemoveAllPlayersReceived(RoundChangedHandler handler)
    {
        RoundChangedHandler previous, current;
        current = this.allPlayersReceived;
        do
        {
            previous = current;
            RoundChangedHandler combined = (RoundChangedHandler)System.Delegate.Remove(previous, handler);
            current = System.Threading.Interlocked.CompareExchange<RoundChangedHandler>(ref this.allPlayersReceived, combined, previous);
        } while ((object)current != (object)previous);
    }

    /// <summary>
    /// Registers the handler that processMessage raises for a player-record header, the kind
    /// SendPlayerRecord writes.
    /// </summary>
    public void AddPlayerDataReceived(TileChangedHandler handler)
    {
        TileChangedHandler previous, current;
        current = this.playerDataReceived;
        do
        {
            previous = current;
            TileChangedHandler combined = (TileChangedHandler)System.Delegate.Combine(previous, handler);
            current = System.Threading.Interlocked.CompareExchange<TileChangedHandler>(ref this.playerDataReceived, combined, previous);
        } while ((object)current != (object)previous);
    }

    public void RemovePlayerDataReceived(TileChangedHandler handler)
    {
        TileChangedHandler previous, current;
        current = this.playerDataReceived;
        do
        {
            previous = current;
            TileChangedHandler combined = (TileChangedHandler)System.Delegate.Remove(previous, handler);
            current = System.Threading.Interlocked.CompareExchange<TileChangedHandler>(ref this.playerDataReceived, combined, previous);
        } while ((object)current != (object)previous);
    }

    /// <summary>
    /// Registers the handler that processMessage raises for a CheckUser header.
    /// </summary>
    public void AddCheckUserReceived(NotifyHandler handler)
    {
        NotifyHandler previous, current;
        current = this.checkUserReceived;
        do
        {
            previous = current;
            NotifyHandler combined = (NotifyHandler)System.Delegate.Combine(previous, handler);
            current = System.Threading.Interlocked.CompareExchange<NotifyHandler>(ref this.checkUserReceived, combined, previous);
        } while ((object)current != (object)previous);
    }

    public void RemoveCheckUserReceived(NotifyHandler handler)
    {
        NotifyHandler previous, current;
        current = this.checkUserReceived;
        do
        {
            previous = current;
            NotifyHandler combined = (NotifyHandler)System.Delegate.Remove(previous, handler);
            current = System.Threading.Interlocked.CompareExchange<NotifyHandler>(ref this.checkUserReceived, combined, previous);
        } while ((object)current != (object)previous);
    }

    /// <summary>
    /// Registers the handler for a BrandPlayer array header; the one after it handles a single
    /// BrandPlayer.
    /// </summary>
    public void AddBrandPlayersReceived(StateChangedHandler handler)
    {
        StateChangedHandler previous, current;
        current = this.brandPlayersReceived;
        do
        {
            previous = current;
            StateChangedHandler combined = (StateChangedHandler)System.Delegate.Combine(previous, handler);
            current = System.Threading.Interlocked.CompareExchange<StateChangedHandler>(ref this.brandPlayersReceived, combined, previous);
        } while ((object)current != (object)previous);
    }

    public void RemoveBrandPlayersReceived(StateChangedHandler handler)
    {
        StateChangedHandler previous, current;
        current = this.brandPlayersReceived;
        do
        {
            previous = current;
            StateChangedHandler combined = (StateChangedHandler)System.Delegate.Remove(previous, handler);
            current = System.Threading.Interlocked.CompareExchange<StateChangedHandler>(ref this.brandPlayersReceived, combined, previous);
        } while ((object)current != (object)previous);
    }

    public void AddBrandPlayerReceived(ValueChangedHandler handler)
    {
        ValueChangedHandler previous, current;
        current = this.brandPlayerReceived;
        do
        {
            previous = current;
            ValueChangedHandler combined = (ValueChangedHandler)System.Delegate.Combine(previous, handler);
            current = System.Threading.Interlocked.CompareExchange<ValueChangedHandler>(ref this.brandPlayerReceived, combined, previous);
        } while ((object)current != (object)previous);
    }

    public void RemoveBrandPlayerReceived(ValueChangedHandler handler)
    {
        ValueChangedHandler previous, current;
        current = this.brandPlayerReceived;
        do
        {
            previous = current;
            ValueChangedHandler combined = (ValueChangedHandler)System.Delegate.Remove(previous, handler);
            current = System.Threading.Interlocked.CompareExchange<ValueChangedHandler>(ref this.brandPlayerReceived, combined, previous);
        } while ((object)current != (object)previous);
    }

    public string GetPlayerName()
    {
        return this.userName;
    }

    /// <summary>
    /// Returns the tally that AcceptPlayers keeps; the send loops use the same number as the count
    /// of sockets to write.
    /// </summary>
    public int PlayerCount()
    {
        return this.connectionCount;
    }

    /// <summary>
    /// Returns mode as it is. It stays empty until hostButton_Click sets the host value or, on a
    /// client, until the first ShowMessage call stores the first received text.
    /// </summary>
    public string GetRole()
    {
        return this.mode;
    }

    // a game that is not online counts as the host's
    public string GetMode()
    {
        return this.mode == string.Empty ? StringDecoder.GetString(1049253419) : this.mode;
    }

    public string getWhatHint()
    {
        // Returns a fixed hint text when GetMode reports the host value, which includes the
        // not-yet-online case, and returns the raw mode otherwise.
        return this.GetMode() == StringDecoder.GetString(1049253419) ? "正常" : this.mode;
    }

    // a client's clicked tile goes to the host
    internal void playCardFromPlayers(IPositioned brand)
    {
        // SendPlayerRecord broadcasts in host mode, so on the host this call goes to every client
        // instead.
        SendPlayerRecord(brand);
    }

    /// <summary>
    /// BinaryFormatter writes the whole object graph into a MemoryStream, and ToArray copies the
    /// bytes out. Every type it reaches must be marked serializable, or Serialize throws
    /// SerializationException. The four methods below repeat this for their own parameter types.
    /// </summary>
    public byte[] SerializeAllPlayers(AllPlayers value)
    {
        System.IO.MemoryStream buffer = new System.IO.MemoryStream();
        System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
        formatter.Serialize(buffer, value);
        return buffer.ToArray();
    }

    public byte[] SerializeBrandPlayers(BrandPlayer[] value)
    {
        System.IO.MemoryStream buffer = new System.IO.MemoryStream();
        System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
        formatter.Serialize(buffer, value);
        return buffer.ToArray();
    }

    public byte[] SerializeBrandPlayer(BrandPlayer value)
    {
        System.IO.MemoryStream buffer = new System.IO.MemoryStream();
        System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
        formatter.Serialize(buffer, value);
        return buffer.ToArray();
    }

    public byte[] SerializePlayerRecord(IPositioned value)
    {
        System.IO.MemoryStream buffer = new System.IO.MemoryStream();
        System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
        formatter.Serialize(buffer, value);
        return buffer.ToArray();
    }

    public byte[] SerializeCheckUser(CheckUser value)
    {
        System.IO.MemoryStream buffer = new System.IO.MemoryStream();
        System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
        formatter.Serialize(buffer, value);
        return buffer.ToArray();
    }

    /// <summary>
    /// Reverses the Serialize methods. The binder limits which type names the stream may name, so
    /// any other type ends in SerializationException, which ReceiveLoop treats as the end of the
    /// connection.
    /// </summary>
    public object DeserializeObject(byte[] data)
    {
        System.IO.MemoryStream buffer = new System.IO.MemoryStream(data);
        System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
        formatter.Binder = new GameTypesBinder();
        buffer.Position = 0;
        return formatter.Deserialize(buffer);
    }

    /// <summary>
    /// Only the game's own types, and the list a BrandPlayer keeps its tiles in, are read back;
    /// data that names any other type is refused with a SerializationException
    /// </summary>
    private sealed class GameTypesBinder : System.Runtime.Serialization.SerializationBinder
    {
        /// <summary>
        /// The assemblyName argument is not consulted. ArrayList is matched by its full name, and
        /// every other name is looked up only in the assembly that defines AllPlayers, where
        /// Assembly.GetType returns null for an unknown name.
        /// </summary>
        public override Type BindToType(string assemblyName, string typeName)
        {
            Type type = typeName == typeof(System.Collections.ArrayList).FullName ? typeof(System.Collections.ArrayList) : typeof(AllPlayers).Assembly.GetType(typeName);
            if (type == null)
            {
                throw new System.Runtime.Serialization.SerializationException(typeName);
            }
            return type;
        }
    }

    /// <summary>
    /// Disables the second address choice when the host's DNS entry has fewer than two addresses,
    /// since host2 reads entry 1.
    /// </summary>
    private void MahjongServerForm_Load(object sender, System.EventArgs e)
    {
        if (Dns.GetHostEntry(Dns.GetHostName()).AddressList.Length < 2)
        {
            host2.Enabled = false;
        }
        else if (Dns.GetHostEntry(Dns.GetHostName()).AddressList.Length < 1)
        {
            host1.Enabled = false;
        }
    }

    /// <summary>
    /// Sets up three slots for joining players and runs AcceptPlayers on its own thread, because
    /// AcceptSocket blocks until someone connects.
    /// </summary>
    public void StartListening()
    {
        this.connections = new PlayerConnection[3];
        connectionThreads = new Thread[3];
        listenThread = new Thread(new ThreadStart(AcceptPlayers));
        listenThread.Start();
    }

    /// <summary>
    /// On a client, setting waitForStart makes the first ShowMessage call send this player's mode
    /// and name to the host. The TcpClient constructor connects at once to the address in IPField
    /// and throws SocketException if nothing answers.
    /// </summary>
    public void ConnectToServer()
    {
        waitForStart = true;
        client = new TcpClient(IPField.Text, this.port);
        this.stream = client.GetStream();
        this.writer = new BinaryWriter(stream);
        this.reader = new BinaryReader(stream);
        receiveThread = new Thread(new ThreadStart(ReceiveLoop));
        receiveThread.Start();
    }

    private void MahjongServerForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
    {
        // Environment.Exit ends the whole process, including the listener, receive and connection
        // threads that would otherwise keep it running.
        System.Environment.Exit(System.Environment.ExitCode);
    }

    private delegate void UpdateEnabledHandler(bool isEnabled);

    /// <summary>
    /// Called from the UI and from worker threads. The waitForStart step runs first, on the calling
    /// thread: on a client, the first text shown becomes mode and is written back once with the
    /// user name after a separator. Display is then moved to the UI thread with Invoke, where
    /// waitForStart is already false. A text equal to lastMessage is dropped, so repeated calls
    /// with the same text append one line.
    /// </summary>
    internal void ShowMessage(string text)
    {
        if (waitForStart)
        {
            userName = userField.Text;
            mode = text;
            writer.Write(mode + StringDecoder.GetString(1049253586) + userName);
            waitForStart = false;
        }
        if (statusText.InvokeRequired)
        {
            this.Invoke(new MahjongServerForm.UpdateTextHandler(this.ShowMessage), new object[] { text });
            return;
        }
        if (lastMessage != text)
        {
            statusText.AppendText(StringDecoder.GetString(1049251883) + text);
            lastMessage = text;
        }
    }

    /// <summary>
    /// userMsg starts read-only, and hosting or the receive loop unlocks it. Invoke moves the
    /// change to the UI thread when a worker thread calls this.
    /// </summary>
    internal void SetMessageReadOnly(bool readOnly)
    {
        if (userMsg.InvokeRequired)
        {
            this.Invoke(new MahjongServerForm.UpdateEnabledHandler(this.SetMessageReadOnly), new object[] { readOnly });
        }
        else
        {
            userMsg.ReadOnly = readOnly;
        }
    }

    private delegate void UpdateTextHandler(string text);
    /// <summary>
    /// ConnectToServer sets this and the first ShowMessage call clears it.
    /// </summary>
    internal bool waitForStart = false;
    /// <summary>
    /// Counts the joined sockets the host loops write to; entries in connections at or past this
    /// count are not touched.
    /// </summary>
    private int connectionCount = 0;
    private string userName = string.Empty;
    /// <summary>
    /// Equals the host value after hostButton_Click. Every send method compares against that value
    /// to choose between broadcasting and writing once to the host.
    /// </summary>
    internal string mode = string.Empty;
    private NetworkStream stream;
    private NetworkStream receiveStream;
    private TcpClient client;

    /// <summary>
    /// A NetworkStream built on a socket does not own it, so dropping each wrapper leaves the
    /// socket open. An IOException or ObjectDisposedException from any client stops the loop there
    /// and shows one message box, and later clients get nothing for this call.
    /// </summary>
    internal void BroadcastText(string text)
    {
        try
        {
            for (int i = 0; i < connectionCount; i++)
            {
                output = new NetworkStream(connections[i].socket);
                writer = new BinaryWriter(output);
                reader = new BinaryReader(output);
                writer.Write(text);
            }
        }
        catch (Exception error) when (error is IOException || error is ObjectDisposedException)
        {
            MessageBox.Show(StringDecoder.GetString(1049252183));
        }
    }

    /// <summary>
    /// Runs the same loop without the catch, so a failed write reaches the caller. Write(byte[])
    /// sends raw bytes with no length prefix, so the receiver needs the length from an earlier
    /// header.
    /// </summary>
    internal void BroadcastBytes(byte[] text)
    {
        for (int i = 0; i < connectionCount; i++)
        {
            output = new NetworkStream(connections[i].socket);
            writer = new BinaryWriter(output);
            reader = new BinaryReader(output);
            writer.Write(text);
        }
    }

    /// <summary>
    /// Enter sends the chat line only while userMsg is editable. The host appends the line locally
    /// and writes it to every socket; a client writes it once to the host and appends it locally.
    /// In both cases lastMessage is set so ShowMessage will not append the same text again, and a
    /// stream failure adds a status line instead.
    /// </summary>
    private void userMsg_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
    {
        try
        {
            if (mode == StringDecoder.GetString(1049253419) && e.KeyCode == Keys.Return && userMsg.ReadOnly == false)
            {
                statusText.AppendText(StringDecoder.GetString(1049251883) + userName + StringDecoder.GetString(1049252304) + userMsg.Text);
                lastMessage = userName + StringDecoder.GetString(1049252304) + userMsg.Text;
                for (int i = 0; i < connectionCount; i++)
                {
                    output = new NetworkStream(connections[i].socket);
                    writer = new BinaryWriter(output);
                    reader = new BinaryReader(output);
                    writer.Write(userName + StringDecoder.GetString(1049252304) + userMsg.Text);
                }
                userMsg.Clear();
            }
            else
            {
                if (e.KeyCode == Keys.Return && userMsg.ReadOnly == false)
                {
                    writer.Write(userName + StringDecoder.GetString(1049252304) + userMsg.Text);
                    statusText.AppendText(StringDecoder.GetString(1049251883) + userName + StringDecoder.GetString(1049252304) + userMsg.Text);
                    lastMessage = userName + StringDecoder.GetString(1049252304) + userMsg.Text;
                    userMsg.Clear();
                }
            }
        }
        catch (Exception error) when (error is IOException || error is ObjectDisposedException)
        {
            statusText.Text = statusText.Text + StringDecoder.GetString(1049252313);
        }
    }

    /// <summary>
    /// Runs on listenThread. Each of the three rounds blocks in AcceptSocket until one player
    /// connects, then starts that connection's Run on a new thread and releases it. Seats are
    /// numbered 1 to 3 in accept order, and no fourth socket is accepted.
    /// </summary>
    public void AcceptPlayers()
    {
        this.ShowMessage(StringDecoder.GetString(1049252349));
        server = new TcpListener(this.myIP, this.port);
        try
        {
            server.Start();
        }
        catch (SocketException)
        {
            // another program is the host on this port already
            this.ShowMessage(StringDecoder.GetString(1049252313));
            return;
        }

        // Run starts before the waiting flag is cleared, so it may begin running before the
        // release below.
        connections[0] = new PlayerConnection(server.AcceptSocket(), this, 1);
        connectionThreads[0] = new Thread(new ThreadStart(connections[0].Run));
        connectionThreads[0].Start();
        // The listener's own socket is tested here, not the accepted one; connectionCount goes up
        // when it reports not connected and down otherwise.
        if (!server.Server.Connected)
            connectionCount++;
        else
            connectionCount--;

        // Monitor.Pulse must be called while holding the lock on the same object. It wakes one
        // thread blocked in Monitor.Wait on that connection, after waiting is already false.
        lock (connections[0])
        {
            connections[0].waiting = false;
            Monitor.Pulse(connections[0]);
        }


        connections[1] = new PlayerConnection(server.AcceptSocket(), this, 2);
        connectionThreads[1] = new Thread(new ThreadStart(connections[1].Run));
        connectionThreads[1].Start();
        if (!server.Server.Connected)
            connectionCount++;
        else
            connectionCount--;

        lock (connections[1])
        {
            connections[1].waiting = false;
            Monitor.Pulse(connections[1]);
        }

        connections[2] = new PlayerConnection(server.AcceptSocket(), this, 3);
        connectionThreads[2] = new Thread(new ThreadStart(connections[2].Run));
        connectionThreads[2].Start();
        if (!server.Server.Connected)
            connectionCount++;
        else
            connectionCount--;

        lock (connections[2])
        {
            connections[2].waiting = false;
            Monitor.Pulse(connections[2]);
        }
    }

    private void statusText_TextChanged(object sender, System.EventArgs e)
    {
    }

    /// <summary>
    /// Mode is set to the host value before StartListening so every later send broadcasts. The name
    /// and address fields lock so they cannot change while hosting.
    /// </summary>
    private void hostButton_Click(object sender, System.EventArgs e)
    {
        userName = userField.Text;
        mode = StringDecoder.GetString(1049253419);
        userField.ReadOnly = true;
        IPField.ReadOnly = true;
        playerNames[0] = userField.Text;
        connectButton.Enabled = false;
        hostButton.Enabled = false;
        this.Text = this.Text + StringDecoder.GetString(1049252254);
        SetMessageReadOnly(false);
        StartListening();
    }

    /// <summary>
    /// Only a form not already hosting connects; the IP field then holds the host address to dial.
    /// </summary>
    private void connectButton_Click(object sender, System.EventArgs e)
    {
        this.Text = this.Text + StringDecoder.GetString(1049252236);
        hostButton.Enabled = false;
        startGameButton.Enabled = false;
        connectButton.Enabled = false;

        // if user is not the admin -> join the connectionCount
        if (mode != StringDecoder.GetString(1049253419))
        {
            userField.ReadOnly = true;
            IPField.ReadOnly = true;
            this.ConnectToServer();
        }
    }

    /// <summary>
    /// Runs on receiveThread. Each ReadString takes one length-prefixed string written by the
    /// peer's Write(string), and processMessage may then read a binary payload from the same reader
    /// before the next turn. An IOException, a FormatException from a bad byte count, or a
    /// SerializationException from the binder all leave the loop, after which the streams and
    /// client are closed.
    /// </summary>
    public void ReceiveLoop()
    {
        this.receiveStream = client.GetStream();
        this.writer = new BinaryWriter(receiveStream);
        this.reader = new BinaryReader(receiveStream);
        SetMessageReadOnly(false);
        do
        {
            try
            {
                processMessage(reader.ReadString());
                // After a binary message tempMessage still holds the earlier text, and ShowMessage
                // drops it if it equals lastMessage.
                ShowMessage(tempMessage);
            }
            catch (System.IO.IOException)
            {
                break;
            }
            catch (FormatException)
            {
                break;
            }
            catch (System.Runtime.Serialization.SerializationException)
            {
                break;
            }
        } while (client.Connected);

        writer.Close();
        reader.Close();
        this.receiveStream.Close();
        client.Close();
        receiveThread.Abort();
        listenThread.Abort();
    }

    /// <summary>
    /// Headers are matched with Contains in this order, so the first marker found anywhere in the
    /// line decides the kind. The start marker raises startRequested only on a client and is
    /// ignored on the host. Each payload header is a marker followed by the byte count its Send
    /// method wrote; the count is parsed from what follows a fixed number of leading characters,
    /// and exactly that many bytes are read next.
    /// </summary>
    private void processMessage(string returnMessage)
    {
        if (returnMessage.Contains(StringDecoder.GetString(1049252284)))
        {
            if (mode != StringDecoder.GetString(1049253419))
            {
                startRequested.Invoke(this, null);
                return;
            }
        }
        else
        {
            byte[] data;
            if (returnMessage.Contains(StringDecoder.GetString(1049253220)))
            {
                // Example: SendCheckUser with a 412-byte payload writes the marker plus "412".
                // With the marker in the first seven characters, removing them leaves "412", and
                // ReadBytes(412) takes the payload that followed.
                data = reader.ReadBytes(int.Parse(returnMessage.Remove(0, 7)));
                checkUserReceived.Invoke(this.DeserializeObject(data), null);
                return;
            }
            else if (returnMessage.Contains(StringDecoder.GetString(1049253142)))
            {
                data = reader.ReadBytes(int.Parse(returnMessage.Remove(0, 7)));
                playerDataReceived.Invoke(this.DeserializeObject(data), null);
                return;
            }
            else if (returnMessage.Contains(StringDecoder.GetString(1049253192)))
            {
                data = reader.ReadBytes(int.Parse(returnMessage.Remove(0, 13)));
                allPlayersReceived.Invoke(this.DeserializeObject(data), null);
                return;
            }
            else if (returnMessage.Contains(StringDecoder.GetString(1049253144)))
            {
                data = reader.ReadBytes(int.Parse(returnMessage.Remove(0, 18)));
                brandPlayersReceived.Invoke(this.DeserializeObject(data), null);
                return;
            }
            else if (returnMessage.Contains(StringDecoder.GetString(1049253169)))
            {
                data = reader.ReadBytes(int.Parse(returnMessage.Remove(0, 13)));
                brandPlayerReceived.Invoke(this.DeserializeObject(data), null);
                return;
            }
            else
            {
                // This is a plain line, such as chat text, a SendInt number or the mode-and-name
                // line a client sends, and ReceiveLoop shows it next.
                tempMessage = returnMessage;
            }
        }
    }

    private void hideButton_Click(object sender, System.EventArgs e)
    {
        this.Hide();
    }

    /// <summary>
    /// Binds hosting to the first DNS address and locks the field that shows it.
    /// </summary>
    private void host1_CheckedChanged(object sender, System.EventArgs e)
    {
        if (host1.Checked == true && Dns.GetHostEntry(Dns.GetHostName()).AddressList.Length != 0)
        {
            myIP = Dns.GetHostEntry(Dns.GetHostName()).AddressList[0];
            IPField.Text = Dns.GetHostEntry(Dns.GetHostName()).AddressList[0].ToString();
            IPField.Enabled = false;
        }
    }

    /// <summary>
    /// Uses the second address and leaves the field editable, so a joining player can type a host
    /// address there before connecting.
    /// </summary>
    private void host2_CheckedChanged(object sender, System.EventArgs e)
    {
        if (host2.Checked == true && Dns.GetHostEntry(Dns.GetHostName()).AddressList.Length > 1)
        {
            myIP = Dns.GetHostEntry(Dns.GetHostName()).AddressList[1];
            IPField.Text = Dns.GetHostEntry(Dns.GetHostName()).AddressList[1].ToString();
            IPField.Enabled = true;
        }
    }

    /// <summary>
    /// Sends the start marker to every joined socket, and each client's processMessage turns it
    /// into startRequested. The host raises nothing itself here.
    /// </summary>
    private void startGameButton_Click(object sender, System.EventArgs e)
    {
        hostButton.Enabled = false;
        startGameButton.Enabled = false;
        try
        {
            for (int i = 0; i < connectionCount; i++)
            {
                output = new NetworkStream(connections[i].socket);
                writer = new BinaryWriter(output);
                reader = new BinaryReader(output);
                writer.Write(StringDecoder.GetString(1049252284));
            }
        }
        catch (Exception error) when (error is IOException || error is ObjectDisposedException)
        {
            MessageBox.Show(StringDecoder.GetString(1049252271));
            return;
        }
    }

    /// <summary>
    /// The header goes first: the marker plus the payload's byte count as a length-prefixed string,
    /// then the raw bytes, which have no prefix of their own. The object is serialized once for the
    /// count and once for the body. The host repeats this for each socket, while a client writes
    /// once to the host. The next three Send methods use the same framing with their own markers.
    /// </summary>
    internal void SendAllPlayers(AllPlayers players)
    {
        try
        {
            if (mode == StringDecoder.GetString(1049253419))
            {
                for (int i = 0; i < connectionCount; i++)
                {
                    output = new NetworkStream(connections[i].socket);
                    writer = new BinaryWriter(output);
                    reader = new BinaryReader(output);
                    writer.Write(StringDecoder.GetString(1049253192) + this.SerializeAllPlayers(players).Length.ToString());
                    writer.Write(this.SerializeAllPlayers(players));
                }
            }
            else
            {
                writer.Write(StringDecoder.GetString(1049253192) + this.SerializeAllPlayers(players).Length.ToString());
                writer.Write(this.SerializeAllPlayers(players));
            }
        }
        catch (Exception error) when (error is IOException || error is ObjectDisposedException)
        {
            MessageBox.Show(StringDecoder.GetString(1049252183));
            return;
        }
    }

    /// <summary>
    /// playCardFromPlayers sends clicked tiles through this; the receiver raises
    /// playerDataReceived.
    /// </summary>
    internal void SendPlayerRecord(IPositioned record)
    {
        try
        {
            if (mode == StringDecoder.GetString(1049253419))
            {
                for (int i = 0; i < connectionCount; i++)
                {
                    output = new NetworkStream(connections[i].socket);
                    writer = new BinaryWriter(output);
                    reader = new BinaryReader(output);
                    writer.Write(StringDecoder.GetString(1049253142) + this.SerializePlayerRecord(record).Length.ToString());
                    writer.Write(this.SerializePlayerRecord(record));
                }
            }
            else
            {
                writer.Write(StringDecoder.GetString(1049253142) + this.SerializePlayerRecord(record).Length.ToString());
                writer.Write(this.SerializePlayerRecord(record));
            }
        }
        catch (Exception error) when (error is IOException || error is ObjectDisposedException)
        {
            MessageBox.Show(StringDecoder.GetString(1049252183));
            return;
        }
    }

    /// <summary>
    /// The receiver raises checkUserReceived for this header.
    /// </summary>
    internal void SendCheckUser(CheckUser check)
    {
        try
        {
            if (mode == StringDecoder.GetString(1049253419))
            {
                for (int i = 0; i < connectionCount; i++)
                {
                    output = new NetworkStream(connections[i].socket);
                    writer = new BinaryWriter(output);
                    reader = new BinaryReader(output);
                    writer.Write(StringDecoder.GetString(1049253220) + this.SerializeCheckUser(check).Length.ToString());
                    writer.Write(this.SerializeCheckUser(check));
                }
            }
            else
            {
                writer.Write(StringDecoder.GetString(1049253220) + this.SerializeCheckUser(check).Length.ToString());
                writer.Write(this.SerializeCheckUser(check));
            }
        }
        catch (Exception error) when (error is IOException || error is ObjectDisposedException)
        {
            MessageBox.Show(StringDecoder.GetString(1049252183));
            return;
        }
    }

    /// <summary>
    /// The whole array goes as one payload, and the receiver raises brandPlayersReceived.
    /// </summary>
    internal void SendBrandPlayers(BrandPlayer[] players)
    {
        try
        {
            if (mode == StringDecoder.GetString(1049253419))
            {
                for (int i = 0; i < connectionCount; i++)
                {
                    output = new NetworkStream(connections[i].socket);
                    writer = new BinaryWriter(output);
                    reader = new BinaryReader(output);
                    writer.Write(StringDecoder.GetString(1049253144) + this.SerializeBrandPlayers(players).Length.ToString());
                    writer.Write(this.SerializeBrandPlayers(players));
                }
            }
            else
            {
                writer.Write(StringDecoder.GetString(1049253144) + this.SerializeBrandPlayers(players).Length.ToString());
                writer.Write(this.SerializeBrandPlayers(players));
            }
        }
        catch (Exception error) when (error is IOException || error is ObjectDisposedException)
        {
            MessageBox.Show(StringDecoder.GetString(1049252183));
            return;
        }
    }

    /// <summary>
    /// A single player goes under its own marker, and the receiver raises brandPlayerReceived.
    /// </summary>
    internal void SendBrandPlayer(BrandPlayer player)
    {
        try
        {
            if (mode == StringDecoder.GetString(1049253419))
            {
                for (int i = 0; i < connectionCount; i++)
                {
                    output = new NetworkStream(connections[i].socket);
                    writer = new BinaryWriter(output);
                    reader = new BinaryReader(output);
                    writer.Write(StringDecoder.GetString(1049253169) + this.SerializeBrandPlayer(player).Length.ToString());
                    writer.Write(this.SerializeBrandPlayer(player));
                }
            }
            else
            {
                writer.Write(StringDecoder.GetString(1049253169) + this.SerializeBrandPlayer(player).Length.ToString());
                writer.Write(this.SerializeBrandPlayer(player));
            }
        }
        catch (Exception error) when (error is IOException || error is ObjectDisposedException)
        {
            MessageBox.Show(StringDecoder.GetString(1049252183));
            return;
        }
    }

    // the number goes as a plain line, which the other side shows like a chat line
    internal void SendInt(int msg)
    {
        // It is framed like chat, as one length-prefixed string with no payload after it.
        try
        {
            if (mode == StringDecoder.GetString(1049253419))
            {
                for (int i = 0; i < connectionCount; i++)
                {
                    output = new NetworkStream(connections[i].socket);
                    writer = new BinaryWriter(output);
                    reader = new BinaryReader(output);
                    writer.Write(msg.ToString());
                }
            }
            else
            {
                writer.Write(msg.ToString());
            }
        }
        catch (Exception error) when (error is IOException || error is ObjectDisposedException)
        {
            MessageBox.Show(StringDecoder.GetString(1049252183));
            return;
        }
    }

    protected void OnFormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
    {
        isExiting = true;
        System.Environment.Exit(System.Environment.ExitCode);
    }

    public bool IsReady()
    {
        return false;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Lays out the controls. userMsg starts read-only until hosting or connecting unlocks it,
    /// IPField starts disabled, and host1 starts checked, matching myIP's default of the first
    /// address.
    /// </summary>
    private void InitializeComponent()
    {
        this.userMsg = new TextBox();
        this.statusText = new TextBox();
        this.hostButton = new Button();
        this.IPField = new TextBox();
        this.connectButton = new Button();
        this.hideButton = new Button();
        this.ipLabel = new Label();
        this.userField = new TextBox();
        this.userLabel = new Label();
        this.host1 = new RadioButton();
        this.host2 = new RadioButton();
        this.startGameButton = new Button();
        this.SuspendLayout();
        // 
        // userMsg
        // 
        this.userMsg.Location = new Point(89, 36);
        this.userMsg.Name = StringDecoder.GetString(1049252160);
        this.userMsg.ReadOnly = true;
        this.userMsg.Size = new Size(267, 22);
        this.userMsg.TabIndex = 0;
        this.userMsg.KeyDown += new KeyEventHandler(this.userMsg_KeyDown);
        // 
        // statusText
        // 
        this.statusText.AutoCompleteMode = AutoCompleteMode.Append;
        this.statusText.Location = new Point(89, 64);
        this.statusText.Multiline = true;
        this.statusText.Name = StringDecoder.GetString(1049252223);
        this.statusText.ReadOnly = true;
        this.statusText.ScrollBars = ScrollBars.Vertical;
        this.statusText.Size = new Size(267, 144);
        this.statusText.TabIndex = 1;
        this.statusText.TextChanged += new EventHandler(this.statusText_TextChanged);
        // 
        // hostButton
        // 
        this.hostButton.Location = new Point(16, 90);
        this.hostButton.Name = StringDecoder.GetString(1049252200);
        this.hostButton.Size = new Size(49, 24);
        this.hostButton.TabIndex = 2;
        this.hostButton.Text = StringDecoder.GetString(1049252103);
        this.hostButton.UseVisualStyleBackColor = true;
        this.hostButton.Click += new EventHandler(this.hostButton_Click);
        // 
        // IPField
        // 
        this.IPField.Enabled = false;
        this.IPField.Location = new Point(229, 8);
        this.IPField.Name = StringDecoder.GetString(1049252106);
        this.IPField.Size = new Size(127, 22);
        this.IPField.TabIndex = 3;
        // 
        // connectButton
        // 
        this.connectButton.Location = new Point(16, 120);
        this.connectButton.Name = StringDecoder.GetString(1049252154);
        this.connectButton.Size = new Size(49, 24);
        this.connectButton.TabIndex = 4;
        this.connectButton.Text = StringDecoder.GetString(1049252566);
        this.connectButton.UseVisualStyleBackColor = true;
        this.connectButton.Click += new EventHandler(this.connectButton_Click);
        // 
        // hideButton
        // 
        this.hideButton.Location = new Point(16, 180);
        this.hideButton.Name = StringDecoder.GetString(1049252573);
        this.hideButton.Size = new Size(49, 24);
        this.hideButton.TabIndex = 5;
        this.hideButton.Text = StringDecoder.GetString(1049252552);
        this.hideButton.UseVisualStyleBackColor = true;
        this.hideButton.Click += new EventHandler(this.hideButton_Click);
        // 
        // ipLabel
        // 
        this.ipLabel.AutoSize = true;
        this.ipLabel.Location = new Point(176, 11);
        this.ipLabel.Name = StringDecoder.GetString(1049252607);
        this.ipLabel.Size = new Size(51, 12);
        this.ipLabel.TabIndex = 6;
        this.ipLabel.Text = StringDecoder.GetString(1049252577);
        // 
        // userField
        // 
        this.userField.Location = new Point(71, 8);
        this.userField.Name = StringDecoder.GetString(1049252496);
        this.userField.Size = new Size(100, 22);
        this.userField.TabIndex = 7;
        // 
        // userLabel
        // 
        this.userLabel.AutoSize = true;
        this.userLabel.Location = new Point(13, 15);
        this.userLabel.Name = StringDecoder.GetString(1049252494);
        this.userLabel.Size = new Size(52, 12);
        this.userLabel.TabIndex = 8;
        this.userLabel.Text = StringDecoder.GetString(1049252542);
        // 
        // host1
        // 
        this.host1.AutoSize = true;
        this.host1.Checked = true;
        this.host1.Location = new Point(12, 37);
        this.host1.Name = StringDecoder.GetString(1049252526);
        this.host1.Size = new Size(71, 16);
        this.host1.TabIndex = 9;
        this.host1.TabStop = true;
        this.host1.Text = StringDecoder.GetString(1049252446);
        this.host1.UseVisualStyleBackColor = true;
        this.host1.CheckedChanged += new EventHandler(this.host1_CheckedChanged);
        // 
        // host2
        // 
        this.host2.AutoSize = true;
        this.host2.Location = new Point(12, 64);
        this.host2.Name = StringDecoder.GetString(1049252417);
        this.host2.Size = new Size(71, 16);
        this.host2.TabIndex = 10;
        this.host2.Text = StringDecoder.GetString(1049252464);
        this.host2.UseVisualStyleBackColor = true;
        this.host2.CheckedChanged += new EventHandler(this.host2_CheckedChanged);
        // 
        // startGameButton
        // 
        this.startGameButton.Location = new Point(16, 150);
        this.startGameButton.Name = StringDecoder.GetString(1049252451);
        this.startGameButton.Size = new Size(49, 24);
        this.startGameButton.TabIndex = 11;
        this.startGameButton.Text = StringDecoder.GetString(1049252369);
        this.startGameButton.UseVisualStyleBackColor = true;
        this.startGameButton.Click += new EventHandler(this.startGameButton_Click);
        // 
        // MahjongServerForm
        // 
        this.AutoScaleDimensions = new SizeF(6F, 12F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.ClientSize = new Size(365, 215);
        this.Controls.Add(this.startGameButton);
        this.Controls.Add(this.host2);
        this.Controls.Add(this.host1);
        this.Controls.Add(this.userLabel);
        this.Controls.Add(this.userField);
        this.Controls.Add(this.ipLabel);
        this.Controls.Add(this.hideButton);
        this.Controls.Add(this.connectButton);
        this.Controls.Add(this.IPField);
        this.Controls.Add(this.hostButton);
        this.Controls.Add(this.statusText);
        this.Controls.Add(this.userMsg);
        this.Name = StringDecoder.GetString(1049252356);
        this.Text = StringDecoder.GetString(1049252401);
        this.Load += new EventHandler(this.MahjongServerForm_Load);
        this.FormClosing += new FormClosingEventHandler(this.MahjongServerForm_FormClosing);
        this.ResumeLayout(false);
        this.PerformLayout();
    }

}
