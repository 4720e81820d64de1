/*
 * Shows the claim choices for one tile (chow, pong, kong, concealed kong, win, pass) and turns a
 * click into one action. In responding mode the click is written into the shared CheckUser and
 * sent through controller.table. Otherwise the matching controller method is called directly with
 * the CheckUser's tile. Every button closes the dialog after acting, and the caller enables the
 * buttons through SetButtonsEnabled or EnableButtons before showing it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Mahjong.Control;

public sealed class ActionDialog : Form {
  private GameController controller;
  /// <summary>
  /// False unless SetResponding is called; it decides between sending the choice and acting on the
  /// controller.
  /// </summary>
  private bool responding;
  private CheckUser checkUser;
  private System.ComponentModel.IContainer components;
  private Button chowButton;
  private Button pongButton;
  private Button kongButton;
  private Button winButton;
  private Button passButton;
  private Button darkKongButton;

  public ActionDialog(GameController controller, CheckUser checker) {
    InitializeComponent();
    this.controller = controller;
    this.checkUser = checker;
  }

  private void ActionDialog_Load(object sender, EventArgs e) {
    chowButton.Text = Mahjong.Properties.Settings.Default.Chow;
    pongButton.Text = Mahjong.Properties.Settings.Default.Pong;
    kongButton.Text = Mahjong.Properties.Settings.Default.Kong;
    winButton.Text = Mahjong.Properties.Settings.Default.Win;
    passButton.Text = Mahjong.Properties.Settings.Default.Pass;
    darkKongButton.Text = Mahjong.Properties.Settings.Default.DarkKong;
    // The title names the player whose turn it is, found by using the turn location as an index
    // into the names array, which is not necessarily the local player.
    string playerName = controller.allPlayers.GetPlayerNames()[(int)controller.allPlayers.state];
    // Word tiles are shown by their name; other tiles by their number followed by their kind.
    if (checkUser.Brand.GetKind() == Mahjong.Properties.Settings.Default.Wordtiles) {
      Mahjong.Brands.WordBrand word = (Mahjong.Brands.WordBrand)checkUser.Brand;
      this.Text = string.Concat(playerName, StringDecoder.GetString(1049251954), word.GetName());
      return;
    }
    this.Text = string.Concat(playerName, StringDecoder.GetString(1049251954), checkUser.Brand.GetNumber().ToString(), checkUser.Brand.GetKind());
  }

  public void SetResponding(bool new_responding) {
    responding = new_responding;
  }

  public bool IsResponding() {
    return responding;
  }

  public void SetCheckUser(CheckUser new_checker) {
    checkUser = new_checker;
  }

  public CheckUser GetCheckUser() {
    return checkUser;
  }

  /// <summary>
  /// Leaves the pass button untouched, so it keeps its current state; EnableButtons also sets pass
  /// from the CheckUser.
  /// </summary>
  public void SetButtonsEnabled(bool chow, bool pong, bool kong, bool darkKong, bool win) {
    chowButton.Enabled = chow;
    pongButton.Enabled = pong;
    kongButton.Enabled = kong;
    winButton.Enabled = win;
    darkKongButton.Enabled = darkKong;
  }

  public void EnableButtons(CheckUser checker) {
    chowButton.Enabled = checker.Chow;
    pongButton.Enabled = checker.Pong;
    kongButton.Enabled = checker.Kong;
    winButton.Enabled = checker.Win;
    darkKongButton.Enabled = checker.DarkKong;
    passButton.Enabled = checker.Pass;
  }

  /// <summary>
  /// All six flags are overwritten so only the chosen one is true, and the dialog's own CheckUser
  /// instance is changed, so GetCheckUser afterwards returns this choice.
  /// </summary>
  private void SendChoice(bool chow, bool pong, bool kong, bool darkKong, bool win, bool pass) {
    checkUser.Chow = chow;
    checkUser.Pong = pong;
    checkUser.Kong = kong;
    checkUser.DarkKong = darkKong;
    checkUser.Win = win;
    checkUser.Pass = pass;
    controller.table.SendCheckUser(checkUser);
  }

  private void chowButton_Click(object sender, EventArgs e) {
    if (responding) {
      SendChoice(true, false, false, false, false, false);
    } else {
      controller.DoChow(checkUser.Brand);
    }
    Close();
  }

  private void pongButton_Click(object sender, EventArgs e) {
    if (responding) {
      SendChoice(false, true, false, false, false, false);
    } else {
      controller.DoPong(checkUser.Brand);
    }
    Close();
  }

  private void kongButton_Click(object sender, EventArgs e) {
    if (responding) {
      SendChoice(false, false, true, false, false, false);
    } else {
      controller.DoKong(checkUser.Brand);
    }
    Close();
  }

  private void winButton_Click(object sender, EventArgs e) {
    if (responding) {
      SendChoice(false, false, false, false, true, false);
    } else {
      controller.DoWin(checkUser.Brand);
    }
    Close();
  }

  private void passButton_Click(object sender, EventArgs e) {
    if (responding) {
      SendChoice(false, false, false, false, false, true);
    } else {
      // Passing outside responding mode goes to SkipClaim, which on a LocalGameController also
      // clears its pending action.
      controller.SkipClaim(checkUser.Brand);
    }
    Close();
  }

  private void darkKongButton_Click(object sender, EventArgs e) {
    if (responding) {
      SendChoice(false, false, false, true, false, false);
    } else {
      controller.DoDarkKong(checkUser.Brand);
    }
    Close();
  }

  protected override void Dispose(bool disposing) {
    if (disposing && components != null) {
      components.Dispose();
    }
    base.Dispose(disposing);
  }

  /// <summary>
  /// Buttons sit in one row, 43 wide with 6-pixel gaps: chow at 12, pong 61, kong 110, concealed
  /// kong 159, win 208, pass 257. Chow, pong, kong and win start disabled, while pass and concealed
  /// kong start enabled. ControlBox is off, so the title bar has no close button.
  /// </summary>
  private void InitializeComponent() {
    chowButton = new Button();
    pongButton = new Button();
    kongButton = new Button();
    winButton = new Button();
    passButton = new Button();
    darkKongButton = new Button();
    this.SuspendLayout();
    //
    // chowButton
    //
    chowButton.Enabled = false;
    chowButton.Location = new Point(12, 7);
    chowButton.Name = StringDecoder.GetString(1049251960);
    chowButton.Size = new Size(43, 23);
    chowButton.TabIndex = 0;
    chowButton.UseVisualStyleBackColor = true;
    chowButton.Click += new EventHandler(chowButton_Click);
    //
    // pongButton
    //
    pongButton.Enabled = false;
    pongButton.Location = new Point(61, 7);
    pongButton.Name = StringDecoder.GetString(1049251951);
    pongButton.Size = new Size(43, 23);
    pongButton.TabIndex = 1;
    pongButton.UseVisualStyleBackColor = true;
    pongButton.Click += new EventHandler(pongButton_Click);
    //
    // kongButton
    //
    kongButton.Enabled = false;
    kongButton.Location = new Point(110, 7);
    kongButton.Name = StringDecoder.GetString(1049251858);
    kongButton.Size = new Size(43, 23);
    kongButton.TabIndex = 1;
    kongButton.UseVisualStyleBackColor = true;
    kongButton.Click += new EventHandler(kongButton_Click);
    //
    // winButton
    //
    winButton.Enabled = false;
    winButton.Location = new Point(208, 7);
    winButton.Name = StringDecoder.GetString(1049251865);
    winButton.Size = new Size(43, 23);
    winButton.TabIndex = 1;
    winButton.UseVisualStyleBackColor = true;
    winButton.Click += new EventHandler(winButton_Click);
    //
    // passButton
    //
    passButton.Location = new Point(257, 7);
    passButton.Name = StringDecoder.GetString(1049251855);
    passButton.Size = new Size(43, 23);
    passButton.TabIndex = 2;
    passButton.UseVisualStyleBackColor = true;
    passButton.Click += new EventHandler(passButton_Click);
    //
    // darkKongButton
    //
    darkKongButton.Location = new Point(159, 7);
    darkKongButton.Name = StringDecoder.GetString(1049251890);
    darkKongButton.Size = new Size(43, 23);
    darkKongButton.TabIndex = 3;
    darkKongButton.UseVisualStyleBackColor = true;
    darkKongButton.Click += new EventHandler(darkKongButton_Click);
    //
    // ActionDialog
    //
    this.AutoScaleDimensions = new SizeF(6f, 12f);
    this.AutoScaleMode = AutoScaleMode.Font;
    this.ClientSize = new Size(316, 38);
    this.ControlBox = false;
    this.Controls.Add(darkKongButton);
    this.Controls.Add(passButton);
    this.Controls.Add(winButton);
    this.Controls.Add(kongButton);
    this.Controls.Add(pongButton);
    this.Controls.Add(chowButton);
    this.MaximizeBox = false;
    this.MinimizeBox = false;
    this.Name = StringDecoder.GetString(1049251877);
    this.RightToLeft = RightToLeft.No;
    this.ShowIcon = false;
    this.StartPosition = FormStartPosition.CenterScreen;
    this.Load += new EventHandler(ActionDialog_Load);
    this.ResumeLayout(false);
  }
}
