using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Mahjong.Players;
using Xunit;

public class DialogTests
{
    [Fact]
    public void PlayerNamesFormWritesTheFilledNamesIntoTheGame()
    {
        using (Table table = new Table())
        {
            table.Game.NewGame();
            string west = table.Players.GetPlayerNames()[(int)location.West];
            PlayerNamesForm form = null;
            table.Answer = null;
            System.Windows.Forms.Timer fill = new System.Windows.Forms.Timer { Interval = 1 };
            fill.Tick += delegate
            {
                form = Application.OpenForms.OfType<PlayerNamesForm>().FirstOrDefault();
                if (form != null)
                {
                    fill.Stop();
                    Table.Field<TextBox>(form, "northTextBox").Text = "Ann";
                    Table.Field<TextBox>(form, "eastTextBox").Text = "Bo";
                    Table.Field<Button>(form, "okButton").PerformClick();
                }
            };
            fill.Start();
            table.Menu("Game_PlayerNames").PerformClick();
            Assert.Equal(new[] { "Ann", "Bo", Mahjong.Properties.Settings.Default.South, west }, table.Players.GetPlayerNames());
            Assert.Equal(Mahjong.Properties.Settings.Default.Button_Ok, Table.Field<Button>(form, "okButton").Text);
            table.Form.ShowResults();
            Assert.Contains(Application.OpenForms.OfType<ResultForm>().Single().Controls.Cast<Control>(), c => c.Text.Contains("Bo"));
        }
    }

    [Fact]
    public void ColorPickerShowsTheTableColour()
    {
        using (Table table = new Table())
        {
            table.Form.BackColor = System.Drawing.Color.Teal;
            ColorPickerForm form = null;
            System.Windows.Forms.Timer look = new System.Windows.Forms.Timer { Interval = 1 };
            look.Tick += delegate
            {
                form = Application.OpenForms.OfType<ColorPickerForm>().FirstOrDefault();
                if (form != null)
                {
                    look.Stop();
                    Assert.Equal(System.Drawing.Color.Teal, Table.Field<Panel>(form, "buttonColorSelect").BackColor);
                    Table.Field<Button>(form, "buttonOk").PerformClick();
                }
            };
            look.Start();
            table.Menu("Game_TableColor").PerformClick();
            Assert.NotNull(form);
            Assert.False(form.Visible);
        }
    }

    [Fact]
    public void GameDemoPrintsTheRegathered144()
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try
        {
            new GameDemo();
        }
        finally
        {
            Console.SetOut(console);
        }
        string text = output.ToString();
        Assert.Contains("(DiscardStack)-----------144", text);
        string last = text.Substring(text.LastIndexOf("DiscardStack" + Environment.NewLine) + ("DiscardStack" + Environment.NewLine).Length);
        Assert.Equal(144, last.Split(' ').Length - 1);
    }
}
