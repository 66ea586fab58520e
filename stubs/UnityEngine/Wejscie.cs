// A plain stand-in for Unity's engine: keys, axes, the mouse, the camera, the screen, logging and the application.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Holds only a few of Unity's keys, numbered in order from zero, so their integer values
    /// differ from Unity's (where, for example, Space is 32).
    /// </summary>
    public enum KeyCode
    {
        None, Backspace, Tab, Return, Escape, Space, Delete,
        Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        UpArrow, DownArrow, RightArrow, LeftArrow, LeftShift, RightShift, LeftControl, RightControl, Home,
        Mouse0, Mouse1, Mouse2
    }

    public static class Input
    {
        static HashSet<KeyCode> nastepne = new HashSet<KeyCode>(), trzymane = new HashSet<KeyCode>(), poprzednie = new HashSet<KeyCode>();
        public static Vector3 mousePosition;

        /// <summary>The host holds this key in the next frame; it is released in the frame after.</summary>
        public static void Wcisnij(KeyCode k) => nastepne.Add(k);
        internal static void Wyczysc() { nastepne.Clear(); trzymane.Clear(); poprzednie.Clear(); mousePosition = Vector3.zero; }
        internal static void NowaKlatka()
        {
            poprzednie = trzymane;
            trzymane = nastepne;
            nastepne = new HashSet<KeyCode>();
        }
        public static bool GetKey(KeyCode k) => trzymane.Contains(k);
        /// <summary>Each press that the host makes is a new press, even if the key was held in the frame before.</summary>
        public static bool GetKeyDown(KeyCode k) => trzymane.Contains(k);
        public static bool GetKeyUp(KeyCode k) => poprzednie.Contains(k) && !trzymane.Contains(k);
        public static float GetAxisRaw(string os)
        {
            if (os == "Horizontal") return (GetKey(KeyCode.RightArrow) || GetKey(KeyCode.D) ? 1 : 0) - (GetKey(KeyCode.LeftArrow) || GetKey(KeyCode.A) ? 1 : 0);
            if (os == "Vertical") return (GetKey(KeyCode.UpArrow) || GetKey(KeyCode.W) ? 1 : 0) - (GetKey(KeyCode.DownArrow) || GetKey(KeyCode.S) ? 1 : 0);
            throw new ArgumentException("Input Axis " + os + " is not setup.");
        }
    }

    public static class Screen
    {
        /// <summary>
        /// The size is fixed at 1920 by 1080 and can be written here, whereas Unity's values are
        /// read-only and follow the real window.
        /// </summary>
        public static int width = 1920, height = 1080;
    }

    public class Camera : Behaviour
    {
        public bool orthographic = true;
        public float orthographicSize = 5f;
        public float nearClipPlane = 0.3f;
        /// <summary>The layers whose colliders get mouse events.</summary>
        public int eventMask = -1;
        public static Camera main => Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.tag == "MainCamera" && c.enabled);
        float NaPiksel => Screen.height / (2f * orthographicSize);
        /// <summary>
        /// This is always an unrotated orthographic mapping: the orthographic flag and the camera's
        /// rotation are ignored, unlike in Unity.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            var c = transform.position;
            return new Vector3(c.x + (p.x - Screen.width / 2f) / NaPiksel, c.y + (p.y - Screen.height / 2f) / NaPiksel, c.z + p.z);
        }
        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            var c = transform.position;
            return new Vector3((p.x - c.x) * NaPiksel + Screen.width / 2f, (p.y - c.y) * NaPiksel + Screen.height / 2f, p.z - c.z);
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        public static string persistentDataPath
        {
            get
            {
                var sciezka = Environment.GetEnvironmentVariable("GRA_DANE") ??
                              Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".conflict-for-glory-2");
                Directory.CreateDirectory(sciezka);
                return sciezka;
            }
        }
        public static int loadedLevel => Silnik.biezacaScena;
        public static void LoadLevel(int index) => SceneManagement.SceneManager.LoadScene(index);
        public static void Quit() => Silnik.zakonczono = true;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(int index) => Silnik.ZaladujScene(index);
        public static void LoadScene(string name) => Silnik.ZaladujScene(name);
    }
}
