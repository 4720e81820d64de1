/*
 * Draws a mahjong table as a Windows Forms window. StartGame builds five FlowLayoutPanels once the
 * players are known: one per table side plus a centre panel. Each render call turns a tile
 * collection into rotated, resized TilePictureBox controls and adds them to the matching panel.
 * Hands are mapped to screen sides through seat, so the hand at seat.Down goes to the South panel,
 * and only its tiles forward clicks to Game. Debug keys enable tile inspection and a pick mode
 * that swaps tiles with the deck, calls that may run off the UI thread go through Invoke, and
 * clearing disposes each tile control together with its image.
 */
using Mahjong.Players;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Mahjong.Properties;
using Mahjong.Control;
using System.Media;

public class MahjongTableForm : Form
{
    /// <summary>
    /// Set from outside after construction; the menu and tile handlers dereference it, so it must
    /// be assigned before any menu item is used or a tile is clicked.
    /// </summary>
    internal GameController Game;
    /// <summary>
    /// One panel per location value, indexed by casting the location; created empty here and filled
    /// by createBrickFrame.
    /// </summary>
    private FlowLayoutPanel[] flowLayoutBricks;
    protected AllPlayers players;

    /// <summary>
    /// Scaled tile size used by the layout formulas; the cast truncates, e.g. an image width of 45
    /// at 0.75 gives 33.
    /// </summary>
    private int width = (int)(Settings.Default.image_w * Settings.Default.ResizePercentage);
    private int height = (int)(Settings.Default.image_h * Settings.Default.ResizePercentage);
    /// <summary>
    /// Pixels around each tile, counted twice (both sides) in every size and position formula.
    /// </summary>
    protected int panelGap = 1;
    /// <summary>
    /// One result window is reused for every ShowResults call.
    /// </summary>
    private ResultForm resultForm = new ResultForm();

    internal bool debugMode;
    internal bool debugInfo;
    /// <summary>
    /// Only stored and read through SetBusy and IsBusy; nothing in this class acts on it.
    /// </summary>
    private Boolean busy;
    /// <summary>
    /// Toggled by F12; when on, tiles outside the South panel get the swap-with-deck click handler
    /// at render time.
    /// </summary>
    internal bool pickMode;

    private IContainer components;
    private ContextMenuStrip Game_RightClick;
    private ToolStripMenuItem Game_Game;
    private ToolStripMenuItem Game_OnlineGame;
    private ToolStripMenuItem Game_config;
    private ToolStripMenuItem Game_AboutMe;
    private ToolStripMenuItem Game_Exit;
    private ToolStripMenuItem Game_NewGame;
    protected ToolStripMenuItem showMessageBoxItem;
    private ToolStripMenuItem Game_RunRoundTime;
    private ToolStripMenuItem Game_RunRoundTime_Slow;
    private ToolStripMenuItem Game_RunRoundTime_Normal;
    private ToolStripMenuItem Game_RunRoundTime_Quick;
    private ToolStripMenuItem Game_NewOnlineGame;
    private ToolStripMenuItem Game_SaveGame;
    private ToolStripMenuItem Game_LoadGame;
    private ToolStripMenuItem Game_setPlaySound;
    private ToolStripMenuItem Game_PlayerNames;
    private ToolStripMenuItem Game_TableColor;
    /// <summary>
    /// Maps logical seats to screen sides; replaced by the players' place in StartGame.
    /// </summary>
    internal Place seat = new Place();

    public MahjongTableForm()
    {
        InitializeComponent();
        flowLayoutBricks = new FlowLayoutPanel[5];
        debugMode = false;
        debugInfo = false;
        busy = false;
        pickMode = false;
        // Subscribing after InitializeComponent means the designer's initial Checked values do not
        // reach these handlers, which dereference Game.
        KeyUp += new KeyEventHandler(game_KeyUp);
        showMessageBoxItem.CheckedChanged += new EventHandler(showMessageBoxItem_CheckedChanged);
        Game_setPlaySound.CheckedChanged += new EventHandler(Game_setPlaySound_CheckedChanged);
    }

    private void Game_setPlaySound_CheckedChanged(object sender, EventArgs e)
    {
        // Fires on every Checked change, including the toggle done in Game_setPlaySound_Click.
        Game.playSound = Game_setPlaySound.Checked;
    }

    private void showMessageBoxItem_CheckedChanged(object sender, EventArgs e)
    {
        // Raised by both Game_showMessage_Click and SetShowMessageBox, so every change of the
        // check mark reaches Game.
        Game.SetShowMessages(showMessageBoxItem.Checked);
    }

    /// <summary>
    /// 設定對局玩家資訊
    /// </summary>
    /// <param name="allPlayer">對局玩家資訊</param>
    internal void SetPlayers(AllPlayers allPlayer)
    {
        // Only stores the reference; unlike StartGame it neither rebuilds the panels nor updates
        // seat.
        this.players = allPlayer;
    }

    internal AllPlayers GetPlayers()
    {
        return players;
    }

    internal void SetBusy(bool e)
    {
        busy = e;
    }

    internal bool IsBusy()
    {
        return busy;
    }

    private void game_KeyUp(object sender, KeyEventArgs e)
    {
        // Keys are matched by their enum name against strings in settings, so each setting must be
        // spelled as a Keys member name. Toggling a flag does not redraw; debugMode and debugInfo
        // take effect on the next render, e.g. after the renew key.
        if (e.KeyCode.ToString() == Settings.Default.DebugKey)
            if (debugMode)
            {
                debugMode = false;
            }
            else
            {
                debugMode = true;
            }
        if (e.KeyCode.ToString() == Settings.Default.Debug_InformationKey)
            if (debugInfo)
            {
                debugInfo = false;
            }
            else
            {
                debugInfo = true;
            }
        // Renew key: rebuild every panel from the current player data, refresh the title and show
        // the result window again.
        if (e.KeyCode.ToString() == Settings.Default.Debug_RenewKey)
        {
            ClearPanels();
            RenderAll();
            UpdateTitle();
            ShowResults();
        }
        if (e.KeyCode.ToString() == Settings.Default.NewGame_Key)
        {
            Game.NewGame();
        }
        // F12 is fixed in code, unlike the other keys, which come from settings.
        if (e.KeyCode == Keys.F12)
        {
            if (pickMode)
            {
                pickMode = false;
            }
            else
            {
                pickMode = true;
            }
        }
    }

