// The computer opponent (Sara): MainUnit with its economy (EcoUnit and a build order of BuildElement) and its
// movement (MovUnit with the drone Probówka), the targets' grid (SiatkaCeli) and the button that wakes her (HiSara).
using UnityEngine;
using UnityEngine.UI;
using static Gra.Budowa;

namespace Gra
{
    public static class Bot
    {
        /// <summary>What Sara builds in her capital, in order (the capital's building numbers).</summary>
        static readonly int[] kolejnosc = { 2, 6, 5, 3 };

        /// <summary>The targets' grid: every target (Cele) joins it at its start.</summary>
        public static SiatkaCeli Siatka()
        {
            var s = Nowy<SiatkaCeli>("SiatkaCeli");
            s.wszystkie = new Cele[0];
            s.temp = new Cele[0];
            return s;
        }

        /// <summary>Makes a pile, a mine or a village a target for Sara, with the neutral army that guards it.</summary>
        public static void Cel(Component cel, NeutralArmii straznik, SiatkaCeli siatka)
        {
            var c = cel.gameObject.AddComponent<Cele>();
            c.Ja = c;
            c.kolejka = siatka;
            c.zasób = cel as Zasoby;
            c.budynek = cel as BudynkiNaMapie;
            c.ratusz = cel as Ratusz;
            c.strażnik = straznik;
        }

        /// <summary>Sara for player G, asleep until her button in the faction intro is clicked.</summary>
        public static void Sara(MenadzerGracza gracz, TurnAndGame tag)
        {
            var sara = Nowy<MainUnit>("Sara", aktywny: false);
            sara.numerGracza = gracz.numerGracza;
            sara.manadzerTury = tag;
            var eco = sara.eco = sara.gameObject.AddComponent<EcoUnit>();
            eco.main = sara;
            eco.buildOrder = new BuildElement[kolejnosc.Length];
            for (int i = 0; i < kolejnosc.Length; i++)
            {
                var b = eco.buildOrder[i] = Nowy<BuildElement>("Sara.budowa" + i, sara);
                b.budynek = true;
                b.numer = kolejnosc[i];
            }
            // the drone before MovUnit: the newest updates first, so MovUnit sees the army between Znacznik and the drone
            var dron = Nowy<Probówka>("Sara.dron", sara);
            // small and slow enough that, set back on the army and sent off again, it leaves the army's cell and enters the next one (its kratka)
            dron.gameObject.AddComponent<CircleCollider2D>().radius = 0.1f;
            dron.gameObject.layer = 2;
            dron.speed = 5;
            var mov = sara.mov = dron.mov = sara.gameObject.AddComponent<MovUnit>();
            mov.main = sara;
            mov.obecnyCel = new Cele[0];
            mov.drone = dron;
            gracz.systemyBota = sara;
            var hi = Nowy<HiSara>("HiSara", tag.wprowadzenie);
            hi.kto = gracz;
            hi.Sara = sara;
            Pole<Button>(hi, "ja", tag.wprowadzenie);
        }
    }
}
