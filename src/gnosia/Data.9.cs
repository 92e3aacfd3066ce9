using System.Collections.Generic;

using UnityEngine;

using UnityEngine.UI;
using UnityEngine.SceneManagement;

namespace gnosia
{
	internal partial class Data
	{
        public static void SetRemnantLove()
        {
            // By ref, so the assignment below writes into the array element itself rather than
            // into a copy of the struct.
            ref Data.CharaData charaData = ref Data.Chara[7];
            List<float> list = new List<float>();
            list.Add(0.38f);
            list.Add(0.5f);
            list.Add(0.4f);
            list.Add(0.7f);
            list.Add(0.6f);
            list.Add(0.61f);
            list.Add(0.51f);
            list.Add(0.5f);
            list.Add(0.77f);
            list.Add(0.65f);
            list.Add(0.6f);
            list.Add(0.55f);
            list.Add(0.52f);
            list.Add(0.48f);
            list.Add(0.59f);
            list.Add(0.5f);
            list.Add(0.5f);
            list.Add(0.5f);
            list.Add(0.5f);
            list.Add(0.5f);
            list.Add(0.5f);
            list.Add(0.5f);
            list.Add(0.5f);
            list.Add(0.5f);
            // Replaces any earlier list wholesale; 24 values are set, fifteen varied then nine at
            // 0.5.
            charaData.love = list;
        }
	}
}
