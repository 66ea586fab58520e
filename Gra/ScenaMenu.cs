// Scene 0: the main menu, and every object that the scripts reach before a map is loaded. In the game these
// are the DontDestroy objects (doWłączenia): [0] the managers with the capitals, the trees and the camera,
// hidden in the menu; [1] the options screen; [2] the music. They live on across the scene loads.
using UnityEngine;
using UnityEngine.UI;
using static Gra.Budowa;

namespace Gra
{
    /// <summary>
    /// Builds scene 0 in code. Buduj creates the three DontDestroy roots, the start screen and
    /// every manager, then links their references to each other. The static fields below keep the
    /// shared objects that Stolice and Walki read while they build.
    /// </summary>
    public static class ScenaMenu
    {
        /// <summary>The missions: three trainings (their names are their scenes' names), five chapters, one duel.</summary>
        public static readonly (string nazwa, string opis, string[] cele)[] Treningi =
        {
            ("Podstawy", "Poznaj mapę: ruszaj armią, zbieraj surowce i zakończ turę.", new[] { "Przesuń armię", "Zbierz surowce", "Zakończ turę" }),
            ("Oblezenie", "Rozbuduj stolicę i pokonaj neutralne armie wokół niej.", new[] { "Zbuduj budynek w stolicy", "Pokonaj neutralną armię" }),
            ("Zwiad", "Przejmij wioski i odkryj mapę zasłoniętą mgłą wojny.", new[] { "Przejmij wioskę", "Odkryj mapę", "Przetrwaj pięć tur" }),
        };
        /// <summary>
        /// Misje makes missions from indexes 0 to 4 only, so only scenes 9 to 13 get a button and a
        /// Misja here. The last three entries are not turned into Misja objects by this class.
        /// </summary>
        public static readonly (string nazwa, string opis, int scena)[] Rozdzialy =
        {
            ("Leśna świątynia", "Rozdział I: wyprawa do świątyni w sercu lasu.", 9),
            ("Drzwi do starego lasu", "Rozdział II: przejście przez granicę starego lasu.", 10),
            ("Odsiecz", "Rozdział III: odsiecz dla oblężonych stref.", 11),
            ("Stała wizja", "Rozdział IV: wizja, która nie daje spokoju.", 12),
            ("Ostatnia bitwa", "Rozdział V: rozstrzygnięcie wojny o chwałę.", 13),
            // with no button: each is opened by winning the chapter before it and loading the story
            ("Pierwsze polowanie", "Rozdział VI: łowy na bestie z głębin puszczy.", 14),
            ("Konsekwencje", "Rozdział VII: wioska po polowaniu.", 15),
            ("Zwierzyna", "Rozdział VIII: obrona lasu.", 16),
        };
        /// <summary>
        /// The only mission built with liczbaGraczy 2; every training and chapter is given 1.
        /// </summary>
        public static readonly (string nazwa, string opis, int scena, int gracze) Pojedynek =
            ("Dwie doliny", "Dwóch graczy przy jednym komputerze walczy o dwie doliny.", 4, 2);

        /// <summary>
        /// Set by Buduj and passed on to Zapisy.Buduj once the whole scene is wired.
        /// </summary>
        public static EkranStartowy ekran;
        /// <summary>The map's own interface (the HUD): hidden until Rozpoczecie shows it at the map's start.</summary>
        public static GameObject hud;
        /// <summary>
        /// Both sets are made by Jednostki.Typy under the Gra root; false gives the players' set
        /// and true the neutral one. Stolice.Stolica and Walki read them from here, so Buduj
        /// assigns them before calling either builder.
        /// </summary>
        public static Typy typyGraczy, typyNeutralne;
        /// <summary>
        /// A neutral placeholder army whose five units hold the players' zero type. The army panel
        /// and each capital's zone start out pointing at it.
        /// </summary>
        public static Armia armiaZero;
        /// <summary>
        /// The army panel, the hero skeleton and the expansion skeleton are kept here after Buduj
        /// creates them. Ruch reads ekspansja.panelBudowy, so ekspansja must be set before Ruch
        /// runs.
        /// </summary>
        public static PanelArmii panelArmii;
        public static SzkieletBohater szkielet;
        public static SzkieletEkspansja ekspansja;

