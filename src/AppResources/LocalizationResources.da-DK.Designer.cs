namespace YatzyNote.AppResources {
    using System;
    using System.Reflection;
    
    
    /// <summary>
    ///   En stærkt indtastet ressourceklasse til opslag af lokaliserede strenge mv.
    /// </summary>
    // Denne klasse blev automatisk genereret af klassen StronglyTypedResourceBuilder
    // -klasse via et værktøj som ResGen eller Visual Studio.
    // For at tilføje eller fjerne et medlem skal du redigere .ResX-filen og derefter køre ResGen
    // med /str-indstillingen, eller genbygge dit VS-projekt.
#pragma warning disable 1591
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class LocalizationResources_da_DK {
        private static System.Resources.ResourceManager resourceMan;
        
        private static System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal LocalizationResources_da_DK() {
        }
        
        /// <summary>
        ///   Returnerer den cachelagrede ResourceManager-forekomst, der bruges af denne klasse.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.Equals(null, resourceMan)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("YatzyNote.AppResources.LocalizationResources.da-DK", typeof(LocalizationResources_da_DK).GetTypeInfo().Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Tilsidesætter egenskaben for den aktuelle tråds CurrentUICulture for alle
        ///   ressourceopslag, der bruger denne stærkt indtastede ressourceklasse.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Finder en lokaliseret streng, der ligner PlayerNameTitle.
        /// </summary>
        internal static string PlayerNameTitle {
            get {
                return ResourceManager.GetString("PlayerNameTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finder en lokaliseret streng, der ligner Ones.
        /// </summary>
        internal static string Ones {
            get {
                return ResourceManager.GetString("Ones", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finder en lokaliseret streng, der ligner Twoes.
        /// </summary>
        internal static string Twoes {
            get {
                return ResourceManager.GetString("Twoes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finder en lokaliseret streng, der ligner Threes.
        /// </summary>
        internal static string Threes {
            get {
                return ResourceManager.GetString("Threes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finder en lokaliseret streng, der ligner Fours.
        /// </summary>
        internal static string Fours {
            get {
                return ResourceManager.GetString("Fours", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finder en lokaliseret streng, der ligner Fives.
        /// </summary>
        internal static string Fives {
            get {
                return ResourceManager.GetString("Fives", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finder en lokaliseret streng, der ligner Sixes.
        /// </summary>
        internal static string Sixes {
            get {
                return ResourceManager.GetString("Sixes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finder en lokaliseret streng, der ligner Sum.
        /// </summary>
        internal static string Sum {
            get {
                return ResourceManager.GetString("Sum", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finder en lokaliseret streng, der ligner Bonus.
        /// </summary>
        internal static string Bonus {
            get {
                return ResourceManager.GetString("Bonus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finder en lokaliseret streng, der ligner OnePar.
        /// </summary>
        internal static string OnePar {
            get {
                return ResourceManager.GetString("OnePar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finder en lokaliseret streng, der ligner TwoPar.
        /// </summary>
        internal static string TwoPar {
            get {
                return ResourceManager.GetString("TwoPar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finder en lokaliseret streng, der ligner ThreeInRow.
        /// </summary>
        internal static string ThreeInRow {
            get {
                return ResourceManager.GetString("ThreeInRow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finder en lokaliseret streng, der ligner FourInRow.
        /// </summary>
        internal static string FourInRow {
            get {
                return ResourceManager.GetString("FourInRow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finder en lokaliseret streng, der ligner FullHouse.
        /// </summary>
        internal static string FullHouse {
            get {
                return ResourceManager.GetString("FullHouse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finder en lokaliseret streng, der ligner SmallLadder.
        /// </summary>
        internal static string SmallLadder {
            get {
                return ResourceManager.GetString("SmallLadder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finder en lokaliseret streng, der ligner BigLadder.
        /// </summary>
        internal static string BigLadder {
            get {
                return ResourceManager.GetString("BigLadder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finder en lokaliseret streng, der ligner Chance.
        /// </summary>
        internal static string Chance {
            get {
                return ResourceManager.GetString("Chance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finder en lokaliseret streng, der ligner Yatzy.
        /// </summary>
        internal static string Yatzy {
            get {
                return ResourceManager.GetString("Yatzy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finder en lokaliseret streng, der ligner TotalSum.
        /// </summary>
        internal static string TotalSum {
            get {
                return ResourceManager.GetString("TotalSum", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finder en lokaliseret streng, der ligner Place.
        /// </summary>
        internal static string Place {
            get {
                return ResourceManager.GetString("Place", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finder en lokaliseret streng, der ligner Rounds.
        /// </summary>
        internal static string Rounds {
            get {
                return ResourceManager.GetString("Rounds", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finder en lokaliseret streng, der ligner Choose Number Of Player.
        /// </summary>
        internal static string NewGameTitle {
            get {
                return ResourceManager.GetString("NewGameTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finder en lokaliseret streng, der ligner Number of Players.
        /// </summary>
        internal static string ChooseNumberOfPlayer {
            get {
                return ResourceManager.GetString("ChooseNumberOfPlayer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finder en lokaliseret streng, der ligner Cancel.
        /// </summary>
        internal static string CancelNewGame {
            get {
                return ResourceManager.GetString("CancelNewGame", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finder en lokaliseret streng, der ligner Enter name of players.
        /// </summary>
        internal static string EnterNameOfPlayers {
            get {
                return ResourceManager.GetString("EnterNameOfPlayers", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finder en lokaliseret streng, der ligner Cancel.
        /// </summary>
        internal static string CancelPlayerNames {
            get {
                return ResourceManager.GetString("CancelPlayerNames", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finder en lokaliseret streng, der ligner Ok.
        /// </summary>
        internal static string OkPlayerNames {
            get {
                return ResourceManager.GetString("OkPlayerNames", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finder en lokaliseret streng, der ligner Rules.
        /// </summary>
        internal static string Rules {
            get {
                return ResourceManager.GetString("Rules", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finder en lokaliseret streng, der ligner Points For Bonus.
        /// </summary>
        internal static string PointsForBonus {
            get {
                return ResourceManager.GetString("PointsForBonus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finder en lokaliseret streng, der ligner Number Of Dice For Bonus.
        /// </summary>
        internal static string NumberOfDiceForBonus {
            get {
                return ResourceManager.GetString("NumberOfDiceForBonus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finder en lokaliseret streng, der ligner Number Of Dices For Bonus.
        /// </summary>
        internal static string NumberOfDicesForBonus {
            get {
                return ResourceManager.GetString("NumberOfDicesForBonus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finder en lokaliseret streng, der ligner Include Score In Yatzy.
        /// </summary>
        internal static string IncludeScoreInYatzy {
            get {
                return ResourceManager.GetString("IncludeScoreInYatzy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finder en lokaliseret streng, der ligner Cancel.
        /// </summary>
        internal static string CancelGameSetup {
            get {
                return ResourceManager.GetString("CancelGameSetup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finder en lokaliseret streng, der ligner Ok.
        /// </summary>
        internal static string OkGameSetup {
            get {
                return ResourceManager.GetString("OkGameSetup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finder en lokaliseret streng, der ligner Settings.
        /// </summary>
        internal static string SettingsTitle {
            get {
                return ResourceManager.GetString("SettingsTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finder en lokaliseret streng, der ligner Highlight Player.
        /// </summary>
        internal static string HighlightPlayer {
            get {
                return ResourceManager.GetString("HighlightPlayer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finder en lokaliseret streng, der ligner Show Sum During Game.
        /// </summary>
        internal static string ShowSumDuringGame {
            get {
                return ResourceManager.GetString("ShowSumDuringGame", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finder en lokaliseret streng, der ligner Show Total Sum During Game.
        /// </summary>
        internal static string ShowTotalSumDuringGame {
            get {
                return ResourceManager.GetString("ShowTotalSumDuringGame", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finder en lokaliseret streng, der ligner Show Place During Game.
        /// </summary>
        internal static string ShowPlaceDuringGame {
            get {
                return ResourceManager.GetString("ShowPlaceDuringGame", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finder en lokaliseret streng, der ligner Show Bonus Differnce.
        /// </summary>
        internal static string ShowBonusDiffernce {
            get {
                return ResourceManager.GetString("ShowBonusDiffernce", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finder en lokaliseret streng, der ligner Language.
        /// </summary>
        internal static string Language {
            get {
                return ResourceManager.GetString("Language", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finder en lokaliseret streng, der ligner Screenshot.
        /// </summary>
        internal static string Screenshot {
            get {
                return ResourceManager.GetString("Screenshot", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finder en lokaliseret streng, der ligner Close.
        /// </summary>
        internal static string Close {
            get {
                return ResourceManager.GetString("Close", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finder en lokaliseret streng, der ligner Close And Return To Game.
        /// </summary>
        internal static string ScreenshotMessage {
            get {
                return ResourceManager.GetString("ScreenshotMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finder en lokaliseret streng, der ligner Select Language.
        /// </summary>
        internal static string SelectLanguageTitle {
            get {
                return ResourceManager.GetString("SelectLanguageTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finder en lokaliseret streng, der ligner Cancel.
        /// </summary>
        internal static string CancelSelectLanguage {
            get {
                return ResourceManager.GetString("CancelSelectLanguage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finder en lokaliseret streng, der ligner Done.
        /// </summary>
        internal static string Kb_Done {
            get {
                return ResourceManager.GetString("Kb_Done", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finder en lokaliseret streng, der ligner Clear.
        /// </summary>
        internal static string Kb_Clear {
            get {
                return ResourceManager.GetString("Kb_Clear", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finder en lokaliseret streng, der ligner Cancel.
        /// </summary>
        internal static string Kb_Cancel {
            get {
                return ResourceManager.GetString("Kb_Cancel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finder en lokaliseret streng, der ligner Do you wish to leave the current Game?.
        /// </summary>
        internal static string Popup_Title {
            get {
                return ResourceManager.GetString("Popup_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finder en lokaliseret streng, der ligner Yes.
        /// </summary>
        internal static string Popup_Yes {
            get {
                return ResourceManager.GetString("Popup_Yes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finder en lokaliseret streng, der ligner No.
        /// </summary>
        internal static string Popup_No {
            get {
                return ResourceManager.GetString("Popup_No", resourceCulture);
            }
        }
    }
}
#pragma warning restore 1591
