/*
 * Builds a list of 24 float values and stores it as the love list of the entry at index 1 of
 * Chara.
 */
using System.Collections.Generic;

namespace gnosia
{
    internal partial class Data
    {
        public static void SetGinaLove()
        {
            // Taking the element by ref makes the assignment below change the entry inside the
            // Chara array itself, even if CharaData is a struct.
            ref Data.CharaData rfc = ref Chara[1];
            List<float> list = new List<float>();
            list.Add(0.53f);
            list.Add(0.50f);
            list.Add(0.75f);
            list.Add(0.40f);
            list.Add(0.59f);
            list.Add(0.50f);
            list.Add(0.64f);
            list.Add(0.49f);
            list.Add(0.50f);
            list.Add(0.52f);
            list.Add(0.54f);
            list.Add(0.52f);
            list.Add(0.53f);
            list.Add(0.49f);
            list.Add(0.53f);
            list.Add(0.50f);
            list.Add(0.50f);
            list.Add(0.50f);
            list.Add(0.50f);
            list.Add(0.50f);
            list.Add(0.50f);
            list.Add(0.50f);
            list.Add(0.50f);
            list.Add(0.50f);
            // Each call replaces any earlier list with a new one.
            rfc.love = list;
        }
    }
}