    internal bool GetShowMessageBox()
    {
        return showMessageBoxItem.Checked;
    }

    internal void SetShowMessageBox(bool p)
    {
        showMessageBoxItem.Checked = p;
    }

    public virtual void StartGame(AllPlayers p)
    {
        // players must be set before createBrickFrame, whose layout sizes use the player count and
        // tile total.
        players = p;
        seat = p.place;
        // The menu's check state is copied into the player data and passed to Game in one step.
        Game.SetShowMessages(p.showMessageBox = showMessageBoxItem.Checked);
        createBrickFrame();
        UpdateTitle();
    }

    protected void UpdateTitle()
    {
        // Rebuilt from the settings title each time, so calling this with debugMode off drops the
        // debug suffix.
        var sb = new StringBuilder();
        sb.Append(Settings.Default.Title);
        if (debugMode)
        {
            sb.Append(StringDecoder.GetString(1049251954));
            sb.Append(Settings.Default.Debug);
        }
        this.Text = sb.ToString();
    }

    public virtual void ShowResults()
    {
        // Points the result window at this form and the current players before refreshing and
        // showing it.
        resultForm.setTable(this, players);
        resultForm.renew();
        resultForm.Show();
    }

    private void initialBrickFrame(FlowLayoutPanel[] panels)
    {
        // Off the UI thread, this re-enters itself through Invoke and then runs every layout step
        // there, in the same order createBrickFrame uses on the UI thread.
        if (this.InvokeRequired)
        {
            this.Invoke(new SetPanelsDelegate(initialBrickFrame), new object[] { panels });
            this.Invoke(new LayoutDelegate(resizeBricks));
            this.Invoke(new LayoutDelegate(lockFrameToParents));
            this.Invoke(new LayoutDelegate(setBrickFrameDirection));
            this.Invoke(new LayoutDelegate(flexFrameContainer));
            this.Invoke(new LayoutDelegate(locationBrickFrame));
            return;
        }
        this.Controls.AddRange(panels);
    }

    /// <summary>
    /// 框住請面邊界用的
    /// </summary>
    private void createBrickFrame()
    {
        for (int i = 0; i < flowLayoutBricks.Length; i++)
        {
            flowLayoutBricks[i] = new FlowLayoutPanel();
        }
        initialBrickFrame(flowLayoutBricks);

        // On the UI thread the layout steps run here; otherwise initialBrickFrame has already run
        // them through Invoke.
        if (!InvokeRequired)
        { 
        resizeBricks();
        lockFrameToParents();
        setBrickFrameDirection();
        flexFrameContainer();
        locationBrickFrame();
        }
        // Naming and margins run on the calling thread in both cases.
        nameBrickFrame();
        modifyBrickFrameMargin(10);
    }

    private void setBrickFrameDirection()
    {
        // Each side's flow direction pairs with the rotation applied in its Render method, e.g.
        // the North hand is rotated 180 degrees and laid out right to left.
        flowLayoutBricks[(int)location.North].FlowDirection = FlowDirection.RightToLeft;
        flowLayoutBricks[(int)location.East].FlowDirection = FlowDirection.BottomUp;
        flowLayoutBricks[(int)location.South].FlowDirection = FlowDirection.LeftToRight;
        flowLayoutBricks[(int)location.West].FlowDirection = FlowDirection.TopDown;
    }

    private void nameBrickFrame()
    {
        flowLayoutBricks[(int)location.North].Name = Settings.Default.Nouth;
        flowLayoutBricks[(int)location.East].Name = Settings.Default.East;
        flowLayoutBricks[(int)location.South].Name = Settings.Default.South;
        flowLayoutBricks[(int)location.West].Name = Settings.Default.West;
    }

    private void resizeBricks()
    {
        // Side panels span tile width times player count; e.g. width 30, height 40, gap 1 and 4
        // players give North and South 128 by 82 and East 82 by 128.
        flowLayoutBricks[(int)location.North].Size = new Size(
            (width + (panelGap * 2)) * players.getplayers(), height * 2 + (panelGap * 2));
        flowLayoutBricks[(int)location.East].Size = new Size(height * 2 + (panelGap * 2), (width + (panelGap * 2)) * players.getplayers());
        flowLayoutBricks[(int)location.South].Size = new Size(
            (width + (panelGap * 2)) * players.getplayers(), height * 2 + (panelGap * 2));
        flowLayoutBricks[(int)location.West].Size = new Size(height * 2 + (panelGap * 2), (width * 2 + (panelGap * 2))
            * players.getplayers());
        // The centre height uses integer division of the tile total by player count, e.g. 144 / 4
        // = 36 rows; with width 30, height 40 and gap 1 that gives 122 by 1442.
        flowLayoutBricks[(int)location.Table].Size = new Size(width* players.getplayers() + panelGap * 2 , height*(players.sumBrands/players.getplayers()) + panelGap * 2);
    }

    private void flexFrameContainer()
    {
        // Anchoring all four edges makes the centre panel stretch with the form.
        flowLayoutBricks[(int)location.Table].Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
    }

