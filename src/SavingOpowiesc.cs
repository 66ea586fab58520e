/*
 * Keeps one save file, "Powaznie.save" in Application.persistentDataPath, as XML of a zapis
 * record, and restores it. Save copies player 0's hero stats and resources into the shared
 * aktywnyZapis. When a mission is under way it also copies army positions and per-unit counts,
 * levels and factions for army slots 0–4; otherwise it records numerMapy as the mission to start.
 * Load reads the file back into aktywnyZapis. It then either writes the army data into the current
 * scene or loads the stored scene and turns on start-screen objects, and in both cases it hands
 * the hero stats and resources to the SaveHelp component.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Xml.Serialization;
using System.IO;

public class SavingOpowiesc : MonoBehaviour
{

	/// <summary>
	/// Set in Awake, so the last instance to wake is the one reachable here.
	/// </summary>
	public static SavingOpowiesc instance{get; private set;}
	/// <summary>
	/// Shared by Save and Load. Save fills it in place, so its arrays must already exist and be
	/// long enough for every army and unit index written. Load replaces it with the deserialized
	/// object.
	/// </summary>
	public zapis aktywnyZapis;
	public SaveHelp pomocnik;
	public bool zaladowano = false;
	private bool exist = false;
	public Button wczytaj;
	public Button zapisz;
	public Button usun;
	public TurnAndGame manadzerTury;
	public EkranStartowy start;
	public PopUP info;
	/// <summary>
	/// When true, Save takes the between-missions branch even if player 0 exists. Save sets it back
	/// to false after writing.
	/// </summary>
	public bool progress = false;
	/// <summary>
	/// Mission index stored by Save whenever it does not record an in-progress mission.
	/// </summary>
	public int numerMapy;

	void Awake()
	{
		instance = this;
	}

	// Use this for initialization
	void Start ()
	{
		// Only the load button is bound to a handler here.
		wczytaj.onClick.AddListener(Load);
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	public void Save()
	{
		// Unity's null check is also false for a destroyed object, so a stale reference gets
		// looked up again.
		if(!manadzerTury)
		{
			manadzerTury = FindObjectOfType<TurnAndGame>();
		}

		if(!start)
		{
			start = FindObjectOfType<EkranStartowy>();
		}
		// An in-progress save needs player 0 in the scene and progress not set. Otherwise the
		// mission to start is stored instead of army data.
		if(manadzerTury.gracze[0] && !progress)
		{
			aktywnyZapis.wTrakcie = true;
			// Build index of the current scene.
			aktywnyZapis.numerMisji = Application.loadedLevel;
			// Positions are stored only for active armies; inactive slots keep whatever position
			// the record already held.
			for(int i = 0; i < manadzerTury.gracze[0].armieGracza.Length; i++)
			{
				if(manadzerTury.gracze[0].armieGracza[i].aktywnosc == true)
				{
					aktywnyZapis.pozycjeArmii[i] = manadzerTury.gracze[0].armieGracza[i].transform.position;
					aktywnyZapis.aktywnosci[i] = true;
				}
				else
				{
					aktywnyZapis.aktywnosci[i] = false;
				}
			}

			// Each of the five slots has its own arrays in zapis, so slots are copied one by one.
			// For example, if army 2 has 3 units, entries 0–2 of liczebnosci2, poziomy2 and
			// frakcje2 are overwritten and later entries keep older values.
			if(aktywnyZapis.aktywnosci[0])
			{
				for(int i = 0; i < manadzerTury.gracze[0].armieGracza[0].jednostki.Length; i++)
				{
					aktywnyZapis.liczebnosci0[i] = manadzerTury.gracze[0].armieGracza[0].jednostki[i].liczebność;
					aktywnyZapis.poziomy0[i] = manadzerTury.gracze[0].armieGracza[0].jednostki[i].poziomJednostki;
					aktywnyZapis.frakcje0[i] = manadzerTury.gracze[0].armieGracza[0].jednostki[i].frakcja;
				}
			}

			if(aktywnyZapis.aktywnosci[1])
			{
				for(int i = 0; i < manadzerTury.gracze[0].armieGracza[1].jednostki.Length; i++)
				{
					aktywnyZapis.liczebnosci1[i] = manadzerTury.gracze[0].armieGracza[1].jednostki[i].liczebność;
					aktywnyZapis.poziomy1[i] = manadzerTury.gracze[0].armieGracza[1].jednostki[i].poziomJednostki;
					aktywnyZapis.frakcje1[i] = manadzerTury.gracze[0].armieGracza[1].jednostki[i].frakcja;
				}
			}
			
			if(aktywnyZapis.aktywnosci[2])
			{
				for(int i = 0; i < manadzerTury.gracze[0].armieGracza[2].jednostki.Length; i++)
				{
					aktywnyZapis.liczebnosci2[i] = manadzerTury.gracze[0].armieGracza[2].jednostki[i].liczebność;
					aktywnyZapis.poziomy2[i] = manadzerTury.gracze[0].armieGracza[2].jednostki[i].poziomJednostki;
					aktywnyZapis.frakcje2[i] = manadzerTury.gracze[0].armieGracza[2].jednostki[i].frakcja;
				}
			}

			if(aktywnyZapis.aktywnosci[3])
			{
				for(int i = 0; i < manadzerTury.gracze[0].armieGracza[3].jednostki.Length; i++)
				{
					aktywnyZapis.liczebnosci3[i] = manadzerTury.gracze[0].armieGracza[3].jednostki[i].liczebność;
					aktywnyZapis.poziomy3[i] = manadzerTury.gracze[0].armieGracza[3].jednostki[i].poziomJednostki;
					aktywnyZapis.frakcje3[i] = manadzerTury.gracze[0].armieGracza[3].jednostki[i].frakcja;
				}
			}

			if(aktywnyZapis.aktywnosci[4])
			{
				for(int i = 0; i < manadzerTury.gracze[0].armieGracza[4].jednostki.Length; i++)
				{
					aktywnyZapis.liczebnosci4[i] = manadzerTury.gracze[0].armieGracza[4].jednostki[i].liczebność;
					aktywnyZapis.poziomy4[i] = manadzerTury.gracze[0].armieGracza[4].jednostki[i].poziomJednostki;
					aktywnyZapis.frakcje4[i] = manadzerTury.gracze[0].armieGracza[4].jednostki[i].frakcja;
				}
			}
			}
		else
		{
			aktywnyZapis.numerMisji = numerMapy;
			aktywnyZapis.wTrakcie = false;
		}
			// Hero stats and resources are stored in both branches, so player 0 and its hero must
			// exist even on a between-missions save.
			aktywnyZapis.poziom = manadzerTury.gracze[0].mojBohater.poziom;
			aktywnyZapis.atak = manadzerTury.gracze[0].mojBohater.atak;
			aktywnyZapis.obrona = manadzerTury.gracze[0].mojBohater.obrona;
			aktywnyZapis.inteligencja = manadzerTury.gracze[0].mojBohater.inteligencja;
			aktywnyZapis.zarzadzanie = manadzerTury.gracze[0].mojBohater.zarzadzanie;
			aktywnyZapis.doswiadczenie = manadzerTury.gracze[0].mojBohater.doswiadczenie;
			aktywnyZapis.punkty = manadzerTury.gracze[0].mojBohater.punkty;
			aktywnyZapis.zloto = manadzerTury.gracze[0].złoto;
			aktywnyZapis.drewno = manadzerTury.gracze[0].drewno;
			aktywnyZapis.zelazo = manadzerTury.gracze[0].zelazo;
			aktywnyZapis.krysztaly = manadzerTury.gracze[0].krysztaly;
			aktywnyZapis.jasnostal = manadzerTury.gracze[0].jasnostal;

		// The fixed name means a single slot: each Save overwrites the same file, because
		// FileMode.Create truncates an existing one.
		aktywnyZapis.nazwa = "Powaznie";
		string saveFilePath = Application.persistentDataPath;
		XmlSerializer serializer = new XmlSerializer(typeof(zapis));
		FileStream stream = new FileStream((saveFilePath + "/" + aktywnyZapis.nazwa + ".save"), FileMode.Create);
		serializer.Serialize(stream, aktywnyZapis);
		// If Serialize throws, the exception leaves Save before the popup is shown and before
		// progress is reset.
		stream.Close(); 
		info.gameObject.SetActive(true);
		progress = false;
		info.uruchom(3.0f,"Zapisano pomyślnie!");
	}

	/// <summary>
	/// Restores the single save file. It either applies army data to the current scene or starts
	/// the stored mission.
	/// </summary>
	public void Load()
	{
		if(!manadzerTury)
		{
			manadzerTury = FindObjectOfType<TurnAndGame>();
		}

		if(!start)
		{
			start = FindObjectOfType<EkranStartowy>();
		}

		aktywnyZapis.nazwa = "Powaznie";
		string saveFilePath = Application.persistentDataPath;
		// With no file, Load does nothing: no message appears and saved is not set.
		if (File.Exists(saveFilePath + "/" + aktywnyZapis.nazwa + ".save"))
		{
						
			XmlSerializer serializer = new XmlSerializer(typeof(zapis));
			FileStream stream = new FileStream((saveFilePath + "/" + aktywnyZapis.nazwa + ".save"), FileMode.Open);
			// The deserialized record takes the array lengths from the file, and every later index
			// into it depends on those lengths.
			aktywnyZapis = serializer.Deserialize(stream) as zapis;
			stream.Close(); 
			// With no player 0 there are no armies to restore, so the stored mission is loaded
			// instead.
			if(!manadzerTury.gracze[0])
			{
				aktywnyZapis.wTrakcie = false;
			}
			if(aktywnyZapis.wTrakcie)
			{
				// Armies flagged active are switched on and moved. The loop is bounded by the
				// scene's army count, not the saved array length.
				for(int i = 0; i < manadzerTury.gracze[0].armieGracza.Length; i++)
				{
					if(aktywnyZapis.aktywnosci[i])
					{
						manadzerTury.gracze[0].armieGracza[i].aktywnosc = true;
						manadzerTury.gracze[0].armieGracza[i].transform.position = aktywnyZapis.pozycjeArmii[i];
					}
				}
				
				
				// For each slot, units are restored or the army is switched off. The unit loop
				// follows the scene's unit count, so the saved arrays must be at least that long.
				if(aktywnyZapis.aktywnosci[0])
				{
					for(int i = 0; i < manadzerTury.gracze[0].armieGracza[0].jednostki.Length; i++)
					{
						manadzerTury.gracze[0].armieGracza[0].jednostki[i].liczebność = aktywnyZapis.liczebnosci0[i];
						manadzerTury.gracze[0].armieGracza[0].jednostki[i].poziomJednostki = aktywnyZapis.poziomy0[i];
						manadzerTury.gracze[0].armieGracza[0].jednostki[i].frakcja = aktywnyZapis.frakcje0[i];
					}
				}
				else
				{
					manadzerTury.gracze[0].armieGracza[0].aktywnosc = false;
				}

				if(aktywnyZapis.aktywnosci[1])
				{
					for(int i = 0; i < manadzerTury.gracze[0].armieGracza[1].jednostki.Length; i++)
					{
						manadzerTury.gracze[0].armieGracza[1].jednostki[i].liczebność = aktywnyZapis.liczebnosci1[i];
						manadzerTury.gracze[0].armieGracza[1].jednostki[i].poziomJednostki = aktywnyZapis.poziomy1[i];
						manadzerTury.gracze[0].armieGracza[1].jednostki[i].frakcja = aktywnyZapis.frakcje1[i];
					}
				}
				else
				{
					manadzerTury.gracze[0].armieGracza[1].aktywnosc = false;
				}
				
				if(aktywnyZapis.aktywnosci[2])
				{
					for(int i = 0; i < manadzerTury.gracze[0].armieGracza[2].jednostki.Length; i++)
					{
						manadzerTury.gracze[0].armieGracza[2].jednostki[i].liczebność = aktywnyZapis.liczebnosci2[i];
						manadzerTury.gracze[0].armieGracza[2].jednostki[i].poziomJednostki = aktywnyZapis.poziomy2[i];
						manadzerTury.gracze[0].armieGracza[2].jednostki[i].frakcja = aktywnyZapis.frakcje2[i];
					}
				}
				else
				{
					manadzerTury.gracze[0].armieGracza[2].aktywnosc = false;
				}

				if(aktywnyZapis.aktywnosci[3])
				{
					for(int i = 0; i < manadzerTury.gracze[0].armieGracza[3].jednostki.Length; i++)
					{
						manadzerTury.gracze[0].armieGracza[3].jednostki[i].liczebność = aktywnyZapis.liczebnosci3[i];
						manadzerTury.gracze[0].armieGracza[3].jednostki[i].poziomJednostki = aktywnyZapis.poziomy3[i];
						manadzerTury.gracze[0].armieGracza[3].jednostki[i].frakcja = aktywnyZapis.frakcje3[i];
					}
				}
				else
				{
					manadzerTury.gracze[0].armieGracza[3].aktywnosc = false;
				}

				if(aktywnyZapis.aktywnosci[4])
				{
					for(int i = 0; i < manadzerTury.gracze[0].armieGracza[4].jednostki.Length; i++)
					{
						manadzerTury.gracze[0].armieGracza[4].jednostki[i].liczebność = aktywnyZapis.liczebnosci4[i];
						manadzerTury.gracze[0].armieGracza[4].jednostki[i].poziomJednostki = aktywnyZapis.poziomy4[i];
						manadzerTury.gracze[0].armieGracza[4].jednostki[i].frakcja = aktywnyZapis.frakcje4[i];
					}
				}
				else
				{
					manadzerTury.gracze[0].armieGracza[4].aktywnosc = false;
				}
			}
			else
			{
				manadzerTury.opowiesc = true; // the story's next chapter: its win saves the one after
				// Loads the scene whose build index was stored as numerMisji.
				Application.LoadLevel(aktywnyZapis.numerMisji);
				for(int i = 0; i < start.doWłączenia.Length; i++)
				{
					start.doWłączenia[i].gameObject.SetActive(true);
				}
				start.start.go.gameObject.SetActive(true);
			}
			// In both branches the hero stats and resources go to pomocnik, not straight onto the
			// player, and oddano is cleared.
			pomocnik.poziom = aktywnyZapis.poziom;
			pomocnik.atak = aktywnyZapis.atak;
			pomocnik.obrona = aktywnyZapis.obrona;
			pomocnik.inteligencja = aktywnyZapis.inteligencja;
			pomocnik.zarzadzanie = aktywnyZapis.zarzadzanie;
			pomocnik.doswiadczenie = aktywnyZapis.doswiadczenie;
			pomocnik.zloto = aktywnyZapis.zloto;
			pomocnik.drewno = aktywnyZapis.drewno;
			pomocnik.zelazo = aktywnyZapis.zelazo;
			pomocnik.krysztaly = aktywnyZapis.krysztaly;
			pomocnik.jasnostal = aktywnyZapis.jasnostal;
			pomocnik.punkty = aktywnyZapis.punkty;
			pomocnik.oddano = false;
			info.gameObject.SetActive(true);
			info.uruchom(3.0f,"Wczytano pomyślnie!");
			// Set only after a file was found and read.
			manadzerTury.saved = true;
		}

	}
	/// <summary>
	/// Deletes the file named by the current aktywnyZapis.nazwa. Unlike Save and Load, it does not
	/// set the name first.
	/// </summary>
	public void delete()
	{
		if(!manadzerTury)
		{
			manadzerTury = FindObjectOfType<TurnAndGame>();
		}
		
		if(!start)
		{
			start = FindObjectOfType<EkranStartowy>();
		}
		string saveFilePath = Application.persistentDataPath;	
		// A missing file leaves nothing to delete, so this is a no-op.
		if (File.Exists(saveFilePath + "/" + aktywnyZapis.nazwa + ".save"))
		{
			File.Delete(saveFilePath + "/" + aktywnyZapis.nazwa + ".save");
			Debug.Log("Usunieto");
		}

	}
	
}
/// <summary>
/// Record written by XmlSerializer, which writes its public fields. Vector3 values go out through
/// their public x, y and z fields. The suffix 0–4 on the unit arrays matches the index in
/// armieGracza.
/// </summary>
[System.Serializable]
public class zapis
{
	public string nazwa;
	public int numerMisji;
	/// <summary>
	/// When true, Load restores armies in the open scene. When false, it loads the scene numbered
	/// numerMisji.
	/// </summary>
	public bool wTrakcie;

	public int poziom;
	public int atak;
	public int obrona;
	public int inteligencja;
	public int zarzadzanie;
	public int doswiadczenie;
	public int punkty;
	public int zloto;
	public int drewno;
	public int zelazo;
	public int krysztaly;
	public int jasnostal;

	//Jak zapisuja sie druzyny i armie
	public bool[] aktywnosci;
	/// <summary>
	/// Indexed like aktywnosci. An entry is written only when its army was active at save time.
	/// </summary>
	public Vector3[] pozycjeArmii;

	public int[] liczebnosci0;
	public int[] poziomy0;
	public int[] frakcje0;

	public int[] liczebnosci1;
	public int[] poziomy1;
	public int[] frakcje1;

	public int[] liczebnosci2;
	public int[] poziomy2;
	public int[] frakcje2;

	public int[] liczebnosci3;
	public int[] poziomy3;
	public int[] frakcje3;
	
	public int[] liczebnosci4;
	public int[] poziomy4;
	public int[] frakcje4;


}
