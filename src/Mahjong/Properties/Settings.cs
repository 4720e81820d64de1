// The program's settings, in the form Visual Studio's settings designer gives them.
namespace Mahjong.Properties {
    
    
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        /// <summary>
        /// Created once, when the class is first used, and shared by every caller through Default.
        /// ApplicationSettingsBase.Synchronized wraps the new instance so that reads and writes
        /// from several threads are serialized. The cast back to Settings is needed because
        /// Synchronized returns the base type. An instance built without this wrapper would not
        /// have that protection.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        /// <summary>
        /// The single shared instance. Every property below goes through its indexer, so a value
        /// set here is seen by all other users of Default until the process ends or the values are
        /// reloaded.
        /// </summary>
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        /// <summary>
        /// Every property in this class follows the same pattern. UserScopedSetting makes the value
        /// per user, so it can be changed and written back with Save. DefaultSettingValue supplies
        /// the text used when no stored value exists. DebuggerNonUserCode makes the debugger step
        /// over the accessors. About defaults to "About".
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("About")]
        public string About {
            // The indexer key must equal the property name, because the base class registers each
            // setting under its property name; a key that matches no setting throws
            // SettingsPropertyNotFoundException. The indexer returns object, so each getter casts
            // it to the property's declared type.
            get {
                return ((string)(this["About"]));
            }
            // Assigning only changes the in-memory value and raises the base class's
            // SettingChanging and PropertyChanged events. Nothing is written to disk until Save is
            // called on Default.
            set {
                this["About"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to "Rope". The stored text is independent of the property name, which serves
        /// only as the settings key.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Rope")]
        public string Bamboos {
            get {
                return ((string)(this["Bamboos"]));
            }
            set {
                this["Bamboos"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to "Cancel". Renaming this property changes its key, so a value already saved
        /// under the old name would no longer be read.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Cancel")]
        public string Button_Cancel {
            get {
                return ((string)(this["Button_Cancel"]));
            }
            set {
                this["Button_Cancel"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to "OK". Like every string setting here, the setter accepts any text and does
        /// no checking of its own.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("OK")]
        public string Button_Ok {
            get {
                return ((string)(this["Button_Ok"]));
            }
            set {
                this["Button_Ok"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to "TenThousand", a single word with no space, while other defaults such as
        /// DarkKong's contain spaces.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("TenThousand")]
        public string Characters {
            get {
                return ((string)(this["Characters"]));
            }
            set {
                this["Characters"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to "Chow". It follows the same user-scoped string pattern as About and is read
        /// and written through the key "Chow".
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Chow")]
        public string Chow {
            get {
                return ((string)(this["Chow"]));
            }
            set {
                this["Chow"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to "Config". Like the other strings, a user-saved value overrides this default
        /// from the next load onward.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Config")]
        public string Config {
            get {
                return ((string)(this["Config"]));
            }
            set {
                this["Config"] = value;
            }
        }
        
        /// <summary>
        /// The property name DarkKong and its default text "Concealed Kong" differ; only the name
        /// is used as the key.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Concealed Kong")]
        public string DarkKong {
            get {
                return ((string)(this["DarkKong"]));
            }
            set {
                this["DarkKong"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to "Debug". The property is a string, so it holds text rather than an on/off
        /// flag.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Debug")]
        public string Debug {
            get {
                return ((string)(this["Debug"]));
            }
            set {
                this["Debug"] = value;
            }
        }
        
        /// <summary>
        /// Stores "F5" as a plain string; nothing in this class checks that the text names a real
        /// key.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("F5")]
        public string DebugKey {
            get {
                return ((string)(this["DebugKey"]));
            }
            set {
                this["DebugKey"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to "Class". It is read back with the key "Debug_Class", underscore included.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Class")]
        public string Debug_Class {
            get {
                return ((string)(this["Debug_Class"]));
            }
            set {
                this["Debug_Class"] = value;
            }
        }
        
        /// <summary>
        /// Another key-name string, defaulting to "F6": one step after DebugKey's "F5" and before
        /// Debug_RenewKey's "F7".
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("F6")]
        public string Debug_InformationKey {
            get {
                return ((string)(this["Debug_InformationKey"]));
            }
            set {
                this["Debug_InformationKey"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to "Visible". Like its Debug_ neighbours, it is a string setting that is stored
        /// and returned as text.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Visible")]
        public string Debug_IsCanSee {
            get {
                return ((string)(this["Debug_IsCanSee"]));
            }
            set {
                this["Debug_IsCanSee"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to "Number". The getter's cast to string succeeds for any stored string value.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Number")]
        public string Debug_Number {
            get {
                return ((string)(this["Debug_Number"]));
            }
            set {
                this["Debug_Number"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to "Picture". The two settings after it extend the same Debug_Picture prefix
        /// with height and width texts.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Picture")]
        public string Debug_Picture {
            get {
                return ((string)(this["Debug_Picture"]));
            }
            set {
                this["Debug_Picture"] = value;
            }
        }
        
        /// <summary>
        /// Default text is "Picture height". This is a string, separate from the int image_h
        /// setting that holds a number.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Picture height")]
        public string Debug_Picture_Height {
            get {
                return ((string)(this["Debug_Picture_Height"]));
            }
            set {
                this["Debug_Picture_Height"] = value;
            }
        }
        
        /// <summary>
        /// Default text is "Picture width". It pairs with Debug_Picture_Height, while the numeric
        /// width default lives in image_w.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Picture width")]
        public string Debug_Picture_Width {
            get {
                return ((string)(this["Debug_Picture_Width"]));
            }
            set {
                this["Debug_Picture_Width"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to "F7", completing the F5, F6, F7 run of key strings among the Debug settings.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("F7")]
        public string Debug_RenewKey {
            get {
                return ((string)(this["Debug_RenewKey"]));
            }
            set {
                this["Debug_RenewKey"] = value;
            }
        }
        
        /// <summary>
        /// The property is named Debug_Source but its default text is "Score"; the key stays
        /// "Debug_Source".
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Score")]
        public string Debug_Source {
            get {
                return ((string)(this["Debug_Source"]));
            }
            set {
                this["Debug_Source"] = value;
            }
        }
        
        /// <summary>
        /// Named Debug_Team with the default text "Meld". As elsewhere, the name is the key and the
        /// text is the value.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Meld")]
        public string Debug_Team {
            get {
                return ((string)(this["Debug_Team"]));
            }
            set {
                this["Debug_Team"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to "Tube". Like those of Bamboos and Characters, its default text differs from
        /// the property name.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Tube")]
        public string Dots {
            get {
                return ((string)(this["Dots"]));
            }
            set {
                this["Dots"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to "East". The four wind texts are East, South, West and Nouth, each its own
        /// setting.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("East")]
        public string East {
            get {
                return ((string)(this["East"]));
            }
            set {
                this["East"] = value;
            }
        }
        
        /// <summary>
        /// Holds a full sentence by default, "Error in a player's hand.", with the trailing period
        /// included.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Error in a player's hand.")]
        public string ErrorBrandPlayer {
            get {
                return ((string)(this["ErrorBrandPlayer"]));
            }
            set {
                this["ErrorBrandPlayer"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to "Exit". It is saved per user, so one user's change does not affect
        /// another's.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Exit")]
        public string Exit {
            get {
                return ((string)(this["Exit"]));
            }
            set {
                this["Exit"] = value;
            }
        }
        
        /// <summary>
        /// The default is the sentence "The wall is drawn out: a drawn hand.", stored under the key
        /// "FlowEnd".
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("The wall is drawn out: a drawn hand.")]
        public string FlowEnd {
            get {
                return ((string)(this["FlowEnd"]));
            }
            set {
                this["FlowEnd"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to "Flower". It is read through the same cast-to-string getter as every text
        /// setting.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Flower")]
        public string Flower {
            get {
                return ((string)(this["Flower"]));
            }
            set {
                this["Flower"] = value;
            }
        }
        
        /// <summary>
        /// The property GameMenu defaults to the shorter text "Game"; the key remains "GameMenu".
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Game")]
        public string GameMenu {
            get {
                return ((string)(this["GameMenu"]));
            }
            set {
                this["GameMenu"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to "Kong". DarkKong holds the separate "Concealed Kong" text.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Kong")]
        public string Kong {
            get {
                return ((string)(this["Kong"]));
            }
            set {
                this["Kong"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to "Load Game", with a space, while the key is LoadGame without one.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Load Game")]
        public string LoadGame {
            get {
                return ((string)(this["LoadGame"]));
            }
            set {
                this["LoadGame"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to "New Game". NewGame_Key, right after it, stores "F2".
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("New Game")]
        public string NewGame {
            get {
                return ((string)(this["NewGame"]));
            }
            set {
                this["NewGame"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to "F2". It is a key-name string like DebugKey, and nothing in this class
        /// checks it.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("F2")]
        public string NewGame_Key {
            get {
                return ((string)(this["NewGame_Key"]));
            }
            set {
                this["NewGame_Key"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to "New Online Game". OnlineGame, further down, holds "Online Game".
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("New Online Game")]
        public string NewOnlineGame {
            get {
                return ((string)(this["NewOnlineGame"]));
            }
            set {
                this["NewOnlineGame"] = value;
            }
        }
        
        /// <summary>
        /// The key is "Nouth" and must stay so to match the property; the default text is "North".
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("North")]
        public string Nouth {
            get {
                return ((string)(this["Nouth"]));
            }
            set {
                this["Nouth"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to "Online Game". It is a user-scoped string like its neighbours.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Online Game")]
        public string OnlineGame {
            get {
                return ((string)(this["OnlineGame"]));
            }
            set {
                this["OnlineGame"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to "Pass". It is read and written through the key "Pass".
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Pass")]
        public string Pass {
            get {
                return ((string)(this["Pass"]));
            }
            set {
                this["Pass"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to "Play sound". This is a string setting, so it stores text rather than an
        /// on/off state.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Play sound")]
        public string PlaySound_Menu {
            get {
                return ((string)(this["PlaySound_Menu"]));
            }
            set {
                this["PlaySound_Menu"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to "Player names", stored under the key "PlayerNameConfigTitle".
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Player names")]
        public string PlayerNameConfigTitle {
            get {
                return ((string)(this["PlayerNameConfigTitle"]));
            }
            set {
                this["PlayerNameConfigTitle"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to "Pong". The Chow and Kong settings follow the same pattern.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Pong")]
        public string Pong {
            get {
                return ((string)(this["Pong"]));
            }
            set {
                this["Pong"] = value;
            }
        }
        
        /// <summary>
        /// One of the few non-string settings. When no user value exists, the default text "1" is
        /// converted to the double 1.0, and the getter unboxes the stored object back to double.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public double ResizePercentage {
            get {
                return ((double)(this["ResizePercentage"]));
            }
            set {
                this["ResizePercentage"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to "Speed". The three RunRoundTime_ number settings below each have a _Text
        /// string of the same stem.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Speed")]
        public string RunRoundTime_Menu {
            get {
                return ((string)(this["RunRoundTime_Menu"]));
            }
            set {
                this["RunRoundTime_Menu"] = value;
            }
        }
        
        /// <summary>
        /// An int setting defaulting to 500, which lies between RunRoundTime_Quick's 100 and
        /// RunRoundTime_Slow's 1000. The default text is parsed into an int.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("500")]
        public int RunRoundTime_Normal {
            get {
                return ((int)(this["RunRoundTime_Normal"]));
            }
            set {
                this["RunRoundTime_Normal"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to "Normal", sharing its stem with the 500 in RunRoundTime_Normal.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Normal")]
        public string RunRoundTime_Normal_Text {
            get {
                return ((string)(this["RunRoundTime_Normal_Text"]));
            }
            set {
                this["RunRoundTime_Normal_Text"] = value;
            }
        }
        
        /// <summary>
        /// An int setting defaulting to 100, the smallest of the three RunRoundTime_ numbers and
        /// one fifth of Normal's 500.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        public int RunRoundTime_Quick {
            get {
                return ((int)(this["RunRoundTime_Quick"]));
            }
            set {
                this["RunRoundTime_Quick"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to "Quick", sharing its stem with the 100 of RunRoundTime_Quick.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Quick")]
        public string RunRoundTime_Quick_Text {
            get {
                return ((string)(this["RunRoundTime_Quick_Text"]));
            }
            set {
                this["RunRoundTime_Quick_Text"] = value;
            }
        }
        
        /// <summary>
        /// An int setting defaulting to 1000: twice Normal's 500 and ten times Quick's 100.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1000")]
        public int RunRoundTime_Slow {
            get {
                return ((int)(this["RunRoundTime_Slow"]));
            }
            set {
                this["RunRoundTime_Slow"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to "Slow", sharing its stem with RunRoundTime_Slow.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Slow")]
        public string RunRoundTime_Slow_Text {
            get {
                return ((string)(this["RunRoundTime_Slow_Text"]));
            }
            set {
                this["RunRoundTime_Slow_Text"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to "Save Game". As a user-scoped setting its value is writable, unlike an
        /// application-scoped one.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Save Game")]
        public string SaveGame {
            get {
                return ((string)(this["SaveGame"]));
            }
            set {
                this["SaveGame"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to "Show message box". It is another text setting, not a switch.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Show message box")]
        public string ShowMessageBox {
            get {
                return ((string)(this["ShowMessageBox"]));
            }
            set {
                this["ShowMessageBox"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to "South", one of the four wind texts along with East, West and Nouth.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("South")]
        public string South {
            get {
                return ((string)(this["South"]));
            }
            set {
                this["South"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to "This player", stored under the key "ThisisPlayer".
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("This player")]
        public string ThisisPlayer {
            get {
                return ((string)(this["ThisisPlayer"]));
            }
            set {
                this["ThisisPlayer"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to "Mahjong". Like every setting here, a saved user value replaces this text.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Mahjong")]
        public string Title {
            get {
                return ((string)(this["Title"]));
            }
            set {
                this["Title"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to "West", the last of the four wind texts in this class.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("West")]
        public string West {
            get {
                return ((string)(this["West"]));
            }
            set {
                this["West"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to "Discarded by". The property name WhoPush and its text differ, and only the
        /// name acts as the key.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Discarded by")]
        public string WhoPush {
            get {
                return ((string)(this["WhoPush"]));
            }
            set {
                this["WhoPush"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to "Win", stored under the key "Win".
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Win")]
        public string Win {
            get {
                return ((string)(this["Win"]));
            }
            set {
                this["Win"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to "Word" while the property is named Wordtiles.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Word")]
        public string Wordtiles {
            get {
                return ((string)(this["Wordtiles"]));
            }
            set {
                this["Wordtiles"] = value;
            }
        }
        
        /// <summary>
        /// An int setting defaulting to 40. With image_w at 30, the default height-to-width ratio
        /// is 4 to 3.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("40")]
        public int image_h {
            get {
                return ((int)(this["image_h"]));
            }
            set {
                this["image_h"] = value;
            }
        }
        
        /// <summary>
        /// An int setting defaulting to 30. A user value saved for either image_h or image_w
        /// replaces its default independently, so the 4 to 3 ratio holds only while both keep their
        /// defaults.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("30")]
        public int image_w {
            get {
                return ((int)(this["image_w"]));
            }
            set {
                this["image_w"] = value;
            }
        }
    }
}