    private void locationBrickFrame()
    {
        // Positions are built from a 3-pixel margin; e.g. with height 40 and gap 1 the West panel
        // lands at (3, 48) and the centre panel at (88, 88).
        int topspace = 3;
        flowLayoutBricks[(int)location.North].Location = new Point(
                                        topspace * 2 + (height + (panelGap * 2))*1, topspace
            );
        flowLayoutBricks[(int)location.East].Location = new Point(
            topspace * 3 + height + (panelGap * 2) + (width + (panelGap * 2)) * players.getplayers(),
            topspace * 2 + height + (panelGap * 2) * 1
            );
        flowLayoutBricks[(int)location.South].Location = new Point(
            topspace * 2 + height + (panelGap * 2)*1,
            topspace * 3 + width * (players.getplayers() + 1) 
                       + (panelGap * 2) + height
            );
        flowLayoutBricks[(int)location.West].Location = new Point(
            topspace, topspace * 2 + height + (panelGap * 2) 
            );
        flowLayoutBricks[(int)location.Table].Location = new Point(
            topspace *2+ (height*2 + (panelGap * 2)), 
            topspace *2+ (height*2 + (panelGap * 2)) 
            );
    }

    private void modifyBrickFrameMargin(int d)
    {
        // Applied to all five panels, the centre included.
        foreach (FlowLayoutPanel fp in flowLayoutBricks)
        {
            fp.Margin = new Padding(d);
        }
    }

    private void lockFrameToParents()
    {
        // Each side docks to its form edge and the centre fills what remains.
        flowLayoutBricks[(int)location.North].Dock = DockStyle.Top;
        flowLayoutBricks[(int)location.East].Dock = DockStyle.Right;
        flowLayoutBricks[(int)location.South].Dock = DockStyle.Bottom;
        flowLayoutBricks[(int)location.West].Dock = DockStyle.Left;
        flowLayoutBricks[(int)location.Table].Dock = DockStyle.Fill;
    }

    protected void RenderNorthHand()
    {
        // seat.Up chooses whose hand appears in the North panel; the 180 degree rotation turns its
        // tiles upside down.
        renderTiles(players.GetHands()[(int)seat.Up], location.North, RotateFlipType.Rotate180FlipNone);
    }

    protected void RenderEastHand()
    {
        renderTiles(players.GetHands()[(int)seat.Right], location.East, RotateFlipType.Rotate270FlipNone);
    }

    protected void RenderWestHand()
    {
        renderTiles(players.GetHands()[(int)seat.Left], location.West, RotateFlipType.Rotate90FlipNone);
    }

    /// <summary>
    /// 將牌局繪到請面上
    /// </summary>
    protected void RenderSouthHand()
    {
        // The hand at seat.Down is drawn unrotated and is the only one RenderTile can make
        // playable.
        renderTiles(players.GetHands()[(int)seat.Down], location.South, RotateFlipType.RotateNoneFlipNone);
    }

    protected void RenderBlankHand()
    {
    }

    protected virtual void RenderTable()
    {
        // Discards go to the centre panel without rotation.
        renderTiles(players.GetDiscards(), location.Table, RotateFlipType.RotateNoneFlipNone);
    }

    /// <summary>
    /// 只能除錯用
    /// </summary>
    protected virtual void RenderHiddenTiles()
    {
        // Draws the deck into the same centre panel after the discards; RenderAll calls this only
        // in debug mode.
        renderTiles(players.getDeck(), location.Table, RotateFlipType.RotateNoneFlipNone);
    }

    /// <summary>
    /// 將玩家資訊放到畫面上
    /// </summary>
    /// <param name="b">玩家資訊</param>
    /// <param name="column">要在哪個地方繪畫</param>
    /// <param name="flip">畫面的處理方式</param>
    private void renderTiles(BrandPlayer b, location column, RotateFlipType flip)
    {
        // Tiles are added one by one, then Update forces an immediate repaint, marshaled to the UI
        // thread when needed.
        BrandEnumerable bricks = b.GetIterator();
        RenderTileList(bricks, column, flip);
        if (this.InvokeRequired)
        {
            this.Invoke(new UpdateDelegate(this.Update));
            return;
        }
        Update();
    }

    protected virtual void RenderTileList(BrandEnumerable bricks, location column, RotateFlipType flip)
    {
        // Every item is cast to IPositioned, so the collection must hold only such tiles.
        while (bricks.hasNext())
        {
            IPositioned b = (IPositioned)bricks.getNext();
            RenderTile(column, b, flip);
        }
    }

    /// <summary>
    /// 重整getshowbricks的圖片行為,可被子層複寫
    /// </summary>
    /// <param name="column">要繪在介面的地方</param>
    /// <param name="brick">牌資訊</param>
    /// <param name="flip">牌的翻轉方式</param>
    protected virtual void RenderTile(
        location column,
        IPositioned brick, 
        RotateFlipType flip)
    {
        // The loaded image is copied into a new Bitmap and disposed at once, so only the copy is
        // rotated and kept.
        Image drawn = BrandImages.GetBrandImage(brick);
        Bitmap myBitmap = new Bitmap(drawn);
        drawn.Dispose();
        TilePictureBox pic = new TilePictureBox(brick);
        //創立PictureBox
        pic.SizeMode = PictureBoxSizeMode.AutoSize;
        pic.Margin = new Padding(0);
        pic.Padding = new Padding(panelGap);
        myBitmap.RotateFlip(flip);
        // The inspection click needs both debug flags on at render time.
        if (debugMode && debugInfo)
        {
            pic.Click += new EventHandler(OnTileDebugClick);
        }
        // Only non-flower tiles with a row below 1 in the South panel are playable; any tile with
        // row 1 or more is shaded dark green instead, on any side.
        if (column == location.South && brick.GetKind() != Settings.Default.Flower
            && (brick.GetRow() < 1))
        {
            pic.MouseMove += new MouseEventHandler(OnTileMouseMove);
            pic.MouseLeave += new EventHandler(OnTileMouseLeave);
            pic.Click += new EventHandler(OnTileClick);
        }
        else if ((brick.GetRow() >= 1))
        {
            pic.BackColor = Color.DarkGreen;
        }
        else if (pickMode && (column != location.South))
        {
            // Pick mode only reaches tiles that are neither playable nor shaded.
            pic.MouseClick += new MouseEventHandler(OnTileMouseClick);

        }
        else
        {
            pic.Click -= new EventHandler(OnTileClick);
            pic.MouseClick -= new MouseEventHandler(OnTileMouseClick);
        }
        // Rotation happens before resizing, so the resize scales the rotated dimensions; the
        // rotated bitmap is disposed once the resized copy exists, and the picture box owns that
        // copy until DisposeControls frees it.
        Bitmap unsized = myBitmap;
        myBitmap = ResizeBitmap(myBitmap, Settings.Default.ResizePercentage);
        unsized.Dispose();
        //調整圖片大小
        pic.Image = myBitmap;
        AddTileToPanel(column, pic);
    }

