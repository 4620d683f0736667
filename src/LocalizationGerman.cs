/*
 * Fills the inherited string table mText with the German text for the whole game. The table holds
 * settings labels, dialog prompts, shop items, statistics, awards, customer complaints, task
 * goals, car part names and tutorial steps. Prepare creates a fresh array of 344 slots and writes
 * every index from 0 to 343 exactly once, in ascending order. The rest of the program finds each
 * text by its numeric index alone. That means the slot numbers have to stay the same across every
 * language table. Many entries carry a %v token that marks where a number belongs in the finished
 * sentence.
 */
using UnityEngine;

/// <summary>
/// Adds no fields or instance members of its own. It only supplies a static loader for mText, which
/// Localization declares. Since the static Prepare assigns mText without an instance, that field
/// has to be static. As a result, every caller shares one table, and the language loaded most
/// recently wins.
/// </summary>
public class LocalizationGerman : Localization
{
	/// <summary>
	/// Loads all string.
	/// </summary>
	public static void Prepare()
	{
		// The length 344 is exactly one more than the highest index written below, 343. Writing to
		// index 344 or above would throw IndexOutOfRangeException while the strings load, so
		// adding an entry means raising this number too. Each call allocates a new array instead
		// of clearing the old one. Any code that kept a reference to the previous array goes on
		// seeing the previous strings. In this method, every slot gets a value, so no entry is
		// left null.
		mText = new string[344];
		
		// Indices 0 to 53 are general interface text: the loading label, settings, sound toggles,
		// credits, menu captions, and the confirmation and warning dialogs for repairs and
		// purchases.
		mText[0] = "Ladevorgang...";
		mText[1] = "Grafikqualität";
		// Indices 2 to 5 name the four graphics quality steps, ordered from lowest to highest,
		// under the heading at index 1.
		mText[2] = "Niedrig";
		mText[3] = "Normal";
		mText[4] = "Gut";
		mText[5] = "Hoch";
		mText[6] = "Schnellere Umdrehung";
		mText[7] = "Schnelleres Vergrößern";
		mText[8] = "Automatisch Teilvergrößerung";
		mText[9] = "Doppelklick - zurück zu der Anfangsposition des Teils";
		mText[10] = "Musik";
		mText[11] = "Geräusche";
		// One slot holds the whole credits screen. Its sections and lines are split with \n, so
		// however the screen lays it out, it gets them as a single string.
		mText[12] = "Produzent\nJan Beispiel\n\nArbeitsgruppe\nOtto Muster\nKarl Probe\nPaul Modell\n\nMusik\nLeo Klang\n\nSpezielle Bedanken\nNorthwind Studio\nMax Platzhalter";
		mText[13] = "Laden";
		mText[14] = "Service";
		mText[15] = "Aufgaben/Anweisungen";
		mText[16] = "Glückwunsch";
		mText[17] = "Glückwunsch!\nAufgabe abgeschlossen:";
		// The diagnosis cost prompts put %v in front of the currency word. For example, a value of
		// 50 would read as 50 Coins in the first sentence of the dialog.
		mText[18] = "Glückwunsch!\nNeue Spielerstufe: %v";
		mText[19] = "Glückwunsch!\nNeues Werkstattsstufe: %v";
		mText[20] = "Neue Bereiche verfügbar:";
		mText[21] = "Neue Möglichkeiten verfügbar:";
		mText[22] = "%v der Leistung erreicht";
		mText[23] = "Willst du eine Reparatur starten?";
		mText[24] = "Willst du eine Reparatur starten?";
		mText[25] = "Reparatur:";
		// Indices 39 to 45 share one pattern: the name of a speed-up or service, a \n, the cost
		// with %v, and a question asking whether to go on.
		mText[26] = "Teilen:";
		mText[27] = "Bonus:";
		mText[28] = "Zeit:";
		mText[29] = "Werkstatt:";
		mText[30] = "Gesamt:";
		mText[31] = "Vollständige Diagnose\nkostet %v Coins.\nVorgang ausführen?";
		mText[32] = "Teilweise Diagnose\nkostet %v Coins.\nVorgang ausführen?";
		mText[33] = "Fertig!";
		// Ends with a literal percent sign straight after the %v token. So whatever fills the
		// token should be the bare number: 15 gives a text ending in 15%.
		mText[34] = "Repariert!";
		mText[35] = "Montiere zuerst dieses Teil!";
		mText[36] = "Demontiere erst\ndieser Teil!";
		mText[37] = "Bist du sicher dass du \n%v Coins kaufen willst?";
		mText[38] = "Du hast nicht genug Coins!\nWillst du weitere kaufen?";
		mText[39] = "Schnellere Lieferung\nkostet %v Coins. \nVorgang fortsetzen?";
		mText[40] = "Schnellere Schulung\nkostet %v Coins. \nVorgang fortsetzen?";
		// From here the shop items come as name and description pairs at consecutive indices.
		// Licenses fill 54 to 61, in the order basic, first class, second class, sport.
		mText[41] = "Schnellere Werbung\nkostet %v Coins. \nVorgang fortsetzen?";
		mText[42] = "Schnellere Montage\nkostet %v Coins. \nVorgang fortsetzen?";
		mText[43] = "Automatische Vulkanisierung\nkostet %v Coins. \nVorgang fortsetzen?";
		mText[44] = "Automatische  Reparatur\nkostet %v Coins. \nVorgang fortsetzen?";
		mText[45] = "Reservierung\nkostet %v Coin. \nVorgang fortsetzen?";
		mText[46] = "Du hast nicht genug Coins!\nDer Kunde wird für diesen Teil zahlen.";
		mText[47] = "Nachlass: %v%";
		mText[48] = "Willst du \ndiese Reparatur abbrechen?\n\nDu verlierst dann alle montierten Teile!";
		// Workshop tiers fill 62 to 67 as name and description pairs. The higher two descriptions
		// state an income bonus as a percentage. A single confirmation question follows at 68.
		mText[49] = "Werbung ausschalten";
		mText[50] = "Bist du sicher, dass du Werbungen ausschalten willst?";
		mText[51] = "Bist du sicher, dass du das kaufen willst?";
		mText[52] = "Falscher Schlüssel!";
		mText[53] = "Drücke eine Taste um fortzufahren";
		
		mText[54] = "Grundlizenz";
		// Toolkit tiers fill 69 to 74 as name and description pairs. Each step up raises the
		// repair speed bonus written in the description, from none to 10% to 20%.
		mText[55] = "Das berechtigt dich dazu, die kleinen Stadtautos zu reparieren.";
		
		mText[56] = "1. Klasse Lizenz";
		mText[57] = "Das berechtigst dich dazu, die kleinen Lieferwagen zu reparieren.";
		
		mText[58] = "2. Klasse Lizenz";
		mText[59] = "Das berechtigst dich dazu, die mittleren Stadtautos zu reparieren.";
		
		mText[60] = "Sportlizenz";
		mText[61] = "Das berechtigst dich dazu, die Sportautos zu reparieren.";
		
		mText[62] = "Grundwerkstatt";
		mText[63] = "Hier kannst du deine Mechanikerkarriere anfangen. Klein, aber immerhin ein Anfang.";
		
		// Three training courses fill 83 to 88 as pairs, with identical description text. Only the
		// number put in for %v can tell apart how many player level points each one gives.
		mText[64] = "Ausgebauten Werkstatt";
		mText[65] = "Dein Gewerbe wächst. Du brauchst eine repräsentativere Werkstatt.\n\nBonus: 15% erhöhtes Reparatureinkommen.";
		
		mText[66] = "Professionelle Werkstatt";
		mText[67] = "Dein Ruhm steigt immerfort und damit deine Einnahmen. Du bist unaufhaltsam!\n\nBonus: 30% erhöhte Einnahmen.";
		
		// Three advertising options fill 89 to 94 as pairs. Like the courses, they share one
		// description, but it speaks of workshop level points instead of player level points.
		mText[68] = "Willst du diese Werkstatt wählen?";
		
		mText[69] = "Grundwerkzeugkasten";
		mText[70] = "Ohne ihn kannst du nicht einmal die einfachsten Dinge reparieren.";
		
		mText[71] = "Semiprofessionelle Werkzeuge";
		// Indices 95 to 111 are the seventeen row labels of the career statistics screen, from
		// total score down to total play time.
		mText[72] = "Jetzt ist keine Reparatur mehr ein Problem für dich. \n\nBonus: 10% schnellere Reparatur";
		
		mText[73] = "Professionelle Werkzeuge";
		mText[74] = "Solche Werkzeuge in Hand eines Meisters können Wunder vollbringen.\n\nBonus: 20% schnellere Reparatur";
		
		mText[75] = "Willst du diese Vulkanisierung wählen?";
		
		mText[76] = "Grundvulkanisierung";
		mText[77] = "Reifenreparatur und Reifenwechsel stellen Grundaufgaben in jeder Werkstatt dar.";
		
		mText[78] = "Semiprofessionell Vulkanisierung";
		mText[79] = "Viel schneller und dasselbe Ergebnis.\n\nBonus: 20% schnellerer Reifenwechsel.";
		
		mText[80] = "Professionell Vulkanisierung";
		mText[81] = "Zeit ist geld. Schnell, effizient und ohne große Anstrengung.\n\nBonus: Automatische Auswuchtung.";
		
		mText[82] = "Willst du diese Werkzeuge wählen?";
		
		mText[83] = "Grundkurs";
		mText[84] = "Hebt die Spielerstufe um %v Punkte an.";
		
		mText[85] = "Industrielles Training";
		// This award name is kept in English inside the German table.
		mText[86] = "Hebt die Spielerstufe um %v Punkte an.";
		
		mText[87] = "Lizenziertes Training";
		mText[88] = "Hebt die Spielerstufe um %v Punkte an.";
		
		mText[89] = "Zeitungswerbung";
		mText[90] = "Hebt die Werkstattstufe um %v Punkte an.";
		
		mText[91] = "Internetwerbung";
		mText[92] = "Hebt die Werkstattstufe um %v Punkte an.";
		
		// The amount in this award text is written with German thousands separators and a dollar
		// sign, matching the money format used elsewhere in this table.
		mText[93] = "TV-Werbung";
		mText[94] = "Hebt die Werkstattstufe um %v Punkte an.";
		
		mText[95] = "Gesamtpunktezahl";
		mText[96] = "Erledigte Aufgaben";
		mText[97] = "Erledigte Reparaturen";
		mText[98] = "Erledigte eilige und dringende Reparaturen";
		mText[99] = "Erledigte Stadtautoreparaturen";
		mText[100] = "Erledigte Lieferwagenreparaturen";
		mText[101] = "Erledigte Familienautoreparaturen";
		mText[102] = "Erledigte Sportautoreparaturen";
		mText[103] = "Gesammeltes Geld";
		mText[104] = "Gesammelte Coins";
		mText[105] = "Gesammelte Spielerpunkte";
		mText[106] = "Gesammelte Werkstattpunkte";
		mText[107] = "Anzahl der reparierten Teile";
		mText[108] = "Anzahl der ausgetauschten Teile";
		// Indices 145 to 190 are customer order texts. The first eight, 145 to 152, ask for a
		// general check of the whole car. The rest describe one symptom each.
		mText[109] = "Anzahl der durchgeführten Vulkanisierungen";
		mText[110] = "Anzahl der durchgeführten Diagnostiken";
		mText[111] = "Gesamte Spielzeit";
		
		mText[112] = "Du hast einen Preis gewonnen!";
		mText[113] = "Perfektionist";
		mText[114] = "Für die Durchführung von 100 Aufgaben.";
		mText[115] = "Reparaturvirtuose";
		// Most symptoms from here come as two wordings of the same fault, side by side. For
		// example, 165 and 166 both describe the right front wheel squealing when braking.
		mText[116] = "Für die Durchführung von 1.000 Reparaturen.";
		mText[117] = "Fast and Furious";
		mText[118] = "Für die Durchführung von 100 Spezialreparaturen.";
		mText[119] = "Stadtlegende";
		mText[120] = "Für die Durchführung von 100 Stadtautoreparaturen.";
		mText[121] = "Kurier";
		mText[122] = "Für die Durchführung von 150 Lieferwagenreparaturen.";
		mText[123] = "Familienfreund";
		mText[124] = "Für die Durchführung von 200 Familienautoreparaturen.";
		mText[125] = "Rallye Verrückter";
		mText[126] = "Für die Durchführung von 250 Sportautoreparaturen.";
		mText[127] = "Businessman";
		// The brake squeal complaints cover the four wheels in pairs: right front, left front,
		// right rear, left rear. The car pulling to one side follows at 173 to 176, right before
		// left.
		mText[128] = "Für das erwirtschaften von  $1.000.000.";
		mText[129] = "Sammler";
		mText[130] = "Für das Sammeln von 5.000 Coins.";
		mText[131] = "Arbeitstier";
		mText[132] = "Für das Erreichen von 10.000 Spielerpunkten.";
		mText[133] = "Bonze";
		mText[134] = "Für das Erreichen von 1.000 Spielerpunkten.";
		mText[135] = "Fachmeister";
		mText[136] = "Für die Reparatur von 1.000 Autoteilen.";
		mText[137] = "Terminator";
		mText[138] = "Für das Austauschen von 2.500 Autoteilen.";
		mText[139] = "Vulkanisator";
		mText[140] = "Für die Durchführung von 100 Vulkanisierungen.";
		mText[141] = "Genauer Inspekteur";
		mText[142] = "Für die Durchführung von 10.000 Autoteildiagnostiken.";
		mText[143] = "Hartnäckiger Spieler";
		mText[144] = "Für das Spielen von 10 Tagen.";
		
		mText[145] = "Ich weiß nicht, was mit meinem Auto los ist – es fährt sich irgendwie nicht wie sonst.";
		mText[146] = "Kannst du mein Auto checken? Es scheint, dass etwas nicht in Ordnung ist.";
		// Knocking from the suspension comes in two pairs, the front of the car at 185 and 186 and
		// the rear at 187 and 188. Exhaust smell inside the car closes the group at 189 and 190.
		mText[147] = "Ich habe vor, lange zu verreise – ich will vorher mein ganzes Auto überprüfen lassen.";
		mText[148] = "Irgendwas ist mit dem Auto nicht in Ordnung. Während der Fahrt verhält es sich seltsam.";
		mText[149] = "Das Auto habe ich von einem Bekannten gekauft. Ich denke, es ist eine gute Idee, es vollständig überprüfen zu lassen.";
		mText[150] = "Ich möchte dieser Auto verkaufen. Überprüfen Sie bitte, ob alles richtig funktioniert.";
		mText[151] = "Ich habe demnächst viele Arbeitsreisen. Gucken Sie bitte, ob alles in Ordnung ist.";
		mText[152] = "Die Polizei hat mein Auto nach einem Diebstahl wiedergefunden. Es liegt mir viel daran, den gesamten Autozustand zu überprüfen.";
		// Indices 191 to 208 are task goal templates in which %v holds the target count. For
		// example, 5 in slot 193 asks the player to replace five damaged parts. Slots 205 and 208
		// have the same text.
		mText[153] = "Ich habe Problemen mit starten des Motors. Ich muss immer mehrmals versuchen bis zum das endlich klappt.";
		mText[154] = "Ich habe tatsächlich hierher geschafft. Trotz vieler Versuche startet das Auto nicht richtig.";
		mText[155] = "Wenn ich den Motor anlasse, verdunkelt sich die gesamte Kontrollbeleuchtung am Armaturenbrett. Das ist alles – der Motor ist leise.";
		mText[156] = "Ich kann die Auto nicht starten .Ich versuche ihn anzuwerfen, die Kontrollleuchten verdunkeln sich, aber der Motor bleibt aus.";
		mText[157] = "Der Motor funktioniert sehr unregelmäßig, und stoppt während Beschleunigung.";
		mText[158] = "Wenn ich beschleunige, dann stoppt der Motor. Und wenn ich bei einer niedrigen Drehzahl bleibe, sind ungleichmäßige Geräusche zu hören.";
		mText[159] = "Der Motor funktioniert Lauter, kann man untypische, seltsame Reibung- und Klopfgeräusche hören.";
		mText[160] = "Von dem Motor kommen komische Geräusche. Ich habe solche nie bevor gehört.";
		mText[161] = "Das Auto hat deutlich schwächere Beschleunigung. Manchmal ich höre Änderungen im Motorlauf und Schwachung der Leistung des Motors.";
		mText[162] = "Etwas passiert mit Motor. Funktioniert seltsam, hat Kraft verloren und Beschleunigung is unter gegangen.";
		// Here the %v token sits straight after a literal dollar sign, so the filled value reads
		// as an amount of money.
		mText[163] = "Ich kann die Ruckeln bei Starten fühlen und das ist schwer die Laufen zu wechseln";
		mText[164] = "Wenn ich die Rücklauf einschalte kann man seltsame Raspeln hören";
		mText[165] = "Während bremsen kann man ein deutlichen Quietschen hören in rechte Vorderrad";
		mText[166] = "Rechte Vorderrad quietscht schrecklich bei bremsen. Das kann man nicht standhalten.";
		mText[167] = "Während bremsen kann man ein deutlichen Quietschen hören in linksten Vorderrad";
		mText[168] = "Linke Vorderrad quietscht schrecklich bei bremsen. Das kann man nicht standhalten.";
		mText[169] = "Während bremsen kann man ein deutlichen Quietschen hören in rechten Hinterrad";
		mText[170] = "Rechte Hinterrad quietscht schrecklich bei bremsen. Das kann man nicht standhalten.";
		// Indices 209 to 217 are purchase goals, one for each shop item above the starting one in
		// the license, tool, vulcanization and workshop groups.
		mText[171] = "Während bremsen kann man ein deutlichen Quietschen hören in linken Hinterrad";
		mText[172] = "Linke Hinterrad quietscht schrecklich bei bremsen. Das kann man nicht standhalten.";
		mText[173] = "Während des Fahrt Auto rutscht an die rechte Seite. Ich muss immer Fahrtbahn korrigieren.";
		mText[174] = "Auto fahrt nicht gerade. Das immer zieht an die rechte Seite.";
		mText[175] = "Während des Fahrt Auto rutscht an die linke Seite. Ich muss immer Fahrtbahn korrigieren.";
		mText[176] = "Auto fahrt nicht gerade. Das immer zieht an die linke Seite.";
		mText[177] = "Es ist nicht mehr möglich, das Auto so sicher wie zuvor zu bremsen. Kannst du das überprüfen?";
		mText[178] = "Ich bin knapp an die andere Auto eingefahren. Ich weiß nicht ob Bremsen oder Reifen muss ich ersetzen.";
		mText[179] = "An dem Lenkrad kann man die schwache Schwingung fühlen. Manchmal sind gering aber sehr anstrengend.";
		// Indices 218 to 296 are car part names. Variants of one part are told apart by a letter A
		// or B, a side in brackets, or a V6, turbo or RWD marker. Examples are the two steering
		// gears at 223 and 237 and the two front shock absorber sets at 284 to 285 and 294 to 295.
		mText[180] = "Das Lenkrad vibriert während des Fahrt die manchmal knapp wahrnehmbar sind. Das wirklich nervt und ablenkt.";
		mText[181] = "Bitte prüfen Sie die Räder in meinem Auto.";
		mText[182] = "Die Reifen sind sehr abgenützt. Das ist Zeit für Umtausch.";
		mText[183] = "Ich kann die Vibration von ganzes Auto fühlen und manchmal ich habe ganz große Schwierigkeiten um das zu führen. Inbesondere mit hohen Geschwindigkeiten.";
		mText[184] = "Bei hohen Geschwindigkeiten ich habe nicht volle Kontrolle über das Auto. Schwache Schwingungen sind immer fühlbar.";
		mText[185] = "Bei größten Beulen ich höre immer klopfen von Vorderen Teil des Autos.";
		mText[186] = "Nur kleine Beulen an die Straße führen zum Klopfen im Fahrgestell. Geräusch kommt  von Vorderen Teil des Autos.";
		mText[187] = "Bei größten Beulen ich höre immer klopfen von hinteren Teil des Autos.";
		mText[188] = "Nur kleine Beulen an die Straße führen zum Klopfen im Fahrgestell. Geräusch kommt  von hinteren Teil des Autos.";
		mText[189] = "In Auto kann man der Abgasgeruch fühlen auch wenn die Fenster zu sind.";
		mText[190] = "Abgasgeruch ist deutlich wahrnehmbar drin. Das ist unerträglich.";
		
		mText[191] = "Führe %v der Reparaturen aus";
		mText[192] = "Führe %v der Reparaturen in einer bestimmten Zeit aus";
		mText[193] = "Wechsle %v der beschädigten Teile aus";
		mText[194] = "Repariere %v der Teile";
		mText[195] = "Wechsle %v der beschädigten Teile im Motor aus";
		mText[196] = "Wechsle %v der beschädigten Teile im Unterwagen aus";
		mText[197] = "Wechsle %v der beschädigten Teile in den Rädern aus";
		mText[198] = "Repariere %v der Teile im Motor";
		mText[199] = "Repariere %v der Teile im Unterwagen";
		mText[200] = "Repariere %v der Teile in den Rädern";
		mText[201] = "Verdiene $%v";
		// Parts for the V6 engine repeat earlier names with the V6 marker added, such as the
		// exhaust at 241 to 243 and the belt pulleys at 272 and 273.
		mText[202] = "Kaufe %v der Teile";
		mText[203] = "Diagnostik von %v der Teile";
		mText[204] = "Gewinne %v der Spielerpunkte";
		mText[205] = "Gewinne %v der Werkstattpunkte";
		mText[206] = "Führe %v der Vulkanisierungen aus";
		mText[207] = "Erreiche %v der Spielerstufe";
		mText[208] = "Gewinne %v der Werkstattpunkte";
		
		mText[209] = "Kaufe die 1. Klasse Lizenz";
		mText[210] = "Kaufe die 2. Klasse Lizenz";
		mText[211] = "Kaufe Sportlizenz";
		mText[212] = "Kaufe semiprofessionelle Werkzeuge";
		mText[213] = "Kaufe professionelle Werkzeuge";
		mText[214] = "Kaufe die semiprofessioneller Vulkanisierung";
		mText[215] = "Kaufe die professionelle Vulkanisierung";
		mText[216] = "Kaufe die vergrößerte Werkstatt";
		mText[217] = "Kaufe die professionelle Werkstatt";
		
		mText[218] = "Innere Spurstange";
		mText[219] = "Katalysator";
		mText[220] = "Äußere Spurstange";
		mText[221] = "Gelenk (links)";
		mText[222] = "Gelenk (rechts)";
		mText[223] = "Lenkgetriebe A";
		mText[224] = "Feder (hinter)";
		mText[225] = "Querlenker (links-vorne)";
		mText[226] = "Querlenker (rechts-vorne)";
		mText[227] = "Querlenker A (links-hinten)";
		mText[228] = "Querlenker A (rechts-hinten)";
		mText[229] = "Lenkerhülse";
		mText[230] = "Motor Auspuffsammelrohr";
		mText[231] = "Hinterer Auspuff";
		mText[232] = "Zentraler Auspuff";
		mText[233] = "Vorderer Auspuff";
		mText[234] = "Hinterer Schalldämpfer";
		mText[235] = "Zentralschalldämpfer";	
		mText[236] = "Differential";
		// The turbo parts fill 278 to 283. Two intake pipes there differ only in the letters A and
		// B and in what their brackets say.
		mText[237] = "Lenkgetriebe B";
		mText[238] = "Querlenker B (links-hinten)";
		mText[239] = "Querlenker B (rechts-hinten)";
		mText[240] = "Antriebswelle";
		mText[241] = "Auspuffsammelrohr von V6 Motor";
		mText[242] = "V6 Zentral Auspuff";
		mText[243] = "V6 Vorder Auspuff";
		mText[244] = "Hinterer Schalldämpfer (rechts)";
		mText[245] = "Hinterer Schalldämpfer (links)";
		mText[246] = "Zentralschalldämpfer B";
		mText[247] = "Turboauspuffrohr";
		mText[248] = "Akku";
		mText[249] = "Drehstromlichtmaschine";
		mText[250] = "Ölfilter";
		mText[251] = "Ölfilterdeckel";
		mText[252] = "Luftfilter";
		mText[253] = "Luftfilterdeckel";
		mText[254] = "Durchflußmesser";
		mText[255] = "Luftzuleitungsrohr";
		// Indices 297 to 306 are short tutorial prompts telling the player which element to click
		// next. They are separate from the longer explanatory texts that follow.
		mText[256] = "Verschlusspfropfen des Motors";
		mText[257] = "Kunststoff-Motorabdeckung";
		mText[258] = "Anlasser";
		mText[259] = "Riemen-Spannrolle";
		mText[260] = "Keilriemen";
		mText[261] = "Zahnriemen";
		mText[262] = "Wasserpumpe";
		mText[263] = "Spannungsriemenscheibe";
		mText[264] = "Nockenwellenriemenscheibe";
		mText[265] = "Schaltgetriebe";
		// The welcome title is split over two lines with \n. It opens the explanatory tutorial
		// texts, which run up to the last slot.
		mText[266] = "Zündkerze";
		mText[267] = "Zündmodul";
		mText[268] = "Zündkabel";
		mText[269] = "V6 Luftzuleitungsrohr";
		mText[270] = "Kunststoff-V6 Motorabdeckung";
		// This text and the next few walk the player through the first wheel repair, in order:
		// choose the part group, diagnose, see red and green parts, remove the wheel, replace it
		// and mount it again.
		mText[271] = "V6 Anlasser";
		mText[272] = "V6 Spannungsriemenscheibe";
		mText[273] = "V6 Nockenwellenriemenscheibe";
		mText[274] = "V6 Schalgetriebe";
		mText[275] = "RWD Schalgetriebe";
		mText[276] = "V6 A Zündkabel";
		mText[277] = "V6 B Zündkabel";
		mText[278] = "Turbokompressor";
		mText[279] = "Luftzuleitungsrohr B (turbo)";
		mText[280] = "Motor Auspuffsammelrohr (turbo)";
		mText[281] = "Zwischenkühler (turbo)";
		mText[282] = "Luftzuleitungsrohr A (turbo)";
		mText[283] = "Luftzuleitungsrohr A (turbo filter)";
		mText[284] = "Stoßdämpfer A (rechst-vordere)";
		mText[285] = "Stoßdämpfer A (links-vordere)";
		mText[286] = "Stoßdämpfer (hinter)";
		mText[287] = "Bremsklotz A";
		// Indices 329 to 331 explain buying parts in the shop, with discounts for buying ahead and
		// with coins skipping the delivery time.
		mText[288] = "Bremsklotz B";
		mText[289] = "Rad";	
		mText[290] = "Stabilisator";	
		mText[291] = "Feder";	
		mText[292] = "Bremssattel (Vordere)";	
		// Indices 334 to 337 step through vulcanization in order: take the tire off, fit a new
		// one, inflate it until the pressure gauge needle stops in the green field, then balance
		// the wheel.
		mText[293] = "Bremsscheibe";
		mText[294] = "Stoßdämpfer B (rechst-vordere)";
		mText[295] = "Stoßdämpfer B (links-vordere)";	
		mText[296] = "Sportsrad";
		
		mText[297] = "Klicke für die Liste mit verfügbaren Angeboten";
		mText[298] = "Klicke auf das erste Angebot";
		mText[299] = "Klicke auf den „Zurück“ Button";
		mText[300] = "Klicke auf die Reparatur";
		// Index 343 is the last slot the array from the start of Prepare can hold. A further entry
		// would need index 344 and a larger length there.
		mText[301] = "Starte die Diagnose";
		mText[302] = "Klicke auf den „Zerlegen“ Button";
		mText[303] = "Klicke auf den „Zerlegte Teile“ Button";
		mText[304] = "Klicke auf die Liste der verfügbaren Aufgaben";
		mText[305] = "Klicke auf den Laden";
		mText[306] = "Klicke auf das Bedienungsfeld";
		mText[307] = "Wilkommen im \nCar Mechanic Simulator 2014";
		mText[308] = "Das Bedienungsfeld zeigt dir Infos über dein verdientes Geld, die Spielerstufe, die Werkstattstufe und die gesammelten Coins.";
		mText[309] = "Wir haben keine Zeit zu verlieren, erste Kunden warten schon.";
		mText[310] = "Nimm deinen ersten Auftrag an. Lies dir durch, was der Kunde von uns erwartet und klicke auf Akzeptieren.";
		mText[311] = "Das Auto ist schon in der Werkstatt. Wähle es aus, um die Reparatur zu starten.";
		mText[312] = "Die Teile zur Reparatur sind in 3 Gruppen gegliedert: Räder, Motor und Unterwagen. Bei diesem Auto gibt es ein Problem mit den Rädern.";
		mText[313] = "Wir können jetzt die Infos über die aktuelle Reparatur sehen. Als defekt diagnostizierte Teile kannst du bereits sehen.";
		mText[314] = "Bis jetzt ist unklar, welches Rad defekt ist. Wir werden es herausfinden müssen.";
		mText[315] = "Wähle ein beliebiges Rad aus. Du kannst die Teile umdrehen und vergrößern, was dir bei der Auswahl eines speziellen Rads hilft.";
		mText[316] = "Ausgezeichnet! Jetzt schalte die Diagnostik für das Einzelteil ein.";
		mText[317] = "Dieses Rad muss ausgewechselt werden, da es rot ist. Die funktionierenden Teile sind grün, das defekte Teil wird rot angezeigt.";
		mText[318] = "Du kannst die Diagnostik für ausgewählte Gruppen oder das ganze Auto durchführen.";
		mText[319] = "Um das Rad auszuwechseln, musst du es zuerst abnehmen.";
		mText[320] = "Alle abgenommenen Teile befinden sich an einem Platz.";
		mText[321] = "Wir können hier die Teile reparieren oder für durch neue ersetzen. Nur leistungsfähige Teile kann man wieder montieren.";
		mText[322] = "Wähle das Rad aus, ersetze es durch ein neues und stelle es an seinen Platz zurück.";
		mText[323] = "Ausgezeichnet! \n Für diese Reparatur erhältst du außer Geld auch Spielerpunkte und Werkstattpunkte.";
		mText[324] = "Bei weiteren Aufträgen ist es auch möglich, Bonusse zu gewinnen, wenn die Reparaturen schneller abgeschlossen werden.";
		mText[325] = "Vergiss nicht!\n Wenn du die Reparatur abschließen willst, musst du alle beschädigten Teile umtauschen oder reparieren.";
		mText[326] = "Während des Spieles kannst du zusätzlich spezielle Aufgaben durchführen.";
		mText[327] = "Für die Erfüllung jeder Aufgabe erhältst du Coins, mit denen das Spiel einfacher gestaltet werden kann.";
		mText[328] = "Jetzt kommt die Zeit für einen Besuch im Laden. Hier kannst du viele interessante Sachen erwerben.";
		mText[329] = "Wir kaufen nun Teile. Kaufst du diese im Voraus, erhältst du eine Ermäßigung auf den Kaufpreis. Der Kunde zahlt den Vollpreis und wir verdienen an der Differenz.";
		mText[330] = "Bisher können wir nur ein Rad kaufen. Mit einer höheren Spielerstufe werden weitere Teile freigeschlatet.";
		mText[331] = "Jedes Teil kannst du dir auch für Coins kaufen. Bei einem Kauf mit Coins gibt es keine Lieferzeit. Die Lieferzeit kann zu jeder Zeit beschleunigt werden.";
		mText[332] = "In jeder Moment du kannst gelten mit genauen Statistiken von deiner Karierre.";
		mText[333] = "Das ist alles was benötig ist um die Abenteuer als Automechaniker zu anfangen.\n Viel Glück!";
		mText[334] = "Wir können jetzt Reifenvulkanisierung durchführen. Kamm an die Felge und drehe rechts bis zum Reife abmontiert wird.";
		mText[335] = "Wir müssen jetzt neuen Reife montieren. Drehe in Gegenseite.";
		mText[336] = "Ausfülle mit der Luft. Zeiger von Druckmesser muss auf der grünen Feld stoppen.";
		mText[337] = "Das Rad ist jetzt in der Wuchtmaschine. Marke die Reife und beweg um Rad zu drehen.";
		mText[338] = "Manchmal muss man Werkzeuge benutzen für Abschrauben der Teilen. Du musst richtige Größe und Schlüsseltyp wählen.";
		mText[339] = "Marke die roten Schlüssel um der Schrank zu gehen.";
		mText[340] = "Nimm richtiger Schlüssel von die Schublade am Oben und in der Mitte.";
		mText[341] = "Perfekt! Die Schraube kann abgeschrauben sein, wenn du rechts drehen würdest.";
		mText[342] = "Die Teilen die rot markiert sind, bedürfen ein Reparatur .";
		mText[343] = "Bewege wie an die präsentierte Muster bei Fingerbewegungen oder tippen. Während des Reparateurs das Beschädigung sinkt.";
		
	}
}
