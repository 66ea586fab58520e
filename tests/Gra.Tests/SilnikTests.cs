/*
 * Tests two components outside any game, advancing frames one at a time through Silnik.Klatka.
 * Test parallelism is switched off for the whole assembly, because these tests and the gameplay
 * tests share static state in Silnik and Host.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Gra.Tests
{
    /// <summary>The two jobs that need no scene, run through the engine stand-in's frame loop.</summary>
    public class SilnikTests
    {
        /// <summary>
        /// Each test starts from a cleared engine, so FindObjectOfType cannot find objects left
        /// over from an earlier test.
        /// </summary>
        public SilnikTests() => Silnik.Wyczysc();

        static void Klatki(int n) { for (int i = 0; i < n; i++) Silnik.Klatka(); }

        [Fact]
        public void DestroyOverTimeUsuwaObiektPoCzasieZycia()
        {
            var go = new GameObject("Efekt");
            var d = go.AddComponent<DestroyOverTime>();
            d.czasZycia = 0.1f;
            // With a 0.1 s lifetime, the object must survive 4 frames and be gone after 6, which
            // fixes how many frames of the loop's step 0.1 s spans.
            Klatki(4);
            Assert.True(go);
            Assert.Same(d, Object.FindObjectOfType<DestroyOverTime>());
            Klatki(2);
            // Unity's overloaded == and bool treat a destroyed object as null and false, even
            // though the C# reference still exists.
            Assert.True(go == null);
            Assert.False(go);
            Assert.Null(Object.FindObjectOfType<DestroyOverTime>());
        }

        [Fact]
        public void LoadingZmieniaTekstCo045s()
        {
            var go = new GameObject("Ladowanie");
            var tekst = go.AddComponent<Text>();
            go.AddComponent<Loading>().tekstowanie = tekst;
            var widziane = new System.Collections.Generic.List<string>();
            // 69 frames; only changes of text are recorded, so the list is the order of distinct
            // texts, beginning with the empty one before the first change.
            for (int i = 0; i < 3 * 23; i++)
            {
                Silnik.Klatka();
                if (widziane.Count == 0 || widziane[^1] != tekst.text) widziane.Add(tekst.text);
            }
            Assert.Equal(new[] { "", "Ładowanie..", "Ładowanie.", "Ładowanie..." }, widziane.ToArray());
        }
    }
}