    /// <summary>
    /// 將pictureBox加到getshowbricks指定的層
    /// 此函式可以被覆寫
    /// </summary>
    /// <param name="column">被指定顯示的函式</param>
    /// <param name="pic">PictureBox資訊</param>
    public virtual void AddTileToPanel(location column, TilePictureBox pic)
    {
        // When the panel belongs to another thread the call re-enters itself there through Invoke
        // and returns.
        if (this.flowLayoutBricks[(int)column].InvokeRequired)
        {
            this.flowLayoutBricks[(int)column].Invoke(
                new AddTileDelegate(AddTileToPanel), column, pic);
            return;
        }
        flowLayoutBricks[(int)column].Controls.Add(pic);
    }

    protected void OnTileMouseMove(object sender, MouseEventArgs e)
    {
        TilePictureBox pic = (TilePictureBox)sender;
        // Highlight only while Game.IsPlayerTurn() is true and the current mover is the seat.Down
        // player.
        if (Game.IsPlayerTurn() && players.GetCurrentLocation() == seat.Down) 
        { 
            //player 是現在出牌的人
            pic.BackColor = Color.Blue;
        }
    }

    protected void OnTileMouseLeave(object sender, EventArgs e)
    {
        TilePictureBox pic = (TilePictureBox)sender;
        // Resets to the form's current background colour.
        pic.BackColor = this.BackColor;
    }

    //debug用
    //改變牌位置
    protected void OnTileMouseClick(object sender, MouseEventArgs e)
    {
        TilePictureBox pic = (TilePictureBox)sender;
        // Looks for the clicked tile in the discards, the deck, then each hand in turn, removes it
        // and puts the deck's last tile in its place; hands are indexed by absolute location here,
        // not through seat. Afterwards the deck's last tile is removed and the clicked tile
        // appended, so a hand holding A with a deck ending in Z ends up holding Z, and the deck
        // ends with A.
        if (players.GetDiscards().TakeOut(pic.Brand()))
        {
            players.GetDiscards().AddBrand(players.getDeck().GetBrand(players.getDeck().GetCount() - 1));
            // A tile moved into the discards is made visible.
            players.GetDiscards().GetBrand(players.GetDiscards().GetCount() - 1).SetVisible(true);
        }
        else if (players.getDeck().TakeOut(pic.Brand()))
        {
            players.getDeck().AddBrand(players.getDeck().GetBrand(players.getDeck().GetCount() - 1));
            players.getDeck().GetBrand(players.getDeck().GetCount() - 1).SetVisible(false);
        }
        else if (players.GetHands()[(int)location.North].TakeOut(pic.Brand()))
        {
            players.GetHands()[(int)location.North].AddBrand(players.getDeck().GetBrand(players.getDeck().GetCount() - 1));
        }
        else if (players.GetHands()[(int)location.East].TakeOut(pic.Brand()))
        {
            players.GetHands()[(int)location.East].AddBrand(players.getDeck().GetBrand(players.getDeck().GetCount() - 1));
        }
        else if (players.GetHands()[(int)location.South].TakeOut(pic.Brand()))
        {
            players.GetHands()[(int)location.South].AddBrand(players.getDeck().GetBrand(players.getDeck().GetCount() - 1));
        }
        else if (players.GetHands()[(int)location.West].TakeOut(pic.Brand()))
        {
            players.GetHands()[(int)location.West].AddBrand(players.getDeck().GetBrand(players.getDeck().GetCount() - 1));
        }

        players.getDeck().TakeOut(
       players.getDeck().GetBrand(players.getDeck().GetCount() - 1));
        players.getDeck().AddBrand(pic.Brand());
        // All panels are rebuilt so the swap shows at once.
        ClearPanels();
        RenderAll();
    }

    protected void OnTileDebugClick(object sender, EventArgs e)
    {
        StringBuilder sb;
        TilePictureBox pic = (TilePictureBox)sender;
        sb = new StringBuilder();
        // Builds one message from the tile's number, kind, column, row and visibility, the whoPush
        // result for its number, and the picture box's location and size, each after a settings
        // label, with separators from StringDecoder.
        sb.Append(pic.Brand().GetNumber().ToString()
                   + StringDecoder.GetString(1049254348) + pic.Brand().GetNumber()
                   + StringDecoder.GetString(1049254388));
        sb.Append(Settings.Default.Debug_Number);
        sb.Append(StringDecoder.GetString(1049254396)
                   + pic.Brand().GetNumber().ToString()
                   + StringDecoder.GetString(1049254388));
        sb.Append(Settings.Default.Debug_Class);
        sb.Append(StringDecoder.GetString(1049254396)
                   + pic.Brand().GetKind()
                   + StringDecoder.GetString(1049254388));
        sb.Append(Settings.Default.Debug_Source);
        sb.Append(StringDecoder.GetString(1049254396)
                   + pic.Brand().GetColumn().ToString()
                   + StringDecoder.GetString(1049254388));
        sb.Append(Settings.Default.Debug_Team);
        sb.Append(StringDecoder.GetString(1049254396)
                   + pic.Brand().GetRow().ToString()
                   + StringDecoder.GetString(1049254388));
        sb.Append(Settings.Default.Debug_IsCanSee);
        sb.Append(StringDecoder.GetString(1049254396)
                   + pic.Brand().IsVisible().ToString()
                   + StringDecoder.GetString(1049254388));
        sb.Append(Settings.Default.WhoPush);
        sb.Append(StringDecoder.GetString(1049254396)
                   + players.whoPush(pic.Brand().GetNumber())
                   + StringDecoder.GetString(1049254388));
        sb.Append(Settings.Default.Debug_Picture);
        sb.Append(StringDecoder.GetString(1049254373)
                   + pic.Location.X + StringDecoder.GetString(1049254376) + pic.Location.Y
                   + StringDecoder.GetString(1049254388));
        sb.Append(Settings.Default.Debug_Picture_Width);
        sb.Append(StringDecoder.GetString(1049254396)
                   + pic.Size.Width.ToString()
                   + StringDecoder.GetString(1049254388));
        sb.Append(Settings.Default.Debug_Picture_Height);
        sb.Append(StringDecoder.GetString(1049254396)
                   + pic.Size.Height.ToString()
                   + StringDecoder.GetString(1049254388));
        MessageBox.Show(sb.ToString(), Settings.Default.Debug);
    }

