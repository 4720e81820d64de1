/*
 * Drives modal dialogs with a WinForms timer. The timer is started before the click that opens a
 * dialog, so its ticks run inside the dialog's message loop. There they find the dialog in
 * Application.OpenForms, fill or click its private controls by field name, and close it; the click
 * then returns and the assertions check the result. The last case captures the console output of
 * GameDemo instead.
 */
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
            // Each tick looks for the names form, and Stop is called as soon as it is found, so
            // the form is filled only once.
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
            // Only north and east were typed, so south comes back as the South seat label from
            // settings, and west keeps the name it had before.
            Assert.Equal(new[] { "Ann", "Bo", Mahjong.Properties.Settings.Default.South, west }, table.Players.GetPlayerNames());
            Assert.Equal(Mahjong.Properties.Settings.Default.Button_Ok, Table.Field<Button>(form, "okButton").Text);
            table.Form.ShowResults();
            // The result form must show the new east name, so renaming has to reach the results.
            Assert.Contains(Application.OpenForms.OfType<ResultForm>().Single().Controls.Cast<Control>(), c => c.Text.Contains("Bo"));
        }
    }

    [Fact]
    public void AColourChosenWithTheSwatchIsPutOnTheTableByOk()
    {
        using (MahjongTableForm table = new MahjongTableForm())
        {
            System.Drawing.Color before = table.BackColor, chosen = before;
            // ticks counts the ticks seen while the picker is open without the colour dialog. The
            // first such tick opens the dialog; a later tick stops once the swatch changed, or
            // after more than 100 ticks.
            int ticks = 0;
            System.Windows.Forms.Timer use = new System.Windows.Forms.Timer { Interval = 1 };
            use.Tick += delegate
            {
                ColorPickerForm picker = Application.OpenForms.OfType<ColorPickerForm>().FirstOrDefault();
                Form colours = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f != picker);
                Panel swatch = picker == null ? null : Table.Field<Panel>(picker, "buttonColorSelect");
                if (colours != null)
                {
                    // Mono's colour dialog: click its first base colour, then OK
                    ColorDialog dialog = Table.Field<ColorDialog>(picker, "colorDialog1");
                    Array baseColours = Table.Field<Array>(Table.Field<Control>(dialog, "baseColorControl"), "smallColorControl");
                    Table.Raise((Control)baseColours.GetValue(0), "OnClick", EventArgs.Empty);
                    Table.Field<Button>(dialog, "okButton").PerformClick();
                }
                else if (picker != null && ticks++ == 0)
                {
                    Assert.Equal(before, swatch.BackColor);
                    // BeginInvoke queues the swatch click instead of raising it inside the tick,
                    // so the tick returns before the modal colour dialog starts its own loop.
                    picker.BeginInvoke(new MethodInvoker(() => Table.Raise(swatch, "OnClick", EventArgs.Empty)));
                }
                else if (picker != null && (swatch.BackColor != before || ticks > 100))
                {
                    use.Stop();
                    chosen = swatch.BackColor;
                    Table.Field<Button>(picker, "buttonOk").PerformClick();
                }
            };
            use.Start();
            Table.Field<ToolStripMenuItem>(table, "Game_TableColor").PerformClick();
            // The first base colour must differ from the starting table colour, or this fails even
            // when OK works.
            Assert.NotEqual(before, chosen);
            Assert.Equal(chosen, table.BackColor);
        }
    }

    [Fact]
    public void GameDemoPrintsTheRegathered144()
    {
        // Console.Out is restored in finally, so a throwing GameDemo does not leave later output
        // going into the StringWriter.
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
        // Takes the text after the last "DiscardStack" line. If each of the 144 tiles is followed
        // by a space, Split(' ') gives 145 parts, hence the minus one.
        string last = text.Substring(text.LastIndexOf("DiscardStack" + Environment.NewLine) + ("DiscardStack" + Environment.NewLine).Length);
        Assert.Equal(144, last.Split(' ').Length - 1);
    }
}
