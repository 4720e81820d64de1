/*
 * Runs the turn loop of a networked game over the shared table connection, in a host or client
 * role chosen by the table's mode. The host draws, discards and decides claims, then broadcasts
 * the whole AllPlayers state. A client replaces its copy with each broadcast in HandleNewPlayers
 * and forwards its own discards and claim answers. Incoming table events reach HandleNewPlayers,
 * HandleTile and HandleCheckUser through table.Invoke. On the host a game runs NewGame, then
 * StartRound, then ProcessTurn, which calls HandleClaim, which calls ProcessTurn again for the
 * next turn.
 */
using System.Windows.Forms;
using Mahjong.Control;

public sealed class LocalGameController : GameController {
  internal bool isStarted;
  private CheckUser checkUser;
  private bool pendingAction;

  /// <summary>
  /// The form must be a MahjongTableForm or the cast throws. A start request clears isStarted, so
  /// the next received AllPlayers builds a fresh board.
  /// </summary>
  public LocalGameController(Form form) : base(form) {
    mainForm = (MahjongTableForm)form;
    mainForm.Game = this;
    table.roomState = this;
    table.AddStartRequested(delegate { isStarted = false; });
    table.AddAllPlayersReceived(delegate (object sender, System.EventArgs e) { table.Invoke(new System.Action<AllPlayers>(HandleNewPlayers), sender); });
    table.AddPlayerDataReceived(delegate (object sender, System.EventArgs e) { table.Invoke(new System.Action<IPositioned>(HandleTile), sender); });
    table.AddCheckUserReceived(delegate (object sender, System.EventArgs e) { table.Invoke(new System.Action<CheckUser>(HandleCheckUser), sender); });
  }

  // a client answers the claim it is offered; the host applies the answer it waits for
  private void HandleCheckUser(CheckUser checker) {
    // Stored both in checkUser, which HandleTile reads to open the dialog, and in answer.
    SetCheckUser(checker);
    answer = checker;
    if (!IsServer()) {
      HandleTile(checker.Brand);
    }
  }

  public override void NewGame() {
    mainForm.ClearForm();
    // Four seats with 16 tiles per hand; the wall total is recorded in sumBrands.
    allPlayers = new AllPlayers(4, 16);
    allPlayers.sumBrands = deck.GetTileTotal();
    SetPlayerFlags();
    mainForm.StartGame(allPlayers);
    // SetSeating advances the turn four times, so dealing and the broadcast start from the same
    // seat as before.
    SetSeating();
    DealTiles();
    if (IsServer()) {
      table.SendAllPlayers(allPlayers);
    }
    // Set before StartRound so that a later HandleNewPlayers only re-renders instead of starting a
    // new board.
    isStarted = true;
    StartRound();
  }

  internal void HandleNewPlayers(AllPlayers new_players) {
    allPlayers = new_players;
    if (!isStarted) {
      mainForm.StartGame(new_players);
      isStarted = true;
      OnLoaded();
      RefreshTable();
      return;
    }
    mainForm.SetPlayers(new_players);
    mainForm.ClearPanels();
    mainForm.RenderAll();
    RefreshTable();
  }

  internal void ShowMessage(int i) {
    MessageBox.Show(i.ToString());
  }

  internal void HandleTile(IPositioned brand) {
    // With a pending offer on the local seat's turn, the modal dialog blocks until a button closes
    // it, and the resulting CheckUser is sent. Otherwise the host rebroadcasts and processes the
    // tile as a claim.
    if (IsMyTurn() && checkUser != null) {
      ActionDialog dialog = new ActionDialog(this, checkUser);
      dialog.SetResponding(true);
      dialog.SetButtonsEnabled(checkUser.Chow, checkUser.Pong, checkUser.Kong, checkUser.DarkKong, checkUser.Win);
      dialog.ShowDialog();
      table.SendCheckUser(dialog.GetCheckUser());
      dialog.Dispose();
      return;
    }
    if (IsServer()) {
      table.SendAllPlayers(allPlayers);
      HandleClaim(brand);
    }
  }

  internal void SetCheckUser(CheckUser checker) {
    checkUser = checker;
    if (IsServer()) {
      // Only the host tracks a pending answer; SkipClaim clears it.
      pendingAction = true;
    }
  }

  internal override void StartRound() {
    mainForm.RenderAll();
    RefreshTable();
    skipTurn = false;
    claimed = false;
    // Each pass replaces flowers and sorts the hand of the seat holding the turn; four NextPlayer
    // calls bring the turn back to the starting seat.
    for (int i = 0; i < 4; i++) {
      allPlayers.PrepareHand();
      allPlayers.ArrangeHand();
      mainForm.RefreshCurrentPlayer();
      allPlayers.NextPlayer();
    }
    if (IsServer()) {
      table.SendAllPlayers(allPlayers);
    }
    ProcessTurn();
  }