    /// <summary>
    /// Builds the same kind of report for a tile passed in directly, without the picture box
    /// position and size.
    /// </summary>
    public void ShowTileDebugInfo(IPositioned brick)
    {
        StringBuilder sbStrip;
        sbStrip = new StringBuilder();
        sbStrip.Append(brick.GetNumber().ToString()
                   + StringDecoder.GetString(1049254348) + brick.GetNumber()
                   + StringDecoder.GetString(1049254388));
        sbStrip.Append(Settings.Default.Debug_Number);
        sbStrip.Append(StringDecoder.GetString(1049254396)
                   + brick.GetNumber().ToString()
                   + StringDecoder.GetString(1049254388));
        sbStrip.Append(Settings.Default.Debug_Class);
        sbStrip.Append(StringDecoder.GetString(1049254396)
                   + brick.GetNumber()
                   + StringDecoder.GetString(1049254388));
        sbStrip.Append(Settings.Default.Debug_Source);
        sbStrip.Append(StringDecoder.GetString(1049254396)
                   + brick.GetColumn().ToString()
                   + StringDecoder.GetString(1049254388));
        sbStrip.Append(Settings.Default.Debug_Team);
        sbStrip.Append(StringDecoder.GetString(1049254396)
                   + brick.GetRow().ToString()
                   + StringDecoder.GetString(1049254388));
        sbStrip.Append(Settings.Default.Debug_IsCanSee);
        sbStrip.Append(StringDecoder.GetString(1049254396)
                   + brick.GetNumber().ToString()
                   + StringDecoder.GetString(1049254388));
        sbStrip.Append(Settings.Default.WhoPush);
        sbStrip.Append(StringDecoder.GetString(1049254396)
                   + players.whoPush(brick.GetNumber())
                   + StringDecoder.GetString(1049254388));
        MessageBox.Show(sbStrip.ToString(), Settings.Default.Debug);
    }

    protected Bitmap ResizeBitmap(Bitmap bmp, double bmpSize)
    {
        // Convert.ToInt16 rounds to the nearest integer (halves to even), e.g. 45 × 0.75 = 33.75
        // becomes 34, and throws OverflowException if a side exceeds 32767.
        int width = Convert.ToInt16(bmp.Width * bmpSize);
        int height = Convert.ToInt16(bmp.Height * bmpSize);
        Bitmap resized = new Bitmap(width, height);
        using (Graphics grp = System.Drawing.Graphics.FromImage(resized))
        {
            // The caller keeps ownership of bmp; only the new bitmap is returned.
            grp.DrawImage(bmp, 0, 0, width, height);
        }
        return resized;
    }

    protected void OnTileClick(object sender, EventArgs e)
    {
        TilePictureBox pic = (TilePictureBox)sender;
        // Ignored unless Game.IsPlayerTurn() is true and the seat.Down player is the current
        // mover.
        if (Game.IsPlayerTurn() && players.GetCurrentLocation() == seat.Down)
        {
            if (Game.playSound)
            {
                //***播放滑鼠點音樂***
                PlayTileSound(pic.Brand());
            }
            // When the table's hint text equals the literal 正常 the tile goes to HandleClaim; any
            // other hint plays it through the table.
            if (Game.table.getWhatHint() == "正常")
                Game.HandleClaim(pic.Brand());
            else 
            Game.table.playCardFromPlayers(pic.Brand());
        }
        // After any click the inspection handler is detached from this picture box, so its debug
        // popup no longer appears for it.
        pic.Click -= new EventHandler(OnTileDebugClick);
    }

    internal void PlayTileSound(IPositioned brick)
    {
        // SoundPlayer.Play returns at once and plays on another thread; the stream comes from
        // BrandImages for this tile.
        SoundPlayer soundPlayer = new System.Media.SoundPlayer();
        soundPlayer.Stream = BrandImages.GetBrandStream(brick);
        soundPlayer.Play();
    }
   

    public void RenderAll()
    {
        // Order matters only in the centre panel: discards first, then the deck when debugMode is
        // on.
        RenderNorthHand();
        RenderEastHand();
        RenderSouthHand();
        RenderWestHand();
        RenderTable();
        if (debugMode)
        {
            RenderHiddenTiles();
        }
    }

    public virtual void ClearPanels()
    {
        // Each panel is cleared on its own thread; when marshaled, the loop moves on to the next
        // panel.
        foreach (FlowLayoutPanel f in flowLayoutBricks)
        {
            if (f.InvokeRequired)
            {
                f.Invoke(new ClearPanelDelegate(clearBricks), f);
                continue;
            }
            clearBricks(f);
        }
    }

