/*
 * Builds and runs a character selection shop. Awake fills the shared MCS._charactersData
 * catalogue. Start creates, for each entry, a hidden in-run model and a small preview inside a
 * scrolling grid slot, and wires the menu buttons. While the menu is open, Update measures each
 * preview's distance to the selector sprite, enlarges the one at the selector, shows its name,
 * price, quests and buttons, and stores its index in _charIDSelected; BuyCharacter spends gems or
 * coins on that index. CheckAndAssignNewRunPlayer moves the chosen in-run model under DP._player,
 * and position i of the catalogue, _inRunChars and _inCharLittle must always describe the same
 * character.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using System;

/// <summary>
/// Several members are static (_characterContainer, _inCharLittle, _charsOpen, _doneOnce, ps, ps2)
/// so the static Open and Close can reach the previews and purchase effects without an instance;
/// those values are shared by every instance of the class.
/// </summary>
public class CharacterShopMenu : MonoBehaviour {
    /// <summary>
    /// Assigned in Start rather than Awake, so a script reading it during its own Awake at scene
    /// load does not yet see this instance.
    /// </summary>
    public static CharacterShopMenu _singleton;
    /// <summary>
    /// Scratch holder reused for every EventDelegate built in Start; each onClick list keeps its
    /// own reference once added, so overwriting this field does not remove earlier handlers.
    /// </summary>
    private EventDelegate ed;
    /// <summary>
    /// One catalogue entry: display name, prefab file name, price with its currency, three scales,
    /// an order code and the unlocked flag. The SerializableVector3 scales are assigned straight to
    /// Transform.localScale in Start and Update.
    /// </summary>
    [System.Serializable]
    public class CharacterData
    {
        public string _characterName;
        /// <summary>
        /// The same file name is loaded from two folders: "Character1/" for the in-run model and
        /// "CharacterShop1/" for the menu preview.
        /// </summary>
        public string _resourcePath;
        public int _price;
        /// <summary>
        /// Compared against "gems", "coins" and "none". While locked, "none" hides the buy and play
        /// buttons; a value other than gems or coins leaves the currency sprite as it was.
        /// </summary>
        public string _typeOfPrice;
        public SerializableVector3 _sizeInGame;
        /// <summary>
        /// Preview scale away from the selector; Update compares localScale to it exactly to decide
        /// whether a shrink is still needed and to detect the first centered frame.
        /// </summary>
        public SerializableVector3 _sizeCharacterSelectionLittle;
        /// <summary>
        /// Scale reached at the selector; its x value also sets how far the preview drops, see the
        /// vertical move in Update.
        /// </summary>
        public SerializableVector3 _sizeCharacterSelectionBig;
        /// <summary>
        /// Every code here is five characters long; Substring(6) strips these five plus the
        /// following space wherever an object name is turned back into a display name, so a longer
        /// or shorter code would corrupt those names.
        /// </summary>
        public string _order;
        /// <summary>
        /// Only the first catalogue entry starts as true; BuyCharacter sets it for a purchase. It
        /// decides grey versus coloured materials, which buttons show and whether the marker is
        /// shown.
        /// </summary>
        public bool _unlocked;
        public CharacterData(string characterName, string resourcePath, int price, string typeOfPrice, SerializableVector3 sizeInGame, SerializableVector3 sizeCharacterSelectionLittle, SerializableVector3 sizeCharacterSelectionBig, string order, bool unlocked)
        {
            _characterName = characterName;
            _resourcePath = resourcePath;
            _price = price;
            _typeOfPrice = typeOfPrice;
            _sizeInGame = sizeInGame;
            _sizeCharacterSelectionLittle = sizeCharacterSelectionLittle;
            _sizeCharacterSelectionBig = sizeCharacterSelectionBig;
            _order = order;
            _unlocked = unlocked;
        }
    }

	// Use this for initialization

    void Awake()
    {
        // Looked up by name once; animBought fades it to half alpha and animBought2 back to zero.
        _goMask = GameObject.Find("MaskBought");
        // Entries are appended in display order, and Start creates objects in this same order, so
        // list position becomes the shared character index. Awake runs before Start, so the
        // catalogue is complete when Start walks it.
        MCS._charactersData.Add(new CharacterData("Angelo", "Angelo_rig", 150, "none", new SerializableVector3(7.7f, 7.7f, 7.7f), new SerializableVector3(2000, 2000, 2000), new SerializableVector3(6800, 6800, 6800), "00001", true));
        MCS._charactersData.Add(new CharacterData("Cowboy Angelo", "AngeloCowboy_rig", 50000, "coins", new SerializableVector3(7.7f, 7.7f, 7.7f), new SerializableVector3(2000, 2000, 2000), new SerializableVector3(6800, 6800, 6800), "00002", false));
        MCS._charactersData.Add(new CharacterData("Dark Angelo", "DarkAngelo_rig", 1500, "gems", new SerializableVector3(7.7f, 7.7f, 7.7f), new SerializableVector3(1900, 1900, 1900), new SerializableVector3(6650, 6650, 6650), "00003", false));
        MCS._charactersData.Add(new CharacterData("Skeleton Angelo", "angeloHalloween_rig", 1000, "gems", new SerializableVector3(7.7f, 7.7f, 7.7f), new SerializableVector3(1900, 1900, 1900), new SerializableVector3(6650, 6650, 6650), "00004", false));
        MCS._charactersData.Add(new CharacterData("Angelo Santa", "AngeloSanta_rig", 1000, "gems", new SerializableVector3(7.7f, 7.7f, 7.7f), new SerializableVector3(1900, 1900, 1900), new SerializableVector3(6650, 6650, 6650), "00005", false));
        MCS._charactersData.Add(new CharacterData("Lola", "lola_rig", 150, "none", new SerializableVector3(7.7f, 7.7f, 7.7f), new SerializableVector3(2000, 2000, 2000), new SerializableVector3(6800, 6800, 6800), "00009", false));
        MCS._charactersData.Add(new CharacterData("Firefighter Lola", "lolaFireFighter_rig", 45000, "coins", new SerializableVector3(7.7f, 7.7f, 7.7f), new SerializableVector3(2000, 2000, 2000), new SerializableVector3(6800, 6800, 6800), "00010", false));
        MCS._charactersData.Add(new CharacterData("Magica Lola", "lolaMagica_rig", 2000, "gems", new SerializableVector3(7.7f, 7.7f, 7.7f), new SerializableVector3(2000, 2000, 2000), new SerializableVector3(6800, 6800, 6800), "00011", false));
        MCS._charactersData.Add(new CharacterData("Voodoo Doll Lola", "lolaHalloween_rig", 1000, "gems", new SerializableVector3(7.7f, 7.7f, 7.7f), new SerializableVector3(2000, 2000, 2000), new SerializableVector3(6800, 6800, 6800), "00012", false));
        MCS._charactersData.Add(new CharacterData("Elf Lola", "lolaChristmas_rig", 1000, "gems", new SerializableVector3(7.7f, 7.7f, 7.7f), new SerializableVector3(2000, 2000, 2000), new SerializableVector3(6800, 6800, 6800), "00013", false));
        MCS._charactersData.Add(new CharacterData("Sherwood", "sherwood_rig", 10000, "coins", new SerializableVector3(7.15f, 7.15f, 7.15f), new SerializableVector3(1700, 1700, 1700), new SerializableVector3(6400, 6400, 6400), "00017", false));
        MCS._charactersData.Add(new CharacterData("Bard Sherwood", "sherwoodBard_rig", 40000, "coins", new SerializableVector3(7.15f, 7.15f, 7.15f), new SerializableVector3(1700, 1700, 1700), new SerializableVector3(6400, 6400, 6400), "00018", false));
        MCS._charactersData.Add(new CharacterData("Pirate Sherwood", "sherwoodPirate_rig", 850, "gems", new SerializableVector3(7.15f, 7.15f, 7.15f), new SerializableVector3(1700, 1700, 1700), new SerializableVector3(6400, 6400, 6400), "00019", false));
        MCS._charactersData.Add(new CharacterData("Scarecrow Sherwood", "sherwoodHalloween_rig", 1000, "gems", new SerializableVector3(7.15f, 7.15f, 7.15f), new SerializableVector3(1700, 1700, 1700), new SerializableVector3(6400, 6400, 6400), "00020", false));
        MCS._charactersData.Add(new CharacterData("Deer Sherwood", "sherwoodDeer_rig", 10000, "coins", new SerializableVector3(7.15f, 7.15f, 7.15f), new SerializableVector3(1700, 1700, 1700), new SerializableVector3(6400, 6400, 6400), "00021", false));
        MCS._charactersData.Add(new CharacterData("Tracy", "Tracy_rig", 20000, "coins", new SerializableVector3(8.1f, 8.1f, 8.1f), new SerializableVector3(1800, 1800, 1800), new SerializableVector3(6200, 6200, 6200), "00025", false));
        MCS._charactersData.Add(new CharacterData("Evil Queen Tracy", "tracyEvilQueen_rig", 35000, "coins", new SerializableVector3(8.1f, 8.1f, 8.1f), new SerializableVector3(1800, 1800, 1800), new SerializableVector3(6200, 6200, 6200), "00026", false));
        MCS._charactersData.Add(new CharacterData("Mafia Tracy", "tracyMafia_rig", 500, "gems", new SerializableVector3(8.1f, 8.1f, 8.1f), new SerializableVector3(1800, 1800, 1800), new SerializableVector3(6200, 6200, 6200), "00027", false));
        MCS._charactersData.Add(new CharacterData("Manetti", "Manetti_rig", 9000, "coins", new SerializableVector3(7.78f, 7.78f, 7.78f), new SerializableVector3(1800, 1800, 1800), new SerializableVector3(6400, 6400, 6400), "00031", false));
        MCS._charactersData.Add(new CharacterData("Caveman Manetti", "ManettiCavern_rig", 700, "gems", new SerializableVector3(7.78f, 7.78f, 7.78f), new SerializableVector3(1800, 1800, 1800), new SerializableVector3(6400, 6400, 6400), "00032", false));
        MCS._charactersData.Add(new CharacterData("Manetti Pilot", "manettiPilot_rig", 10000, "coins", new SerializableVector3(7.78f, 7.78f, 7.78f), new SerializableVector3(1800, 1800, 1800), new SerializableVector3(6400, 6400, 6400), "00033", false));
        MCS._charactersData.Add(new CharacterData("Elena", "Alvina_rig", 50, "gems", new SerializableVector3(7.6f, 7.6f, 7.6f), new SerializableVector3(2400, 2400, 2400), new SerializableVector3(7400, 7400, 7400), "00036", false));
        MCS._charactersData.Add(new CharacterData("70s Elena", "Alvina_hippie_rig", 9500, "coins", new SerializableVector3(7.6f, 7.6f, 7.6f), new SerializableVector3(2400, 2400, 2400), new SerializableVector3(7400, 7400, 7400), "00037", false));
        MCS._charactersData.Add(new CharacterData("Mime Elena", "AlvinaMime_rig", 700, "gems", new SerializableVector3(7.6f, 7.6f, 7.6f), new SerializableVector3(2400, 2400, 2400), new SerializableVector3(7400, 7400, 7400), "00038", false));
        MCS._charactersData.Add(new CharacterData("Winter Elena", "alvinaChristmas_rig", 5000, "coins", new SerializableVector3(7.6f, 7.6f, 7.6f), new SerializableVector3(2400, 2400, 2400), new SerializableVector3(7400, 7400, 7400), "00039", false));
        MCS._charactersData.Add(new CharacterData("Brandy", "Brandy_rig", 8000, "coins", new SerializableVector3(8.67f, 8.67f, 8.67f), new SerializableVector3(2400, 2400, 2400), new SerializableVector3(7400, 7400, 7400), "00042", false));
        MCS._charactersData.Add(new CharacterData("Idol Brandy", "brandyIdol_rig", 1200, "gems", new SerializableVector3(8.67f, 8.67f, 8.67f), new SerializableVector3(2400, 2400, 2400), new SerializableVector3(7400, 7400, 7400), "00043", false));
        MCS._charactersData.Add(new CharacterData("Butterfingers", "Butterfinger_rig", 17500, "coins", new SerializableVector3(6.65f, 6.65f, 6.65f), new SerializableVector3(1700, 1700, 1700), new SerializableVector3(6000, 6000, 6000), "00047", false));
        MCS._charactersData.Add(new CharacterData("Hotdog Butterfingers", "ButterfingersHotdog_rig", 2000, "gems", new SerializableVector3(6.65f, 6.65f, 6.65f), new SerializableVector3(1700, 1700, 1700), new SerializableVector3(6000, 6000, 6000), "00048", false));
        MCS._charactersData.Add(new CharacterData("Candy", "Candy_rig", 5000, "coins", new SerializableVector3(7.44f, 7.44f, 7.44f), new SerializableVector3(1800, 1800, 1800), new SerializableVector3(6200, 6200, 6200), "00052", false));
        MCS._charactersData.Add(new CharacterData("Where's Candy", "candyCharlie_rig", 750, "gems", new SerializableVector3(7.44f, 7.44f, 7.44f), new SerializableVector3(1800, 1800, 1800), new SerializableVector3(6200, 6200, 6200), "00053", false));
        MCS._charactersData.Add(new CharacterData("1001 Nights Candy", "CandyAladdin_rig", 1550, "gems", new SerializableVector3(7.44f, 7.44f, 7.44f), new SerializableVector3(1800, 1800, 1800), new SerializableVector3(6200, 6200, 6200), "00054", false));
        MCS._charactersData.Add(new CharacterData("Coach Czonka", "coach_rig", 11000, "coins", new SerializableVector3(7.85f, 7.85f, 7.85f), new SerializableVector3(2700, 2700, 2700), new SerializableVector3(8000, 8000, 8000), "00057", false));
        MCS._charactersData.Add(new CharacterData("Soldier 67", "coachMilitary_rig", 1500, "gems", new SerializableVector3(7.85f, 7.85f, 7.85f), new SerializableVector3(2700, 2700, 2700), new SerializableVector3(8000, 8000, 8000), "00058", false));
        MCS._charactersData.Add(new CharacterData("Dad", "Dad_rig", 9000, "coins", new SerializableVector3(8, 8, 8), new SerializableVector3(2700, 2700, 2700), new SerializableVector3(8000, 8000, 8000), "00062", false));
        MCS._charactersData.Add(new CharacterData("Astronaut Dad", "dadAstro_rig", 4500, "gems", new SerializableVector3(8, 8, 8), new SerializableVector3(2700, 2700, 2700), new SerializableVector3(8000, 8000, 8000), "00063", false));
        MCS._charactersData.Add(new CharacterData("Christmas tree Dad", "dadChristmas_rig", 3000, "coins", new SerializableVector3(8, 8, 8), new SerializableVector3(2700, 2700, 2700), new SerializableVector3(8000, 8000, 8000), "00064", false));
        MCS._charactersData.Add(new CharacterData("Gigi", "Gigi_rig", 13000, "coins", new SerializableVector3(5.6f, 5.6f, 5.6f), new SerializableVector3(1100, 1100, 1100), new SerializableVector3(3800, 3800, 3800), "00067", false));
        MCS._charactersData.Add(new CharacterData("Fairy Gigi", "gigiPrincess_rig", 900, "gems", new SerializableVector3(5.6f, 5.6f, 5.6f), new SerializableVector3(1100, 1100, 1100), new SerializableVector3(3800, 3800, 3800), "00068", false));
        MCS._charactersData.Add(new CharacterData("Geezer", "Gilbert_rig", 8000, "coins", new SerializableVector3(8.18f, 8.18f, 8.18f), new SerializableVector3(2700, 2700, 2700), new SerializableVector3(8000, 8000, 8000), "00072", false));
        MCS._charactersData.Add(new CharacterData("Napoleon Geezer", "gilbertNapoleon_rig", 1350, "gems", new SerializableVector3(8.18f, 8.18f, 8.18f), new SerializableVector3(2700, 2700, 2700), new SerializableVector3(8000, 8000, 8000), "00073", false));
        MCS._charactersData.Add(new CharacterData("Grandma", "Grandma_rig", 15000, "coins", new SerializableVector3(7.6f, 7.6f, 7.6f), new SerializableVector3(2700, 2700, 2700), new SerializableVector3(8000, 8000, 8000), "00077", false));
        MCS._charactersData.Add(new CharacterData("Samurai Grandma", "grandmaSamurai_rig", 5000, "gems", new SerializableVector3(7.6f, 7.6f, 7.6f), new SerializableVector3(2700, 2700, 2700), new SerializableVector3(8000, 8000, 8000), "00078", false));
        MCS._charactersData.Add(new CharacterData("Witch Grandma", "grandmaHalloween_rig", 1000, "gems", new SerializableVector3(7.6f, 7.6f, 7.6f), new SerializableVector3(2700, 2700, 2700), new SerializableVector3(8000, 8000, 8000), "00079", false));
        MCS._charactersData.Add(new CharacterData("Miss Perla", "MissPerla_rig", 6000, "coins", new SerializableVector3(8.5f, 8.5f, 8.5f), new SerializableVector3(2700, 2700, 2700), new SerializableVector3(8000, 8000, 8000), "00082", false));
        MCS._charactersData.Add(new CharacterData("Harlequin Miss Perla", "missperlaArlequin_rig", 250, "gems", new SerializableVector3(8.5f, 8.5f, 8.5f), new SerializableVector3(2700, 2700, 2700), new SerializableVector3(8000, 8000, 8000), "00083", false));
        MCS._charactersData.Add(new CharacterData("Mom", "Mom_rig", 9000, "coins", new SerializableVector3(8.01f, 8.01f, 8.01f), new SerializableVector3(2700, 2700, 2700), new SerializableVector3(8000, 8000, 8000), "00087", false));
        MCS._charactersData.Add(new CharacterData("Knight Mom", "momKnight_rig", 2500, "gems", new SerializableVector3(8.01f, 8.01f, 8.01f), new SerializableVector3(2700, 2700, 2700), new SerializableVector3(8000, 8000, 8000), "00088", false));
        MCS._charactersData.Add(new CharacterData("Monica", "Monica_rig", 10000, "coins", new SerializableVector3(7.6f, 7.6f, 7.6f), new SerializableVector3(1800, 1800, 1800), new SerializableVector3(6200, 6200, 6200), "00092", false));
        MCS._charactersData.Add(new CharacterData("Egyptian Monica", "monicaEgypt_rig", 500, "gems", new SerializableVector3(7.6f, 7.6f, 7.6f), new SerializableVector3(1800, 1800, 1800), new SerializableVector3(6200, 6200, 6200), "00093", false));
        MCS._charactersData.Add(new CharacterData("Peter", "peter_rig", 15000, "coins", new SerializableVector3(6.1f, 6.1f, 6.1f), new SerializableVector3(1100, 1100, 1100), new SerializableVector3(3800, 3800, 3800), "00097", false));
        MCS._charactersData.Add(new CharacterData("Beach Peter", "peterBeach_rig", 100, "gems", new SerializableVector3(6.1f, 6.1f, 6.1f), new SerializableVector3(1100, 1100, 1100), new SerializableVector3(3800, 3800, 3800), "00098", false));
        MCS._charactersData.Add(new CharacterData("Vampire Peter", "peterVampire_rig", 150, "gems", new SerializableVector3(6.1f, 6.1f, 6.1f), new SerializableVector3(1100, 1100, 1100), new SerializableVector3(3800, 3800, 3800), "00099", false));
        MCS._charactersData.Add(new CharacterData("Eddy", "Slobber1_rig", 7500, "coins", new SerializableVector3(8.1f, 8.1f, 8.1f), new SerializableVector3(2400, 2400, 2400), new SerializableVector3(7400, 7400, 7400), "00102", false));
        MCS._charactersData.Add(new CharacterData("Rock band Eddy", "slobber1Rock_rig", 35000, "coins", new SerializableVector3(8.1f, 8.1f, 8.1f), new SerializableVector3(2400, 2400, 2400), new SerializableVector3(7400, 7400, 7400), "00103", false));
        MCS._charactersData.Add(new CharacterData("Alex", "Slobber2_rig", 75, "gems", new SerializableVector3(8.1f, 8.1f, 8.1f), new SerializableVector3(2400, 2400, 2400), new SerializableVector3(7400, 7400, 7400), "00107", false));
        MCS._charactersData.Add(new CharacterData("Rock band Alex", "slobber2Rock_rig", 750, "gems", new SerializableVector3(8.1f, 8.1f, 8.1f), new SerializableVector3(2400, 2400, 2400), new SerializableVector3(7400, 7400, 7400), "00108", false));
        MCS._charactersData.Add(new CharacterData("Ethan", "Ethan_rig", 5000, "coins", new SerializableVector3(7.7f, 7.7f, 7.7f), new SerializableVector3(2000, 2000, 2000), new SerializableVector3(6800, 6800, 6800), "00112", false));
        MCS._charactersData.Add(new CharacterData("Ethan Lasergame", "EthanLasergame_rig", 1500, "gems", new SerializableVector3(7.7f, 7.7f, 7.7f), new SerializableVector3(2000, 2000, 2000), new SerializableVector3(6800, 6800, 6800), "00113", false));
        MCS._charactersData.Add(new CharacterData("Ethan Joker", "EthanJoker_rig", 1500, "gems", new SerializableVector3(7.7f, 7.7f, 7.7f), new SerializableVector3(2000, 2000, 2000), new SerializableVector3(6800, 6800, 6800), "00114", false));
        MCS._charactersData.Add(new CharacterData("Ethan Party", "EthanParty_rig", 1000, "gems", new SerializableVector3(7.7f, 7.7f, 7.7f), new SerializableVector3(2000, 2000, 2000), new SerializableVector3(6800, 6800, 6800), "00115", false));

    }

    /// <summary>
    /// Registers the instance, wires every button, builds all models and grid slots from the
    /// catalogue, then puts the default character into play.
    /// </summary>
    void Start () {

        _singleton = this;
        // Holds the in-run models not in use; both assignment methods park the previous model here
        // again.
        _characterContainer = GameObject.Find("CharactersContainer");

        // NGUI runs an onClick list in the order entries were added, so the back button first
        // assigns the chosen character and only then calls MenuManager.singleton.Home.
        ed = new EventDelegate(this, "DoAssignment");
        UIData.characterBackButton.onClick.Add(ed);

        ed = new EventDelegate(MenuManager.singleton, "Home");
        UIData.characterBackButton.onClick.Add(ed);

        // The go button assigns the character first and then starts a challenge run through
        // DoDailyChallenge; reversing the order would start the run with the previous character.
        ed = new EventDelegate(this, "DoAssignment");
        UIData.characterGoButton.onClick.Add(ed);

        ed = new EventDelegate(this, "DoDailyChallenge");
        UIData.characterGoButton.onClick.Add(ed);




        // These two run in order: assign the character, then mark the run as not a challenge and
        // start the run.
        ed = new EventDelegate(this, "DoAssignment");
        UIData.characterInfiniteRunButton.onClick.Add(ed);

        ed = new EventDelegate(this, "DontDoDailyChallenge");
        UIData.characterInfiniteRunButton.onClick.Add(ed);


        // The buy, quest toggle and quest back buttons each get a single handler.
        ed = new EventDelegate(this, "BuyCharacter");
        UIData.buyCharacterButton.onClick.Add(ed);

        ed = new EventDelegate(this, "OpenQuests");
        UIData.questListButton.onClick.Add(ed);

        ed = new EventDelegate(this, "CloseQuests");
        UIData.characterQuestsBackButton.onClick.Add(ed);

        // Looks up QuestLabel000 to QuestLabel050: below 10 the prefix carries two zeros (i = 7
        // gives "QuestLabel007"), otherwise one (i = 23 gives "QuestLabel023"). Names not found
        // are skipped, so _labelsQuests holds only found labels in ascending order, and Update
        // uses its position as the quest index.
        for (int i = 0; i < 51; i++) {
            GameObject label;
            if (i < 10)
            {
                label = GameObject.Find("QuestLabel00" + i);
            }
            else {
                label = GameObject.Find("QuestLabel0" + i);
            }
            
            if (label != null) {
                _labelsQuests.Add(label);
            }
            
        }

        
        
        // For each catalogue entry builds a hidden in-run model under _characterContainer, a
        // preview model, and a grid slot cloned from _charCointainerSlot that parents the preview
        // and a marker.
        for (int i = 0; i < MCS._charactersData.Count; i++){
            GameObject perso = Instantiate(Resources.Load("Character1/" + MCS._charactersData[i]._resourcePath, typeof(GameObject))) as GameObject;
            // Object names are "<order> <name>", e.g. "00017 Sherwood"; Substring(6) later turns
            // this back into "Sherwood" for matching.
            perso.name = MCS._charactersData[i]._order + " " + MCS._charactersData[i]._characterName;
            perso.transform.parent = _characterContainer.transform;
            // Stays inactive until an assignment method picks it by name.
            perso.SetActive(false);
            _inRunChars.Add(perso);

            GameObject persoLittle = Instantiate(Resources.Load("CharacterShop1/" + MCS._charactersData[i]._resourcePath, typeof(GameObject))) as GameObject;
            persoLittle.name = MCS._charactersData[i]._order + " " + MCS._charactersData[i]._characterName;

            // The slot is parented to the wrap-content grid and reset to unit scale, so that only
            // the grid's spacing places it.
            GameObject parentCharacter = Instantiate<GameObject>(_charCointainerSlot, Vector3.zero, Quaternion.identity);
            parentCharacter.transform.parent = UIData.uIWrapContentCharsUIGrid.transform;
            parentCharacter.transform.localScale = Vector3.one;
            parentCharacter.name = MCS._charactersData[i]._order + " Container";

            // A locked preview gets the material of the same name from "MaterielsCharacterNB/".
            // The eye mesh is found by a fixed bone path under the preview's object name and
            // changed only when that path exists.
            if (MCS._charactersData[i]._unlocked == false)
            {
                string matName = persoLittle.GetComponentInChildren<SkinnedMeshRenderer>().sharedMaterial.name;
                persoLittle.GetComponentInChildren<SkinnedMeshRenderer>().material = Resources.Load("MaterielsCharacterNB/" + matName) as Material;
                GameObject eye = GameObject.Find(persoLittle.name + "/HIPS/Spine_01/Spine_02/Neck/Head/Face/eye");
                if (eye != null)
                {
                    eye.GetComponentInChildren<MeshRenderer>().material = Resources.Load("MaterielsCharacterNB/" + matName) as Material;
                }

            }

            // The preview sits at a fixed offset inside its slot, turned 180 degrees on Y, at the
            // small scale; the shrink branch in Update tweens back to these same values.
            persoLittle.transform.parent = parentCharacter.transform;

            persoLittle.transform.localPosition = new Vector3(0, -150, -200);
            persoLittle.transform.localEulerAngles = new Vector3(0, 180, 0);
            persoLittle.transform.localScale = MCS._charactersData[i]._sizeCharacterSelectionLittle;

            // After this add, _inCharLittle[i] matches MCS._charactersData[i]; Update,
            // BuyCharacter and Open index both lists with the same i.
            _inCharLittle.Add(persoLittle);

            // The marker is cloned from _trigger, placed in the slot's corner at 50 times scale
            // and named "trigger", so Update can find it through FindChild.
            GameObject _triggerScene = Instantiate<GameObject>(_trigger, persoLittle.transform.position, Quaternion.identity);
            _triggerScene.transform.parent = parentCharacter.transform;
            _triggerScene.transform.localPosition = new Vector3(60, 95, -208);
            _triggerScene.transform.eulerAngles = Vector3.zero;
            _triggerScene.transform.localScale = Vector3.one * 50;
            _triggerScene.name = "trigger";


            // Seasonal characters get a different marker texture; if a name passed both checks,
            // the Christmas texture would win because that check runs second.
            if (IsHalloweenCharacter(MCS._charactersData[i]._characterName))
            {
                _triggerScene.GetComponent<MeshRenderer>().material.mainTexture = Resources.Load("Textures/pumpkin") as Texture;
            }

            if (IsChristmasCharacter(MCS._charactersData[i]._characterName))
            {
                _triggerScene.GetComponent<MeshRenderer>().material.mainTexture = Resources.Load("Textures/christmasHat") as Texture;
            }


        }

        // The wrap-content component is added only after every slot exists, with 220 units per
        // item; the grid then stays hidden until Open activates it.
        UIData.uIWrapContentCharsUIGrid.gameObject.AddComponent<UIWrapContent>();
        UIData.uIWrapContentCharsUIGrid.GetComponent<UIWrapContent>().itemSize = 220;
        UIData.uIWrapContentCharsUIGrid.enabled = true;
        UIData.uIWrapContentCharsUIGrid.gameObject.SetActive(false);

        // Puts into play the character named by the initial value of _charIDs, before any menu
        // choice is made.
        CheckAndAssignNewRunPlayer(_charIDs);

    }

    /// <summary>
    /// Chained after DoAssignment on the go button. Prepares ChunkChooser for a challenge, restores
    /// _challengeRunCount from GV._challengeSavedRun and sets _isInChallenge before StartRun, so
    /// the run begins already in challenge mode; the analytics call after it runs only when
    /// GV._didTutoDaily is set.
    /// </summary>
    public void DoDailyChallenge() {
        AnalyticsFunctions.WhichModeStarted("Daily mode");
        ChunkChooser.singleton.InitMySameLevel();
        ChunkChooser.singleton._challengeRunCount = GV._challengeSavedRun;
        ChunkChooser.singleton._isInChallenge = true;
        GameManager.singleton.StartRun();

        if (GV._didTutoDaily)
        {
            AnalyticsFunctions.FirstTimeLoopG(true);
        }
    }

    /// <summary>
    /// Counterpart for the infinite-run button: clears _isInChallenge before StartRun. The
    /// FirstTimeLoopA report is sent only when all five tutorial flags are still false.
    /// </summary>
    void DontDoDailyChallenge()
    {
        AnalyticsFunctions.WhichModeStarted("Normal mode");
        ChunkChooser.singleton._isInChallenge = false;
        GameManager.singleton.StartRun();
        
        if (!GV._tutoBoosterDone && !GV._tutoBoosterDoneB && !GV._tutoDone && !GV._tutoGotLola && !GV._tutoGotLolaB)
        {
            AnalyticsFunctions.FirstTimeLoopA(true);
        }

        if (GV._didTutoDaily)
        {
            AnalyticsFunctions.FirstTimeLoopG(true);
        }
    }
	// Update is called once per frame
	void Update () {
        // Everything below runs only while _charsOpen is true; Open sets it and Close clears it.
        if (_charsOpen)
        {
            UIData.fTLBlackScreenPanel.alpha = 0;
            // Open resets _doneOnce to false and this sets it on the first open frame.
            if (!_doneOnce) {
                _doneOnce = true;
            }

            

            // Plain assignment rather than +=, so setting the drag callbacks every frame never
            // stacks duplicates.
            UIData.scrollView.onDragFinished = EndDragFunction;
            UIData.scrollView.onDragStarted = StartDragFunction;

            // Each frame every preview is classed by the world distance from its slot to the
            // selector sprite: above 0.29 counts as away, below 0.29 as centered.
            for (int i = 0; i < _inCharLittle.Count; i++)
            {

                float a = Vector3.Distance(_inCharLittle[i].transform.parent.transform.position, UIData.charSelectorSprite.transform.position);

                if (a > 0.29f)
                {
                    // Runs only while the scale differs from the small size, so a settled preview
                    // does no work. The 0.15 s tweens restore the layout from Start but keep the
                    // current x.
                    if (_inCharLittle[i].transform.localScale != MCS._charactersData[i]._sizeCharacterSelectionLittle)
                    {
                        _inCharLittle[i].transform.DOScale(MCS._charactersData[i]._sizeCharacterSelectionLittle, 0.15f);
                        _inCharLittle[i].transform.DOLocalMove(new Vector3(_inCharLittle[i].transform.localPosition.x, -150, -200), 0.15f);
                        _inCharLittle[i].transform.eulerAngles = new Vector3(0, 180, 0);
                        // Back to the "Character" layer; the centered branch moves the mesh to
                        // "CharacterSelect".
                        _inCharLittle[i].GetComponentInChildren<SkinnedMeshRenderer>().gameObject.layer = LayerMask.NameToLayer("Character");

                        // A locked preview leaving the selector returns to its grey material from
                        // "MaterielsCharacterNB/".
                        if (MCS._charactersData[i]._unlocked == false)
                        {
                            string matName = _inCharLittle[i].GetComponentInChildren<SkinnedMeshRenderer>().sharedMaterial.name;
                            _inCharLittle[i].GetComponentInChildren<SkinnedMeshRenderer>().material = Resources.Load("MaterielsCharacterNB/" + matName) as Material;
                            GameObject eye = GameObject.Find(_inCharLittle[i].name + "/HIPS/Spine_01/Spine_02/Neck/Head/Face/eye");
                            if (eye != null)
                            {
                                eye.GetComponentInChildren<MeshRenderer>().material = Resources.Load("MaterielsCharacterNB/" + matName) as Material;
                            }

                        }

                        // Clears the Animator "Selected" flag that the centered branch sets every
                        // frame.
                        _inCharLittle[i].GetComponent<Animator>().SetBool("Selected", false);

                        // The marker returns to its corner at scale 50, or 100 for seasonal
                        // characters, undoing the hide done while centered.
                        _inCharLittle[i].transform.parent.FindChild("trigger").GetComponent<MeshRenderer>().transform.localPosition = new Vector3(60, 95, -208);
                        _inCharLittle[i].transform.parent.FindChild("trigger").GetComponent<MeshRenderer>().transform.localScale = new Vector3(50, 50,50);

                        if (IsHalloweenCharacter(MCS._charactersData[i]._characterName))
                        {
                            _inCharLittle[i].transform.parent.FindChild("trigger").GetComponent<MeshRenderer>().transform.localScale = new Vector3(100, 100, 100);
                        }

                        if (IsChristmasCharacter(MCS._charactersData[i]._characterName))
                        {
                            _inCharLittle[i].transform.parent.FindChild("trigger").GetComponent<MeshRenderer>().transform.localScale = new Vector3(100, 100, 100);
                        }


                    }
                }
                else if (a < 0.29f)
                {
                    // This setup block runs only until the scale reaches the big size, i.e. during
                    // the enlarge tween. Once enlarged, only the quest list, tween and rotation
                    // code further down runs.
                    if (_inCharLittle[i].transform.localScale != MCS._charactersData[i]._sizeCharacterSelectionBig)
                    {
                        // The sound plays only while the scale is still exactly the small size,
                        // which is the first centered frame before the enlarge tween has moved it.
                        if (_inCharLittle[i].transform.localScale == MCS._charactersData[i]._sizeCharacterSelectionLittle)
                        {
                            SoundManager.singleton.playSfx("sfxGrosPlanCharacter");
                        }
                        

                        // A locked character is shown in colour from "MaterielsCharacter/" while
                        // centered and turns grey again once it leaves.
                        if (MCS._charactersData[i]._unlocked == false)
                        {
                            string matName = _inCharLittle[i].GetComponentInChildren<SkinnedMeshRenderer>().sharedMaterial.name;
                            _inCharLittle[i].GetComponentInChildren<SkinnedMeshRenderer>().material = Resources.Load("MaterielsCharacter/" + matName) as Material;
                            GameObject eye = GameObject.Find(_inCharLittle[i].name + "/HIPS/Spine_01/Spine_02/Neck/Head/Face/eye");
                            if (eye != null)
                            {
                                eye.GetComponentInChildren<MeshRenderer>().material = Resources.Load("MaterielsCharacter/" + matName) as Material;
                            }

                        }

                        // The centered mesh goes to its own "CharacterSelect" layer, separate from
                        // the other previews.
                        _inCharLittle[i].GetComponentInChildren<SkinnedMeshRenderer>().gameObject.layer = LayerMask.NameToLayer("CharacterSelect");


                        // cName keeps the centered name for the quest lookup below and for
                        // _charIDs; e.g. "00052 Candy" becomes "Candy", which is also passed to
                        // Lang.Get as the label key.
                        cName = _inCharLittle[i].name;
                        cName = cName.Substring(6); //Remove order
                        UIData.characterNameLabel.text = Lang.Get(cName);
                        // BuyCharacter acts on this index, so a purchase applies to the preview
                        // most recently centered.
                        _charIDSelected = i;


                        // Price text and its shadow label are set to the same value.
                        UIData.characterPriceLabel.text = "" + MCS._charactersData[i]._price;
                        UIData.characterPriceOmbreLabel.text = "" + MCS._charactersData[i]._price;



                        //NEW QUEST SYSTEM


                        for (int y = 0; y < GV._unlockedCharacters.Count; y++)
                        {
                            if (GV._unlockedCharacters[y]._charID == MCS._charactersData[i]._characterName)
                            {
                                int _achCount = 0;
                                for (int j = 0; j < GV._unlockedCharacters[y]._achievements.Count; j++)
                                {
                                    if (GV._unlockedCharacters[y]._achievements[j]._achieved)
                                    {
                                        _achCount += 1;
                                    }
                                }

                                UIData.questNameLabel.text = Lang.Get("CSS003") + _achCount + "/" + GV._unlockedCharacters[y]._achievements.Count;
                            }
                        }




                        // Picks the currency sprite: "_GEM" for gems, "EndScreen_coin" for coins;
                        // "none" leaves the sprite unchanged.
                        if (MCS._charactersData[i]._typeOfPrice == "gems")
                        {
                            UIData.gemsBuyCharacterSprite.spriteName = _idGemsSrpite;
                        }
                        else if(MCS._charactersData[i]._typeOfPrice == "coins")
                        {
                            UIData.gemsBuyCharacterSprite.spriteName = _idCoinsdSrpite;
                        }


                        // Locked with a price: the buy button shows, plus either the go button or,
                        // once GV._isDailyDone is set, the infinite-run button. Locked with
                        // "none": all three buttons hide. Unlocked: no buy button, the same go or
                        // infinite choice, and _charIDs is updated.
                        if (MCS._charactersData[i]._unlocked == false)
                        {


                            if (MCS._charactersData[i]._typeOfPrice == "none")
                            {
                                UIData.buyCharacterButton.gameObject.SetActive(false);
                                UIData.characterGoButton.gameObject.SetActive(false);
                                UIData.characterInfiniteRunButton.gameObject.SetActive(false);
                            }
                            else
                            {
                                
                                UIData.buyCharacterButton.gameObject.SetActive(true);
                                if (GV._isDailyDone)
                                {
                                    
                                    UIData.characterGoButton.gameObject.SetActive(false);
                                    UIData.characterInfiniteRunButton.gameObject.SetActive(true);
                                }
                                else
                                {
                                    UIData.characterInfiniteRunButton.gameObject.SetActive(false);
                                    UIData.characterGoButton.gameObject.SetActive(true);
                                }
                                

                                // A zero-length tween snaps the buy panel's clip region to
                                // (0,0,408,200) and the sprite to x = 235, undoing the layout
                                // BuyCharacter animates to (-210,0,0,200) and x = -173.
                                // SetUpdate(true) makes it ignore Time.timeScale.
                                DOTween.To(()=> UIData.buttonBuyPanel.baseClipRegion,x=>UIData.buttonBuyPanel.baseClipRegion = x,new Vector4(0,0,408,200),0).SetUpdate(true);
                                UIData.uISpriteChangerButtonSprite.transform.DOLocalMoveX(235, 0);
                            }                         
                        }
                        else
                        {
                            UIData.buyCharacterButton.gameObject.SetActive(false);

                            if (GV._isDailyDone)
                            {
                                
                                UIData.characterGoButton.gameObject.SetActive(false);
                                UIData.characterInfiniteRunButton.gameObject.SetActive(true);
                            }
                            else
                            {
                                UIData.characterInfiniteRunButton.gameObject.SetActive(false);
                                UIData.characterGoButton.gameObject.SetActive(true);
                            }

                            DOTween.To(() => UIData.buttonBuyPanel.baseClipRegion, x => UIData.buttonBuyPanel.baseClipRegion = x, new Vector4(0, 0, 408, 200), 0).SetUpdate(true);
                            UIData.uISpriteChangerButtonSprite.transform.DOLocalMoveX(235, 0);
                            // Only an unlocked character becomes the pending choice, so centering
                            // a locked one leaves _charIDs at the last unlocked character centered
                            // or bought.
                            _charIDs = cName;
                        }

                        UIData.uIWrapContentCharsQuestUIGrid.enabled = true;

                        // The centered preview's marker is hidden by scale zero and moved out of
                        // the way; the shrink branch restores it.
                        _inCharLittle[i].transform.parent.FindChild("trigger").GetComponent<MeshRenderer>().transform.localPosition = new Vector3(320, 400, -760);
                        _inCharLittle[i].transform.parent.FindChild("trigger").GetComponent<MeshRenderer>().transform.localScale = new Vector3(0, 0, 0);


                        // Centering this particular character once it is unlocked also reports the
                        // achievement through GPGScript.
                        if (MCS._charactersData[i]._characterName == "Dark Angelo" && MCS._charactersData[i]._unlocked)
                        {

                            GPGScript.UnlockAchievement("ACHIEVEMENT_ID_PLACEHOLDER");
                        }

                    }

                    // From here on the code runs every frame while the preview is centered.
                    // selectedQuest takes the last record whose _charID equals cName and keeps its
                    // previous value when none matches.
                    for (int j = 0; j < GV._unlockedCharacters.Count; j++)
                    {
                        if (GV._unlockedCharacters[j]._charID == cName)
                        {
                            selectedQuest = GV._unlockedCharacters[j];
                        }
                    }
                    // Fills one label per achievement: full white if achieved, grey at alpha 85 if
                    // not, with text from GetAchvName, and counter ends at the last filled index.
                    // E.g. with 4 achievements, labels 0 to 3 show and 4 onward are hidden by the
                    // loop below.
                    for (int f = 0; f < selectedQuest._achievements.Count; f++)
                    {
                        if (selectedQuest._achievements[f]._achieved)
                        {
                            _labelsQuests[f].GetComponent<UILabel>().color = new Color32(255, 255, 255, 255);

                        }
                        else
                        {
                            _labelsQuests[f].GetComponent<UILabel>().color = new Color32(188, 188, 188, 85);

                        }
                        _labelsQuests[f].GetComponent<UILabel>().text = selectedQuest.GetAchvName(f);
                        _labelsQuests[f].SetActive(true);

                        counter = f;
                    }
                    for (int f = counter + 1; f < _labelsQuests.Count; f++)
                    {
                        _labelsQuests[f].SetActive(false);
                    }


                    

                    // "Selected" is set and the enlarge tween restarted every frame, always toward
                    // the same target scale.
                    _inCharLittle[i].GetComponent<Animator>().SetBool("Selected", true);
                    _inCharLittle[i].transform.DOScale(MCS._charactersData[i]._sizeCharacterSelectionBig, 0.15f);

                    // The drop grows with the big scale: y = -325 * bigX / 6800, so 6800 gives
                    // -325 and 8000 gives about -382.4, while z moves to -800.
                    _inCharLittle[i].transform.DOLocalMove(new Vector3(_inCharLittle[i].transform.localPosition.x, -325 * MCS._charactersData[i]._sizeCharacterSelectionBig.x / 6800, -800), 0.15f);

                    // Without a purchase animation the preview turns 0.75 degrees per frame; after
                    // animBought it spins fast and then settles.
                    if (!_animIsPlaying)
                    {
                        _inCharLittle[i].transform.eulerAngles = new Vector3(0, (_inCharLittle[i].transform.eulerAngles.y + 0.75f), 0);
                    }
                    else
                    {
                        // _countTour accumulates seconds; past 0.55 it is set to 999 as a marker
                        // so the settle tweens start only once. Until then each frame turns 6.5 /
                        // _countTour degrees, e.g. 65 at 0.1 s and 13 at 0.5 s, and the step is
                        // skipped while _countTour is 0 to avoid dividing by zero.
                        if (_countTour > 0.55f && _countTour != 999)
                        {
                            _countTour = 999;
                            //back to zero
                            if (_inCharLittle[i].transform.rotation.eulerAngles.y <= 180)
                            {
                                // At or below 180 degrees the preview tweens straight to 180;
                                // animBought2 runs when that tween completes.
                                _inCharLittle[i].transform.DORotate(new Vector3(0, 180, 0), 0.25f).SetEase(Ease.OutSine).OnComplete(animBought2);
                            }
                            else
                            {
                                // Above 180 it first turns to 361 in 0.1 s, then after a 0.11 s
                                // delay to 180, with animBought2 on completion of the second
                                // tween.
                                _inCharLittle[i].transform.DORotate(new Vector3(0, 361, 0), 0.1f).SetEase(Ease.Linear);
                                _inCharLittle[i].transform.DORotate(new Vector3(0, 180, 0), 0.25f).SetEase(Ease.OutSine).OnComplete(animBought2).SetDelay(0.11f);
                            }
                        }
                        else {
                            if (_countTour != 999) {
                                if (_countTour > 0)
                                {
                                    _inCharLittle[i].transform.eulerAngles = new Vector3(0, (_inCharLittle[i].transform.eulerAngles.y + 6.5f / _countTour), 0);
                                }
                                _countTour += Time.deltaTime;
                            }                            
                        }
                    }
                    
                }

                // Marker visibility is recomputed each frame for every preview: hidden by default,
                // shown when locked and the balance covers the price in its own currency (1200
                // gems against a price of 1000 leaves 200, so it shows), and always shown for
                // seasonal characters.
                _inCharLittle[i].transform.parent.FindChild("trigger").GetComponent<MeshRenderer>().enabled = false;
                if (MCS._charactersData[i]._typeOfPrice == "gems" && GV._gems - MCS._charactersData[i]._price >= 0 && MCS._charactersData[i]._unlocked == false)
                {
                    _inCharLittle[i].transform.parent.FindChild("trigger").GetComponent<MeshRenderer>().enabled = true;
                }

                if (MCS._charactersData[i]._typeOfPrice == "coins" && GV._coins - MCS._charactersData[i]._price >= 0 && MCS._charactersData[i]._unlocked == false)
                {
                    _inCharLittle[i].transform.parent.FindChild("trigger").GetComponent<MeshRenderer>().enabled = true;
                }


                if (IsHalloweenCharacter(MCS._charactersData[i]._characterName))
                {
                    _inCharLittle[i].transform.parent.FindChild("trigger").GetComponent<MeshRenderer>().enabled = true;
                }

                if (IsChristmasCharacter(MCS._charactersData[i]._characterName))
                {
                    _inCharLittle[i].transform.parent.FindChild("trigger").GetComponent<MeshRenderer>().enabled = true;
                }
            }

            // While GV._tutoGotLolaB is false the scroll view slides left at 750 units per second.
            // clipOffset moves by the same amount the other way, so the clip window stays put
            // while the content moves, and SpringPanel is disabled during the slide.
            if (GV._tutoGotLolaB == false) {
                if (UIData.scrollView.transform.localPosition.x > -1060)
                {
                    if (UIData.scrollView.GetComponent<SpringPanel>() != null) {

                        UIData.scrollView.GetComponent<SpringPanel>().enabled = false;
                    }
                    
                    UIData.scrollView.transform.localPosition -= new Vector3(750,0,0) * Time.deltaTime;
                    UIData.scrollView.GetComponent<UIPanel>().clipOffset = UIData.scrollView.GetComponent<UIPanel>().clipOffset + new Vector2(750, 0) * Time.deltaTime;
                    UIData.nopeLabel.transform.localPosition= Vector3.zero;
                }
                else {
                    // From x = 0 the slide passes -1060 after about 1.41 s; the flag is then set
                    // and saved, so the slide happens only once.
                    AnalyticsFunctions.FirstTimeLoopE(true);
                    GV._tutoGotLolaB = true;
                    SaveManager.SaveGame();
                    UIData.nopeLabel.transform.localPosition = new Vector3(5000, 0, 0);
                }
            }

            // The grid is active only while the independent pop-up panel's alpha is exactly 0, and
            // it is hidden whenever that panel has any alpha.
            if (UIData.independentPopUpPanel.alpha == 0)
            {
                UIData.uIWrapContentCharsUIGrid.gameObject.SetActive(true);
            }
            else
            {
                UIData.uIWrapContentCharsUIGrid.gameObject.SetActive(false);
            }
        }
	}

    /// <summary>
    /// Centering on a child is turned off for the length of a drag.
    /// </summary>
    void StartDragFunction() {
       UIData.uIWrapContentCharsUIGrid.GetComponent<UICenterOnChild>().enabled = false;
    }

    /// <summary>
    /// Uses a coroutine so that centering returns after a delay instead of at the moment the drag
    /// ends.
    /// </summary>
    void EndDragFunction() {
        StartCoroutine(WaitforDragCleaner());
    }

    /// <summary>
    /// Waits 0.3 s of scaled time, then turns centering back on.
    /// </summary>
    IEnumerator WaitforDragCleaner(){
        yield return new WaitForSeconds(0.3f);     
        
        UIData.uIWrapContentCharsUIGrid.GetComponent<UICenterOnChild>().enabled = true;
    }

    /// <summary>
    /// Exact, case-sensitive comparison against five catalogue display names.
    /// </summary>
    public bool IsHalloweenCharacter(string name) {
        if (name == "Skeleton Angelo" || name == "Voodoo Doll Lola" || name == "Scarecrow Sherwood" || name == "Witch Grandma" || name == "Ethan Joker")
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Exact, case-sensitive comparison against six catalogue display names.
    /// </summary>
    public bool IsChristmasCharacter(string name)
    {
        if (name == "Ethan Party" || name == "Christmas tree Dad" || name == "Winter Elena" || name == "Angelo Santa" || name == "Deer Sherwood" || name == "Elf Lola")
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Returns true when the balance of the given currency minus the price is zero or more.
    /// Otherwise, for gems or coins, it opens the independent menu with the shortfall: 3000 coins
    /// against a price of 5000 gives -2000, so 2000 is passed. Any other type opens nothing, logs a
    /// warning and returns false.
    /// </summary>
    public bool CanBuy(int price,string type) {

        if (type == "gems")
        {
            if (GV._gems - price >= 0)
            {
                return true;//OK
            }
        }
        else if (type == "coins")
        {
            if (GV._coins - price >= 0)
            {
                return true;//OK
            }
        }

        //Probleme
        if (type == "coins")
        {
            if (GV._coins - price < 0)
            {
                DataMenu._menuIndependent.OpenMenuFromChar(-(GV._coins - price), type);
            }
            else {
                DataMenu._menuIndependent.OpenMenuFromChar( (GV._coins - price), type);
            }
        }
        else if (type == "gems")
        {
            if (GV._gems - price < 0)
            {
                DataMenu._menuIndependent.OpenMenuFromChar(-(GV._gems - price), type);
            }
            else {
                DataMenu._menuIndependent.OpenMenuFromChar((GV._gems - price), type);
            }

        }

        Debug.LogWarning("CAN'T BUY");
        return false;
    }

    /// <summary>
    /// Buys the character at _charIDSelected: checks funds with CanBuy, deducts the price, plays
    /// effects and the spin, marks it unlocked and makes it the pending choice. On failure it only
    /// reports analytics, and both outcomes then save and recolour the previews.
    /// </summary>
    public void BuyCharacter() {

        if (CanBuy(MCS._charactersData[_charIDSelected]._price, MCS._charactersData[_charIDSelected]._typeOfPrice))
        {

            // Reports the achievement for this one character through GPGScript.
            if (MCS._charactersData[_charIDSelected]._characterName == "Dark Angelo")
            {
                GPGScript.UnlockAchievement("ACHIEVEMENT_ID_PLACEHOLDER");
            }

            FacebookAnalyticsFunctions.UnlockedCharacter(MCS._charactersData[_charIDSelected]._characterName);
            AnalyticsFunctions.UnlockedCharacter(MCS._charactersData[_charIDSelected]._characterName);

            SoundManager.singleton.playSfx("sfxUnlockCharacter");

            // Stops the effects of any earlier purchase before new ones are taken from the pools.
            if (ps != null)
            {
                ps.Stop();
                ps.transform.parent.gameObject.SetActive(false);
            }

            if (ps2 != null)
            {
                ps2.Stop();
                ps2.transform.parent.gameObject.SetActive(false);
            }
            // Takes a free (inactive) entry from pool 43 and turns it on.
            ps2 = ParticlesManager.singleton._pool[43].Find(x=>!x.gameObject.activeSelf)._ps;
            // The activated effect is placed at the preview's world position and set to the same
            // "Character" layer the previews use.
            ps2.transform.parent.gameObject.SetActive(true);
            ps2.transform.parent.transform.localPosition = _inCharLittle[_charIDSelected].transform.position;
            ps2.transform.parent.gameObject.layer = LayerMask.NameToLayer("Character");
            ps2.gameObject.layer = LayerMask.NameToLayer("Character");
            ps2.Play();


            // The gem balance drops by the price and its label pulses to 0.8 and back to 1.
            // UpdateScreen runs when the first pulse ends, and a gem effect from pool 24 is
            // parented to the buy button.
            if (MCS._charactersData[_charIDSelected]._typeOfPrice == "gems")
            {
                GV._gems -= MCS._charactersData[_charIDSelected]._price;
                UIData.anchorMoneyPanelGemGemLabel.transform.DOScale(new Vector3(0.8f, 0.8f, 0.8f), 0.1f).SetUpdate(true).SetEase(Ease.OutQuad).OnComplete(BonusFunctions.singleton.UpdateScreen);
                UIData.anchorMoneyPanelGemGemLabel.transform.DOScale(new Vector3(1, 1, 1), 0.15f).SetUpdate(true).SetEase(Ease.InQuad).SetDelay(0.15f);
                ps = ParticlesManager.singleton._pool[24].Find(x=>!x.gameObject.activeSelf)._ps;
                ps.transform.parent.gameObject.SetActive(true);

                ps.transform.parent.transform.parent = UIData.buyCharacterButton.transform;
                ps.transform.parent.transform.localPosition = new Vector3(0, -0.015f, 0);
                ps.Play();
                // animBought starts the post-purchase spin that Update carries out on the centered
                // preview.
                animBought();

                SoundManager.singleton.playSfx("sfxGemsDepense");
            }
            else if(MCS._charactersData[_charIDSelected]._typeOfPrice == "coins")
            {
                // Same steps as the gem branch, but on the coin balance and label, with the effect
                // taken from pool 23.
                GV._coins -= MCS._charactersData[_charIDSelected]._price;
                UIData.anchorMoneyPanelCoinCoinLabel.transform.DOScale(new Vector3(0.8f, 0.8f, 0.8f), 0.1f).SetUpdate(true).SetEase(Ease.OutQuad).OnComplete(BonusFunctions.singleton.UpdateScreen);
                UIData.anchorMoneyPanelCoinCoinLabel.transform.DOScale(new Vector3(1, 1, 1), 0.15f).SetUpdate(true).SetEase(Ease.InQuad).SetDelay(0.15f);

                ps = ParticlesManager.singleton._pool[23].Find(x => !x.gameObject.activeSelf)._ps;
                ps.transform.parent.gameObject.SetActive(true);
                ps.transform.parent.transform.parent = UIData.buyCharacterButton.transform;
                ps.transform.parent.transform.localPosition = new Vector3(0, -0.015f, 0);
                ps.Play();
                animBought();   

                SoundManager.singleton.playSfx("sfxCoinsDepense");
            }

            

            // Set after the spend, so the material loop below and later Update frames treat the
            // character as owned.
            MCS._charactersData[_charIDSelected]._unlocked = true;



            if (MCS._charactersData[_charIDSelected]._characterName == "Dark Angelo" && MCS._charactersData[_charIDSelected]._unlocked)
            {
                GPGScript.UnlockAchievement("ACHIEVEMENT_ID_PLACEHOLDER");
            }

            // After the purchase the buy button stays as it was, and either the go or the
            // infinite-run button is shown depending on GV._isDailyDone.
            if (GV._isDailyDone)
            {
               
                UIData.characterGoButton.gameObject.SetActive(false);
                UIData.characterInfiniteRunButton.gameObject.SetActive(true);
            }
            else
            {
                UIData.characterInfiniteRunButton.gameObject.SetActive(false);
                UIData.characterGoButton.gameObject.SetActive(true);
            }
            // Collapses the buy panel clip region and slides the button sprite over 0.4 s; Update
            // snaps both back the next time a preview is enlarged.
            DOTween.To(() => UIData.buttonBuyPanel.baseClipRegion, x => UIData.buttonBuyPanel.baseClipRegion = x, new Vector4(-210,0, 0, 200), 0.4f).SetEase(Ease.Linear).SetUpdate(true);
            UIData.uISpriteChangerButtonSprite.transform.DOLocalMoveX(-173, 0.4f).SetEase(Ease.OutSine);


            // The bought character becomes _charIDs, so the next DoAssignment puts it into play.
            string cCName = _inCharLittle[_charIDSelected].name;
            cCName = cCName.Substring(6); //Remove order
            _charIDs = cCName;

            // Sets "bought" on every preview whose object name equals the selected one's.
            for (int r = 0; r < _inCharLittle.Count; r++)
            {
                if (_inCharLittle[r].name == _inCharLittle[_charIDSelected].name)
                {
                    _inCharLittle[r].GetComponent<Animator>().SetBool("bought", true);
                }
            }

        }
        else {
            // A failed purchase only reports analytics here; CanBuy has already opened the
            // shortfall menu for gems or coins.
            AnalyticsFunctions.TriedToUnlockCharacter(MCS._charactersData[_charIDSelected]._characterName);
        }


        // Saves after both outcomes, but only once GameManager.singleton.doneOnceInLife is true.
        if (GameManager.singleton.doneOnceInLife)
        {
            SaveManager.SaveGame();
        }

        // Gives every unlocked preview its coloured material, including the one just bought.
        for (int j = 0; j < _inCharLittle.Count; j++)
        {
            if (MCS._charactersData[j]._unlocked == true)
            {
                string matName = _inCharLittle[j].GetComponentInChildren<SkinnedMeshRenderer>().sharedMaterial.name;
                _inCharLittle[j].GetComponentInChildren<SkinnedMeshRenderer>().material = Resources.Load("MaterielsCharacter/" + matName) as Material;
                GameObject eye = GameObject.Find(_inCharLittle[j].name + "/HIPS/Spine_01/Spine_02/Neck/Head/Face/eye");
                if (eye != null)
                {
                    eye.GetComponentInChildren<MeshRenderer>().material = Resources.Load("MaterielsCharacter/" + matName) as Material;
                }

            }
        }

    }

    /// <summary>
    /// Plays pack purchase feedback: stops earlier effects, and for "gems" runs the same label
    /// pulse, pool 24 effect, spin and sound as BuyCharacter, then the same button and clip
    /// changes. During GV._halloweenEvent or GV._christmasEvent it sets "bought" on previews whose
    /// object name passes the seasonal check, saves under the same flag and recolours unlocked
    /// previews.
    /// </summary>
    public void BuyCharacterPack(int price,string typeOfPrice)
    {

            SoundManager.singleton.playSfx("sfxUnlockCharacter");

            if (ps != null)
            {
                ps.Stop();
                ps.transform.parent.gameObject.SetActive(false);
            }

            if (ps2 != null)
            {
                ps2.Stop();
                ps2.transform.parent.gameObject.SetActive(false);
            }


        if (typeOfPrice == "gems")
        {
            UIData.anchorMoneyPanelGemGemLabel.transform.DOScale(new Vector3(0.8f, 0.8f, 0.8f), 0.1f).SetUpdate(true).SetEase(Ease.OutQuad).OnComplete(BonusFunctions.singleton.UpdateScreen);
            UIData.anchorMoneyPanelGemGemLabel.transform.DOScale(new Vector3(1, 1, 1), 0.15f).SetUpdate(true).SetEase(Ease.InQuad).SetDelay(0.15f);
            ps = ParticlesManager.singleton._pool[24].Find(x => !x.gameObject.activeSelf)._ps;
            ps.transform.parent.gameObject.SetActive(true);

            ps.transform.parent.transform.parent = UIData.buyCharacterButton.transform;
            ps.transform.parent.transform.localPosition = new Vector3(0, -0.015f, 0);
            ps.Play();
            animBought();

            SoundManager.singleton.playSfx("sfxGemsDepense");
        }

            if (GV._isDailyDone)
            {

                UIData.characterGoButton.gameObject.SetActive(false);
                UIData.characterInfiniteRunButton.gameObject.SetActive(true);
            }
            else
            {
                UIData.characterInfiniteRunButton.gameObject.SetActive(false);
                UIData.characterGoButton.gameObject.SetActive(true);
            }
            DOTween.To(() => UIData.buttonBuyPanel.baseClipRegion, x => UIData.buttonBuyPanel.baseClipRegion = x, new Vector4(-210, 0, 0, 200), 0.4f).SetEase(Ease.Linear).SetUpdate(true);
            UIData.uISpriteChangerButtonSprite.transform.DOLocalMoveX(-173, 0.4f).SetEase(Ease.OutSine);





        if (GV._halloweenEvent)
        {
            for (int r = 0; r < _inCharLittle.Count; r++)
            {
                if (IsHalloweenCharacter(_inCharLittle[r].name))
                {
                    _inCharLittle[r].GetComponent<Animator>().SetBool("bought", true);
                }
            }
        }

        if (GV._christmasEvent)
        { 
            for (int r = 0; r < _inCharLittle.Count; r++)
            {
                if (IsChristmasCharacter(_inCharLittle[r].name))
                {
                    _inCharLittle[r].GetComponent<Animator>().SetBool("bought", true);
                }                
            }
        }



        if (GameManager.singleton.doneOnceInLife)
        {
            SaveManager.SaveGame();
        }

        // GetComponentInChildren(true) also finds a renderer on an inactive child, unlike the
        // calls in BuyCharacter.
        for (int j = 0; j < _inCharLittle.Count; j++)
        {
            if (MCS._charactersData[j]._unlocked == true)
            {
                string matName = _inCharLittle[j].GetComponentInChildren<SkinnedMeshRenderer>(true).sharedMaterial.name;
                _inCharLittle[j].GetComponentInChildren<SkinnedMeshRenderer>(true).material = Resources.Load("MaterielsCharacter/" + matName) as Material;
                GameObject eye = GameObject.Find(_inCharLittle[j].name + "/HIPS/Spine_01/Spine_02/Neck/Head/Face/eye");
                if (eye != null)
                {
                    eye.GetComponentInChildren<MeshRenderer>().material = Resources.Load("MaterielsCharacter/" + matName) as Material;
                }

            }
        }

    }

    /// <summary>
    /// Starts the purchase animation: Update sees _animIsPlaying and advances _countTour. The mask
    /// fades to half alpha over 0.25 s with its RGB kept, and nopeLabel moves to the origin.
    /// </summary>
    public void animBought() {
        UIData.nopeLabel.transform.localPosition = Vector3.zero;
        _animIsPlaying = true;
        _goMask.GetComponent<Renderer>().material.DOColor(new Color(_goMask.GetComponent<Renderer>().material.color.r, _goMask.GetComponent<Renderer>().material.color.g, _goMask.GetComponent<Renderer>().material.color.b, 0.5f), 0.25f);
    }

    /// <summary>
    /// Completion callback of the settle rotation in Update. It clears the spin state so the next
    /// purchase starts from _countTour = 0, fades the mask back to zero alpha, hides the purchase
    /// effect's parent and parks nopeLabel at x = 5000.
    /// </summary>
    public void animBought2()
    {
        _animIsPlaying = false;
        _countTour = 0;
        _goMask.GetComponent<Renderer>().material.DOColor(new Color(_goMask.GetComponent<Renderer>().material.color.r, _goMask.GetComponent<Renderer>().material.color.g, _goMask.GetComponent<Renderer>().material.color.b, 0), 0.25f);
        ps.transform.parent.gameObject.SetActive(false);
        UIData.nopeLabel.transform.localPosition = new Vector3(5000, 0, 0);
    }

    /// <summary>
    /// Parameterless entry for the button delegates; puts the character named in _charIDs into
    /// play.
    /// </summary>
    public void DoAssignment() {
        CheckAndAssignNewRunPlayer(_charIDs);
    }

    /// <summary>
    /// Opens the menu; Init does nothing else.
    /// </summary>
    public static void Init() {
        Open();
    }

    /// <summary>
    /// Shows the shop: saves, fades the panel in, turns on camera blur and the shop lights and
    /// camera, sets _charsOpen so Update starts working, parks the quest panel and recolours
    /// unlocked previews.
    /// </summary>
    public static void Open() {
        SaveManager.SaveGame();
        
        

        // SetUpdate(true) lets the fade run even while Time.timeScale is 0.
        DOTween.To(() => UIData.characterPanel.alpha, x => UIData.characterPanel.alpha = x, 1, 0.35f).SetEase(Ease.InExpo).SetUpdate(true);

        Camera.main.GetComponent<UnityStandardAssets.ImageEffects.Blur>().enabled = true;
        UIData.uIWrapContentCharsUIGrid.gameObject.SetActive(true);
        MCS._runLight.SetActive(false);
        MCS._charsLight.SetActive(true);
        MCS._charsLightSelected.SetActive(true);//LIGHT
        MCS._cameraRenderPersos.SetActive(true);
        _charsOpen = true;
        _doneOnce = false;

        // The quest panel slides to x = -1800, the same side MovePanelQuest resets it to.
        UIData.characterQuestPanel.transform.DOLocalMoveX(-1800, 0.25f).SetUpdate(false).SetEase(Ease.InSine);



        // Only unlocked previews are recoloured here; locked ones keep their grey material.
        for (int i = 0; i < _inCharLittle.Count; i++)
        {
            if (MCS._charactersData[i]._unlocked)
            {
                string matName = _inCharLittle[i].GetComponentInChildren<SkinnedMeshRenderer>().sharedMaterial.name;
                _inCharLittle[i].GetComponentInChildren<SkinnedMeshRenderer>().material = Resources.Load("MaterielsCharacter/" + matName) as Material;
                GameObject eye = GameObject.Find(_inCharLittle[i].name + "/HIPS/Spine_01/Spine_02/Neck/Head/Face/eye");
                if (eye != null)
                {
                    eye.GetComponentInChildren<MeshRenderer>().material = Resources.Load("MaterielsCharacter/" + matName) as Material;
                }

            }

        }

    }

	/// <summary>
	/// Hides the shop: fades the panel out, reactivates the current run model, swaps the lights
	/// back, clears _charsOpen, stops both purchase effects and saves under the doneOnceInLife
	/// flag.
	/// </summary>
	public static void Close() {

        DOTween.To(() => UIData.characterPanel.alpha, x => UIData.characterPanel.alpha = x, 0, 0.25f).SetEase(Ease.OutSine).SetUpdate(true);
        UIData.uIWrapContentCharsUIGrid.gameObject.SetActive(false);

        if (DP._playerAnimator != null)
        {
            DP._playerAnimator.gameObject.SetActive(true);
        }
        MCS._runLight.SetActive(true);
        MCS._charsLight.SetActive(false);
        MCS._charsLightSelected.SetActive(false); //LIGHt
        MCS._cameraRenderPersos.SetActive(false);
        _charsOpen = false;


        if (ps != null)
        {
            ps.Stop();
            ps.transform.parent.gameObject.SetActive(false);
        }

        if ( ps2 != null)
        {
            ps2.Stop();
            ps2.transform.parent.gameObject.SetActive(false);
        }

        if (GameManager.singleton.doneOnceInLife) {
            SaveManager.SaveGame();
        }
	}

    /// <summary>
    /// Variant for swapping during a run: the current model stays active and is kept as
    /// MCS._oldChar, and the model kept by the previous call is only now disabled and returned to
    /// the container.
    /// </summary>
    public void CheckAndAssignNewRunPlayerRun(string wantedID) {

        if (DP._playerAnimator != null) {



            if (MCS._oldChar != null) {
                MCS._oldChar.SetActive(false);
                MCS._oldChar.transform.parent = _characterContainer.transform;
                MCS._oldChar = null;
            }

            MCS._oldChar = DP._playerAnimator.gameObject;
            DP._playerAnimator = null;
        }

        // Linear search by object name with the order prefix stripped; i also indexes
        // MCS._charactersData, so _actChar is the matching entry. If no name matches, no model is
        // placed and DP._playerAnimator stays null.
        for (int i = 0; i < _inRunChars.Count; i++)
        {
            string c = _inRunChars[i].name;
            c = c.Substring(6);
            if (c == wantedID)
            {
                _inRunChars[i].SetActive(true);
                _inRunChars[i].transform.parent = DP._player.transform;
                _inRunChars[i].transform.localPosition = Vector3.zero;
                MCS._actChar = MCS._charactersData[i];

                DP._playerAnimator = _inRunChars[i].GetComponent<Animator>();

                // Restarts the "angelo_run" animation state on the new model.
                DP._playerAnimator.Play("angelo_run");

                // If DP._playerSide is "Left" or the Animator State is 7, State becomes 12 and the
                // skid sound plays; otherwise State becomes 1.
                if (DP._playerSide == "Left" || DP._playerAnimator.GetInteger("State") == 7)
                {
                    DP._playerAnimator.SetInteger("State", 12);
                    SoundManager.singleton.playSfx("sfxDerapage");
                }
                else
                {
                    DP._playerAnimator.SetInteger("State", 1);
                }

                // The last record with a matching _charID becomes _currentChar; with no match it
                // keeps its previous value.
                for (int j = 0; j < GV._unlockedCharacters.Count; j++)
                {
                    if (GV._unlockedCharacters[j]._charID == wantedID)
                    {
                        GameManager.singleton._currentChar = GV._unlockedCharacters[j];
                    }
                }
            }

        }

        if (GameManager.singleton.doneOnceInLife)
        {
            SaveManager.SaveGame();
        }

    }

    /// <summary>
    /// Swaps the active run model for the one named wantedID: the current model is disabled and
    /// returned to the container at once, then the match is made the same way as in
    /// CheckAndAssignNewRunPlayerRun.
    /// </summary>
    public void CheckAndAssignNewRunPlayer(string wantedID) {

        if (DP._playerAnimator != null)
        {
            GameObject toDisableChar = DP._playerAnimator.gameObject;
            toDisableChar.gameObject.SetActive(false);
            toDisableChar.transform.parent = _characterContainer.transform;
            DP._playerAnimator = null;
        }


        for (int i = 0; i < _inRunChars.Count; i++)
        {
            string c = _inRunChars[i].name;
            c = c.Substring(6);
            if (c == wantedID)
            {
                _inRunChars[i].SetActive(true);
                _inRunChars[i].transform.parent = DP._player.transform;
                _inRunChars[i].transform.localPosition = Vector3.zero;
                MCS._actChar = MCS._charactersData[i];

                DP._playerAnimator = _inRunChars[i].GetComponent<Animator>();

                DP._playerAnimator.Play("angelo_run");

                if (DP._playerSide == "Left" || DP._playerAnimator.GetInteger("State") == 7)
                {
                    DP._playerAnimator.SetInteger("State", 12);
                    SoundManager.singleton.playSfx("sfxDerapage");
                }
                else {
                    DP._playerAnimator.SetInteger("State", 1);
                }

                for (int j = 0; j < GV._unlockedCharacters.Count; j++) {
                    if (GV._unlockedCharacters[j]._charID == wantedID) {
                        GameManager.singleton._currentChar = GV._unlockedCharacters[j];
                    }
                }
            }

        }

        if (GameManager.singleton.doneOnceInLife)
        {
            SaveManager.SaveGame();
        }

    }

    /// <summary>
    /// Toggles the quest panel with questDone: the first press slides it in to x = 0, the next
    /// slides it out to x = 1800.
    /// </summary>
    public void OpenQuests() {
        SoundManager.singleton.playSfx("sfxBoutonQuest");
        if (questDone == false)
        {
            UIData.characterQuestPanel.transform.DOLocalMoveX(0, 0.3f).SetUpdate(false).SetEase(Ease.InOutCubic);
            questDone = true;
           
        }
        else
        {
            // After sliding out, MovePanelQuest jumps it to x = -1800, so the next opening enters
            // from the same side again.
            UIData.characterQuestPanel.transform.DOLocalMoveX(1800, 0.3f).SetUpdate(false).SetEase(Ease.InOutCubic).OnComplete(MovePanelQuest);
            questDone = false;
        }
    }

    /// <summary>
    /// Always slides the panel out and resets the toggle, so the next OpenQuests press opens it.
    /// </summary>
    public void CloseQuests()
    {
        SoundManager.singleton.playSfx("sfxCloseQuest");
        UIData.characterQuestPanel.transform.DOLocalMoveX(1800, 0.3f).SetUpdate(false).SetEase(Ease.InOutCubic).OnComplete(MovePanelQuest);
        questDone = false;
    }

    /// <summary>
    /// Parks the panel at (-1800, -230, -1600) for the next slide in.
    /// </summary>
    public void MovePanelQuest()
    {
        UIData.characterQuestPanel.transform.localPosition = new Vector3(-1800, -230, -1600);
    }


	/// <summary>
	/// Found by name in Start; in-run models not in use are parented here.
	/// </summary>
	public static GameObject _characterContainer;
	/// <summary>
	/// Prefab for each grid slot that holds a preview and its marker.
	/// </summary>
	public GameObject _charCointainerSlot;



    /// <summary>
    /// In-run models in catalogue order, matched by name in the assignment methods.
    /// </summary>
    private List<GameObject> _inRunChars = new List<GameObject>();
	/// <summary>
	/// Preview models in catalogue order; static so the static Open can recolour them.
	/// </summary>
	private static List<GameObject> _inCharLittle = new List<GameObject>();
	/// <summary>
	/// Catalogue index of the preview last centered; BuyCharacter uses it.
	/// </summary>
	private int _charIDSelected;
    /// <summary>
    /// Display name of the character that DoAssignment puts into play; changed only for unlocked or
    /// bought characters.
    /// </summary>
    private string _charIDs = "Angelo";
	private static bool _charsOpen;
	private static bool _doneOnce;

    private string _idGemsSrpite = "_GEM";
    private string _idCoinsdSrpite = "EndScreen_coin";

    /// <summary>
    /// Index of the last quest label filled for the centered character; labels after it are hidden.
    /// </summary>
    private int counter;
    /// <summary>
    /// Progress record of the centered character, used to fill the quest labels.
    /// </summary>
    private Character selectedQuest;
    /// <summary>
    /// Display name of the centered preview, with its order code removed.
    /// </summary>
    private string cName;
    /// <summary>
    /// True while the quest panel is slid in; OpenQuests toggles it and CloseQuests clears it.
    /// </summary>
    private bool questDone;

    /// <summary>
    /// True from animBought until animBought2; it switches Update from the idle turn to the
    /// purchase spin.
    /// </summary>
    private bool _animIsPlaying;
    /// <summary>
    /// Seconds since the purchase spin began; 999 marks that the settle tweens have already
    /// started.
    /// </summary>
    private float _countTour;

    public GameObject _goMask;
    /// <summary>
    /// Quest labels found in Start, in ascending name order.
    /// </summary>
    private List<GameObject> _labelsQuests = new List<GameObject>();
    /// <summary>
    /// Prefab for the marker placed in each slot.
    /// </summary>
    public GameObject _trigger;


    /// <summary>
    /// Effects attached to the buy button (ps) and at the bought preview (ps2); static so Close can
    /// stop them, and each purchase stops the previous ones first.
    /// </summary>
    static ParticleSystem ps;
    static ParticleSystem ps2;

}
