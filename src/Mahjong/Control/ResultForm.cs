/*
 * Shows one line per seat, made of the seat label, the player name and the money taken from
 * AllPlayers. The players are stored with setTable, and renew reads them. renew returns without
 * changing anything while players is null, so setTable must come first. A user close and the OK
 * button both only hide the form, so the same instance can be renewed and shown again.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Mahjong.Properties;

/// <summary>
/// 一局ごとの結果: 四人の名前と持ち点
/// MahjongTableForm が一つだけ持ち、毎局 Show() するので、閉じても隠すだけ
/// </summary>
public sealed class ResultForm : Form
{
    private MahjongTableForm table;
    private AllPlayers players;

    private IContainer components;
    private Label northLabel;
    private Label eastLabel;
    private Label southLabel;
    private Label westLabel;
    private Button okButton;

    public ResultForm()
    {
        InitializeComponent();
    }

    public void setTable(MahjongTableForm form, AllPlayers players)
    {
        this.table = form;
        this.players = players;
    }

    /// <summary>
    /// Rebuilds all four label texts from the current names and stock. The index comes from the
    /// location enum, so North reads element 0 and West reads element 3.
    /// </summary>
    public void renew()
    {
        if (players == null)
        {
            return;
        }
        string[] names = players.GetPlayerNames();
        int[] stock = players.getStock();
        northLabel.Text = SeatLine(Settings.Default.Nouth, names, stock, (int)location.North);
        eastLabel.Text = SeatLine(Settings.Default.East, names, stock, (int)location.East);
        southLabel.Text = SeatLine(Settings.Default.South, names, stock, (int)location.South);
        westLabel.Text = SeatLine(Settings.Default.West, names, stock, (int)location.West);
    }

    /// <summary>
    /// A null or short array gives an empty part instead of an exception. For example, a stock of
    /// length 2 leaves the South and West money blank, while their seat labels and names still
    /// show.
    /// </summary>
    private static string SeatLine(string seat, string[] names, int[] stock, int index)
    {
        string name = (names != null && index < names.Length) ? names[index] : string.Empty;
        string money = (stock != null && index < stock.Length) ? stock[index].ToString() : string.Empty;
        return seat + "  " + name + "  " + money;
    }

    private void okButton_Click(object sender, EventArgs e)
    {
        Hide();
    }

    /// <summary>
    /// Only a close by the user is turned into a hide. Closes for other reasons, such as the
    /// application exiting, are not cancelled.
    /// </summary>
    private void ResultForm_FormClosing(object sender, FormClosingEventArgs e)
    {
        if (e.CloseReason == CloseReason.UserClosing)
        {
            e.Cancel = true;
            Hide();
        }
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        this.northLabel = new System.Windows.Forms.Label();
        this.eastLabel = new System.Windows.Forms.Label();
        this.southLabel = new System.Windows.Forms.Label();
        this.westLabel = new System.Windows.Forms.Label();
        this.okButton = new System.Windows.Forms.Button();
        this.SuspendLayout();
        //
        // northLabel
        //
        this.northLabel.AutoSize = true;
        this.northLabel.Location = new System.Drawing.Point(12, 12);
        this.northLabel.Name = "northLabel";
        this.northLabel.Size = new System.Drawing.Size(35, 13);
        this.northLabel.TabIndex = 0;
        this.northLabel.Text = Settings.Default.Nouth;
        //
        // eastLabel
        //
        this.eastLabel.AutoSize = true;
        this.eastLabel.Location = new System.Drawing.Point(12, 36);
        this.eastLabel.Name = "eastLabel";
        this.eastLabel.Size = new System.Drawing.Size(35, 13);
        this.eastLabel.TabIndex = 1;
        this.eastLabel.Text = Settings.Default.East;
        //
        // southLabel
        //
        this.southLabel.AutoSize = true;
        this.southLabel.Location = new System.Drawing.Point(12, 60);
        this.southLabel.Name = "southLabel";
        this.southLabel.Size = new System.Drawing.Size(35, 13);
        this.southLabel.TabIndex = 2;
        this.southLabel.Text = Settings.Default.South;
        //
        // westLabel
        //
        this.westLabel.AutoSize = true;
        this.westLabel.Location = new System.Drawing.Point(12, 84);
        this.westLabel.Name = "westLabel";
        this.westLabel.Size = new System.Drawing.Size(35, 13);
        this.westLabel.TabIndex = 3;
        this.westLabel.Text = Settings.Default.West;
        //
        // okButton
        //
        this.okButton.Location = new System.Drawing.Point(117, 110);
        this.okButton.Name = "okButton";
        this.okButton.Size = new System.Drawing.Size(75, 23);
        this.okButton.TabIndex = 4;
        this.okButton.Text = Settings.Default.Button_Ok;
        this.okButton.UseVisualStyleBackColor = true;
        this.okButton.Click += new System.EventHandler(this.okButton_Click);
        //
        // ResultForm
        //
        this.AcceptButton = this.okButton;
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(204, 145);
        this.Controls.Add(this.okButton);
        this.Controls.Add(this.westLabel);
        this.Controls.Add(this.southLabel);
        this.Controls.Add(this.eastLabel);
        this.Controls.Add(this.northLabel);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "ResultForm";
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        this.Text = Settings.Default.Title;
        this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ResultForm_FormClosing);
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