    private void clearBricks(FlowLayoutPanel flp)
    {
        DisposeControls(flp.Controls);
    }

    /// <summary>
    /// 卓から外す牌をその絵とともに解放する: Clear だけでは窓と絵がいつまでも残る
    /// </summary>
    private static void DisposeControls(Control.ControlCollection controls)
    {
        // Disposing a control removes it from its parent's collection, so the loop runs from the
        // end; e.g. with three tiles it visits indexes 2, 1, 0, each still present. Children go
        // first, and the image is read before Dispose.
        for (int i = controls.Count - 1; i >= 0; i--)
        {
            Control c = controls[i];
            DisposeControls(c.Controls);
            Image image = c is PictureBox ? ((PictureBox)c).Image : null;
            c.Dispose();
            if (image != null)
            {
                image.Dispose();
            }
        }
    }

    public virtual void ClearForm()
    {
        if (this.InvokeRequired)
        {
            this.Invoke(new ResetDelegate(clearControls));
            return;
        }
        clearControls();
    }

    private void clearControls()
    {
        // Disposes every control on the form, the five panels included; the panel array then holds
        // disposed panels until createBrickFrame fills it again.
        DisposeControls(this.Controls);
    }

    public void RefreshCurrentPlayer()
    {
        // The OnRefreshing hook runs on the UI thread first; the base hook does nothing, so any
        // clearing is up to an override. Then only the current mover's hand is redrawn, mapped to
        // a screen side by seat.getRealPlace; a location outside the four sides redraws nothing.
        if (this.InvokeRequired)
        {
            this.Invoke(new ResetDelegate(OnRefreshing));
        }
        else
        {
            OnRefreshing();
        }
        switch (seat.getRealPlace(players.GetCurrentLocation()))
        {
            case location.East:
                RenderEastHand();
                break;
            case location.North:
                RenderNorthHand();
                break;
            case location.West:
                RenderWestHand();
                break;
            case location.South:
                RenderSouthHand();
                break;
        }
    }

    protected virtual void OnBeforeRefresh()
    {

    }

    public void RefreshAllHands()
    {
        // The OnBeforeRefresh hook runs on the UI thread, then all four hands are redrawn.
        if (this.InvokeRequired)
        {
            this.Invoke(new RefreshDelegate(OnBeforeRefresh));
        }
        else
        {
            OnBeforeRefresh();
        }
        RenderEastHand();
        RenderNorthHand();
        RenderWestHand();
        RenderSouthHand();
    }

    public void RefreshTurnView()
    {
        // Same steps as RefreshCurrentPlayer.
        if (this.InvokeRequired)
        {
            this.Invoke(new ResetDelegate(OnRefreshing));    
        }
        else
        {
            OnRefreshing();    
        }
        switch (seat.getRealPlace(players.GetCurrentLocation()))
        {
            case location.East:
                RenderEastHand();
                break;
            case location.North:
                RenderNorthHand();
                break;
            case location.West:
                RenderWestHand();
                break;
            case location.South:
                RenderSouthHand();
                break;
        }
    }

    protected virtual void OnRefreshing()
    {
    }

    protected virtual void ClearCenterPanel()
    {
        // Only the centre panel's tiles are disposed; the hands stay.
        DisposeControls(flowLayoutBricks[(int)location.Table].Controls);
    }

    public void ClearTable()
    {
        if (this.InvokeRequired)
        {
            this.Invoke(new ResetDelegate(ClearCenterPanel));
        }
        else
        {
            ClearCenterPanel();
        }
        // Redraws the discards only; the debug deck view is not redrawn here.
        RenderTable();
    }

    /// <summary>
    /// 每局遊戲清空時會執行的Function
    /// </summary>
    public virtual void ResetGame()
    {
        // Refreshes the title and the result window, then copies the message-box setting back into
        // the players.
        UpdateTitle();
        ShowResults();
        players.showMessageBox = showMessageBoxItem.Checked;
    }

    private void Game_NewGame_Click(object sender, EventArgs e)
    {
        this.Game.NewGame();
    }

    private void Game_about_Click(object sender, EventArgs e)
    {
        Game.ShowInfo();
    }

    private void Game_Exit_Click(object sender, EventArgs e)
    {
        Game.ExitApplication();
    }

    private void Game_showMessage_Click(object sender, EventArgs e)
    {
        // Toggling Checked raises CheckedChanged, which forwards the new state to Game.
        if (showMessageBoxItem.Checked)
            showMessageBoxItem.Checked = false;
        else
            showMessageBoxItem.Checked = true;
    }

    private void Game_RunRoundTime_Slow_Click(object sender, EventArgs e)
    {
        // The three speed items act as a radio group: the clicked one is checked, the others
        // cleared, and its interval from settings goes to Game.
        Game_RunRoundTime_Slow.Checked = true;
        Game_RunRoundTime_Normal.Checked = false;
        Game_RunRoundTime_Quick.Checked = false;
        Game.SetTimerInterval(Settings.Default.RunRoundTime_Slow);
    }

    private void Game_RunRoundTime_Normal_Click(object sender, EventArgs e)
    {
        Game_RunRoundTime_Slow.Checked = false;
        Game_RunRoundTime_Normal.Checked = true;
        Game_RunRoundTime_Quick.Checked = false;
        Game.SetTimerInterval(Settings.Default.RunRoundTime_Normal);
    }

    private void Game_RunRoundTime_Quick_Click(object sender, EventArgs e)
    {
        Game_RunRoundTime_Slow.Checked = false;
        Game_RunRoundTime_Normal.Checked = false;
        Game_RunRoundTime_Quick.Checked = true;
        Game.SetTimerInterval(Settings.Default.RunRoundTime_Quick);
    }

    private void Game_SaveGame_Click(object sender, EventArgs e)
    {
        Game.SaveGame();
    }

    private void Game_LoadGame_Click(object sender, EventArgs e)
    {
        this.Game.LoadGame();
    }

