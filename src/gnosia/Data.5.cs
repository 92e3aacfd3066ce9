namespace gnosia
{
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using UnityEngine;

    internal partial class Data
    {
        /// <summary>
        /// Fixed starting affinities of Chara[10], one float per list position; Chara[10]'s own
        /// slot is the eleventh value, 0.5 like the neutral baseline.
        /// </summary>
        public static void SetJonasLove()
        {
            // ref binds the stored slot, so assigning love writes into Chara[10] even if Chara's
            // elements are structs.
            ref var c = ref Chara[10];
            var list = new List<float>();
            list.Add(0.55f);
            list.Add(0.5f);
            list.Add(0.68f);
            list.Add(0.5f);
            list.Add(0.48f);
            list.Add(0.5f);
            list.Add(0.45f);
            list.Add(0.65f);
            list.Add(0.6f);
            list.Add(0.53f);
            list.Add(0.5f);
            list.Add(0.51f);
            list.Add(0.54f);
            list.Add(0.52f);
            // Highest value in the list.
            list.Add(0.8f);
            list.Add(0.5f);
            list.Add(0.5f);
            list.Add(0.5f);
            list.Add(0.5f);
            list.Add(0.5f);
            list.Add(0.5f);
            list.Add(0.5f);
            list.Add(0.5f);
            list.Add(0.5f);
            c.love = list;
        }
    }
}