        /// <summary>TurnAndGame's panels: the turn start, the faction intro, the victory and the score screens; the rest in the HUD.</summary>
        static void Tura(TurnAndGame tag, GameObject gra)
        {
            // The panel starts hidden. Its four turn-start fields are then created inside it,
            // because Pole stores each object in the named field and returns it for use as a
            // parent.
            var poczatek = Pole<GameObject>(tag, "poczatekTury", gra, aktywny: false);
            foreach (var p in new[] { "poczatekTuryOk", "poczatekTuryTura", "poczatekTuryGracz", "poczatekTuryPrzychod" }) Pole<Component>(tag, p, poczatek);
            var wprowadzenie = Pole<GameObject>(tag, "wprowadzenie", gra, aktywny: false);
            Pole<Button>(tag, "koniecWprowadzenia", wprowadzenie);
            Pole<Text>(tag, "tytul", wprowadzenie);
            // The indexed form of Pole writes into an array slot, so the array is allocated with
            // its length before the loop fills it. The three slots follow the faction order
            // Ludzie, Mroczni, Las.
            tag.wprowadzenieFrakcji = new Text[3];
            var opisy = new[] { "Ludzie: złoto, podatki i wolny rynek.", "Mroczni: dusze poległych i przymus.", "Las: ekosystem i rosnące drzewa." };
            // Pole returns the created Text, so its intro line is set at once; opisy[i] pairs with
            // faction slot i.
            for (int i = 0; i < 3; i++) Pole<Text>(tag, "wprowadzenieFrakcji", wprowadzenie, i).text = opisy[i];
            var zwyciestwo = Pole<GameObject>(tag, "victoryScreen", gra, aktywny: false);
            // The victory screen gets an Image of its own to serve as its background.
            zwyciestwo.AddComponent<Image>();
            Pole<Text>(tag, "victorytext", zwyciestwo);
            Pole<Button>(tag, "okWynik", zwyciestwo);
            var wyniki = Pole<GameObject>(tag, "scoreScreeeen", gra, aktywny: false);
            foreach (var p in new[] { "nazwy", "zasoby", "jednostki", "bitwy", "poziom", "ktoWygral" })
            {
                // The six score arrays are allocated by reflection on the field name, with two
                // slots for the two players, so one loop serves all six. A name that is not a
                // public field of TurnAndGame makes GetField return null, and this line then
                // throws.
                tag.GetType().GetField(p).SetValue(tag, new Text[2]);
                for (int i = 0; i < 2; i++) Pole<Text>(tag, p, wyniki, i);
            }
            // Each pair names one of TurnAndGame's per-player HUD arrays with a count of 2, the
            // same as the number of capitals.
            WypelnijPod(tag, hud, ("gracze", 2), ("sumyZasobow", 2), ("sumyJednostek", 2), ("wygraneBitwy", 2));
        }