    private void Game_setPlaySound_Click(object sender, EventArgs e)
    {
        // Toggling Checked raises CheckedChanged, which sets Game.playSound.
        if (Game_setPlaySound.Checked)
            Game_setPlaySound.Checked = false;
        else
            Game_setPlaySound.Checked = true;            
    }

    private void Game_PlayerNames_Click(object sender, EventArgs e)
    {
        // Ignored before any players exist; the dialog is modal and disposed when it closes.
        if (players != null)
        {
            PlayerNamesForm form = new PlayerNamesForm();
            form.SetPlayers(players);
            form.ShowDialog();
            form.Dispose();
        }
    }

    private void Game_NewOnlineGame_Click(object sender, EventArgs e)
    {
        Game.table.Show();
    }

    private void Game_TableColor_Click(object sender, EventArgs e)
    {
        // The picker receives this form, is shown modally and disposed afterwards.
        ColorPickerForm picker = new ColorPickerForm(this);
        picker.ShowDialog();
        picker.Dispose();
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        this.Game_RightClick = new System.Windows.Forms.ContextMenuStrip(this.components);
        this.Game_Game = new System.Windows.Forms.ToolStripMenuItem();
        this.Game_NewGame = new System.Windows.Forms.ToolStripMenuItem();
        this.Game_SaveGame = new System.Windows.Forms.ToolStripMenuItem();
        this.Game_LoadGame = new System.Windows.Forms.ToolStripMenuItem();
        this.Game_OnlineGame = new System.Windows.Forms.ToolStripMenuItem();
        this.Game_NewOnlineGame = new System.Windows.Forms.ToolStripMenuItem();
        this.Game_config = new System.Windows.Forms.ToolStripMenuItem();
        this.showMessageBoxItem = new System.Windows.Forms.ToolStripMenuItem();
        this.Game_RunRoundTime = new System.Windows.Forms.ToolStripMenuItem();
        this.Game_RunRoundTime_Slow = new System.Windows.Forms.ToolStripMenuItem();
        this.Game_RunRoundTime_Normal = new System.Windows.Forms.ToolStripMenuItem();
        this.Game_RunRoundTime_Quick = new System.Windows.Forms.ToolStripMenuItem();
        this.Game_setPlaySound = new System.Windows.Forms.ToolStripMenuItem();
        this.Game_PlayerNames = new System.Windows.Forms.ToolStripMenuItem();
        this.Game_TableColor = new System.Windows.Forms.ToolStripMenuItem();
        this.Game_AboutMe = new System.Windows.Forms.ToolStripMenuItem();
        this.Game_ContextMenuStripitem1 = new System.Windows.Forms.ToolStripSeparator();
        this.Game_Exit = new System.Windows.Forms.ToolStripMenuItem();
        this.Game_RightClick.SuspendLayout();
        this.SuspendLayout();
        // 
        // Game_RightClick
        // 
        this.Game_RightClick.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.Game_Game,
        this.Game_OnlineGame,
        this.Game_config,
        this.Game_AboutMe,
        this.Game_ContextMenuStripitem1,
        this.Game_Exit});
        this.Game_RightClick.Name = "Game_RightClick";
        this.Game_RightClick.Size = new System.Drawing.Size(123, 120);
        // 
        // Game_Game
        // 
        this.Game_Game.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.Game_NewGame,
        this.Game_SaveGame,
        this.Game_LoadGame});
        this.Game_Game.Name = "Game_Game";
        this.Game_Game.Size = new System.Drawing.Size(122, 22);
        this.Game_Game.Text = Settings.Default.GameMenu;
        // 
        // Game_NewGame
        // 
        this.Game_NewGame.Name = "Game_NewGame";
        this.Game_NewGame.Size = new System.Drawing.Size(122, 22);
        this.Game_NewGame.Text = Settings.Default.NewGame;
        this.Game_NewGame.Click += new System.EventHandler(this.Game_NewGame_Click);
        // 
        // Game_SaveGame
        // 
        this.Game_SaveGame.Name = "Game_SaveGame";
        this.Game_SaveGame.ShortcutKeyDisplayString = "";
        this.Game_SaveGame.Size = new System.Drawing.Size(122, 22);
        this.Game_SaveGame.Text = Settings.Default.SaveGame;
        this.Game_SaveGame.Click += new System.EventHandler(this.Game_SaveGame_Click);
        // 
        // Game_LoadGame
        // 
        this.Game_LoadGame.Name = "Game_LoadGame";
        this.Game_LoadGame.Size = new System.Drawing.Size(122, 22);
        this.Game_LoadGame.Text = Settings.Default.LoadGame;
        this.Game_LoadGame.Click += new System.EventHandler(this.Game_LoadGame_Click);
        // 
        // Game_OnlineGame
        // 
        this.Game_OnlineGame.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.Game_NewOnlineGame});
        this.Game_OnlineGame.Name = "Game_OnlineGame";
        this.Game_OnlineGame.Size = new System.Drawing.Size(122, 22);
        this.Game_OnlineGame.Tag = "";
        this.Game_OnlineGame.Text = Settings.Default.OnlineGame;

        // 
        // Game_NewOnlineGame
        // 
        this.Game_NewOnlineGame.Name = "Game_NewOnlineGame";
        this.Game_NewOnlineGame.Size = new System.Drawing.Size(175, 22);
        this.Game_NewOnlineGame.Text = Settings.Default.NewOnlineGame;
        this.Game_NewOnlineGame.Click += new System.EventHandler(this.Game_NewOnlineGame_Click);

        // 
        // Game_config
        // 
        this.Game_config.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.showMessageBoxItem,
        this.Game_RunRoundTime,
        this.Game_setPlaySound,
        this.Game_PlayerNames,
        this.Game_TableColor});
        this.Game_config.Name = "Game_config";
        this.Game_config.Size = new System.Drawing.Size(122, 22);
        this.Game_config.Text = Settings.Default.Config;
        // 
        // showMessageBoxItem
        // 
        this.showMessageBoxItem.Checked = true;
        this.showMessageBoxItem.CheckState = System.Windows.Forms.CheckState.Checked;
        this.showMessageBoxItem.Name = "Game_setShowMessage";
        this.showMessageBoxItem.Size = new System.Drawing.Size(122, 22);
        this.showMessageBoxItem.Text = Settings.Default.ShowMessageBox;
        this.showMessageBoxItem.Click += new System.EventHandler(this.Game_showMessage_Click);
        // 
        // Game_RunRoundTime
        // 
        this.Game_RunRoundTime.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.Game_RunRoundTime_Slow,
        this.Game_RunRoundTime_Normal,
        this.Game_RunRoundTime_Quick});
        this.Game_RunRoundTime.Name = "Game_RunRoundTime";
        this.Game_RunRoundTime.Size = new System.Drawing.Size(122, 22);
        this.Game_RunRoundTime.Text = Settings.Default.RunRoundTime_Menu;
        // 
        // Game_RunRoundTime_Slow
        // 
        this.Game_RunRoundTime_Slow.Name = "Game_RunRoundTime_Slow";
        this.Game_RunRoundTime_Slow.Size = new System.Drawing.Size(110, 22);
        this.Game_RunRoundTime_Slow.Text = Settings.Default.RunRoundTime_Slow_Text;
        this.Game_RunRoundTime_Slow.Click += new System.EventHandler(this.Game_RunRoundTime_Slow_Click);
        // 
        // Game_RunRoundTime_Normal
        // 
        this.Game_RunRoundTime_Normal.Checked = true;
        this.Game_RunRoundTime_Normal.CheckState = System.Windows.Forms.CheckState.Checked;
        this.Game_RunRoundTime_Normal.Name = "Game_RunRoundTime_Normal";
        this.Game_RunRoundTime_Normal.Size = new System.Drawing.Size(110, 22);
        this.Game_RunRoundTime_Normal.Text = Settings.Default.RunRoundTime_Normal_Text;
        this.Game_RunRoundTime_Normal.Click += new System.EventHandler(this.Game_RunRoundTime_Normal_Click);
        // 
        // Game_RunRoundTime_Quick
        // 
        this.Game_RunRoundTime_Quick.Name = "Game_RunRoundTime_Quick";
        this.Game_RunRoundTime_Quick.Size = new System.Drawing.Size(110, 22);
        this.Game_RunRoundTime_Quick.Text = Settings.Default.RunRoundTime_Quick_Text;
        this.Game_RunRoundTime_Quick.Click += new System.EventHandler(this.Game_RunRoundTime_Quick_Click);
        // 
        // Game_setPlaySound
        // 
        this.Game_setPlaySound.Checked = true;
        this.Game_setPlaySound.CheckState = System.Windows.Forms.CheckState.Checked;
        this.Game_setPlaySound.Name = "Game_setPlaySound";
        this.Game_setPlaySound.Size = new System.Drawing.Size(122, 22);
        this.Game_setPlaySound.Text = Settings.Default.PlaySound_Menu;
        this.Game_setPlaySound.Click += new System.EventHandler(this.Game_setPlaySound_Click);
        // 
        // Game_PlayerNames
        // 
        this.Game_PlayerNames.Name = "Game_PlayerNames";
        this.Game_PlayerNames.Size = new System.Drawing.Size(122, 22);
        this.Game_PlayerNames.Text = Settings.Default.PlayerNameConfigTitle;
        this.Game_PlayerNames.Click += new System.EventHandler(this.Game_PlayerNames_Click);
        // 
        // Game_TableColor
        // 
        this.Game_TableColor.Name = "Game_TableColor";
        this.Game_TableColor.Size = new System.Drawing.Size(122, 22);
        this.Game_TableColor.Text = "Table colour";
        this.Game_TableColor.Click += new System.EventHandler(this.Game_TableColor_Click);
        // 
        // Game_AboutMe
        // 
        this.Game_AboutMe.Name = "Game_AboutMe";
        this.Game_AboutMe.Size = new System.Drawing.Size(122, 22);
        this.Game_AboutMe.Text = Settings.Default.About;
        this.Game_AboutMe.Click += new System.EventHandler(this.Game_about_Click);
        // 
        // Game_ContextMenuStripitem1
        // 
        this.Game_ContextMenuStripitem1.Name = "Game_ContextMenuStripitem1";
        this.Game_ContextMenuStripitem1.Size = new System.Drawing.Size(119, 6);
        // 
        // Game_Exit
        // 
        this.Game_Exit.Name = "Game_Exit";
        this.Game_Exit.Size = new System.Drawing.Size(122, 22);
        this.Game_Exit.Text = Settings.Default.Exit;
        this.Game_Exit.Click += new System.EventHandler(this.Game_Exit_Click);
        // 
        // MahjongTableForm
        // 
        this.AllowDrop = true;
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.Color.DarkSeaGreen;
        this.ClientSize = new System.Drawing.Size(662, 693);
        this.ContextMenuStrip = this.Game_RightClick;
        this.DoubleBuffered = true;
        this.Name = "Game";
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        this.Text = Settings.Default.Title;
        this.Game_RightClick.ResumeLayout(false);
        this.ResumeLayout(false);

    }

    #endregion

    private ToolStripSeparator Game_ContextMenuStripitem1;

    /// <summary>
    /// Delegate types for the Invoke calls that move work onto the UI thread.
    /// </summary>
    private delegate void SetPanelsDelegate(FlowLayoutPanel[] panels);
    private delegate void UpdateDelegate();
    public delegate void AddTileDelegate(location column, TilePictureBox pic);
    private delegate void ClearPanelDelegate(FlowLayoutPanel f);
    private delegate void RefreshDelegate();
    private delegate void ResetDelegate();
    private delegate void LayoutDelegate();
}
