/*
 * Holds the game's music tracks and sound effects at one shared volume. Update keeps the chosen
 * track at mnoznikGlosnosci while gransko is set and stops it otherwise, and zmianaPlaylisty
 * switches tracks.
 */
using UnityEngine;

public class MusicManadzer : MonoBehaviour
{
    public AudioSource[] efektyDzwiekowe;
    public float mnoznikGlosnosci;
    public AudioSource[] muzyka;
    public int utwor;
    public bool gransko;
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if(gransko){
            muzyka[utwor].GetComponentInParent<AudioSource>().volume = mnoznikGlosnosci;
        }else{
            muzyka[utwor].Stop();
        }
    }
    public void dzwiek(int liczba)
    {
        efektyDzwiekowe[liczba].Play();
        efektyDzwiekowe[liczba].volume = mnoznikGlosnosci;
    }

    public void zmianaPlaylisty(int naJaki){
        muzyka[utwor].Pause();
        gransko = true;
        utwor = naJaki;
        muzyka[utwor].Play();
        muzyka[utwor].volume = mnoznikGlosnosci;
    }

    /// <summary>
    /// Silences every effect; dzwiek restores the volume on its next play.
    /// </summary>
    public void zamknijMorde(){
        for(int i=0; i<efektyDzwiekowe.Length; i++){
            efektyDzwiekowe[i].Stop();
            efektyDzwiekowe[i].volume = 0;
        }
    }

}
