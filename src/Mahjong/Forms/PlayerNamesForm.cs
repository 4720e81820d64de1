/*
 * Lets the user rename the four seats of an AllPlayers given through SetPlayers. OK writes each
 * non-empty text box into the names array at its seat's index and closes. An empty box keeps the
 * old name, and Cancel closes with no change.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Mahjong.Control;

public sealed class PlayerNamesForm : Form {
  private AllPlayers players;
  private System.ComponentModel.IContainer components;
  private Label eastLabel;
  private Label northLabel;
  private Label westLabel;
  private Label southLabel;
  private TextBox eastTextBox;
  private TextBox northTextBox;
  private TextBox westTextBox;
  private TextBox southTextBox;
  private Button okButton;
  private Button cancelButton;
  private Label playerLabel;

  public PlayerNamesForm() {
    InitializeComponent();
  }

  public void SetPlayers(AllPlayers new_players) {
    players = new_players;
  }

  public AllPlayers GetPlayers() {
    return players;
  }

  private void cancelButton_Click(object sender, EventArgs e) {
    Close();
  }

  private void okButton_Click(object sender, EventArgs e) {
    // GetPlayerNames returns the array itself, so these writes change the AllPlayers directly.
    // SetPlayers must have been called before OK is clicked.
    if (northTextBox.Text != string.Empty) {
      players.GetPlayerNames()[(int)location.North] = northTextBox.Text;
    }
    if (eastTextBox.Text != string.Empty) {
      players.GetPlayerNames()[(int)location.East] = eastTextBox.Text;
    }
    if (southTextBox.Text != string.Empty) {
      players.GetPlayerNames()[(int)location.South] = southTextBox.Text;
    }
    if (westTextBox.Text != string.Empty) {
      players.GetPlayerNames()[(int)location.West] = westTextBox.Text;
    }
    Close();
  }

  protected override void Dispose(bool disposing) {
    if (disposing && components != null) {
      components.Dispose();
    }
    base.Dispose(disposing);
  }

  private void InitializeComponent() {
    eastLabel = new Label();
    northLabel = new Label();
    westLabel = new Label();
    southLabel = new Label();
    eastTextBox = new TextBox();
    northTextBox = new TextBox();
    westTextBox = new TextBox();
    southTextBox = new TextBox();
    okButton = new Button();
    cancelButton = new Button();
    playerLabel = new Label();
    this.SuspendLayout();
    //
    // eastLabel
    //
    eastLabel.AutoSize = true;
    eastLabel.Location = new Point(12, 9);
    eastLabel.Name = StringDecoder.GetString(1049254972);
    eastLabel.Size = new Size(17, 12);
    eastLabel.TabIndex = 0;
    eastLabel.Text = Mahjong.Properties.Settings.Default.East;
    //
    // northLabel
    //
    northLabel.AutoSize = true;
    northLabel.Location = new Point(12, 38);
    northLabel.Name = StringDecoder.GetString(1049254958);
    northLabel.Size = new Size(17, 12);
    northLabel.TabIndex = 1;
    northLabel.Text = Mahjong.Properties.Settings.Default.Nouth;
    //
    // westLabel
    //
    westLabel.AutoSize = true;
    westLabel.Location = new Point(12, 67);
    westLabel.Name = StringDecoder.GetString(1049255376);
    westLabel.Size = new Size(17, 12);
    westLabel.TabIndex = 2;
    westLabel.Text = Mahjong.Properties.Settings.Default.West;
    //
    // southLabel
    //
    southLabel.AutoSize = true;
    southLabel.Location = new Point(12, 98);
    southLabel.Name = StringDecoder.GetString(1049255362);
    southLabel.Size = new Size(17, 12);
    southLabel.TabIndex = 3;
    southLabel.Text = Mahjong.Properties.Settings.Default.South;
    //
    // eastTextBox
    //
    eastTextBox.Location = new Point(35, 6);
    eastTextBox.Name = StringDecoder.GetString(1049255412);
    eastTextBox.Size = new Size(100, 22);
    eastTextBox.TabIndex = 4;
    //
    // northTextBox
    //
    northTextBox.Location = new Point(35, 34);
    northTextBox.Name = StringDecoder.GetString(1049255396);
    northTextBox.Size = new Size(100, 22);
    northTextBox.TabIndex = 5;
    //
    // westTextBox
    //
    westTextBox.Location = new Point(35, 63);
    westTextBox.Name = StringDecoder.GetString(1049255316);
    westTextBox.Size = new Size(100, 22);
    westTextBox.TabIndex = 6;
    //
    // southTextBox
    //
    southTextBox.Location = new Point(35, 95);
    southTextBox.Name = StringDecoder.GetString(1049255300);
    southTextBox.Size = new Size(100, 22);
    southTextBox.TabIndex = 7;
    //
    // okButton
    //
    okButton.DataBindings.Add(new Binding(StringDecoder.GetString(1049255348), Mahjong.Properties.Settings.Default, StringDecoder.GetString(1049255355), true, DataSourceUpdateMode.OnPropertyChanged));
    okButton.Location = new Point(141, 6);
    okButton.Name = StringDecoder.GetString(1049255339);
    okButton.Size = new Size(75, 23);
    okButton.TabIndex = 8;
    okButton.Text = Mahjong.Properties.Settings.Default.Button_Ok;
    okButton.UseVisualStyleBackColor = true;
    okButton.Click += new EventHandler(okButton_Click);
    //
    // cancelButton
    //
    cancelButton.Location = new Point(141, 32);
    cancelButton.Name = StringDecoder.GetString(1049255259);
    cancelButton.Size = new Size(75, 23);
    cancelButton.TabIndex = 9;
    cancelButton.Text = Mahjong.Properties.Settings.Default.Button_Cancel;
    cancelButton.UseVisualStyleBackColor = true;
    cancelButton.Click += new EventHandler(cancelButton_Click);
    //
    // playerLabel
    //
    playerLabel.AutoSize = true;
    playerLabel.Location = new Point(141, 98);
    playerLabel.Name = StringDecoder.GetString(1049255287);
    playerLabel.Size = new Size(29, 12);
    playerLabel.TabIndex = 10;
    playerLabel.Text = Mahjong.Properties.Settings.Default.ThisisPlayer;
    //
    // PlayerNamesForm
    //
    this.AutoScaleDimensions = new SizeF(6f, 12f);
    this.AutoScaleMode = AutoScaleMode.Font;
    this.ClientSize = new Size(228, 124);
    this.Controls.Add(playerLabel);
    this.Controls.Add(cancelButton);
    this.Controls.Add(okButton);
    this.Controls.Add(southTextBox);
    this.Controls.Add(westTextBox);
    this.Controls.Add(northTextBox);
    this.Controls.Add(eastTextBox);
    this.Controls.Add(southLabel);
    this.Controls.Add(westLabel);
    this.Controls.Add(northLabel);
    this.Controls.Add(eastLabel);
    this.DataBindings.Add(new Binding(StringDecoder.GetString(1049255348), Mahjong.Properties.Settings.Default, StringDecoder.GetString(1049255288), true, DataSourceUpdateMode.OnPropertyChanged));
    this.MaximizeBox = false;
    this.MinimizeBox = false;
    this.Name = StringDecoder.GetString(1049255196);
    this.StartPosition = FormStartPosition.CenterScreen;
    this.Text = Mahjong.Properties.Settings.Default.PlayerNameConfigTitle;
    this.ResumeLayout(false);
    this.PerformLayout();
  }
}
