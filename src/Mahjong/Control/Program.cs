/*
 * Starts the program: with a first argument of "demo" it only builds a GameDemo and returns;
 * otherwise it opens the table form with a local controller attached to it.
 */
using System;
using System.Windows.Forms;

internal static class Program
{
    /// <summary>
    /// 卓を開き、一人対コンピュータ三人の牌局を載せる。引数 demo では牌並べのテストだけを見せる
    /// </summary>
    [STAThread]
    private static void Main(string[] args)
    {
        if (args.Length > 0 && args[0] == "demo")
        {
            new GameDemo();
            return;
        }
        Application.EnableVisualStyles();
        MahjongTableForm form = new MahjongTableForm();
        new LocalGameController(form);
        Application.Run(form);
    }
}