        /// <summary>MovementManager's interface: the army buttons and the capital key in the HUD, the army status and the encounter panels.</summary>
        static void Ruch(MovementManager mm, Rozpoczecie start, PanelArmii panelArmii)
        {
            // Both panels start hidden in the HUD. They become the parents of the portrait and
            // count arrays built below.
            var status = Pole<GameObject>(mm, "statusArmii", hud, aktywny: false);
            var spotkanie = Pole<GameObject>(mm, "panelSpotkania", hud, aktywny: false);
            // The chat box is a hidden HUD object with an InputField added straight onto it.
            Pole<GameObject>(mm, "czat", hud, aktywny: false).AddComponent<InputField>();
            foreach (var p in new[] { "anuluj", "doBoju" }) Pole<Button>(mm, p, spotkanie);
            // Each tuple pairs an array field of MovementManager with the panel its slots go
            // under. The status panel holds the army's portraits and slots; the encounter panel
            // holds both sides' portraits and counts.
            foreach (var (pole, rodzic) in new[] { ("portretyArmii", status), ("przedziałyArmii", status), ("armiaAtakujaca", spotkanie),
                                                   ("armiaBroniaca", spotkanie), ("liczebnikAtak", spotkanie), ("liczebnikObrona", spotkanie) })
            {
                var f = mm.GetType().GetField(pole);
                // Array.CreateInstance builds an array of the field's own element type with five
                // slots, one per unit slot of an army, so the same loop serves arrays of different
                // component types.
                f.SetValue(mm, System.Array.CreateInstance(f.FieldType.GetElementType(), 5));
                for (int i = 0; i < 5; i++) Pole<Component>(mm, pole, rodzic, i);
            }
            // each count stands under its portrait; the fight button carries PrzyciskDoBoju, as NeutralArmii expects
            for (int i = 0; i < 5; i++)
            {
                // SetParent with false keeps the count's local position values, so it is placed
                // relative to its portrait instead of keeping its old world position.
                mm.liczebnikAtak[i].transform.SetParent(mm.armiaAtakujaca[i].transform, false);
                mm.liczebnikObrona[i].transform.SetParent(mm.armiaBroniaca[i].transform, false);
            }
            // The battle interface is made under the parent of Rozpoczecie's object instead of
            // inside the HUD, and it starts hidden.
            mm.UIwalki = Obiekt("UIWalki", start.gameObject.transform.parent, aktywny: false);
            // the players' battle (goButton) and the neutrals' encounter (on doBoju) each have their own, as one keeps its neutral army
            mm.goButton = Nowy<PrzyciskDoBoju>("MovementManager.goButton", mm);
            // Both buttons are wired the same way: each acts through doBoju and gets five attacker
            // and five defender slots under UIwalki. Their walki field stays empty until Buduj
            // sets it after Walki.Buduj.
            foreach (var p in new[] { mm.goButton, mm.doBoju.gameObject.AddComponent<PrzyciskDoBoju>() })
            {
                p.ja = mm.doBoju;
                WypelnijPod(p, mm.UIwalki, ("stronaAtakujaca", 5), ("stronaBroniaca", 5));
            }
            // The three interface panels MovementManager switches between. ekspansja and
            // panelArmii.Interfays must already exist, so Buduj calls Ruch only after creating
            // both.
            mm.interfejs = new[] { panelArmii.Interfays, spotkanie, ekspansja.panelBudowy };
            // the step buttons stand in the village button, which shows only while the player owns a village
            Pole<Button>(mm, "budynek", hud);
            // Both step buttons are created inside the village button, read back through the field
            // Pole has just set.
            foreach (var p in new[] { "poprzedniBudynek", "kolejnyBudynek" }) Pole<Button>(mm, p, mm.budynek);
            WypelnijPod(mm, hud, ("goracePrzyciski", 6), ("wielkosc", 6), ("kolor", 6), ("armieGracza", 6));
        }

