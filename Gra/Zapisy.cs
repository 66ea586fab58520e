// Saving the story (SavingOpowiesc) in scene 0: one save file, the options screen's save panel (EkranSave),
// the load button in the story menu, the popup that reports, and SaveHelp that carries the hero and resources on.
using UnityEngine;
using UnityEngine.UI;
using static Gra.Budowa;

namespace Gra
{
    public static class Zapisy
    {
        /// <summary>Under the options' root, which stays active in the menu: the load button there must work.</summary>
        public static void Buduj(TurnAndGame tag, Menu menu, EkranStartowy ekran)
        {
            var opcje = menu.transform.parent;
            var s = tag.zapisy = Nowy<SavingOpowiesc>("SavingOpowiesc", opcje);
            s.manadzerTury = tag;
            s.start = ekran;
            s.aktywnyZapis = new zapis
            {
                nazwa = "Powaznie", // the one save's name, which Save and Load set
                aktywnosci = new bool[6], pozycjeArmii = new Vector3[6],
                liczebnosci0 = new int[5], poziomy0 = new int[5], frakcje0 = new int[5], liczebnosci1 = new int[5], poziomy1 = new int[5], frakcje1 = new int[5],
                liczebnosci2 = new int[5], poziomy2 = new int[5], frakcje2 = new int[5], liczebnosci3 = new int[5], poziomy3 = new int[5], frakcje3 = new int[5],
                liczebnosci4 = new int[5], poziomy4 = new int[5], frakcje4 = new int[5],
            };
            Pole<Button>(s, "wczytaj", ekran.wybórRozdziału);
            s.pomocnik = Nowy<SaveHelp>("SaveHelp", opcje);
            s.pomocnik.oddano = true; // nothing to hand over until a save is loaded
            s.pomocnik.manadzerTury = tag;
            var info = s.info = Nowy<PopUP>("PopUP", opcje, aktywny: false);
            info.obraz = info.gameObject.AddComponent<Image>();
            info.tekst = Nowy<Text>("PopUP.tekst", info);
            var panel = Nowy<EkranSave>("EkranSave", menu.zapisy);
            foreach (var p in new[] { "przyciskZapisz", "przyciskWczytaj", "przyciskUsun" }) Pole<Button>(panel, p, menu.zapisy);
        }
    }
}
