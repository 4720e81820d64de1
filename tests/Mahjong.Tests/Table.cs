/*
 * Builds a test table by wiring a MahjongTableForm to a LocalGameController the way the program
 * does, with game turns every 100 ms and message boxes suppressed. A 5 ms WinForms timer answers
 * every claim dialog and records and closes other modal windows while tests pump messages. Tests
 * then drive the game through WaitFor, rig hands with SetHand and reach private controls and
 * protected handlers through the reflection helpers Panel, Raise, Key, Field and Menu.
 * AssertEachTileInOnePlace checks that the 144 tiles are spread across hands, deck and discards
 * with none lost or doubled. Parallel test runs are off for the assembly, since the answerer scans
 * Application.OpenForms, which every table in the process shares.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Mahjong.Players;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A table window with its LocalGameController, as the program joins them, the window not shown.
/// A timer answers the claim dialogs (Pass, unless Answer takes them) and closes message boxes.
/// </summary>
internal sealed class Table : IDisposable
{
    internal readonly MahjongTableForm Form = new MahjongTableForm();
    internal readonly LocalGameController Game;
    internal readonly List<string> Messages = new List<string>();
    /// <summary>
    /// Returns true when it has handled the dialog itself; when it is null or returns false, Pass
    /// is clicked. Either way the dialog is then closed.
    /// </summary>
    internal Func<ActionDialog, bool> Answer;
    /// <summary>
    /// Tiles already placed by SetHand across all its calls on this table; later calls never take
    /// them from another hand or give them away.
    /// </summary>
    private readonly HashSet<IPositioned> reserved = new HashSet<IPositioned>();
    private readonly System.Windows.Forms.Timer answerer = new System.Windows.Forms.Timer();

    internal Table()
    {
        Game = new LocalGameController(Form);
        // The controller plays one turn on each 100 ms tick of its own timer.
        Game.SetTimerInterval(100);
        Form.SetShowMessageBox(false);
        answerer.Interval = 5;
        answerer.Tick += delegate
        {
            // ToList takes a snapshot, because closing a form removes it from
            // Application.OpenForms, and changing that collection while enumerating it would
            // throw.
            foreach (Form open in Application.OpenForms.Cast<Form>().ToList())
            {
                ActionDialog dialog = open as ActionDialog;
                if (dialog != null)
                {
                    if (Answer == null || !Answer(dialog))
                    {
                        ((Button)dialog.Controls["passButton"]).PerformClick();
                    }
                    dialog.Close();
                }
                else if (open.Modal && open.GetType().Assembly != typeof(MahjongTableForm).Assembly)
                {
                    // A modal window from any assembly other than the game's is read by
                    // concatenating the values of its private string fields into one entry of
                    // Messages, then closed.
                    Messages.Add(string.Concat(open.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance)
                        .Where(f => f.FieldType == typeof(string)).Select(f => f.GetValue(open))));
                    open.Close();
                }
            }
        };
        answerer.Start();
    }

    internal AllPlayers Players { get { return Game.allPlayers; } }

    internal BrandPlayer Hand(location who) { return Players.GetHands()[(int)who]; }

    internal static List<IPositioned> Tiles(BrandPlayer tiles) { return TileModelTests.Tiles(tiles); }

    internal List<IPositioned> AllTiles()
    {
        // Hands include their melded rows as well as concealed tiles, so every tile is counted
        // whatever its row.
        return Players.GetHands().SelectMany(Tiles).Concat(Tiles(Players.getDeck())).Concat(Tiles(Players.GetDiscards())).ToList();
    }

    internal void AssertEachTileInOnePlace()
    {
        List<IPositioned> all = AllTiles();
        Assert.Equal(144, all.Count);
        // Both counts must be 144: the first finds missing or extra tiles, and Distinct finds one
        // tile object held in two places.
        Assert.Equal(144, all.Distinct().Count());
    }

    /// <summary>
    /// Pumps the window's messages until the condition has held; false when the time runs out.
    /// It is also looked at between the game's timer ticks. When a turn takes longer than the
    /// timer's interval, the next turn is due before DoEvents has emptied the queue, and DoEvents
    /// does not return while the turns go on: so once the wait is over, the game's timer is stopped
    /// until DoEvents has returned, then started again.
    /// </summary>
    internal bool WaitFor(Func<bool> condition, int milliseconds = 60000)
    {
        Stopwatch watch = Stopwatch.StartNew();
        // Checked once before pumping; if it already holds, the loop is skipped and the game's
        // timer is never paused.
        bool held = condition();
        bool paused = false;
        // GetField with NonPublic does not find private fields declared on a base class when asked
        // from the derived type, so the field is looked up on GameController itself.
        System.Windows.Forms.Timer turns = (System.Windows.Forms.Timer)typeof(Mahjong.Control.GameController)
            .GetField("timer", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Game);
        using (System.Windows.Forms.Timer between = new System.Windows.Forms.Timer { Interval = 1 })
        {
            between.Tick += delegate
            {
                // Runs inside the nested DoEvents that a turn can keep busy, so the condition is
                // seen even while the outer loop is not getting control back.
                held = held || condition();
                // Stopping the game's timer ends the chain of turns that keeps DoEvents from
                // returning; paused records that this wait stopped it, so only this wait restarts
                // it.
                if ((held || watch.ElapsedMilliseconds >= milliseconds) && turns.Enabled)
                {
                    turns.Stop();
                    paused = true;
                }
            };
            between.Start();
            while (!held && watch.ElapsedMilliseconds < milliseconds)
            {
                Application.DoEvents();
                // The 1 ms sleep keeps the loop from spinning the CPU between message batches.
                Thread.Sleep(1);
                held = held || condition();
            }
        }
        if (paused)
        {
            turns.Start();
        }
        return held;
    }

    /// <summary>Puts tiles of these faces into who's concealed hand, swapping them with tiles found elsewhere.</summary>
    internal List<IPositioned> SetHand(location who, params string[] faces)
    {
        BrandPlayer hand = Hand(who);
        List<IPositioned> placed = new List<IPositioned>();
        foreach (string face in faces)
        {
            // A concealed (row 0) tile of this face already in the hand is used first, if this
            // call has not placed it yet.
            IPositioned tile = Tiles(hand).FirstOrDefault(t => Face(t) == face && t.GetRow() == 0 && !placed.Contains(t));
            if (tile == null)
            {
                // Otherwise the deck is searched before the other hands, skipping reserved tiles;
                // First throws when no unreserved concealed tile of the face is left anywhere.
                BrandPlayer from = new[] { Players.getDeck() }.Concat(Players.GetHands().Where(h => h != hand))
                    .First(h => Tiles(h).Any(t => Face(t) == face && t.GetRow() == 0 && !reserved.Contains(t)));
                tile = Tiles(from).First(t => Face(t) == face && t.GetRow() == 0 && !reserved.Contains(t));
                // The hand gives back one of its own concealed, non-flower tiles that is neither
                // placed nor reserved, so both holders keep their tile counts.
                IPositioned given = Tiles(hand).First(t => !placed.Contains(t) && !reserved.Contains(t) && t.GetRow() == 0 && t.GetKind() != "Flower");
                hand.RemoveBrand(given);
                from.RemoveBrand(tile);
                from.AddBrand(given);
                hand.AddBrand(tile);
            }
            placed.Add(tile);
            reserved.Add(tile);
        }
        // The arranged hand replaces the list entry, so later calls to Hand see the sorted order.
        Players.GetHands()[(int)who] = new HandArranger(hand).GetArrangedHand();
        return placed;
    }

    /// <summary>
    /// For example a Tube tile numbered 5 gives "Tube5", the same string the tests match faces
    /// against.
    /// </summary>
    internal static string Face(IPositioned tile) { return tile.GetKind() + tile.GetNumber(); }

    internal FlowLayoutPanel Panel(string name)
    {
        return Form.Controls.OfType<FlowLayoutPanel>().First(p => p.Name == name);
    }

    internal static void Raise(Control control, string method, EventArgs e)
    {
        // Calls a protected Control handler such as "OnKeyUp" by name, as if the event had come
        // from Windows.
        typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });
    }

    internal void Key(Keys key) { Raise(Form, "OnKeyUp", new KeyEventArgs(key)); }

    internal static T Field<T>(object owner, string name)
    {
        // Reads a private instance field of the owner's runtime type, such as a menu item held by
        // the form.
        return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
    }

    internal ToolStripMenuItem Menu(string name) { return Field<ToolStripMenuItem>(Form, name); }

    public void Dispose()
    {
        answerer.Stop();
        // The longest possible interval keeps any further turn from firing while the forms are
        // disposed.
        Game.SetTimerInterval(int.MaxValue);
        foreach (Form open in Application.OpenForms.Cast<Form>().ToList())
        {
            // Disposes every open form, including claim dialogs still open, before the table
            // window itself.
            open.Dispose();
        }
        Form.Dispose();
    }
}