        /// <summary>
        /// Builds all of scene 0 in one pass. The order matters: later steps read fields that
        /// earlier steps set, and the builders in Stolice and Walki read this class's static
        /// fields.
        /// </summary>
        public static void Buduj()
        {
            // the DontDestroy roots first: their Start must run before EkranStartowy.Start hides doWłączenia[0]
            var gra = Nowy<DontDestroy>("Gra");
            var opcje = Nowy<DontDestroy>("Opcje");
            var muzykaRoot = Nowy<DontDestroy>("Muzyka");
            ekran = Nowy<EkranStartowy>("EkranStartowy");
            Misje(ekran);
            Wypelnij(ekran);

            // Five playlist sources and eight effect sources, all under the music root so they are
            // kept with it across scene loads.
            var muzyka = Nowy<MusicManadzer>("MusicManadzer", muzykaRoot);
            muzyka.muzyka = new AudioSource[5];
            for (int i = 0; i < 5; i++) muzyka.muzyka[i] = Nowy<AudioSource>("Muzyka.playlista[" + i + "]", muzykaRoot);
            muzyka.efektyDzwiekowe = new AudioSource[8];
            for (int i = 0; i < 8; i++) muzyka.efektyDzwiekowe[i] = Nowy<AudioSource>("Muzyka.efekt[" + i + "]", muzykaRoot);
            muzyka.mnoznikGlosnosci = 1;

            var mm = Nowy<MovementManager>("MovementManager", gra);
            var tag = Nowy<TurnAndGame>("TurnAndGame", gra);
            var start = Nowy<Rozpoczecie>("Rozpoczecie", gra);
            var drzewka = Nowy<Drzewka>("Drzewka", gra);
            var walka = Nowy<ManadzerWalki>("ManadzerWalki", gra);
            var kamera = Nowy<KameraControl>("Kamera", gra);
            // A z of -10 puts the camera in front of the 2D scene, which lies at z 0.
            kamera.transform.position = new Vector3(0, 0, -10);
            var obraz = Nowy<Camera>("Kamera.obraz", kamera);
            // The MainCamera tag is what Unity's Camera.main looks for.
            obraz.tag = "MainCamera";
            obraz.gameObject.AddComponent<CameraSnap>();
            // The camera moves at 8 against 4 for MovementManager below.
            kamera.speed = 8;
            kamera.blokadaRuchu = true;
            kamera.movMan = mm;
            kamera.start = start;
            hud = Obiekt("HUD", gra, aktywny: false);
            // The players' and the neutral unit types share the one TurnAndGame through
            // manadzerTury.
            typyGraczy = Jednostki.Typy("TypyGraczy", gra, false);
            typyNeutralne = Jednostki.Typy("TypyNeutralne", gra, true);
            typyGraczy.manadzerTury = typyNeutralne.manadzerTury = tag;
            armiaZero = Nowy<Armia>("ArmiaZero", gra);
            armiaZero.neutral = true;
            armiaZero.jednostki = new OddziałJednostek[5];
            // Each of the five slots gets a unit object under the army, holding the players' zero
            // type as both its current type and its zero type.
            for (int j = 0; j < 5; j++) { var o = armiaZero.jednostki[j] = Nowy<OddziałJednostek>("Oddzial" + j, armiaZero); o.typy = typyGraczy; o.typZero = o.typ = typyGraczy.typZero; Wypelnij(o); }
            armiaZero.wizja = Nowy<Wizja>("Wizja", armiaZero);

            // MovementManager keeps both the Camera component (faktycznaKamera) and the
            // controller's object (Kamera).
            mm.faktycznaKamera = obraz;
            mm.Kamera = kamera.gameObject;
            mm.manadzerTury = tag;
            mm.muzyka = muzyka;
            mm.speed = 4;
            mm.mnoznikSpeedu = 1;
            // MovementManager and Rozpoczecie share one array holding the HUD, and Menu later
            // takes the same array through mm.UI.
            mm.UI = start.UI = new[] { hud };
            tag.movMan = mm;
            tag.start = start;
            tag.muzyka = muzyka;
            tag.manadzerWalki = walka;
            tag.tpy = typyGraczy;
            tag.neutrale = typyNeutralne;
            // Dark red for a loss and dark green for a win.
            tag.przegrana = new Color(0.6f, 0.1f, 0.1f);
            tag.wygrana = new Color(0.1f, 0.6f, 0.1f);
            start.kamera = kamera;
            start.movMan = mm;
            start.manadzerTury = tag;
            start.netural = typyNeutralne;
            drzewka.manadzerTury = tag;

            // The army panel lives in the HUD. It starts with armiaZero both as its zero army and
            // as its selected army, so it has an army to show before any other is picked.
            panelArmii = Nowy<PanelArmii>("PanelArmii", hud);
            panelArmii.movMan = mm;
            panelArmii.muzyka = muzyka;
            panelArmii.armiaZero = panelArmii.zaznaczonaArmia = armiaZero;
            // Interfays is a hidden HUD object with panelDzielenia nested inside it. The six split
            // controls are children of panelDzielenia, read back through the field Pole has just
            // set.
            var interfays = Pole<GameObject>(panelArmii, "Interfays", hud, aktywny: false);
            Pole<GameObject>(panelArmii, "panelDzielenia", interfays, aktywny: false);
            foreach (var p in new[] { "plus", "minus", "potwierdzenie", "pasek", "jeden", "dwa" }) Pole<Component>(panelArmii, p, panelArmii.panelDzielenia);
            WypelnijPod(panelArmii, interfays, ("oddzial", 5), ("przyklad", 5), ("opisOddzialu", 5));
            // armiaZero is linked to the panel only after the panel's fields are built, because
            // these lines copy panel fields. Wypelnij(armiaZero) comes after them.
            armiaZero.interfejs = panelArmii;
            armiaZero.interfejsArmii = panelArmii.Interfays;
            armiaZero.wpisywanieNazwy = panelArmii.wpisywanie;
            Wypelnij(armiaZero);

            szkielet = Nowy<SzkieletBohater>("SzkieletBohater", gra);
            Pole<GameObject>(szkielet, "panelUmiejetnosci", hud, aktywny: false);
            // The four skill buttons sit inside the hidden skill panel.
            foreach (var p in new[] { "plusAtak", "plusObrona", "plusZarzadzanie", "plusInteligencja" }) Pole<Button>(szkielet, p, szkielet.panelUmiejetnosci);
            Wypelnij(szkielet);
            var wskazowki = Nowy<Tutorial>("Tutorial", hud);
            wskazowki.manadzerTury = tag;
            Pole<GameObject>(wskazowki, "okienko", hud, aktywny: false);
            Pole<Text>(wskazowki, "tresc", wskazowki.okienko);
            // The objectives component and its hidden victory screen are placed in the HUD;
            // TurnAndGame reaches them through cele.
            tag.cele = Nowy<Objetctives>("Cele", hud);
            Pole<GameObject>(tag.cele, "ekranZwyciestwa", hud, aktywny: false);
            Wypelnij(tag.cele);

            ekspansja = Nowy<SzkieletEkspansja>("SzkieletEkspansja", gra);
            // The building panel gets four built markers and four cost entries.
            var panelBudowy = Pole<GameObject>(ekspansja, "panelBudowy", hud, aktywny: false);
            WypelnijPod(ekspansja, panelBudowy, ("zbudowano", 4), ("koszt", 4));
            // Tura fills its score arrays into the HUD, and Ruch reads panelArmii.Interfays and
            // ekspansja.panelBudowy. Both therefore run after the HUD, the army panel and the
            // expansion panel exist.
            Tura(tag, gra.gameObject);
            Ruch(mm, start, panelArmii);
            // Two capitals, for player indexes 0 and 1. Each zone is collected as it is made, so
            // Rozpoczecie gets capitals and zones in matching order. Stolice.Stolica reads
            // tag.movMan and ScenaMenu.armiaZero, so this loop must follow their assignment above.
            tag.wszystkieStolice = new Stolica[2];
            var strefy = new StrefaStolicy[2];
            for (int i = 0; i < 2; i++) { tag.wszystkieStolice[i] = Stolice.Stolica(i, gra.gameObject, tag); strefy[i] = tag.wszystkieStolice[i].strefa; }
            start.stolica = tag.wszystkieStolice;
            start.strefa = strefy;
            Wypelnij(start, ("punktStolicy", 2));
            // Copied from TurnAndGame, so this line must come after Tura has created the
            // turn-start panel.
            start.poczatekTury = tag.poczatekTury;
            Drzewa.Buduj(drzewka, tag, 2);
            Walki.Buduj(walka, tag, mm, gra.gameObject, muzyka);
            // Both PrzyciskDoBoju instances get the battle manager only now, after Walki.Buduj has
            // filled it. The doBoju one is found with GetComponent because Ruch added it without
            // keeping a reference.
            mm.goButton.walki = mm.doBoju.GetComponent<PrzyciskDoBoju>().walki = walka;
            var dialogi = Nowy<DialogManadz>("DialogManadz", gra);
            // The notice is a hidden object under the Gra root with a Text added straight onto it.
            Pole<GameObject>(dialogi, "notice", gra, aktywny: false).AddComponent<Text>();
            // Four speech bubbles named by side and size. Each field name is the prefix plus
            // Dymek, Text or Imie, so every prefix needs all three matching fields on
            // DialogManadz.
            foreach (var strona in new[] { "Lmaly", "Lduzy", "Pmaly", "Pduzy" })
            {
                var dymek = Pole<GameObject>(dialogi, strona + "Dymek", gra, aktywny: false);
                Pole<Text>(dialogi, strona + "Text", dymek);
                Pole<Text>(dialogi, strona + "Imie", dymek);
            }
            dialogi.interwał = 0.5f;
            dialogi.movman = mm;
            Wypelnij(dialogi);

            // The options menu lives under the Opcje root and shares MovementManager's UI and
            // UIwalki references.
            var menu = Nowy<Menu>("Menu", opcje);
            mm.menu = menu;
            menu.muzyka = muzyka;
            menu.poruszanie = mm;
            menu.walka = walka;
            menu.UI = mm.UI;
            menu.UIWalki = mm.UIwalki;
            // menuScreen is made under the menu's own object, and its seven controls are created
            // in it through the field Pole has just set.
            Pole<GameObject>(menu, "menuScreen", menu, aktywny: false);
            foreach (var pole in new[] { "zamknij", "wyjscZGry", "Dzwiek", "predkosc", "czat", "tutorial", "wielkoscInterfacu" })
                Pole<Component>(menu, pole, menu.menuScreen.transform);
            Pole<GameObject>(menu, "zapisy", menu, aktywny: false);
            Wypelnij(menu);
            // The interface-size slider runs from 0.5 to 2 and starts at 1, half the maximum and
            // twice the minimum.
            menu.wielkoscInterfacu.minValue = 0.5f;
            menu.wielkoscInterfacu.maxValue = 2f;
            menu.wielkoscInterfacu.value = 1f;
            // The writing panel is not created by a Pole call in this method; it is read after
            // Wypelnij(menu) and hidden at once.
            menu.panelDoPisania.SetActive(false);

            // Zapisy.Buduj gets the turn manager, the menu and the start screen only after all
            // three are wired.
            Zapisy.Buduj(tag, menu, ekran);
            ekran.doWłączenia = new[] { gra, opcje, muzykaRoot };
            // TurnAndGame gets the same three roots in the same order, held as GameObjects instead
            // of DontDestroy components.
            tag.doWylaczenia = new[] { gra.gameObject, opcje.gameObject, muzykaRoot.gameObject };
            ekran.kamera = kamera;
            ekran.movMan = mm;
            ekran.start = start;
            // Rozpoczecie is given to the start screen twice, as start and as poczatek.
            ekran.poczatek = start;
            ekran.muzyka = muzyka;
            ekran.drzewka = drzewka;
            // The start screen's Canvas field is the Opcje root itself, and Menu is the options
            // screen built above.
            ekran.Canvas = opcje.gameObject;
            ekran.Menu = menu.menuScreen;
        }

