/*
 * Dialog that lets the user choose the table's background colour. The panel starts with the
 * table's current colour. Clicking it opens a ColorDialog seeded with that colour. Ok copies the
 * panel colour to the table and closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

public sealed class ColorPickerForm : Form
{
	// Override dispose to clean up the component list.
	protected override void Dispose(bool disposing)
	{
		if (disposing && (components != null))
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}
	
	//Constructor
	public ColorPickerForm(MahjongTableForm table)
	{
        InitializeComponent();
        this.table = table;
        buttonColorSelect.BackColor = table.BackColor;
	}
	
    void buttonColorSelect_Click(object sender, EventArgs e)
    {
        colorDialog1.Color = buttonColorSelect.BackColor;
        if (colorDialog1.ShowDialog() == DialogResult.OK)
        {
            buttonColorSelect.BackColor = colorDialog1.Color;
        }
    }

    void buttonOk_Click(object sender, EventArgs e)
    {
        // The table changes only here, so closing the dialog any other way keeps its old colour.
        table.BackColor = buttonColorSelect.BackColor;
    	Close();
    }
    private void InitializeComponent()
    {
        this.label1 = new System.Windows.Forms.Label();
        this.colorDialog1 = new System.Windows.Forms.ColorDialog();
        this.buttonOk = new System.Windows.Forms.Button();
        this.groupBox1 = new System.Windows.Forms.GroupBox();
        this.buttonColorSelect = new System.Windows.Forms.Panel();
        SpeedBox = new TrackBar();
        this.groupBox1.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.SpeedBox)).BeginInit();
        this.SuspendLayout();
        //
        // label1
        //
        this.label1.AutoSize = true;
        this.label1.Location = new System.Drawing.Point(12, 10);
        this.label1.Name = "label1";
        this.label1.Size = new System.Drawing.Size(55, 13);
        this.label1.TabIndex = 0;
        this.label1.Text = "スクリーン";
        //
        // buttonOk
        //
        this.buttonOk.Location = new System.Drawing.Point(70, 25);
        this.buttonOk.Name = "buttonOk";
        this.buttonOk.Size = new System.Drawing.Size(75, 25);
        this.buttonOk.TabIndex = 2;
        this.buttonOk.Text = "Ok";
        this.buttonOk.UseVisualStyleBackColor = true;
        this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
        //
        // groupBox1
        //
        this.groupBox1.Controls.Add(this.buttonColorSelect);
        this.groupBox1.Controls.Add(this.buttonOk);
        this.groupBox1.Location = new System.Drawing.Point(14, 61);
        this.groupBox1.Name = "groupBox1";
        this.groupBox1.Size = new System.Drawing.Size(169, 65);
        this.groupBox1.TabIndex = 3;
        this.groupBox1.TabStop = false;
        this.groupBox1.Text = "背景色";
        //
        // buttonColorSelect
        //
        this.buttonColorSelect.BackColor = System.Drawing.Color.LimeGreen;
        this.buttonColorSelect.Location = new System.Drawing.Point(18, 23);
        this.buttonColorSelect.Name = "buttonColorSelect";
        this.buttonColorSelect.Size = new System.Drawing.Size(33, 27);
        this.buttonColorSelect.TabIndex = 3;
        this.buttonColorSelect.Click += new System.EventHandler(this.buttonColorSelect_Click);
        //
        // SpeedBox
        //
        this.SpeedBox.Location = new System.Drawing.Point(13, 27);
        this.SpeedBox.Name = "SpeedBox";
        this.SpeedBox.Size = new System.Drawing.Size(170, 45);
        this.SpeedBox.SmallChange = 5;
        this.SpeedBox.TabIndex = 5;
        this.SpeedBox.TickFrequency = 5;
        //
        // ColorPickerForm
        //
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(202, 139);
        this.Controls.Add(this.groupBox1);
        this.Controls.Add(this.label1);
        this.Controls.Add(this.SpeedBox);
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "ColorPickerForm";
        this.Text = "Ok";
        this.groupBox1.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.SpeedBox)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();
    }
    private IContainer components;
	private MahjongTableForm table;
	private Label label1;
	private ColorDialog colorDialog1;
	private Button buttonOk;
	private GroupBox groupBox1;
	private Panel buttonColorSelect;
	private TrackBar SpeedBox;
}