  internal override void ProcessTurn() {
    try {
      if (skipTurn) {
        skipTurn = false;
      } else {
        ProcessDraw();
      }
      if (!IsPlayerTurn()) {
        HandleClaim(NextDiscard());
      } else {
        RefreshTable();
      }
      if (IsServer()) {
        table.SendAllPlayers(allPlayers);
      }
    } catch (GameException) {
      MessageBox.Show(Mahjong.Properties.Settings.Default.FlowEnd);
      mainForm.ClearPanels();
      deck = new TileDeck();
      allPlayers.SetFlowed(true);
      DealTiles();
      StartRound();
    } catch (BrandPlayerException) {
      MessageBox.Show(Mahjong.Properties.Settings.Default.ErrorBrandPlayer);
    }
    mainForm.ClearPanels();
    mainForm.RenderAll();
  }

  internal override void HandleClaim(IPositioned brand) {
    // A client whose seat holds the turn sends its tile to the host. Only the host discards,
    // advances the turn when DiscardTile returns true, and moves on to the next turn.
    if (IsMyTurn() && !IsServer()) {
      table.SendPlayerRecord(brand);
    }
    if (IsServer() && DiscardTile(brand)) {
      allPlayers.NextPlayer();
      RefreshTable();
      table.SendAllPlayers(allPlayers);
    }
    if (IsServer()) {
      ProcessTurn();
    }
  }

  internal override bool DiscardTile(IPositioned brand) {
    allPlayers.GetCurrentPlayer().DiscardBrand(brand);
    allPlayers.AddDiscard(brand);
    table.SendAllPlayers(allPlayers);
    allPlayers.ArrangeHand();
    mainForm.ClearPanels();
    mainForm.RenderAll();
    RefreshTable();
    if (!IsServer()) {
      table.SendPlayerRecord(brand);
    }
    return CanAct(brand);
  }

  internal override void ShowClaimDialog(CheckUser checker) {
    if (IsMyTurn()) {
      base.ShowClaimDialog(checker);
      return;
    }
    table.SendAllPlayers(allPlayers);
    // The remote seat receives a copy with Pass forced to true, so it can always decline.
    table.SendCheckUser(new CheckUser(checker.Chow, checker.Pong, checker.Kong, checker.DarkKong, checker.Win, true, checker.Brand));
    currentBrand = checker.Brand;
    table.SendAllPlayers(allPlayers);
  }

  internal override void SkipClaim(IPositioned brand) {
    base.SkipClaim(brand);
    pendingAction = false;
  }

  internal override void SetPlayerFlags() {
    // Each threshold adds one seat. With a count of 2, West, North and East are flagged and South
    // is not.
    if (table.PlayerCount() >= 3) {
      allPlayers.isPlayer[(int)location.South] = true;
    }
    if (table.PlayerCount() >= 2) {
      allPlayers.isPlayer[(int)location.West] = true;
    }
    if (table.PlayerCount() >= 1) {
      allPlayers.isPlayer[(int)location.North] = true;
    }
    if (table.PlayerCount() >= 0) {
      allPlayers.isPlayer[(int)location.East] = true;
    }
  }

  internal override void SetSeating() {
    // The seat holding the turn is drawn at the bottom, and the following seats go right, up and
    // left; allPlayers.place then refers to the same seat object.
    mainForm.seat.Down = allPlayers.GetCurrentLocation();
    allPlayers.NextPlayer();
    mainForm.seat.Right = allPlayers.GetCurrentLocation();
    allPlayers.NextPlayer();
    mainForm.seat.Up = allPlayers.GetCurrentLocation();
    allPlayers.NextPlayer();
    mainForm.seat.Left = allPlayers.GetCurrentLocation();
    allPlayers.NextPlayer();
    allPlayers.place = mainForm.seat;
  }

  internal override void OnLoaded() {
    // Each of three modes fixes its own rotation of seats; any other mode keeps the current seat
    // assignment.
    if (table.GetMode() == StringDecoder.GetString(1049253562)) {
      mainForm.seat.Up = location.South;
      mainForm.seat.Right = location.West;
      mainForm.seat.Down = location.North;
      mainForm.seat.Left = location.East;
    } else if (table.GetMode() == StringDecoder.GetString(1049253446)) {
      mainForm.seat.Up = location.East;
      mainForm.seat.Right = location.South;
      mainForm.seat.Down = location.West;
      mainForm.seat.Left = location.North;
    }
    if (table.GetMode() == StringDecoder.GetString(1049253474)) {
      mainForm.seat.Up = location.North;
      mainForm.seat.Right = location.East;
      mainForm.seat.Down = location.South;
      mainForm.seat.Left = location.West;
    }
    allPlayers.place = mainForm.seat;
  }

  internal override void RefreshTable() {
    base.RefreshTable();
  }

  private bool IsMyTurn() {
    // The bottom seat is treated as the local seat.
    return allPlayers.GetCurrentLocation() == mainForm.seat.Down;
  }

  private bool IsServer() {
    return table.GetMode() == StringDecoder.GetString(1049253419);
  }
}