        /// <summary>
        /// Builds the start screen's layers and missions. Only pierwszaWarstwa is created active;
        /// the second layer, the three choice screens, the change list and the credits all start
        /// hidden.
        /// </summary>
        static void Misje(EkranStartowy e)
        {
            var pierwsza = Pole<GameObject>(e, "pierwszaWarstwa", e);
            var druga = Pole<GameObject>(e, "drugaWarstwa", e, aktywny: false);
            var wyborMisji = Pole<GameObject>(e, "wyborMisji", e, aktywny: false);
            var rozdzialy = Pole<GameObject>(e, "wybórRozdziału", e, aktywny: false);
            var mapy = Pole<GameObject>(e, "wybórMapy", e, aktywny: false);
            var zmiany = Pole<GameObject>(e, "listaZmian", e, aktywny: false);
            var tworcy = Pole<Image>(e, "credits", e, aktywny: false);
            // Each layer's buttons are created inside it: the first layer holds the main choices,
            // the second the mission kinds.
            foreach (var p in new[] { "graj", "quit", "menuButton", "patchNoty", "tworcy" }) Pole<Button>(e, p, pierwsza);
            foreach (var p in new[] { "trening", "opowiesc", "pojedynkek", "tutorial", "wrocGraj" }) Pole<Button>(e, p, druga);
            // The two leaderboards made here are read back below as parents for their texts, so
            // these loops must run first.
            foreach (var p in new[] { "przyciskGo", "wrocTrening", "opisMisji", "nazwaMisji", "speedRunLadderboard", "laaderboard" }) Pole<Component>(e, p, wyborMisji);
            foreach (var p in new[] { "goOpowiesc", "wrocOpowiesc", "opisRozdzialu", "nazwaRozdzialu" }) Pole<Component>(e, p, rozdzialy);
            foreach (var p in new[] { "goPojedynek", "wrocPojedynek", "opisMapy", "nazwaMapy" }) Pole<Component>(e, p, mapy);
            Pole<Button>(e, "zamknijPatch", zmiany);
            // The change list, the credits and both leaderboards each get one fixed Text child.
            Nowy<Text>("EkranStartowy.listaZmian.tekst", zmiany).text = "Zmiany: gra działa w konsoli; sceny budowane w kodzie.";
            Nowy<Text>("EkranStartowy.credits.tekst", tworcy).text = "Twórcy: zespół Conflict for Glory 2.";
            Nowy<Text>("EkranStartowy.speedRunLadderboard.tekst", e.speedRunLadderboard).text = "Ranking speedrunów: brak wpisów.";
            Nowy<Text>("EkranStartowy.laaderboard.tekst", e.laaderboard).text = "Ranking: brak wpisów.";

            // Three training slots. Each gets a button, a goal text and a Misja with scene number
            // i + 1, so Podstawy loads scene 1, Oblezenie scene 2 and Zwiad scene 3.
            e.misjeTreningowe = new Button[3];
            e.celeMisji = new Text[3];
            e.treningi = new Misja[3];
            for (int i = 0; i < 3; i++)
            {
                Pole<Button>(e, "misjeTreningowe", wyborMisji, i);
                Pole<Text>(e, "celeMisji", wyborMisji, i);
                var m = e.treningi[i] = Nowy<Misja>(Treningi[i].nazwa, e);
                m.opis = Treningi[i].opis;
                m.cele = Treningi[i].cele;
                m.liczbaGraczy = 1;
                m.numerSceny = i + 1;
            }
            // Five chapter buttons with five missions taken from the first five Rozdzialy entries.
            // Chapters get an empty goal array instead of null.
            e.rozdziały = new Button[5];
            e.opowiescPierwsza = new Misja[5];
            for (int i = 0; i < 5; i++)
            {
                Pole<Button>(e, "rozdziały", rozdzialy, i);
                var m = e.opowiescPierwsza[i] = Nowy<Misja>(Rozdzialy[i].nazwa, e);
                m.opis = Rozdzialy[i].opis;
                m.numerSceny = Rozdzialy[i].scena;
                m.liczbaGraczy = 1;
                m.cele = new string[0];
            }
            // One duel button and one duel mission. The map screen then gets a faction dropdown
            // and a colour choice for each of the two duel players.
            e.pojedynek = new Button[1];
            Pole<Button>(e, "pojedynek", mapy, 0);
            var d = Nowy<Misja>(Pojedynek.nazwa, e);
            d.opis = Pojedynek.opis;
            d.numerSceny = Pojedynek.scena;
            d.liczbaGraczy = Pojedynek.gracze;
            d.cele = new string[0];
            e.pojedynki = new[] { d };
            e.wyborFrakcji = new Dropdown[2];
            e.wyboryKolorow = new GameObject[2];
            for (int i = 0; i < 2; i++) { Pole<Dropdown>(e, "wyborFrakcji", mapy, i); Pole<GameObject>(e, "wyboryKolorow", mapy, i); }
        }
    }
}
