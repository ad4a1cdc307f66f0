/*
 * Keeps a table of UI strings in four languages and returns them by text key. Init fills a static
 * list of Language entries. Each entry ties an ID to English, Spanish, French and German text,
 * plus an ar field that every entry leaves empty. Get scans that list for the key and returns the
 * field chosen by GV.currentLang. ChangeLabelsFromLang rewrites every label registered in
 * _labelsNoChange, and then the social login label, so a language switch reaches labels already on
 * screen. Init must run before the first Get or refresh, because until then the list is null.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Static, so there is one table for the whole game and no instance needs to be passed around; any
/// code can call Get once Init has run.
/// </summary>
public static class Lang {
	/// <summary>
	/// Built by Init in insertion order. An entry's position is the index Get stores in count, so
	/// reordering the Add calls changes those indices but not the text any key returns.
	/// </summary>
	private static List<Language> lang;
	/// <summary>
	/// Index of the entry matched by the most recent Get call. It is public, so it can still be
	/// read after the call returns. It starts at 0, which is the first entry Init adds.
	/// </summary>
	public static int count;

	/// <summary>
	/// Labels whose text comes from a key. Each one must carry a NonChangingLabel component whose
	/// _idText holds that key, because ChangeLabelsFromLang reads it from there. Nothing in this
	/// class adds labels to the list or removes them.
	/// </summary>
	public static List<UILabel> _labelsNoChange = new List<UILabel>();

	/// <summary>
	/// Returns the text for key in the current language. The match uses string.Equals, which is
	/// ordinal and case sensitive, so "ms002" does not find "MS002". For example, with English
	/// selected, Get("MS002") matches the third entry added, at index 2: count becomes 2 and "Free"
	/// is returned. With French selected, the same index returns "Gratuit". Calling this before
	/// Init throws, because lang is still null.
	/// </summary>
	public static string Get(string key){
		// The loop has no break, so every call compares the key against the whole table. If two
		// entries shared an ID, the later one would set count last and win.
		for (int i = 0; i < lang.Count; i++) {
			if(lang[i].ID.Equals(key)){
				count=i;
			}
		}
		// Only these four languages have their own branch. Any other LangToChoose value takes the
		// default and gets English, and the ar text is never returned from here.
		switch(GV.currentLang){
			case LangToChoose.English:
				return lang[count].en;
			case LangToChoose.Spanish:
				return lang[count].es;
			case LangToChoose.French:
				return lang[count].fr;
			case LangToChoose.German:
				return lang[count].ge;
			default:
				return lang[count].en;
		}
	}

	/// <summary>
	/// Assigns a new list on each call, so calling it again rebuilds the table instead of adding
	/// duplicate entries. It only fills data: labels already showing keep their old text until
	/// ChangeLabelsFromLang runs.
	/// </summary>
	public static void Init(){
		lang = new List<Language>();

		//common
		lang.Add (new Language{ID="LS001", en="TAP TO PLAY", es="TOCA LA PANTALLA PARA JUGAR",fr="TOUCHE POUR JOUER",ge="Tippe um zu spielen", ar=""});
		// Keys share a prefix within each group. Get compares the full string, so the prefixes
		// only group entries for readers and do not affect lookup.
		lang.Add (new Language{ID="MS001", en="High score: ", es="Mejor puntación:",fr="Meilleur score: ",ge="Highscore: ", ar=""});
		lang.Add (new Language{ID="MS002", en="Free", es="Gratis",fr="Gratuit",ge="frei", ar=""});
		lang.Add (new Language{ID="MS003", en="GO!", es="GO!",fr="GO!",ge="Go!", ar=""});
		// Padded with a space on both sides so it can sit between two values. For example, 3 and
		// 10 joined around it read "3 of 10" in English and "3 sur 10" in French.
		lang.Add (new Language{ID="MS004", en=" of ", es=" de ",fr=" sur ",ge=" von ", ar=""});
		// The two \n escapes put a blank line inside a single label text. The same layout is kept
		// in every language.
		lang.Add (new Language{ID="MS005", en="Having fun with Angelo?\n\n tell us what you think!", es="¿Te estas divirtiendo?\n\n Danos tu opinión!",fr="Tu t'amuses bien?\n\n Dis nous ce que tu en penses!",ge="Spaß mit Angelo?\n\n Gib uns deine Meinung !", ar=""});
		lang.Add (new Language{ID="MS006", en="Yes", es="Si",fr="Oui",ge="Ja", ar=""});
		lang.Add (new Language{ID="MS007", en="You won ", es="Has ganado ",fr="Tu as gagné ",ge="Du hast gewonnen", ar=""});
		lang.Add (new Language{ID="MS008", en=" UNLOCKED", es="DISPONIBLE",fr=" DISPONIBLE",ge="Verfügbar", ar=""});
		// Some entries hold the same text in all four languages. Each field still has to be
		// filled, because Get returns the language field directly, with no fallback to English.
		lang.Add (new Language{ID="MS009", en="Daily Run", es="Daily Run",fr="Daily Run",ge="Daily Run", ar=""});
		lang.Add (new Language{ID="MS010", en="Infinite Run", es="Infinite Run",fr="Infinite Run",ge="Infinite Run", ar=""});

		// Options screen texts. OS009 and F001 hold the same English text under two separate keys,
		// so editing one does not change the other.
		lang.Add (new Language{ID="OS001", en="Options", es="Opciones",fr="Options",ge="Einstellungen", ar=""});
		lang.Add (new Language{ID="OS002", en="Music", es="Musica",fr="Musiques",ge="Musik", ar=""});
		lang.Add (new Language{ID="OS003", en="SFX", es="Efectos sonoros",fr="Effets sonores",ge="SFX", ar=""});
		lang.Add (new Language{ID="OS004", en="Qualiy settings", es="Calidad gráfica",fr="Qualité graphique",ge="Qualität", ar=""});
		lang.Add (new Language{ID="OS005", en="Low", es="Baja",fr="Basse",ge="Niedrig", ar=""});
		lang.Add (new Language{ID="OS006", en="High", es="Alta",fr="Haute",ge="Hoch", ar=""});
		lang.Add (new Language{ID="OS007", en="Restore purchase", es="Restaurar las compras",fr="Restaurer les achats",ge="Kaufwiederherstellung", ar=""});
		lang.Add (new Language{ID="OS008", en="Credits", es="Créditos",fr="Crédits",ge="Kredite", ar=""});
		lang.Add (new Language{ID="OS009", en="Log in", es="Inicia sesión",fr="Se connecter",ge="Einloggen", ar=""});

		// Shop texts. SS003 ends with a conjunction in each language, so it reads as the first
		// part of a longer line.
		lang.Add (new Language{ID="SS001", en="Shop", es="Tienda",fr="Magasin",ge="Shop", ar=""});
		lang.Add (new Language{ID="SS002", en="On sale", es="Promoción",fr="Promo",ge="Reduziert", ar=""});
		lang.Add (new Language{ID="SS003", en="Unlock 3 characters &", es="Desbloquea tres personajes y", fr="Débloque trois personnages et", ge="Unlock 3 Charakter & ", ar=""});
		lang.Add (new Language{ID="SS004", en="Gems", es="Gemas",fr="Gemmes",ge="Gems", ar=""});
		lang.Add (new Language{ID="SS005", en="Packs", es="Paquete",fr="Packs",ge="Packs", ar=""});
		lang.Add (new Language{ID="SS006", en="Unlock all characters", es="Desbloquea todos los personajes",fr="Débloque tous les personnages",ge="Alle Charakter kaufen", ar=""});
		lang.Add (new Language{ID="SS007", en="Bonus", es="Bonus",fr="Bonus",ge="Bonus", ar=""});
		lang.Add (new Language{ID="SS008", en="x2 all the time", es="x2 permanente",fr="x2 permanent",ge="X2 die ganze Zeit", ar=""});

		// The GO! text also appears under MS003, PS003, BS005 and DS004. Each key is looked up on
		// its own, so changing one leaves the others as they are.
		lang.Add (new Language{ID="CSS001", en="GO!", es="GO!",fr="GO!",ge="Go!", ar=""});
	
		lang.Add (new Language{ID="CSS002", en="Buy", es="Comprar",fr="Débloquer",ge="Kaufen", ar=""});

		lang.Add (new Language{ID="CSS003", en="Quests ", es="Misiones ",fr="Quêtes ",ge="Quests", ar=""});
		
		//common
		lang.Add (new Language{ID="Angelo", en="Angelo", es="Angelo",fr="Angelo",ge="Angelo", ar=""});
		
	    // Character entries use the character's name as the ID, so a caller can pass that name
	    // straight to Get. For most of them the ID matches the English text, but Harlequin Miss
	    // Perla and Ethan Lasergame below do not.
	    lang.Add (new Language{ID="Cowboy Angelo", en="Cowboy Angelo", es="Angelo Cowboy",fr="Angelo Cowboy",ge="Cowboy Angelo", ar=""});
		
	    lang.Add (new Language{ID="Dark Angelo", en="Dark Angelo", es="Dark Angelo",fr="Dark Angelo",ge="Dark Angelo", ar=""});
		
	    lang.Add (new Language{ID="Skeleton Angelo", en="Skeleton Angelo", es="Angelo el esqueleto",fr="Angelo squelette",ge="Skeleton Angelo", ar=""});
		
	    lang.Add (new Language{ID="Angelo Santa", en="Angelo Santa", es="Angelo Santa",fr="Angelo de noel",ge="Angelo Santa", ar=""});
		
		//common
		lang.Add (new Language{ID="Lola", en="Lola", es="Lola",fr="Lola",ge="Lola", ar=""});
		
	    // Variant names often change word order between languages, so each language field holds
	    // the whole name rather than a prefix added to a base name.
	    lang.Add (new Language{ID="Firefighter Lola", en="Firefighter Lola", es="Lola la bombera",fr="Lola pompier",ge="Feuerwehrfrau Lola", ar=""});
		
	    lang.Add (new Language{ID="Magica Lola", en="Magica Lola", es="Lola Mágica",fr="Magica lola",ge="Zauberin Lola", ar=""});
		
	    lang.Add (new Language{ID="Voodoo Doll Lola", en="Voodoo Doll Lola", es="Lola la mũneca vudu",fr="Lola poupée vaudou",ge="Voodoo Doll Lola", ar=""});
		
	    lang.Add (new Language{ID="Elf Lola", en="Elf Lola", es="Lola duendes",fr="Lola lutine",ge="Elf Lola", ar=""});
		
		//common
		lang.Add (new Language{ID="Sherwood", en="Sherwood", es="Sherwood",fr="Victor",ge="Sherwood", ar=""});
		
	    // The French text can rename the character as well as the title, so the base name cannot
	    // be read from one language and reused in another.
	    lang.Add (new Language{ID="Bard Sherwood", en="Bard Sherwood", es="Sherwood el bardo",fr="Le barde Victor",ge="Bard Sherwood", ar=""});
		
	    lang.Add (new Language{ID="Pirate Sherwood", en="Pirate Sherwood", es="Sherwood el pirata",fr="Victor le pirate",ge="Pirate Sherwood", ar=""});
		
	    lang.Add (new Language{ID="Scarecrow Sherwood", en="Scarecrow Sherwood", es="Sherwood el espantajo",fr="Victor épouvantail",ge="Scarecrow Sherwood", ar=""});
		
	    lang.Add (new Language{ID="Deer Sherwood", en="Deer Sherwood", es="Reno Sherwood",fr="Renne Victor",ge="Deer Sherwood", ar=""});
		
		
		//common
		lang.Add (new Language{ID="Tracy", en="Tracy", es="Tracey",fr="Tracy",ge="Tracy", ar=""});
		
		// The Spanish texts in this group spell the base name differently from the ID, so matching
		// on the displayed name would fail in Spanish.
		lang.Add (new Language{ID="Evil Queen Tracy", en="Evil Queen Tracy", es="Tracey la maléfica",fr="Tracy maléfique",ge="Evil Queen Tracy", ar=""});
		
	    lang.Add (new Language{ID="Mafia Tracy", en="Mafia Tracy", es="Tracey mafiosa",fr="Tracy mafia",ge="Mafia Tracy", ar=""});
		
		//common
		lang.Add (new Language{ID="Manetti", en="Manetti", es="Manetti",fr="Manetti",ge="Manetti", ar=""});
		
	    lang.Add (new Language{ID="Caveman Manetti", en="Caveman Manetti", es="Manetti de las cavernas",fr="Manetti des cavernes",ge="Caveman Manetti", ar=""});
		
	    lang.Add (new Language{ID="Manetti Pilot", en="Manetti Pilot", es="Manetti Pilot",fr="Manetti Pilote",ge="Manetti Pilot", ar=""});
		
		//common
		lang.Add (new Language{ID="Elena", en="Elena", es="Elena",fr="Elena",ge="Elena", ar=""});
		
	    lang.Add (new Language{ID="70s Elena", en="70s Elena", es="Elena Hippie",fr="Elena hippie",ge="70s Elena", ar=""});
		
	    lang.Add (new Language{ID="Mime Elena", en="Mime Elena", es="Elena el mimo",fr="Mime Elena",ge="Mime Elena", ar=""});

	    lang.Add (new Language{ID="Winter Elena", en="Winter Elena", es="Invierno Elena",fr="Elena Hiver",ge="Winter Elena", ar=""});
		
		//common
		lang.Add (new Language{ID="Brandy", en="Brandy", es="Brandy",fr="Brandy",ge="Brandy", ar=""});
		
	    lang.Add (new Language{ID="Idol Brandy", en="Idol Brandy", es="Brandy ídolo",fr="Brandy idol",ge="Idol Brandy", ar=""});
		
		//common
		lang.Add (new Language{ID="Butterfingers", en="Butterfingers", es="Manos de mantequilla",fr="Bertrand-François",ge="Butterfingers", ar=""});
		
	    lang.Add (new Language{ID="Hotdog Butterfingers", en="Hotdog Butterfingers", es="Manos de mantequillas en Hotdog",fr="Bertrand-François en hotdog",ge="Hotdog Butterfingers", ar=""});
		
		//common
		lang.Add (new Language{ID="Candy", en="Candy", es="Candy",fr="Candy",ge="Candy", ar=""});
		
	    lang.Add (new Language{ID="Where's Candy", en="Where's Candy", es="Donde está Candy",fr="Où est Candy",ge="Where's Candy", ar=""});
		
	    lang.Add (new Language{ID="1001 Nights Candy", en="1001 Nights Candy", es="Candy 1001 Noches",fr="Candy 1001 Nuits",ge="1001 Nights Candy", ar=""});
		
		//common
		lang.Add (new Language{ID="Coach Czonka", en="Coach Czonka", es="Entrenador Zonka",fr="Vladimir Zonka",ge="Coach Czonka", ar=""});
		
	    lang.Add (new Language{ID="Soldier 67", en="Soldier 67", es="Soldado 67",fr="Soldat 67",ge="Soldier 67", ar=""});
		
		//common
		lang.Add (new Language{ID="Dad", en="Dad", es="Papa",fr="Papa",ge="Dad", ar=""});
		
	    lang.Add (new Language{ID="Astronaut Dad", en="Astronaut Dad", es="Papa astronauta",fr="Papa astronaute",ge="Astronaut Dad", ar=""});
		
	    lang.Add (new Language{ID="Christmas tree Dad", en="Christmas tree Dad", es="Papa árbol de Navidad",fr="Papa sapin de Noël",ge="Christmas tree Dad", ar=""});
		
		//common	
		lang.Add (new Language{ID="Gigi", en="Gigi", es="Gigi",fr="Gigi",ge="Gigi", ar=""});
		
		lang.Add (new Language{ID="Fairy Gigi", en="Fairy Gigi", es="Gigi la Hada",fr="Gigi la fée",ge="Fairy Gigi", ar=""});
		
		//common	
		lang.Add (new Language{ID="Geezer", en="Geezer", es="Sr. Gisell",fr="Gilbert",ge="Geezer", ar=""});
		
		lang.Add (new Language{ID="Napoleon Geezer", en="Napoleon Geezer", es="Sr. Gisell Napoleón",fr="Gilbert Napoléon",ge="Napoleon Geezer", ar=""});
		
		//common	
		lang.Add (new Language{ID="Grandma", en="Grandma", es="Abuela",fr="Grand-mère",ge="Grandma", ar=""});
		
		lang.Add (new Language{ID="Samurai Grandma", en="Samurai Grandma", es="Abuela Samouraï",fr="Grand-mère samouraï",ge="Samurai Grandma", ar=""});
		
	    lang.Add (new Language{ID="Witch Grandma", en="Witch Grandma", es="Abuela Bruja",fr="Grand-mère sorcière",ge="Witch Grandma", ar=""});
		
		//common	
		lang.Add (new Language{ID="Miss Perla", en="Miss Perla", es="Srta. Perla",fr="Miss Perla",ge="Miss Perla", ar=""});
		
		// The ID keeps "Miss" while the English text drops it. Callers must pass the ID form,
		// because Get only compares against ID.
		lang.Add (new Language{ID="Harlequin Miss Perla", en="Harlequin Perla", es="Perla Arlequín",fr="Perla arlequine",ge="Harlequin Perla", ar=""});
		
		//common	
		lang.Add (new Language{ID="Mom", en="Mom", es="Mama",fr="Maman",ge="Mom", ar=""});
		
		lang.Add (new Language{ID="Knight Mom", en="Knight Mom", es="Mama de caballero",fr="Maman chevalier",ge="Knight Mom", ar=""});
		
		//common	
		lang.Add (new Language{ID="Monica", en="Monica", es="Monica",fr="Monica",ge="Monica", ar=""});
		
		lang.Add (new Language{ID="Egyptian Monica", en="Egyptian Monica", es="Monica Egipcia",fr="Monica égyptienne",ge="Egyptian Monica", ar=""});
		
		//common	
		lang.Add (new Language{ID="Peter", en="Peter", es="Peter",fr="Pierre",ge="Peter", ar=""});
		
		lang.Add (new Language{ID="Beach Peter", en="Beach Peter", es="Peter en la playa",fr="Pierre à la plage",ge="Beach Peter", ar=""});
		
		lang.Add (new Language{ID="Vampire Peter", en="Vampire Peter", es="Peter Vampiro",fr="Pierre Vampire",ge="Vampire Peter", ar=""});
		
		//common
		lang.Add (new Language{ID="Eddy", en="Eddy", es="Eddy",fr="Eddy",ge="Eddy", ar=""});
		
		lang.Add (new Language{ID="Rock band Eddy", en="Rock band Eddy", es="Hard Rock Eddy",fr="Hard Rock Eddy",ge="Rock band Eddy", ar=""});
		
		//common
		lang.Add (new Language{ID="Alex", en="Alex", es="Alex",fr="Alex",ge="Alex", ar=""});
		
		lang.Add (new Language{ID="Rock band Alex", en="Rock band Alex", es="Hard Rock Alex",fr="Hard Rock Alex",ge="Rock band Alex", ar=""});
		
		//common
		lang.Add (new Language{ID="Ethan", en="Ethan", es="Ethan",fr="Ethan",ge="Ethan", ar=""});
		
		// The ID and the English text put the words in a different order. The lookup key is the ID
		// string, not the English text.
		lang.Add (new Language{ID="Ethan Lasergame", en="Lasergame Ethan", es="Ethan Lasergame",fr="Ethan Lasergame",ge="Lasergame Ethan", ar=""});
		
		lang.Add (new Language{ID="Ethan Joker", en="Ethan Joker", es="Ethan Joker",fr="Ethan Joker",ge="Ethan Joker", ar=""});
		
		lang.Add (new Language{ID="Ethan Party", en="Ethan Party", es="Fiesta Ethan",fr="Ethan fête",ge="Ethan Party", ar=""});

	//********************************
		//Quests
	//********************************
		lang.Add (new Language{ID="QS001", en="Pick up ", es="Recoge ",fr="Ramasse ",ge="Sammle ", ar=""});
		// Quest texts are built from pieces: a verb with a trailing space and a noun with a
		// leading space, placed around a number. For example, QS001, then 50, then QS002 reads
		// "Pick up 50 coins" in English and "Ramasse 50 pièces" in French.
		lang.Add (new Language{ID="QS002", en=" coins", es=" monedas",fr=" pièces",ge=" Münzen", ar=""});
		lang.Add (new Language{ID="QS003", en="Do ", es="Haz ",fr="Fais ",ge="Manchen ", ar=""});
		lang.Add (new Language{ID="QS004", en=" wall-jumps", es=" wall-jumps",fr=" wall-jumps",ge=" wall-jumps", ar=""});
		lang.Add (new Language{ID="QS005", en="Run ", es="Corre ",fr="Cours ",ge="Lauf für ", ar=""});
		lang.Add (new Language{ID="QS006", en=" meters in a single run", es=" metros en una sola partida",fr=" mètres en une seule partie",ge=" Meter in einem Einzellauf", ar=""});
		// In English the fragment has a space at both ends, but in the other languages only a
		// leading space. Text joined after it therefore meets it differently depending on the
		// language.
		lang.Add (new Language{ID="QS007", en=" meters ", es=" metros",fr=" mètres",ge=" Meter", ar=""});
		lang.Add (new Language{ID="QS008", en="Jump ", es="Salta ",fr="Saute ",ge="Springe ", ar=""});
		lang.Add (new Language{ID="QS009", en=" times", es=" veces",fr=" fois",ge=" mal", ar=""});
		lang.Add (new Language{ID="QS010", en=" double-jumps", es=" doble salto",fr=" double-sauts",ge=" double-jumps", ar=""});
		lang.Add (new Language{ID="QS011", en="Kill ", es="Mata ",fr="Tue ",ge="Töte ", ar=""});
		lang.Add (new Language{ID="QS012", en=" enemies", es=" enemigos",fr=" ennemis",ge=" Feinde", ar=""});
		lang.Add (new Language{ID="QS013", en=" Crawlers", es=" Robots arrastradores",fr=" Robots-rampants",ge=" Crawler", ar=""});
		lang.Add (new Language{ID="QS014", en=" turns to the right around a bar", es=" vueltas hacia la derecha alrededor de una barra",fr=" tours vers la droite autour d'une barre",ge=" Umdrehungen nach rechts um die Säule", ar=""});
		lang.Add (new Language{ID="QS015", en=" turns to the left around a bar", es=" vueltas hacia la izquierda alrededor de una barra",fr=" tours vers la gauche autour d'une barre",ge=" Umdrehungen nach links um die Säule", ar=""});
		lang.Add (new Language{ID="QS016", en="Exit up ", es="Sal por arriba ",fr="Sort vers le haut ",ge="Ausfahrt über ", ar=""});
		lang.Add (new Language{ID="QS017", en=" bars", es=" barras",fr=" barre",ge=" Barren", ar=""});
		lang.Add (new Language{ID="QS018", en="Exit down ", es="Sal por abajo ",fr="Sort vers le bas ",ge="Ausfahrt unter ", ar=""});
		lang.Add (new Language{ID="QS019", en="Jump on ", es="Salta sobre ",fr="Saute sur ",ge="Springe auf ", ar=""});
		lang.Add (new Language{ID="QS020", en="Get to the world ", es="Alcanza el mundo ",fr="Atteint le monde ",ge="Holen Sie sich das Level ", ar=""});
		// Quest IDs are not consecutive. Lookup matches the whole ID string, so numbering gaps
		// have no effect on Get.
		lang.Add (new Language{ID="QS022", en=" gems", es=" gemas",fr=" gemmes",ge=" Gems", ar=""});
		lang.Add (new Language{ID="QS023", en="Grab ", es="Agarra ",fr="Attrape ",ge=" Greifen", ar=""});
		lang.Add (new Language{ID="QS024", en=" Rockets", es=" Robots cohetes",fr=" Robots-rockets",ge=" Rockets", ar=""});
		lang.Add (new Language{ID="QS025", en=" Flyers", es=" Robots voladores",fr=" Robots-volants",ge=" Flyers", ar=""});
		lang.Add (new Language{ID="QS026", en="Hit your head ", es="golpea con tu cabeza ",fr="Tape ta tête ",ge="Trifft deinen Kopf ", ar=""});
		lang.Add (new Language{ID="QS027", en=" times", es=" veces",fr=" fois",ge="mal", ar=""});
		// Used like QS002 but names a single run. It carries a leading space so it can follow a
		// number.
		lang.Add (new Language{ID="QS029", en=" coins in a single run", es=" monedas en una sola partida",fr=" pièces en une seule partie",ge="Münzen in einem einzigen Lauf", ar=""});
		
	//********************************
		//Pause
	//********************************
		lang.Add (new Language{ID="PS001", en="World ", es="Mundo ",fr="Monde ",ge="Level", ar=""});
		// Pause screen texts. PS002 and CS003 hold the same text under two keys.
		lang.Add (new Language{ID="PS002", en="Extra life", es="Vida adicional",fr="Vie supplémentaire",ge="Extra Leben", ar=""});
		lang.Add (new Language{ID="PS003", en="GO!", es="GO!",fr="GO!",ge="Go!", ar=""});
		
//*******************************
        //BONUS
//*******************************
		lang.Add (new Language{ID="BS001", en="Boost yourself up", es="Utiliza bonuses para ser el mejor",fr="Utilise des bonus pour être meilleur",ge="", ar=""});
		// Bonus selection screen texts. BS002 repeats MS002 under its own key.
		lang.Add (new Language{ID="BS002", en="Free", es="Gratis",fr="Gratuit",ge="frei", ar=""});
		lang.Add (new Language{ID="BS003", en="Skip", es="Pasar",fr="Passer",ge="Skip", ar=""});
		lang.Add (new Language{ID="BS004", en="Reroll", es="Nueva tirada",fr="Relance",ge="ändern", ar=""});
		lang.Add (new Language{ID="BS005", en="GO!", es="GO!",fr="GO!",ge="GO!", ar=""});

		
		//CARD 1
		lang.Add (new Language{ID="B001", en="It's raining coins!", es="Llueven monedas!",fr="Il pleut des pièces!",ge="Es regnet Münzen!", ar=""});
		// Each card comment marks one or two description keys. The short card names follow later,
		// in B014 to B026, in the same order as these descriptions.
		lang.Add (new Language{ID="B002", en="Double all the coins and gems you collect on this island.", es="Recupera el doble de monedas y gemas en esta isla",fr="Double toutes les pièces et les gemmes que tu ramasses sur cette île.",ge="Verdoppele alle Münzen und Edelsteine, die due auf dieser Insel sammelst.", ar=""});
		//CARD 2
		lang.Add (new Language{ID="B003", en="Get one more chance when you'll die!", es="Si pierdes puedes recomenzar la isla sin perder puntos",fr="Une vie qui te fait recommencer au début de l'île si tu perds, sans perdre ton score.",ge="Du bekommst ein neues Leben, um auf der Insel neu anzufangen, ohne deinen Score zu verlieren", ar=""});
		//CARD3
		lang.Add (new Language{ID="B004", en="Disable all the spikes.", es="Quita todas las espinas de la próxima isla ",fr="Enlève tous les piques de la prochaine île.",ge="Deaktiviere alle Spikes.", ar=""});
		lang.Add (new Language{ID="B005", en="Get coins, gems or new characters if you finish the next island!", es="Gana monedas, gemas o nuevos personajes si terminas la isla siguiente",fr="Gagne des pièces, des gemmes ou un nouveau personnage si tu termine l'île suivante sans encombre.",ge="Hol' dir Münzen, Edelsteine oder neue Charaktere, wenn du die nächste Insel beendest!", ar=""});
		//CARD4
		lang.Add (new Language{ID="B006", en="Transform every spikes into shiny gems.", es="Transforma la espinas de la próxima isla en gemas",fr="Transforme tous les piques de la prochaine île en gemmes",ge="Verwandle alle Spikes in glänzende Gems.", ar=""});
		lang.Add (new Language{ID="B007", en="Transform every coins before the canon into shiny gems.", es="Las monedas al final de la isla se transforman en gemas",fr="Les pièces de fin d'île sont transformées en gemmes.",ge="Verwandle jede Münze vor dem Kanon in glänzende Gems.", ar=""});
		//CARD5
		lang.Add (new Language{ID="B008", en="Attract coins and gems.", es="Atrae monedas y gemas hacia ti",fr="Attire les pièces et les gemmes",ge="Ziehe Münzen und Gems an.", ar=""});
		lang.Add (new Language{ID="B009", en="Destroying enemies rewards you with gems instead of coins.", es="Los enemigos que matas dan gemas",fr="Les ennemis donnent des gemmes au lieu de pièces.",ge="Zerstörende Feinde und belohne dich mit Gems statt Münzen.", ar=""});
		//CARD6
		lang.Add (new Language{ID="B010", en="Protect you one time against spikes and enemies.", es="Protegete una vez contra espinas o enemigos",fr="Te protège une fois contre les piques et les ennemis.",ge="Schütze dich einmal gegen Spikes und Feinde.", ar=""});
		lang.Add (new Language{ID="B011", en="Destroy every spikes and enemies on touch, you are INVINCIBLE!", es="Nada te puede parar, ni las espinas, ni los enemigos!",fr="rien ne vous arrête, ni lespiques, ni les ennemis!",ge="Zerstöre alle Spikes und Feinde auf Berührung, du bist INVINCIBLE!", ar=""});
		//CARD7
		lang.Add (new Language{ID="B012", en="Transform every spike into coins.", es="Transforma todas las espinas de la próxima isla en monedas",fr="Transforme tous les piques de la prochaine île en pièces.",ge="Verwandle alle Spikes in Münzen.", ar=""});
		lang.Add (new Language{ID="B013", en="Everytime you jump, you gain a gem. Go and jump around!", es="Cada saltos dan gemas",fr="A chaque saut, tu gagnes une gemme.",ge="Jedes Mal, wenn du springst, bekommst du ein Gem. Gehe und springe herum!", ar=""});
		//CARDS
		lang.Add (new Language{ID="B014", en="Money Rain", es="Lluvia de monedas",fr="Pluie de pièces",ge="Geld Regen", ar=""});
		lang.Add (new Language{ID="B015", en="Double Money", es="Multiplicador de monedas",fr="Multiplicateur de pièces",ge="Double Money", ar=""});
		lang.Add (new Language{ID="B016", en="One Up", es="Vida",fr="Vie",ge="Leben", ar=""});
		lang.Add (new Language{ID="B017", en="No Spike", es="Ningunas espinas",fr="Pas de piques",ge="Kein Spike", ar=""});
		lang.Add (new Language{ID="B018", en="Money Box", es="Sorpresa",fr="Surprise",ge="Geld-Box", ar=""});
		lang.Add (new Language{ID="B019", en="Spike Into Gems", es="Espinas en gemas",fr="Piques en gemmes",ge="Spike Into Gem", ar=""});
		lang.Add (new Language{ID="B020", en="Big Reward", es="Gemas finales",fr="Gemmes finales",ge="Große Belohnung", ar=""});
		lang.Add (new Language{ID="B021", en="Magnet", es="Imán",fr="Aimant",ge="Magnet", ar=""});
		lang.Add (new Language{ID="B022", en="Enemies Give Gems", es="Robots dan gemas",fr="Tue pour des gemmes",ge="Feinde geben Edelsteine", ar=""});
		lang.Add (new Language{ID="B023", en="Protection Bubble", es="Burbuja de protección",fr="Bulle de protection",ge="Schutzblase", ar=""});
		lang.Add (new Language{ID="B024", en="Invincibility", es="Invisible",fr="Invincible",ge="Unbesiegbarkeit", ar=""});
		lang.Add (new Language{ID="B025", en="Transform Spike Coins", es="Espinas en monedas",fr="Piques en pièces",ge="Transform Spike Coins", ar=""});
		lang.Add (new Language{ID="B026", en="Jump is Gems", es="Saltos dans gemas",fr="Saute-gemmes",ge="Sprung ist Edelsteine", ar=""});

		// A title and description pair added after the other cards. Its title is B027 and its
		// description is B028, which is the reverse of the B014 range, where descriptions come
		// first.
		lang.Add (new Language{ID="B027", en="Double meters", es="Multiplicador de metros",fr="Multiplicateur de mètres",ge="Multiply Meter", ar=""});
		lang.Add (new Language{ID="B028", en="Double all the meters you do on this island.", es="Haz el doble de metros en esta isla.",fr="Double tous les mètres que tu ramasses sur cette île.",ge="Verdoppelt jeden Meter, die Sie auf dieser Insel holen.", ar=""});
		
	//********************************
		//Choose character
	//********************************
		lang.Add (new Language{ID="CS001", en=" meters to beat your high score!", es=" metros para batir tu record!",fr=" mètres pour battre ton record!",ge=" meter bevor du deinen Rekord schlägst ! ", ar=""});
		// Texts for the character choice and continue prompts. CS001 starts with a space so it can
		// follow a number of meters.
		lang.Add (new Language{ID="CS002", en="Continue?", es="Continuar?",fr="Continuer?",ge="Fortsetzen?", ar=""});
		lang.Add (new Language{ID="CS003", en="Extra life", es="Vida adicional",fr="Vie supplémentaire",ge="Extra Leben", ar=""});
		// A fragment with a leading space meant to follow a number. CS005 is meant to come after
		// whatever is placed after it.
		lang.Add (new Language{ID="CS004", en=" meters to beat ", es=" metros para ganar a ",fr=" mètres pour battre le score de ",ge=" meters to beat ", ar=""});
		lang.Add (new Language{ID="CS005", en=" score!", es="",fr="",ge="", ar=""});
	//********************************
		//Death
	//********************************
		lang.Add (new Language{ID="DS001", en="World ", es="Mundo",fr="Monde ",ge="Level", ar=""});
		// A unit suffix with a leading space. A distance of 120 followed by it reads "120 m".
		lang.Add (new Language{ID="DS002", en=" m", es=" m",fr=" m",ge=" m", ar=""});
		// Same text as MS001 but under its own key for the death screen. The Spanish wording
		// differs between the two keys.
		lang.Add (new Language{ID="DS003", en="High score: ", es="Mejor puntuación: ",fr="Meilleur score: ",ge="Highscore: ", ar=""});
		lang.Add (new Language{ID="DS004", en="GO!", es="GO!",fr="GO!",ge="Go!", ar=""});
		//********************************
		//Tutorial
		//********************************
		lang.Add (new Language{ID="T001", en="Tap", es="Toca",fr="Tape",ge="Tippen", ar=""});
		// Tutorial prompts, numbered T001 to T016. The entry that follows keeps the T prefix but
		// starts a separate group.
		lang.Add (new Language{ID="T002", en="Hold", es="Mantén",fr="Maintient",ge="Halt", ar=""});
		lang.Add (new Language{ID="T003", en="Down", es="Bajo",fr="Bas",ge="Unten", ar=""});
		lang.Add (new Language{ID="T004", en="Up", es="Alto",fr="Haut",ge="Oben", ar=""});
		lang.Add (new Language{ID="T005", en="Right", es="Derecha",fr="Droite",ge="Recht", ar=""});
		lang.Add (new Language{ID="T006", en="That's a nice combo let's get that!", es="Es una buena combinación, probemos esto!",fr="C'est une super combinaison, essayons ça!",ge="Das ist eine schöne Kombination!", ar=""});
		lang.Add (new Language{ID="T007", en="Try a power up for free", es="Intenta un bonus gratuitamente",fr="Essaie un bonus gratuitement",ge="Teste kostenloses einen Bonus", ar=""});
		lang.Add (new Language{ID="T008", en="Try another power up for free", es="Intenta otro bonus gratuitamente",fr="Essaie un autre bonus gratuitement",ge="Teste kostenslos einen anderen Bonus", ar=""});
		lang.Add (new Language{ID="T009", en="Get your reward!", es="Recupera tu recompensa!",fr="Récupère ta récompense!",ge="Erhalte deine Belohnung!", ar=""});
		lang.Add (new Language{ID="T010", en="Let's see the new character!", es="Veamos el nuevo personaje",fr="Voyons-voir ce nouveau personnage!",ge="Lass uns den neuen Charakter sehen!", ar=""});
		lang.Add (new Language{ID="T011", en="free", es="Gratis",fr="gratuit",ge="frei", ar=""});
		lang.Add (new Language{ID="T012", en="Now let's go!", es="Vamonos!",fr="C'est parti !",ge="Let's go!", ar=""});
		// The amount of 500 is written into the text in every language. Changing the number of
		// coins given would mean editing all four fields.
		lang.Add (new Language{ID="T013", en="Let's try to make it stronger! Here are 500 coins", es="Intenta hacerte mucho mas fuerte! Ten 500 monedas!",fr="Essaye de le rendre plus fort ! Voici 500 gold !",ge="Lass uns versuchen, ihn stärker zu machen! Hier sind 500 Münzen", ar=""});
		lang.Add (new Language{ID="T014", en="Let's buy a new slot", es="Compra un nuevo espacio",fr="Achète un nouveau slot",ge="Lass uns einen neuen Slot kaufen", ar=""});
		lang.Add (new Language{ID="T015", en="Here are 5 gems let's try another combination", es="Tened 5 gemas, intenta otra combinación",fr="Voici 5 gemmes, essaie une autre combinaison",ge="Hier sind 5 Gems, probiere eine andere Kombination aus", ar=""});
		lang.Add (new Language{ID="T016", en="Reroll to get other boosts", es="Tira de nuevo para obtener otros bonuses",fr="Relance pour voir d'autres bonus",ge="Relaunch, um andere Bonus zu bekommen", ar=""});
		//********************************
		//Trophy
		//********************************
		lang.Add (new Language{ID="T017", en="A NEW CHALLENGE EVERYDAY !", es="UN NUEVO RETO CADA DIA !", fr="UN NOUVEAU CHALLENGE TOUS LES JOURS", ge="JEDEN TAG EINE NEUE HERAUSFORDERUNG !", ar=""});
		//********************************
		//InGame
		//********************************
		lang.Add (new Language{ID="IG001", en="New high score!", es="puntuación más alta", fr="Nouveau meilleur score!", ge="Neuer Rekord", ar=""});
		
		//********************************
		//Facebook
		//********************************
		lang.Add (new Language{ID="F001", en="Log in", es="Inicia sesión",fr="Se connecter",ge="einloggen", ar=""});
		// F001 and F002 are also read by ChangeLabelsFromLang to fill the login label, so their
		// keys must stay as they are.
		lang.Add (new Language{ID="F002", en="Log out", es="Cerrar sesión",fr="Se déconnecter",ge="ausloggen", ar=""});
		lang.Add (new Language{ID="F003", en="Do you want to log into Facebook?", es="Quieres conectarte a Facebook?",fr="Voulez-vous vous connecter à Facebook ?",ge="Wollen Sie in Facebook anmelden?", ar=""});
		lang.Add (new Language{ID="F004", en="YES", es="SI",fr="OUI",ge="JA", ar=""});
		lang.Add (new Language{ID="F005", en="NO", es="NO",fr="NON",ge="NEIN", ar=""});
		lang.Add (new Language{ID="F006", en="Invite your friends!", es="Invita a tus amigos!",fr="Invite tes amis !",ge="Laden Sie Ihre Freunde!", ar=""});
		lang.Add (new Language{ID="F007", en="Tell your friends!", es="Díselo a tus amigos!",fr="Dis-le à tes amis !",ge="Lassen Sie Ihre Freunde!", ar=""});
		// F008, then a score, then F009 form one sentence. F008 ends with a space and F009 starts
		// with one, so the number needs no padding of its own.
		lang.Add (new Language{ID="F008", en="I just made a score of ", es="Mi récord es de ",fr="Je viens juste de faire un score de ",ge="Ich habe gerade eine Punktzahl von ", ar=""});
		lang.Add (new Language{ID="F009", en=" at Angelo Super Run!", es=" en Angelo Super Run",fr=" à Angelo Super Run",ge=" auf Angelo Super-Run!", ar=""});
		lang.Add (new Language{ID="F010", en="JOIN ME!", es="VEN A JUGAR!",fr="REJOINS-MOI !",ge="JOIN ME!", ar=""});
		lang.Add (new Language{ID="F011", en="I'm sure you can't beat me!", es="Seguro que no me puedes ganar!",fr="Je suis sûr que tu ne peux pas me battre !",ge="Ich bin sicher du mich nicht schlagen!", ar=""});
		
		//********************************
		//Daily Reward
		//********************************
		lang.Add (new Language{ID="D001", en="Congrats", es="Bravo",fr="Bravo",ge="Bravo", ar=""});
		// Daily reward texts. They share the D prefix with the checkpoint group below, so new keys
		// in either group must avoid clashing IDs.
		lang.Add (new Language{ID="D002", en="You won", es="Ganaste",fr="Tu as gagné",ge="Du gewonnen", ar=""});
		
		//********************************
		//Checkpoint
		//********************************
		lang.Add (new Language{ID="D003", en="Watch an ad to unlock a checkpoint", es="Mira un anuncio para desbloquear un punto de control",fr="Regarde une pub pour débloquer un checkpoint",ge="Anzeigen einer Anzeige für den Kontrollpunkt Validierung", ar=""});
		// Checkpoint offer texts. D005, then a gem count, then D006 form one sentence around the
		// number.
		lang.Add (new Language{ID="D004", en="Buy infinite checkpoints !", es="Compra todos los puntos de control para siempre !",fr="Achète tous les checkpoints!",ge="Kaufen unendliche Kontrollpunkts!", ar=""});
		lang.Add (new Language{ID="D005", en = "Use ", es = "Usa ",fr = "Utilise ",ge = "Verwendet  ", ar = "" });
		lang.Add (new Language{ID="D006", en = " gems to unlock a checkpoint", es = " gemas para desbloquear un punto de control",fr = " gemmes pour débloquer un checkpoint",ge = " gems den Kontrollpunkt zu validieren.", ar = "" });

	}
	
	/// <summary>
	/// Run after GV.currentLang changes so labels already on screen show the new language. Init
	/// must have run first, because each label text goes through Get.
	/// </summary>
	public static void ChangeLabelsFromLang(){

		// The list is read by index while it is walked, so it should not be changed during this
		// loop.
		for (int i = 0; i < _labelsNoChange.Count; i++) {
			// Each label's key comes from its NonChangingLabel component. GetComponent returns
			// null on a label without one, and reading _idText then throws. That stops the loop,
			// leaving later labels and the login label unchanged.
			_labelsNoChange[i].text = Get(_labelsNoChange[i].GetComponent<NonChangingLabel>()._idText);
		}
	
		// Needs FBMScript.Instance and UIData.facebookLabel to be set. Otherwise this line or the
		// next throws once the registered labels are done.
		if(FBMScript.Instance.IsLoggedIn){
			// When logged in, the label shows the log out text followed by the profile name. In
			// English, with a profile name of Alex, it reads "Log out , Alex".
			UIData.facebookLabel.text = Lang.Get("F002") +" , "+ FBMScript.Instance.ProfileName;
		}else{
			// When not logged in, the label shows only the log in text, with no profile name.
			UIData.facebookLabel.text = Lang.Get("F001");
		}
	}
}
