// The texts behind the string numbers the forms, the network table and the score form pass to GetString.
internal static class StringDecoder
{
    /// <summary>
    /// Turns a fixed string number into its text; the forms and the network code pass these numbers
    /// instead of literals, and only an exact match below returns text.
    /// </summary>
    public static string GetString(int id)
    {
        // Several numbers share one text, as the two ": " entries and the two "\r\n" entries do,
        // and each is a separate case, so changing one leaves the other as it is.
        switch (id)
        {
            // ScoreForm: tile kinds
            case 1049248790: return "Flower";
            case 1049248997: return "Word";

            // ScoreForm: scoring patterns written to textBox1
            case 1049248799: return "Flower: Spring +1\r\n";
            case 1049248777: return "Flower: Summer +1\r\n";
            case 1049248803: return "Flower: Autumn +1\r\n";
            case 1049249245: return "Flower: Winter +1\r\n";
            case 1049248770: return "Flower: Plum +1\r\n";
            case 1049248828: return "Flower: Orchid +1\r\n";
            case 1049249238: return "Flower: Bamboo +1\r\n";
            case 1049249216: return "Flower: Chrysanthemum +1\r\n";
            case 1049254820: return "Red dragon pung +1\r\n";
            case 1049254798: return "Green dragon pung +1\r\n";
            case 1049254835: return "White dragon pung +1\r\n";
            case 1049254825: return "Big three dragons +5\r\n";
            case 1049254744: return "Small three dragons +2\r\n";
            // Every wind has one seat-wind line and one round-wind line, each worth +1.
            case 1049254731: return "East wind pung (seat wind) +1\r\n";
            case 1049254778: return "East wind pung (round wind) +1\r\n";
            case 1049254765: return "South wind pung (seat wind) +1\r\n";
            case 1049254684: return "South wind pung (round wind) +1\r\n";
            case 1049254671: return "West wind pung (seat wind) +1\r\n";
            case 1049254718: return "West wind pung (round wind) +1\r\n";
            case 1049254689: return "North wind pung (seat wind) +1\r\n";
            case 1049248976: return "North wind pung (round wind) +1\r\n";
            case 1049248963: return "Big four winds +16\r\n";
            case 1049249010: return "Small four winds +8\r\n";
            case 1049254909: return "All pungs +4\r\n";
            case 1049249002: return "All honors +8\r\n";
            case 1049248925: return "Full flush +8\r\n";
            case 1049248908: return "Half flush +4\r\n";
            case 1049248869: return "Heavenly hand +16\r\n";
            case 1049249271: return "Self-drawn +1\r\n";
            case 1049249272: return "Dealer +1\r\n";
            // With n = 2 in both places, the finished line reads "Dealer streak +2, streak bonus
            // +2" followed by a new line.
            case 1049249263: return "Dealer streak +";   // + n + 1049249172 + n + new line
            case 1049249172: return ", streak bonus +";

            // ScoreForm: font, captions, control names
            case 1049249162: return "Arial";
            case 1049249299: return "Score";
            case 1049249391: return "ScoreForm";
            case 1049249197: return "Players";
            case 1049249091: return "Money";
            case 1049249125: return "This hand";
            case 1049249031: return "Patterns";
            case 1049249068: return "Total";
            case 1049249489: return "tai";
            // The numbered label names run from label1 to label19 here, except label6, which is
            // listed with button1 further down.
            case 1049249213: return "label1";
            case 1049249118: return "label2";
            case 1049249136: return "label3";
            case 1049249042: return "label4";
            case 1049249032: return "textBox1";
            case 1049249083: return "label5";
            case 1049249478: return "label7";
            case 1049249527: return "label8";
            case 1049249529: return "label9";
            case 1049249515: return "label10";
            case 1049249437: return "label11";
            case 1049249423: return "label12";
            case 1049249458: return "label13";
            case 1049249465: return "label14";
            case 1049249452: return "label15";
            case 1049249363: return "label16";
            case 1049249348: return "label17";
            case 1049249353: return "label18";
            case 1049249402: return "label19";
            case 1049255287: return "label6";      // ScoreForm label6 and PlayerNamesForm playerLabel
            case 1049255339: return "button1";     // ScoreForm button1 and PlayerNamesForm okButton

            // Separators and new line
            case 1049251883: return "\r\n";
            case 1049251954: return " - ";         // name - tile, title - Debug
            case 1049254348: return " / ";         // number / number (first line of the tile debug box)
            case 1049254396: return ": ";          // label: value
            case 1049254388: return "\r\n";        // end of a debug line
            // Together with a picture name and the ", Y=" piece, a picture p at 10, 20 reads "p:
            // X=10, Y=20".
            case 1049254373: return ": X=";        // picture: X=x, Y=y
            case 1049254376: return ", Y=";

            // ActionDialog
            case 1049251877: return "ActionDialog";
            case 1049251960: return "chowButton";
            case 1049251951: return "pongButton";
            case 1049251858: return "kongButton";
            case 1049251865: return "winButton";
            case 1049251855: return "passButton";
            case 1049251890: return "darkKongButton";

            // PlayerNamesForm
            case 1049255196: return "PlayerNamesForm";
            case 1049254972: return "eastLabel";
            case 1049254958: return "northLabel";
            case 1049255376: return "westLabel";
            case 1049255362: return "southLabel";
            case 1049255412: return "eastTextBox";
            case 1049255396: return "northTextBox";
            case 1049255316: return "westTextBox";
            case 1049255300: return "southTextBox";
            case 1049255259: return "cancelButton";
            // Property name used in a data binding, not text shown on screen.
            case 1049255348: return "Text";                    // bound control property
            case 1049255355: return "Button_Ok";               // Settings property
            case 1049255288: return "PlayerNameConfigTitle";   // Settings property

            // MahjongServerForm: modes and protocol
            case 1049253419: return "main";        // the host
            case 1049253562: return "client1";
            case 1049253446: return "client2";
            case 1049253474: return "client3";
            // PlayerConnection splits the client's first reply on this with a two-part limit, so
            // only the first "|" separates mode from name.
            case 1049253586: return "|";           // between a client's mode and its name
            // Also placed between a player name and the message text by GameController.Message.
            case 1049252304: return ": ";          // chat: name: text
            case 1049252284: return "#START#";
            // PlayerConnection strips exactly 7 or 13 characters before reading the byte count, so
            // these headers must keep their lengths; a longer header would leave letters in the
            // number and raise FormatException, which ends that connection's loop.
            case 1049253220: return "#CHKUS#";             // CheckUser header, 7 characters
            case 1049253142: return "#TILE_#";             // tile header, 7 characters
            case 1049253192: return "#ALLPLAYERS_#";       // AllPlayers header, 13 characters
            case 1049253144: return "#BRANDPLAYERARRAY#";  // BrandPlayer[] header, 18 characters
            case 1049253169: return "#BRANDPLAYER#";       // BrandPlayer header, 13 characters

            // MahjongServerForm: messages
            case 1049252313: return "\r\nConnection lost.";
            case 1049252349: return "Waiting for players...";
            case 1049252254: return " - Host";
            case 1049252236: return " - Client";
            case 1049252271: return "Could not start the game: a player is not connected.";
            case 1049252183: return "Network error: the data could not be sent.";

            // MahjongServerForm: controls
            case 1049252356: return "MahjongServerForm";
            case 1049252401: return "Online Game";
            case 1049252160: return "userMsg";
            case 1049252223: return "statusText";
            case 1049252200: return "hostButton";
            case 1049252103: return "Host";
            case 1049252106: return "IPField";
            case 1049252154: return "connectButton";
            case 1049252566: return "Join";
            case 1049252573: return "hideButton";
            case 1049252552: return "Hide";
            case 1049252607: return "ipLabel";
            case 1049252577: return "IP:";
            case 1049252496: return "userField";
            case 1049252494: return "userLabel";
            case 1049252542: return "Name:";
            case 1049252526: return "host1";
            case 1049252446: return "IP 1";
            case 1049252417: return "host2";
            case 1049252464: return "IP 2";
            case 1049252451: return "startGameButton";
            case 1049252369: return "Start";

            // Any other number, including one a caller mistypes, gives an empty string rather than
            // an exception.
            default: return string.Empty;
        }
    }
}
